/*
 * Runs the CommonUser singleton through one cycle: register two users, save, reload, look up,
 * edit, delete, then save again, printing the user list after each change. Every call goes to the
 * single instance from GetInstance, so PrintList reads the same table the other calls changed. The
 * file named by SystemConst.XmlUsrData is left in the working folder, and its full path is printed
 * at the end.
 */
namespace TicketManager.Example {
    using System;

    /******************************************************************/
    /// <summary>
    /// クラス名：  Program
    /// 説明（処理概要）
    ///   CommonUser を呼び出す側の一例です。<br />
    ///   作業フォルダに xmlUsrData.xml を残します。
    /// </summary>
    /******************************************************************/
    public class Program {
        public static void Main() {
            CommonUser cUser = CommonUser.GetInstance();

            // 登録して保存、読み込み
            cUser.dsUserPut("taro", "pass1", "山田太郎");
            cUser.dsUserPut("hana", "pass2", "Hanako Suzuki");
            cUser.Save();
            cUser.Load();
            PrintList("Load 後");

            Console.WriteLine("dsUserGet(taro, pass1) = \"" + cUser.dsUserGet("taro", "pass1") + "\"");
            // A wrong password prints an empty string between the quotes, which the tests also
            // expect when a lookup fails.
            Console.WriteLine("dsUserGet(taro, wrong) = \"" + cUser.dsUserGet("taro", "wrong") + "\"");

            // 修正
            cUser.editRecord(new clsUserData("taro", "pass1", "山田太郎"), "taro", "pass3", "山田太郎(編集)");
            PrintList("editRecord 後");

            // 削除して保存
            cUser.deleteRecord(new clsUserData("hana", "pass2", "Hanako Suzuki"));
            PrintList("deleteRecord 後");
            // This second save writes the edit and the deletion to the file; without it, the file
            // keeps the two users saved earlier.
            cUser.Save();
            Console.WriteLine("保存先: " + System.IO.Path.GetFullPath(SystemConst.XmlUsrData));
        }

        /// <summary>
        /// dsUserList の内容を表示する
        /// </summary>
        private static void PrintList(string title) {
            Console.WriteLine("[" + title + "]");
            foreach (clsUserData usr in CommonUser.GetInstance().dsUserList()) {
                Console.WriteLine("  " + usr.user_id + " / " + usr.user_pass + " / " + usr.user_name);
            }
        }
    }
}
