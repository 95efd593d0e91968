/*
 * Starts the viewer: the first command-line argument, if any, is taken as the report file path and
 * passed to MainForm.
 */
using System;
using System.Windows.Forms;

namespace CopypelnaViewer
{
    /// <summary>
    /// 判定結果ビューアの起動クラス
    /// </summary>
    static class Program
    {
        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        /// <param name="args">判定結果ファイルのパス（本体が引用符付きで渡す）</param>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            string strFilePath = "";
            // Further arguments are ignored. With none, the path stays empty and the form opens
            // with no report loaded.
            if (args.Length > 0)
            {
                strFilePath = args[0];
            }

            Application.Run(new MainForm(strFilePath));
        }
    }
}
