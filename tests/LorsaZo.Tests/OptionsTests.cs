/*
 * Tests cover the option screens. Setting classes are saved to the shared settings database and
 * read back through fresh instances. Forms are driven by calling their private handlers through
 * reflection, and folder moves run in the background while the test waits on an event. Because
 * every test works on the same settings database, each test that changes it restores the values or
 * deletes its own rows in finally. Field and Invoke throw if a named member no longer exists.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace LorsaZo.Tests
{
    // オプションの各ジョブ（設定データベースは HOME 配下の設定フォルダーにある）
    public class OptionsTests
    {
        /// <summary>
        /// xUnit makes a new instance for every test, so the settings template is in place before
        /// each test body runs.
        /// </summary>
        public OptionsTests()
        {
            DatabaseTests.PlaceSettingsTemplate();
        }

        // 全般・構成: 同時解析数とファイル名からの ID 抽出が保存され、読み直しても残る
        [Fact]
        public void GeneralSettingsAreSavedAndReadBack()
        {
            CPSetting setting = new CPSetting();
            // The stored value is kept so finally can put it back.
            int oldCPU = setting.CPUAnalysie;
            setting.CPUAnalysie = 7;
            setting.IsFileIDMode = true;
            setting.FileIDText = "-";
            Assert.True(setting.SaveSetting());
            try
            {
                // A fresh instance reads from the database, so the checks cannot pass merely from
                // values held in the first object.
                CPSetting reread = new CPSetting();
                Assert.Equal(7, reread.CPUAnalysie);
                Assert.True(reread.IsFileIDMode);
                Assert.Equal("-", reread.FileIDText);
            }
            finally
            {
                // The thread count goes back to its stored value and ID extraction is switched off
                // before saving again.
                setting.CPUAnalysie = oldCPU;
                setting.IsFileIDMode = false;
                setting.SaveSetting();
            }
        }

        // 引用符設定: 言語ごとに保存され、他の言語は既定値のまま
        [Fact]
        public void CitationMarksAreKeptPerLanguage()
        {
            ReferenceTextSetting ja = new ReferenceTextSetting("日本語");
            ja.RefStartText = "「";
            ja.RefEndText = "」";
            Assert.True(ja.SaveSetting());
            try
            {
                // A new instance for each check forces a read from the database.
                Assert.Equal("「", new ReferenceTextSetting("日本語").RefStartText);
                Assert.Equal("」", new ReferenceTextSetting("日本語").RefEndText);
                // Saving Japanese marks leaves the English row at its default opening bracket.
                Assert.Equal("[", new ReferenceTextSetting("English").RefStartText);
            }
            finally
            {
                // 他のテストが既定の『』で解析するので元に戻す
                ja.RefStartText = "『";
                ja.RefEndText = "』";
                ja.SaveSetting();
            }
        }

        // ID と名前の関連付け: CSV 一括登録で ID の無い行は報告され、残りが登録される
        [Fact]
        public void CsvImportReportsLineWithoutIdAndRegistersTheRest()
        {
            string csv = Path.Combine(TestEnvironment.NewFolder(), "users.csv");
            // The file is written in Shift_JIS with a header line. The third physical line has an
            // empty ID field.
            File.WriteAllText(csv, "学生/社員ID,名前,フリガナ\r\nT901,田中,タナカ\r\n,中村,ナカムラ\r\n", Encoding.GetEncoding("Shift_JIS"));
            string settings = AppEnvironment.GetCopypelnaSettingcylsFilePath();
            SDFAccess sdf = new SDFAccess(settings);
            // The current register is handed to the form along with the file.
            DataTable users = sdf.GetTableDataTable("SELECT * FROM UserData Order by UserData_ID");
            sdf.Close();
            using (UserDataImportForm form = new UserDataImportForm(users))
            {
                form.Show();
                ((TextBox)Field(Field(form, "userDataImportStep1Ctl1"), "CSVFileTextBox")).Text = csv;
                Invoke(form, "Next_Button_Click", null, EventArgs.Empty);
                string errors = ((TextBox)Field(Field(form, "userDataImportStep2Ctl1"), "ErrorTextBox")).Text;
                Assert.Contains("2行目の「学生/社員ID」が入力されていません。", errors);
                // The second Next registers the valid lines and closes the form with OK.
                Invoke(form, "Next_Button_Click", null, EventArgs.Empty);
                Assert.Equal(DialogResult.OK, form.DialogResult);
            }
            sdf = new SDFAccess(settings);
            try
            {
                Assert.Equal("田中", sdf.GetTableDataTable("SELECT * FROM UserData where UserID = 'T901'").Rows[0]["UserName"]);
                // The line without an ID is not registered under its name.
                Assert.Equal(0, sdf.GetTableDataTable("SELECT * FROM UserData where UserName = '中村'").Rows.Count);
                // The registered row is removed so the shared register returns to its earlier
                // state.
                sdf.DBExecute("delete from UserData where UserID = 'T901'");
            }
            finally { sdf.Close(); }
        }

        // 保存データ: 保存フォルダーの移動で .sdf が移動先へ移る
        [Fact]
        public void StorageMoveTakesTheResultFiles()
        {
            string from = TestEnvironment.NewFolder();
            string to = TestEnvironment.NewFolder();
            Directory.CreateDirectory(Path.Combine(from, "Subjects", "課題"));
            Directory.CreateDirectory(Path.Combine(from, "Libraries"));
            // The only result file sits two levels down; Libraries exists but is empty.
            File.WriteAllText(Path.Combine(from, "Subjects", "課題", "r1.sdf"), "x");
            OriginalMoveClass move = new OriginalMoveClass(from, to);
            System.Threading.ManualResetEvent done = new System.Threading.ManualResetEvent(false);
            // The completion event sets the handle, and WaitOne gives up after 20 seconds and
            // returns false, so the test fails instead of hanging.
            move.RunWorkerCompletedEvent += delegate { done.Set(); };
            move.StartOrgMoveFile();
            Assert.True(done.WaitOne(20000));
            Assert.True(File.Exists(Path.Combine(to, "Subjects", "課題", "r1.sdf")));
            // The file must be gone from the source, not merely copied.
            Assert.False(File.Exists(Path.Combine(from, "Subjects", "課題", "r1.sdf")));
        }

        // 保存データ: Subjects・Libraries の外にある .sdf は移動の対象外で、元の場所に残る
        [Fact]
        public void StorageMoveLeavesOtherFilesInPlace()
        {
            string from = TestEnvironment.NewFolder();
            string to = TestEnvironment.NewFolder();
            Directory.CreateDirectory(Path.Combine(from, "Subjects"));
            Directory.CreateDirectory(Path.Combine(from, "Libraries"));
            // This folder lies outside Subjects and Libraries.
            Directory.CreateDirectory(Path.Combine(from, "控え"));
            File.WriteAllText(Path.Combine(from, "Subjects", "r1.sdf"), "x");
            File.WriteAllText(Path.Combine(from, "控え", "r0.sdf"), "x");
            OriginalMoveClass move = new OriginalMoveClass(from, to);
            System.Threading.ManualResetEvent done = new System.Threading.ManualResetEvent(false);
            move.RunWorkerCompletedEvent += delegate { done.Set(); };
            move.StartOrgMoveFile();
            Assert.True(done.WaitOne(20000));
            Assert.True(File.Exists(Path.Combine(to, "Subjects", "r1.sdf")));
            Assert.True(File.Exists(Path.Combine(from, "控え", "r0.sdf")));
        }

        // 対応拡張子: 非対応の拡張子には対応方法の案内がある
        [Fact]
        public void UnsupportedExtensionsHaveAdvice()
        {
            string[] enable, disable;
            CheckIFilter check = new CheckIFilter();
            // Both arrays are filled by the one call.
            check.GetEnableDisableExt(out enable, out disable);
            Assert.Contains(".pdf", enable);
            Assert.NotEmpty(disable);
            // Only the first unsupported extension is checked for a non-empty workaround text.
            Assert.NotEqual("", check.GetWorkaround(disable[0]));
        }

        // プロキシ: OK で保存したユーザーとパスワードが次に開いたときに表示される
        [Fact]
        public void ProxyUserAndPasswordAreKept()
        {
            using (ProxyUserPassForm form = new ProxyUserPassForm())
            {
                ((TextBox)Field(form, "UserTextBox")).Text = "proxyuser";
                ((TextBox)Field(form, "PassTextBox")).Text = "secret";
                Invoke(form, "OK_Button_Click", null, EventArgs.Empty);
            }
            // A second instance must show the saved values once it is shown.
            using (ProxyUserPassForm form = new ProxyUserPassForm())
            {
                form.Show();
                Assert.Equal("proxyuser", ((TextBox)Field(form, "UserTextBox")).Text);
                Assert.Equal("secret", ((TextBox)Field(form, "PassTextBox")).Text);
            }
        }

        // ヘルプ: バージョン情報はアセンブリの名前・バージョン・著作権を表示する
        [Fact]
        public void VersionFormShowsAssemblyInformation()
        {
            using (VersionForm form = new VersionForm())
            {
                string text = "";
                // Only the form's direct child controls are read; text in nested controls is not
                // collected.
                foreach (Control c in form.Controls) { text += c.Text + "\n"; }
                Assert.Contains("LorsaZo", text);
                // The expected version comes from the assembly's own metadata, so the test needs
                // no change when the version changes.
                Assert.Contains(typeof(VersionForm).Assembly.GetName().Version.ToString(), text);
                Assert.Contains("Copyright", text);
            }
        }

        // ヘルプ: シリアルナンバー登録は誤ったシリアルを受け付けない
        [Fact]
        public void WrongSerialIsRefused()
        {
            string type, rtype;
            // Only the return value is checked; the two out values are ignored.
            Assert.False(new SerialCheckClass("Ver4").CheckSerialNumber("ABCD-1234-EFGH-5678", "Tester", out type, out rtype));
        }

        // ヘルプ: ログの表示に、記録されたエラーが表示される
        [Fact]
        public void LoggedErrorAppearsInLogViewer()
        {
            // A fresh GUID in the message means a match cannot come from an earlier log entry.
            string mark = "ログ確認用 " + Guid.NewGuid().ToString("N");
            OutputLog.WriteLogData(new Exception(mark));
            using (ErrorLogViewForm form = new ErrorLogViewForm())
            {
                form.Show();
                Assert.Contains(mark, ((TextBox)Field(form, "textBoxErrorLog")).Text);
            }
        }

        // オプションから開いた画面は閉じたときに破棄される。メッセージで一度断った画面が残ると、Mono ではその画面が
        // メッセージ画面を持ったままファイナライザーに回り、解放済みのフォントで配置し直してプロセスごと落ちる
        // (テストホストはファイナライザーの例外を黙って捨てるので、落ちることそのものでは確かめられない)
        [Fact]
        public void DialogsOpenedFromOptionsAreDisposedWhenClosed()
        {
            List<Form> closed = new List<Form>();
            // The handlers are listed in the order the dialogs are expected to appear: options,
            // proxy, a message after OK with an empty password, the ID list, the add dialog, and a
            // message after its OK.
            ResultViewTests.Modal(() => ResultViewTests.Call(new MainForm(), "OptionButton_Click"),
                options => { closed.Add(options); ResultViewTests.Call(options, "PXUserPassButton_Click"); ResultViewTests.Call(options, "IDNameButton_Click"); options.Close(); },
                proxy => { closed.Add(proxy); ((TextBox)Field(proxy, "PassTextBox")).Text = ""; ResultViewTests.Call(proxy, "OK_Button_Click"); proxy.Close(); },
                message => message.Close(),
                ids => { closed.Add(ids); ResultViewTests.Call(ids, "AddButton_Click"); ids.Close(); },
                add => { closed.Add(add); ResultViewTests.Call(add, "OK_Button_Click"); add.Close(); },
                message => message.Close());
            // Only the forms collected above are checked; message boxes are not. The type name is
            // the failure text, so a failure shows which dialog was left undisposed.
            Assert.All(closed, f => Assert.True(f.IsDisposed, f.GetType().Name));
        }

        private static object Field(object target, string name)
        {
            // Public and non-public instance fields are both found. An unknown name makes GetField
            // return null, and the call then throws NullReferenceException.
            return target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);
        }

        private static object Invoke(object target, string name, params object[] args)
        {
            // Only non-public instance methods are searched. Event handlers are called with null
            // as the sender and EventArgs.Empty.
            return target.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, args);
        }
    }
}
