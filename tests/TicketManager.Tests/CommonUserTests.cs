/*
 * Tests the CommonUser singleton against a real file in a temporary folder. WorkFolder is a class
 * fixture, created once for all these tests: it makes the new folder the working directory so that
 * SystemConst.XmlUsrData resolves there, and on dispose it restores the old directory and deletes
 * the folder. xUnit builds a new CommonUserTests for each test, and its constructor clears the
 * file and reloads. Because every test shares one instance, this reset is the only thing that
 * keeps one test's users from reaching the next.
 */
namespace TicketManager.Tests {
    using System;
    using System.Collections;
    using System.IO;
    using Xunit;

    /// <summary>
    /// 一時フォルダを作業フォルダにします。
    /// </summary>
    public class WorkFolder : IDisposable {
        /// <summary>
        /// Field initializers run before the constructor body, so this holds the working directory
        /// as it was before the switch.
        /// </summary>
        private readonly string origDir = Directory.GetCurrentDirectory();
        public readonly string Dir = Directory.CreateTempSubdirectory("ticketManager").FullName;

        public WorkFolder() { Directory.SetCurrentDirectory(Dir); }

        public void Dispose() {
            Directory.SetCurrentDirectory(origDir);
            // The working directory is moved out of the folder first, and the recursive delete
            // then removes the saved XML file with it.
            Directory.Delete(Dir, true);
        }
    }

    /// <summary>
    /// CommonUser のテスト。各テストはファイルのない Load() から始まります。
    /// </summary>
    public class CommonUserTests : IClassFixture<WorkFolder> {
        private readonly CommonUser cUser = CommonUser.GetInstance();

        public CommonUserTests(WorkFolder folder) {
            // File.Delete does nothing when the file is missing, so the following Load always
            // meets no file and leaves an empty table.
            File.Delete(SystemConst.XmlUsrData);
            cUser.Load();
        }

        private static string Names(ArrayList ary) {
            string str = string.Empty;
            // Each user becomes id/pass/name followed by a semicolon, so the assertions check both
            // the values and the list order.
            foreach (clsUserData usr in ary) str += usr.user_id + "/" + usr.user_pass + "/" + usr.user_name + ";";
            return str;
        }

        [Fact]
        public void UserPut_then_UserGet_matches_id_and_password_exactly() {
            Assert.True(cUser.dsUserPut("taro", "pw1", "山田太郎"));

            Assert.Equal("山田太郎", cUser.dsUserGet("taro", "pw1"));
            Assert.Equal(string.Empty, cUser.dsUserGet("taro", "pw2"));
            // The ID match is case-sensitive: an uppercase ID with the right password finds
            // nobody.
            Assert.Equal(string.Empty, cUser.dsUserGet("TARO", "pw1"));
        }

        [Fact]
        public void UserList_returns_every_user_in_order() {
            cUser.dsUserPut("taro", "pw1", "山田太郎");
            cUser.dsUserPut("hana", "pw2", "Hanako");

            Assert.Equal("taro/pw1/山田太郎;hana/pw2/Hanako;", Names(cUser.dsUserList()));
        }

        [Fact]
        public void EditRecord_changes_the_matching_user() {
            cUser.dsUserPut("taro", "pw1", "山田太郎");
            cUser.dsUserPut("hana", "pw2", "Hanako");

            // The edit can change the ID as well, and after it the old ID and password no longer
            // log in.
            cUser.editRecord(new clsUserData("taro", "pw1", "山田太郎"), "jiro", "pw3", "山田次郎");

            Assert.Equal("jiro/pw3/山田次郎;hana/pw2/Hanako;", Names(cUser.dsUserList()));
            Assert.Equal(string.Empty, cUser.dsUserGet("taro", "pw1"));
        }

        [Fact]
        public void DeleteRecord_removes_only_the_matching_user() {
            cUser.dsUserPut("taro", "pw1", "山田太郎");
            cUser.dsUserPut("hana", "pw2", "Hanako");

            cUser.deleteRecord(new clsUserData("taro", "pw1", "山田太郎"));

            Assert.Equal("hana/pw2/Hanako;", Names(cUser.dsUserList()));
        }

        [Fact]
        public void Save_writes_no_plain_values() {
            cUser.dsUserPut("taro", "secret-pw", "山田太郎");

            cUser.Save();

            string xml = File.ReadAllText(SystemConst.XmlUsrData);
            Assert.Contains("TblUserData", xml);
            // The element name is stored as plain text, but IDs, passwords and names must appear
            // only in encrypted form.
            Assert.DoesNotContain("taro", xml);
            Assert.DoesNotContain("secret-pw", xml);
            Assert.DoesNotContain("山田", xml);
        }

        [Fact]
        public void Load_gives_back_the_saved_users() {
            cUser.dsUserPut("taro", "pw1", "山田太郎");
            // An empty password must survive the round trip and shows as an empty field between
            // the slashes.
            cUser.dsUserPut("hana", "", "Hanako");
            cUser.Save();
            // This user is never saved, so Load must replace the table and drop it.
            cUser.dsUserPut("jiro", "pw3", "unsaved");

            cUser.Load();

            Assert.Equal("taro/pw1/山田太郎;hana//Hanako;", Names(cUser.dsUserList()));
            Assert.Equal("山田太郎", cUser.dsUserGet("taro", "pw1"));
        }

        [Fact]
        public void Load_of_no_file_leaves_an_empty_table_and_of_a_plain_file_throws_and_keeps_the_users() {
            cUser.dsUserPut("taro", "pw1", "山田太郎");
            cUser.Load();
            Assert.Empty(cUser.dsUserList());

            cUser.dsUserPut("taro", "pw1", "山田太郎");
            File.WriteAllText(SystemConst.XmlUsrData,
                "<UserData><TblUserData user_name=\"Taro\" user_id=\"taro\" user_pass=\"pw1\" /></UserData>");
            // Plain attribute values are not ciphertext in the EncodeString layout, so decoding
            // fails and Load throws.
            Assert.ThrowsAny<Exception>(() => cUser.Load());
            // After the failed Load, the table added before it is still in place.
            Assert.Equal("山田太郎", cUser.dsUserGet("taro", "pw1"));
        }
    }
}
