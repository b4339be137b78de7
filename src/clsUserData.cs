/*
 * Holds one user's id, password and name as three strings with plain get and set properties.
 * CommonUser.dsUserList fills such objects from its table rows, and editRecord and deleteRecord
 * take one back to find the row whose three values all match.
 */
namespace TicketManager {
    /******************************************************************/
    /* <!> 新規に追加したファイルです。 Ver 1.3.0.0
    /******************************************************************/
    /******************************************************************/
    /// <summary>
    /// クラス名：  clsUserData
    /// 
    /// ユーザー情報を保持するクラスです。
    /// 
    /// </summary>
    /******************************************************************/
    public class clsUserData {
        #region プライベート　変数

        /// <summary>ユーザーID</summary>
        private string _user_id = string.Empty;
        /// <summary>ユーザーのパスワード</summary>
        private string _user_pass = string.Empty;
        /// <summary>ユーザーの名前</summary>
        private string _user_name = string.Empty;

        #endregion

        #region 初期化コンストラクタ

        /// <summary>
        /// With empty strings, a default object matches only a row whose three values all read as
        /// empty text in editRecord and deleteRecord.
        /// </summary>
        public clsUserData() {
            _user_id = string.Empty;
            _user_pass = string.Empty;
            _user_name = string.Empty;
        }

        /// <summary>
        /// Values are stored as given, so null may be held here. The argument order is id, pass,
        /// name, as in dsUserPut.
        /// </summary>
        public clsUserData(string id, string pass, string name) {
            _user_id = id;
            _user_pass = pass;
            _user_name = name;
        }

        #endregion

        #region パブリック　プロパティー
        /******************************************************************/
        /// <summary>（プロパティー）user_id 
        /// ユーザーIDの取得①、設定②
        /// </summary>
        /******************************************************************/
        public string user_id {
            // Setters store any value, null included, with no checks; a null here never equals a
            // row value in editRecord or deleteRecord, because string.Equals(null) is false.
            get { return _user_id; }
            set { _user_id = value; }
        }

        /******************************************************************/
        /// <summary>（プロパティー）user_pass
        /// ユーザーパスワードの取得①、設定②
        /// </summary>
        /******************************************************************/
        public string user_pass {
            // Changing a property alters only this object; the table in CommonUser changes only
            // through editRecord or deleteRecord.
            get { return _user_pass; }
            set { _user_pass = value; }
        }

        /******************************************************************/
        /// <summary>（プロパティー）user_name
        /// ユーザー名の取得①、設定②
        /// </summary>
        /******************************************************************/
        public string user_name {
            get { return _user_name; }
            set { _user_name = value; }
        }
        #endregion
    }
}
