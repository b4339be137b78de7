/*
 * Keeps the program's user list (name, id and password strings) in one shared DataSet table. It
 * offers add, lookup, list, edit and delete on that table, and Save and Load move it to and from
 * an XML file. GetInstance hands out the single instance, whose constructor starts with an empty
 * table, so callers must call Load to see stored users. Every edit works only in memory until
 * Save, which writes an encoded copy made by EncodeRecord and leaves dsUser unchanged. Load reads
 * the file into a fresh DataSet that already has the schema, runs DecodeRecord over it and
 * replaces dsUser with the result.
 */
namespace TicketManager {
    using System;
    using System.Data;
    using System.Collections;

    /******************************************************************/
    /*<!!>                       Ver 1.3.0.0                        <!!> 
    /******************************************************************/

    /******************************************************************/
    /// <summary>
    /// クラス名：  CommonUser
    /// 説明（処理概要）
    ///   ユーザーに関するデータの取得、編集を施します。<br />
    ///   
    /// 備考 
    ///   パターンはシングルトン
    /// </summary>
    /******************************************************************/
    public class CommonUser : CommonXmlBase {

        #region シングルトンパターンオブジェクト
        /// <summary>
        /// Lock object for GetInstance; in this class it guards only creation, so the data methods
        /// below run without any lock.
        /// </summary>
        private static object syncRoot = new Object();
        /// <summary>
        /// volatile makes a reference written inside the lock visible to threads that read it in
        /// the unlocked first check.
        /// </summary>
        private static volatile CommonUser myInstance = null;
        #endregion

        #region ユーザーテーブルのデータセット
        private System.Data.DataSet dsUser;
        #endregion

        #region ダブルチェック手法
        /// <summary>
        /// The outer check skips the lock once the instance exists; the inner check, under the
        /// lock, stops two threads that both saw null from each building an instance.
        /// </summary>
        public static CommonUser GetInstance() {
            if (myInstance == null) {
                lock (syncRoot) {
                    if (myInstance == null) {
                        myInstance = new CommonUser();
                    }
                }
            }
            return myInstance;
        }
        #endregion

        /// <summary>
        /// 初期化コンストラクタ
        /// </summary>
        private CommonUser()
        {
            // Only the empty schema is set up here; no file is read until Load.
            dsUser = dsUserInit();
        }

        /********************************************/
        /// <summary>
        /// パブリック
        /// dsUserPut
        /// データセットにユーザー情報を登録を施します 
        /// </summary>
        /// <param name="id">ユーザー名</param>
        /// <param name="pass">パスウォード</param>
        /// <param name="name">名前</param>
        /// <returns>(bool)ture=成功, false=エラー</returns>
        /********************************************/
        public bool dsUserPut(string id, string pass, string name) {
            // The table name and the three column names must match those set in dsUserInit, or
            // this lookup yields null and the steps after it throw.
            DataTable dtTbl = dsUser.Tables["TblUserData"];

            // 新規データセット生成
            DataRow drTbl = dtTbl.NewRow();
            // Columns are filled by name, so the parameter order (id, pass, name) need not follow
            // the column order (name, id, pass).
            drTbl["user_name"] = name;
            drTbl["user_id"] = id;
            drTbl["user_pass"] = pass;

            // No existing row is checked, so the same id can be added twice; dsUserGet then
            // answers with whichever matching row comes first.
            dtTbl.Rows.Add(drTbl);

            // true is returned on every path; a failure shows up as an exception instead.
            return true;
        }

        /********************************************/
        /// <summary>
        /// パブリック
        /// dsUserGet
        /// 一致するユーザー&パスウォードがあるかないか照合
        /// </summary>
        /// <param name="id">ユーザー名</param>
        /// <param name="pass">パスウォード</param>
        /// <returns>ユーザー名</returns>
        /********************************************/
        public string dsUserGet(string id, string pass) {
            DataTable dtTbl = dsUser.Tables["TblUserData"];

            // A linear scan in row order using case-sensitive ordinal string Equals; for example
            // id "a" with pass "x" matches only a row holding exactly those two strings, and the
            // first such row wins.
            foreach (DataRow dr in dtTbl.Rows) {
                if (dr["user_id"].ToString().Equals(id) && dr["user_pass"].ToString().Equals(pass)) {
                    return dr["user_name"].ToString();
                }
            }

            // An empty string means no row matched both id and pass.
            return string.Empty;
        }

        /********************************************/
        /// <summary>
        /// パブリック
        /// dsUserList
        /// データセット内の全ユーザーのリストを返す
        /// </summary>
        /// <returns>(ArrayList)ユーザー情報リスト</returns>
        /********************************************/
        public ArrayList dsUserList() {
            // Each row is copied into a new clsUserData, so changing the returned objects leaves
            // the table as it is; hand them to editRecord or deleteRecord to act on the table.
            ArrayList ary = new ArrayList();

            System.Data.DataTable dtTbl = dsUser.Tables["TblUserData"];

            foreach (System.Data.DataRow dr in dtTbl.Rows) {
                // Arguments go in id, pass, name order to match the clsUserData constructor.
                ary.Add(new clsUserData(dr["user_id"].ToString(), dr["user_pass"].ToString(), dr["user_name"].ToString()));
            }

            return ary;
        }

        /********************************************/
        /// <summary>
        /// パブリック
        /// editRecord
        /// ユーザー情報リストの修正
        /// </summary>
        /// <param name="orig">UsrData傀儡</param>
        /// <param name="id">ユーザー名</param>
        /// <param name="pass">パスウォード</param>
        /// <param name="name">名前</param>
        /// <returns>(bool)true=登録成功, false=登録失敗</returns>
        /********************************************/
        public bool editRecord(clsUserData orig, string id, string pass, string name) {
            DataTable dtTbl = dsUser.Tables["TblUserData"];

            foreach (DataRow dr in dtTbl.Rows) {
                // A row is found only when all three fields equal those in orig, so orig should be
                // an object obtained from dsUserList and not altered since.
                if (dr["user_name"].ToString().Equals(orig.user_name)
                 && dr["user_id"].ToString().Equals(orig.user_id)
                 && dr["user_pass"].ToString().Equals(orig.user_pass)) {
                    dr["user_id"] = id;
                    dr["user_pass"] = pass;
                    dr["user_name"] = name;
                    // Only the first matching row is changed; any later rows with the same values
                    // keep them.
                    break;
                }
            }
            // true is returned even when no row matched, so the result does not show whether
            // anything was changed.
            return true;
        }

        /********************************************/
        /// <summary>
        /// パブリック
        /// deleteRecord
        /// ユーザー情報の削除
        /// </summary>
        /// <param name="orig">UsrData傀儡</param>
        /// <returns>(bool)true=登録成功, false=登録失敗</returns>
        /********************************************/
        public bool deleteRecord(clsUserData orig) {
            DataTable dtTbl = dsUser.Tables["TblUserData"];

            foreach (DataRow dr in dtTbl.Rows) {
                if (dr["user_name"].ToString().Equals(orig.user_name)
                 && dr["user_id"].ToString().Equals(orig.user_id)
                 && dr["user_pass"].ToString().Equals(orig.user_pass)) {
                    // Rows.Remove takes the row out of the collection at once; the break that
                    // follows leaves the loop before the enumerator moves on over the changed
                    // collection, which would otherwise throw.
                    dtTbl.Rows.Remove(dr);
                    break;
                }
            }
            // As with editRecord, true is returned whether or not a row was removed.
            return true;
        }

        /********************************************/
        /// <summary>
        /// パブリック
        /// Save
        /// ユーザー情報の保存        
        /// </summary>
        /********************************************/
        public void Save() {
            // Encoding goes into a separate DataSet so dsUser keeps its plain values for the
            // lookups that follow.
            System.Data.DataSet dsCipher = EncodeRecord(dsUser);
            // A relative path, resolved against the process's current directory; the columns'
            // Attribute mapping makes each user one TblUserData element with three attributes.
            dsCipher.WriteXml("xmlUsrData.xml");
        }

        /********************************************/
        /// <summary>
        /// パブリック
        /// Load
        /// ユーザー情報の読み込み
        /// </summary>
        /********************************************/
        public void Load() {
            try {
                // Reading into a DataSet that already has the schema maps the attributes into the
                // three string columns, so ReadXml does not have to infer them.
                DataSet dsRead = dsUserInit();
                dsRead.ReadXml("xmlUsrData.xml");
                // dsUser is replaced only after both the read and the decoding finish.
                dsUser = DecodeRecord(dsRead);
            } catch (System.IO.FileNotFoundException) {
                // A missing file leaves an empty user table. An unreadable or undecodable file
                // throws to the caller and leaves the users in memory as they were.
                dsUser = dsUserInit();
            }
        }

        /*******************************************/
        /// <summary>
        /// プライベート
        /// DecodeRecord
        /// 暗号化データの読み込み&復号化
        /// </summary>
        /// <returns>(DataSet)読み込みデータ</returns>
        /********************************************/
        private DataSet DecodeRecord(DataSet dsSet) {
            DataTable dtSet = dsSet.Tables["TblUserData"];

            if (dtSet == null) return null;

            // Rows are decoded in place, so the DataSet passed in is itself returned in its
            // decoded form.
            foreach (DataRow dr in dtSet.Rows) {
                dr["user_name"] = DecodeString(dr["user_name"].ToString());
                dr["user_id"] = DecodeString(dr["user_id"].ToString());
                dr["user_pass"] = DecodeString(dr["user_pass"].ToString());
            }
            return dsSet;
        }

        /*******************************************/
        /// <summary>
        /// プライベート
        /// EncodeRecord
        /// 
        /// 保存用に暗号化したデータセットを新たに作成する
        /// 
        /// </summary>
        /// <returns>(DataSet)暗号化データ</returns>
        /********************************************/
        private DataSet EncodeRecord(DataSet dsSet) {
            // A fresh set from dsUserInit gives the copy the same names and Attribute mapping, so
            // the saved file can be read back by Load.
            DataSet cipherSet = dsUserInit();
            DataTable cipherTable = cipherSet.Tables["TblUserData"];
            DataTable normalTable = dsSet.Tables["TblUserData"];

            // Rows are copied in order, one encoded row per plain row, so row order survives a
            // save and load.
            foreach (DataRow dr in normalTable.Rows) {
                DataRow row = cipherTable.NewRow();
                row["user_name"] = EncodeString(dr["user_name"].ToString());
                row["user_id"] = EncodeString(dr["user_id"].ToString());
                row["user_pass"] = EncodeString(dr["user_pass"].ToString());
                cipherTable.Rows.Add(row);
            }
            return cipherSet;
        }

        /// <summary>
        /// プライベート
        /// dsUserInit
        /// データセットを初期化します。
        /// </summary>
        /// <returns>データセット</returns>
        private DataSet dsUserInit() {
            // The DataSet name becomes the XML root element and the table name each row's element
            // name; Load reads with this schema, so both must stay in step with files already
            // written.
            DataSet dsSet = new DataSet("UserData");

            DataTable dtTbl = new DataTable("TblUserData");
            // The empty third argument means the column has no computed expression;
            // MappingType.Attribute stores the value as an XML attribute and not as a child
            // element.
            dtTbl.Columns.Add(new DataColumn("user_name", Type.GetType("System.String"), "", MappingType.Attribute));
            dtTbl.Columns.Add(new DataColumn("user_id", Type.GetType("System.String"), "", MappingType.Attribute));
            dtTbl.Columns.Add(new DataColumn("user_pass", Type.GetType("System.String"), "", MappingType.Attribute));

            dsSet.Tables.Add(dtTbl);

            return dsSet;
        }
    }
}
