/*
 * Application entry point that allows one running instance, checks the trial or serial
 * registration, offers data migration and then runs the main window. A named mutex, prefixed with
 * Global\ on NT 5 or later, is created and taken with a zero timeout; if another process already
 * holds it, a message is shown and the main window does not start. Before MainForm runs,
 * TransDataSetting is applied and CheckTransDataBase looks for older data files that trigger the
 * migration prompt. The mutex is closed at the end of Main.
 */
using System;
using System.IO;
using System.Configuration;
using System.Windows.Forms;
using System.Threading;

namespace LorsaZo
{
    static class Program
    {
        private static Mutex mutexObject;   // プロセスチェック用オブジェクト
        /// <summary>
        /// Mutex name; Main may add the Global\ prefix once so the lock covers every session on the
        /// machine.
        /// </summary>
        private static string strAppConstName = "Copypelna6987fd";        // 任意の文字列をセットする。

        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main()
        {
            // OSがWindows 2000かXP SP2以降なら、"Global\"をつける
            System.OperatingSystem os = Environment.OSVersion;
            // True for Win32NT with major version 5 or higher; e.g. version 6.1 passes, so the
            // name gets the Global\ prefix.
            if (os.Platform == PlatformID.Win32NT  && os.Version.Major >= 5) {    // Win2000以上
                strAppConstName = @"Global\" + strAppConstName;
            }

            try {
                // Mutex オブジェクトの作成
                mutexObject = new Mutex( false, strAppConstName );
            } catch {
                // The Mutex constructor threw, which is treated as another instance running; Main
                // returns without a mutex to close.
                MessageBox.Show("コピペルナーV4は、既に起動しています。2つ同時には起動できません。", "コピペルナーV4",
                MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // アプリケーションが起動中(起動していないなら false)
            if (mutexObject.WaitOne(0, false) == true)
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);

                // 体験版
                RegistryClass rc = new RegistryClass();
                // A true result skips all trial handling; otherwise the stored first-run date
                // decides between recording the start date and counting used days.
                if (rc.RegistryCheck())
                {
                }
                else
                {
                    string strFirstDay = rc.GetFirstDay();
                    // An empty date means first start: the date is recorded and the serial dialog
                    // is shown, with no expiry check.
                    if (strFirstDay.Length == 0)
                    {
                        rc.SetRegistrytFirstDay();

                        SerialNumberInputForm snf = new SerialNumberInputForm();
                        snf.ShowDialog();
                        snf.Dispose();
                    }
                    else
                    {
                        // Parsed with the current culture; ts.Days below counts whole elapsed days
                        // since that date.
                        DateTime dfirst = DateTime.Parse(strFirstDay);
                        DateTime now = DateTime.Now;
                        TimeSpan ts = now - dfirst;

                        SerialNumberInputForm snf = new SerialNumberInputForm();
                        if (snf.ShowDialog() == System.Windows.Forms.DialogResult.Cancel)
                        {
                            // Expiry applies only when the dialog is cancelled; e.g. a
                            // SerialFreeDay of 30 with 29 days elapsed gives 1 and continues,
                            // while 30 days gives 0 and exits.
                            if (AppEnvironment.SerialFreeDay - ts.Days < 1)
                            {
                                MessageBox.Show("試用期間が終了しました。引き続きコピペルナーV4をご利用になる場合、シリアルナンバーを入力してください。アプリケーションを終了します。", "コピペルナーV4",
                                MessageBoxButtons.OK, MessageBoxIcon.Information);
                                return;
                            }
                        }
                        snf.Dispose();
                    }
                }

                TransDataSetting TransSetting = new TransDataSetting();
                TransSetting.GoTransDataSetting();

                if (CheckTransDataBase())
                {
                    string strSettingPath = AppEnvironment.GetCopypelnaSettingPath() + @"\LorsaZo.Setting";
                    string strCheck = AppSetting.GetSetting(strSettingPath, "TransCheck");
                    // A missing setting or "0" shows the migration prompt; any other value skips
                    // it.
                    if (string.IsNullOrEmpty(strCheck) || strCheck == "0" )
                    {
                        //OKなら指示をだす
                        TransDataCheckForm TransCheck = new TransDataCheckForm();
                        // The migration dialog opens only when the prompt returns OK; MainForm
                        // starts either way.
                        if (TransCheck.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        {
                            //これ以降に、データベースをいじっているユーザーがいないか確認できたらデータ移行を行う
                            TransDataForm transDataForm = new TransDataForm();
                            transDataForm.ShowDialog();
                        }
                    }
                }
                Application.Run(new MainForm());
            }

            // アプリケーションが多重起動されているなら、処理なし
            else{
                MessageBox.Show("コピペルナーV4は、既に起動しています。2つ同時には起動できません。", "コピペルナーV4",
                MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            mutexObject.Close();
        }

        /// <summary>
        /// Returns true when any .cylr file exists under SubjectsPath, or failing that any .cyll
        /// file under LibrarysPath, searching all subdirectories.
        /// </summary>
        private static bool CheckTransDataBase()
        {
            bool bRet = false;

            CPSetting cpSetting = new CPSetting();

            string strDir = cpSetting.SubjectsPath;

            // 全ファイルを検索
            string[] files = System.IO.Directory.GetFiles(strDir, "*.cylr", System.IO.SearchOption.AllDirectories);
            // GetFiles returns an empty array when nothing matches, so the length test decides the
            // result.
            if (files != null && files.Length > 0)
            {
                //移行するものがあるので処理をかえす　ダイアログ表示させる
                return true;
            }
            else
            {
                strDir = cpSetting.LibrarysPath;
                // 全ファイルを検索
                files = System.IO.Directory.GetFiles(strDir, "*.cyll", System.IO.SearchOption.AllDirectories);
                if (files != null && files.Length > 0)
                {
                    //移行するものがあるので処理をかえす　ダイアログ表示させる
                    return true;
                }
                else
                {
                    bRet = false;
                }
            }

            return bRet;
        }
    }
}
