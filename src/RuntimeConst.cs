/*
 * Declares shared enums for filter, scan, Windows version and edit modes, and two structs that
 * hold only string constants for names, file names, help links and configuration keys. Each enum
 * has a None member with value zero, which is also what an unassigned field of that enum type
 * holds.
 */
namespace TicketManager {
    /******************************************************************/
    /*<!!>                       Ver 1.3.0.0                        <!!> 
    /******************************************************************/

    /*****************************************************************/
    /// <summary>
    /// フィルレベル  
    /// FilterType
    /// </summary>
    /******************************************************************/
    public enum FilterTgt {
        /// <summary>対象(指定なし)</summary>
        None = 0,
        /// <summary>対象(指定する)</summary>
        Specific = 1,
    }

    /*****************************************************************/
    /// <summary>
    /// フィルレベル  
    /// FilterType
    /// </summary>
    /******************************************************************/
    public enum FilterDay {
        /// <summary>作業日(指定なし)</summary>
        None = 0,
        /// <summary>作業日(今月)</summary>
        ThisMonth = 1,
        /// <summary>作業日(今年中)</summary>
        ThisYear = 2,
        /// <summary>作業年(去年)</summary>
        LastYear = 3,
        /// <summary>作業年(一昨年)</summary>
        TwoYearsAgo = 4,
        /// <summary>作業月(指定する)</summary>
        SpecificMonth = 5,
    }

    /*****************************************************************/
    /// <summary>
    /// フィルレベル  
    /// FilterType
    /// </summary>
    /******************************************************************/
    public enum FilterKmk {
        /// <summary>会計(指定なし)</summary>
        None = 0,
        /// <summary>会計(指定する)</summary>
        Specific = 1,
    }

    /******************************************************************/
    /// <summary>
    /// スキャン手続き  
    /// ScanType
    /// </summary>
    /******************************************************************/
    public enum ScanType {
        /// <summary>
        /// Zero is what an unassigned ScanType holds, so such a value reads as None and not as
        /// Exact, the member documented as the default.
        /// </summary>
        None = 0,
        /// <summary>正確に一致する(既定)</summary>
        Exact = 1,
        /// <summary>指定値から始まる</summary>
        Front = 2,
        /// <summary>指定値で終わる</summary>
        Back = 3,
        /// <summary>指定値を含む</summary>
        Mid = 4,
    }

    /******************************************************************/
    /// <summary>
    /// Windowsタイプ  
    /// OsType
    /// </summary>
    /******************************************************************/
    public enum OsType {
        /// <summary>
        /// Named versions run from 1 to 10 and Unknown is 99, so a numeric comparison places
        /// Unknown above every named version.
        /// </summary>
        None = 0,
        /// <summary>Windows 3.1 とか 95より前のWindows</summary>
        oldWindows = 1,
        /// <summary>Windows 95</summary>
        Windows95 = 2,
        /// <summary>Windows 98</summary>
        Windows98 = 3,
        /// <summary>Windows Me</summary>
        WindowsMe = 4,
        /// <summary>Windows NT</summary>
        WindowsNT = 5,
        /// <summary>Windows 2000</summary>
        Windows2000 = 6,
        /// <summary>Windows Server 2003</summary>
        WindowsServer2003 = 7,
        /// <summary>Windows XP</summary>
        WindowsXP = 8,
        /// <summary>Windows Vista</summary>
        WindowsVista = 9,
        /// <summary>Windows 7</summary>
        Windows7 = 10,
        /// <summary>不明</summary>
        Unknown = 99,
    }

    /******************************************************************/
    /// <summary>
    /// 編集タイプ  
    /// EditType
    /// </summary>
    /******************************************************************/
    public enum EditType {
        /// <summary>
        /// As in the other enums, None is the zero value that an unassigned EditType holds.
        /// </summary>
        None = 0,
        /// <summary>すべて</summary>
        All = 1,
        /// <summary>フィルター</summary>
        Filter = 2,
        /// <summary>１行ずつ</summary>
        OneLine = 3,
    }

    /// <summary>
    /// A struct used only as a holder of constants; const members belong to the type, so no
    /// instance is needed, and their values are compiled into each place that uses them.
    /// </summary>
    public struct SystemConst {
        #region コンポーネント
        public const string strCompName = "MiviNia";
        public const string strSoftName = "ticketManager";
        #endregion

        #region XML変数
        /// <summary>
        /// 拡張子も含めて文字列。（暗号化）復号化の時に参照する
        /// ファイルが存在しない場合は新規作成する仕組みを含んでいる
        /// </summary>
        public const string XmlLogData = "xmlLogData.xml";
        /// <summary>
        /// CommonUser's Save and Load write this same file name as a literal and do not use this
        /// constant, so changing one does not change the other.
        /// </summary>
        public const string XmlUsrData = "xmlUsrData.xml";
        #endregion

        #region データベース
        /// <summary>
        /// LogData and TblLogData follow the same DataSet and table naming pattern as the user
        /// names below.
        /// </summary>
        public const string DbDataTableName = "TblLogData";
        public const string DbDataDtSetName = "LogData";
        /// <summary>
        /// These match the names that CommonUser's dsUserInit builds and its methods index by,
        /// again written there as literals; the saved XML file carries them as element names.
        /// </summary>
        public const string DbUserDtsetName = "UserData";
        public const string DbUserTableName = "TblUserData";
        #endregion

        #region URL
        /// <summary>ヘルプURL</summary>
        /// 
        /// <remarks>ご迷惑おばろないように静的な１つのヘルプページのみです。</remarks>
        public const string urlHelpSite = "http://www.vendor-site.example/projects/ticketmanager/";
        /// <summary>コンポネーント（開発元URL）</summary>
        /// 
        /// <remarks>開発版を記載してください。</remarks>
        public const string urlCompSite = "http://www.vendor-site.example";
        /// <summary>ユーザー/購入版URL</summary>
        /// 
        /// <remarks>リリース版を記載してください。</remarks>
        public const string urlMusrSite = "http://www.vendor-site.example/projects/ticketmanager/page-buy.html";
        #endregion
    }

    /// <summary>
    /// Names of configuration keys, held as constants so each is spelled in one place; the values
    /// stored under them are not part of this struct.
    /// </summary>
    public struct CnfKeys {
        /// <summary>保存先のフォルダ</summary>
        public const string TargetFolder = "TargetFolder";
        /// <summary>マルチユーザーフラグ</summary>
        public const string MultiUser = "multiuser";
        /// <summary>モジュールのフルパス</summary>
        public const string HostUrl = "HostUrl";
        /// <summary>暗号化/復号化キー</summary>
        public const string CipherPass = "CipherPass";
    }
}
