/*
 * Dialog that collects, on load, every "*.cylr" file under the subjects folder and every "*.cyll"
 * file under the libraries folder, sizes the progress bar and starts backgroundWorker1 to migrate
 * the files one after another. The worker calls MargReportFile or MargLibraryFile for each file,
 * and the progress handlers move the bar and show the current file name on the UI thread. Cancel
 * only sets m_bCancelFlag, which the worker reads between files and CheckCancelThread reads
 * between tables; a timer then polls until the worker has stopped and sets DialogResult.Cancel.
 * The form closes itself when the worker completes.
 */
using System;
using System.IO;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace LorsaZo
{
    public partial class TransDataForm : Form
    {
        /// <summary>
        /// Written on the UI thread and read on the worker thread; nothing here resets it, so once
        /// it is set every later file is skipped.
        /// </summary>
        private bool m_bCancelFlag = false;
        /// <summary>
        /// Counts copied tables across all files of one run and is sent as the progress value; it
        /// must stay within progressBar1.Maximum, since ProgressBar.Value throws outside that
        /// range.
        /// </summary>
        private int m_iCount = 0;

        /// <summary>
        /// Carries the two file lists to the worker as e.Argument.
        /// </summary>
        internal class TransDataClass
        {
            //内部プロパティ
            //移行設定ファイルのパス
            internal string SettingFilePath { get; set; }
            //移行対象科目データファイルのリスト
            internal ArrayList SubTransDatas { get; set; }
            //移行対象ライブラリデータファイルのリスト
            internal ArrayList LibTransDatas { get; set; }

            //コンストラクタ
            internal TransDataClass(string strSettingFilePath, 
                                    ArrayList arrSubTransDatas,
                                    ArrayList arrLibTransDatas)
            {
                SettingFilePath = strSettingFilePath;
                SubTransDatas = arrSubTransDatas;
                LibTransDatas = arrLibTransDatas;
            }
        }

        /// <summary>
        /// Chooses the "/r" or "/l" switch for the external 32-bit tool.
        /// </summary>
        private enum DataType
        {
            ReportDataType,
            LibraryDataType,
        }
        
        public TransDataForm()
        {
            InitializeComponent();
        }

        //--------------------------------------------------------------
        //  　ロード
        //--------------------------------------------------------------
        private void TransData_Load(object sender, EventArgs e)
        {
            ArrayList arrSubjects = GetSubjectTransDataFiles();
            ArrayList arrLibs = GetLibraryTransDataFiles();

            int iAbsMax = 0;
            iAbsMax += arrSubjects.Count * 11;         //進行状況の出力 科目データは11項目ある
            iAbsMax += arrLibs.Count * 2;              //進行状況の出力 ライブラリには2項目ある
            // Example: 3 report files and 2 library files give 3 × 11 + 2 × 2 = 37, the value
            // m_iCount reaches when every table copies.
            progressBar1.Maximum = iAbsMax;

            TransDataClass tData = new TransDataClass("", arrSubjects,arrLibs);            
            // Started from the UI thread, so ProgressChanged and RunWorkerCompleted run on that
            // thread and may touch controls.
            backgroundWorker1.RunWorkerAsync(tData);

        }

        //--------------------------------------------------------------------------
        // 再描画
        //--------------------------------------------------------------------------
        protected override void OnPaint(PaintEventArgs e)
        {
            //BKColor
            BKDrow(e.Graphics);
            
            // すべてのクライアント領域を再描画する
            base.OnPaint(e);
        }

        //--------------------------------------------------------------------------
        // 背景描画
        // 引数
        //  Graphics g: Graphics オブジェクト
        //--------------------------------------------------------------------------
        private void BKDrow(Graphics g)
        {
            // Example with the designer's 398 × 204 client area: the navy band covers rows 0–45,
            // the diagonal gradient rows 46–163, and the bottom gradient only the last 20 rows,
            // 184–203; rows 164–183 keep the white form background.
            int iTopHeight = 46;
            int iBottomHeight = 40;

            //上部はネイビーあとはグレーグラデ
            Color topColor = Color.FromArgb(63, 92, 150);
            Brush tBR = new SolidBrush(topColor);
            Rectangle topRect = new Rectangle(0, 0, this.ClientRectangle.Width, iTopHeight);
            g.FillRectangle(tBR, topRect);
            // Disposed right after use because this runs on every repaint.
            tBR.Dispose();
            //バーの部分
            Rectangle barRect = new Rectangle(0, iTopHeight,
                                                this.ClientRectangle.Width,
                                                ClientRectangle.Height - iTopHeight - iBottomHeight);

            //LinearGradientBrush型の複雑なブラシを使用
            System.Drawing.Drawing2D.LinearGradientBrush lb1 = new System.Drawing.Drawing2D.LinearGradientBrush(barRect, Color.FromArgb(242, 246, 255), Color.FromArgb(211, 221, 235), System.Drawing.Drawing2D.LinearGradientMode.BackwardDiagonal);
            g.FillRectangle(lb1, barRect);
            lb1.Dispose();

            Rectangle bottomRect = new Rectangle(0,
                                            this.ClientRectangle.Height - (iBottomHeight / 2), 
                                            this.ClientRectangle.Width, iBottomHeight / 2);
            //下部のグラデーション
            GraphicGradation.DrawGradationRectangle(g, Color.White, Color.FromArgb(231, 235, 243), bottomRect);

            
        }
        
        //--------------------------------------------------------------
        // 移行対象科目設定データファイル一覧の作成                     
        //      戻り値：　配列
        //--------------------------------------------------------------
        private ArrayList GetSubjectTransDataFiles()
        {
            ArrayList arrRet = new ArrayList();
            CPSetting appSetting = new CPSetting();
            string strSubjectRootPath = appSetting.SubjectsPath;
            // Searches every subfolder; a file renamed to ".cylr.bak" no longer matches, so only
            // files not yet migrated are returned.
            string[] strPaths = System.IO.Directory.GetFiles(strSubjectRootPath, "*.cylr", System.IO.SearchOption.AllDirectories);
            if (strPaths != null)
            {
                if (strPaths.Length > 0)
                {
                    arrRet.AddRange(strPaths);
                }
            }
            return arrRet;
        }

        //--------------------------------------------------------------
        // 移行対象ライブラリデータファイル一覧の作成                     
        //      戻り値：　配列
        //--------------------------------------------------------------
        private ArrayList GetLibraryTransDataFiles()
        {
            ArrayList arrRet = new ArrayList();
            CPSetting appSetting = new CPSetting();
            string strSubjectRootPath = appSetting.LibrarysPath;
            string[] strPaths = System.IO.Directory.GetFiles(strSubjectRootPath, "*.cyll", System.IO.SearchOption.AllDirectories);
            if (strPaths != null)
            {
                if (strPaths.Length > 0)
                {
                    arrRet.AddRange(strPaths);
                }
            }
            return arrRet;
        }

        //--------------------------------------------------------------
        //  バックグラウンド処理
        //--------------------------------------------------------------
        private void backgroundWorker1_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // The argument is the TransDataClass built in TransData_Load.
            TransDataClass tClass = (TransDataClass)e.Argument;
            
            if ((tClass.SubTransDatas != null) &&
                (tClass.SubTransDatas.Count > 0))
            {
                foreach (string strChkDataPath in tClass.SubTransDatas)
                {
                    // After a cancel, the loop still runs to its end but skips the remaining
                    // files; the file name is reported before and after each migration so the
                    // label shows which file is in progress.
                    if(m_bCancelFlag == false)
                    {
                        //ファイル名取得
                        string strFileName = Path.GetFileNameWithoutExtension(strChkDataPath);
                        //ファイル名の出力
                        backgroundWorker1.ReportProgress(m_iCount, strFileName);
                        //データ移行
                        MargReportFile(strChkDataPath);
                        //ファイル名の出力
                        backgroundWorker1.ReportProgress(m_iCount, strFileName);
                    }
                }
            }
            if ((tClass.LibTransDatas != null) &&
                (tClass.LibTransDatas.Count > 0))
            {
                foreach (string strChkDataPath in tClass.LibTransDatas)
                {
                    if (m_bCancelFlag == false)
                    {
                        //ファイル名取得
                        string strFileName = Path.GetFileNameWithoutExtension(strChkDataPath);
                        //ファイル名の出力
                        backgroundWorker1.ReportProgress(m_iCount, strFileName);

                        //データ移行
                        MargLibraryFile(strChkDataPath);
                        //ファイル名の出力
                        backgroundWorker1.ReportProgress(m_iCount, strFileName);
                    }
                }
            }
        }

        //--------------------------------------------------------------
        //  進行状況の表示
        //--------------------------------------------------------------
        private void backgroundWorker1_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            //ProgressBar1を進める
            progressBar1.Value = e.ProgressPercentage;
            
            // MargReportData and MargLibraryData report with an empty state, so those calls move
            // only the bar and leave the file name on the label.
            if (e.UserState.ToString() != "")
            {
                //ラベルのユーザーコンテキストの内容を表示
                FilelabelEx.Text = e.UserState.ToString();
            }
      }

        //--------------------------------------------------------------
        //  バックグラウンド処理終了時の処理
        //--------------------------------------------------------------
        private void backgroundWorker1_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // Runs after a normal finish and after a cancel alike.
            Close();
        }

        //--------------------------------------------------------------
        // キャンセルボタン押下
        //--------------------------------------------------------------
        private void Cancel_Button_Click(object sender, EventArgs e)
        {
            //ダブルクリック防止
            this.Cancel_Button.Enabled = false;
            //キャンセル処理中を表示
            FilelabelEx.Text = "キャンセル中...";
            // The worker sees the flag at its next table or file; a table copy already under way
            // is not interrupted.
            m_bCancelFlag = true;
            //キャンセルのタイマー処理
            CancelTimer.Enabled = true;
            // Polls at the timer's default 100 ms interval, since the designer sets none, instead
            // of blocking the UI thread.
            CancelTimer.Start();
        }

        //--------------------------------------------------------------
        // キャンセル処理のタイマーTick
        //--------------------------------------------------------------
        private void CancelTimer_Tick(object sender, EventArgs e)
        {
            // Stopped on entry and restarted only while the worker is busy, so ticks do not pile
            // up while this handler runs.
            CancelTimer.Stop();
            if (backgroundWorker1.IsBusy)
            {
                CancelTimer.Start();
                return;
            }
            if (backgroundWorker1.IsBusy == false)
            {
                // For a form shown with ShowDialog, this closes it with Cancel as the result.
                DialogResult = DialogResult.Cancel;
            }
            return;
        }
        
        //-------------------------------------------------
        //  キャンセル確認（キャンセル時は移行先DBを削除）
        //-------------------------------------------------
        private bool CheckCancelThread(string strNewFileDB)
        {
            // Deletes the partly built target so no half-filled database is left, and returns
            // false so the caller stops while the source keeps its name; a failed delete is only
            // logged.
            if (m_bCancelFlag)
            {
                try
                {
                    //データベースファイルを削除してあげる 
                    if ((!string.IsNullOrEmpty(strNewFileDB)) &&
                        (File.Exists(strNewFileDB)))
                    {
                        File.Delete(strNewFileDB);
                    }
                }
                catch (Exception ex)
                {
                    OutputLog.WriteLogData(ex);
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// Tries "name_1.ext" up to "name_10000.ext" in the same folder and returns the first free
        /// one, e.g. "a.sdf" with "a_1.sdf" present gives "a_2.sdf". If all are taken, the input
        /// path comes back unchanged, so the caller's File.Copy throws and that file is logged and
        /// skipped.
        /// </summary>
        private string GetUniqueFilePath(string strFilePath)
        {
            string strRet = strFilePath;
            // A null, empty or not-yet-existing path is returned as it is.
            if (string.IsNullOrEmpty(strFilePath))
            {
                return strRet;
            }
            if (!File.Exists(strFilePath))
            {
                return strRet;
            }
            string strSetDir = Path.GetDirectoryName(strFilePath);
            string strSetFileName = Path.GetFileNameWithoutExtension(strFilePath);
            string strSetExten = Path.GetExtension(strFilePath);
            for (int ii = 0; ii < 10000; ii++)
            {
                int iNum = ii+1;
                string strTestPath = strSetDir + @"\" + strSetFileName + "_" + iNum.ToString() + strSetExten;
                if (!File.Exists(strTestPath))
                {
                    strRet = strTestPath;
                    break;
                }
            }
            return strRet;
        }
    }
   
}
