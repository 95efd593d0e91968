/*
 * Runs a web search for the configured keywords, PDF keywords and domains, saves the new result
 * URLs as ReportData rows, and then starts worker threads that fetch each pending URL and store
 * its extracted text and matching results. InitWebSearchDownload must run first: it resets a
 * database flag, then calls the three SetDB methods in turn, each of which searches, drops URLs
 * already on record and inserts the rest. StartWebSearchDownlod then starts m_ThreadNum STA
 * threads on RunThread. Each thread shares one WebSearchDownloadData and one ManualResetEvent, and
 * loops until the event is set or no pending row is left. Progress and completion events are
 * raised on those worker threads, not on the UI thread.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Threading;
using System.IO;
using System.ComponentModel;

using SearchEngine;
using AmbiguousEngLib;
using WebCache;
using OutWebCache;
using LorsaZo;

namespace LorsaZo
{
	/// <summary>
	/// WebSearchDownloadの概要の説明です。
	/// </summary>
	public class WebSearchDownload : System.IDisposable
	{
		/// <summary>
		/// One entry per worker started by StartWebSearchDownlod; stays null until then, and
		/// Dispose, DownloadCancel and IsActiveThread check it before use.
		/// </summary>
		private System.Threading.Thread[] m_WebDownlodThread = null;

		/// <summary>
		/// Search client shared by the three search methods; each of them rebuilds it with the same
		/// key setup if it is null.
		/// </summary>
		private YSearchClass m_ySearchClass = null;

		/// <summary>
		/// Job settings passed to every worker as the same object; the constructor stores the stop
		/// event in it, so all threads see one EventObj.
		/// </summary>
		WebSearchDownloadData m_WebSearchDownloadData = null;

		[Description("現在のレポート解析状況を通知")]
		[Category("AnalysieReport")]
		public event ProgressChangedEventHandler ProgressChangedEvent;	//スレッド開始スタート通知イベント

		public delegate void ProgressChangedEventHandler(object sender, ProgressChangedEventArgs e);

		protected virtual void OnProgressChanged(ProgressChangedEventArgs e)
		{
			// Raised from worker threads, so a Windows Forms handler has to marshal back to the UI
			// thread before it touches controls.
			if (ProgressChangedEvent != null)
			{
				ProgressChangedEvent(this, e);
			}
		}

		[Description("レポート解析が完了したことを通知")]
		[Category("AnalysieReport")]
		public event RunWorkerCompletedEventHandler RunWorkerCompletedEvent;//スレッドの処理が完了したことを通知するイベント

		public delegate void RunWorkerCompletedEventHandler(object sender, RunWorkerCompletedEventArgs e);

		/// <summary>
		/// Called at the end of every worker and also on some error paths, so a handler can receive
		/// it more than once per thread.
		/// </summary>
		protected virtual void OnRunWorkerCompleted(RunWorkerCompletedEventArgs e)
		{
			if (RunWorkerCompletedEvent != null)
			{
				RunWorkerCompletedEvent(this, e);
			}
		}
		#region Idisposable メンバ

		/// <summary>
		/// Blocks until every worker ends but does not set the stop event itself, so without a
		/// prior DownloadCancel it waits until each worker runs out of pending rows or breaks out
		/// on errors.
		/// </summary>
		public void Dispose()
		{
			//スレッドが終了したことを確認する
			if (this.m_WebDownlodThread != null && this.m_WebDownlodThread.Length > 0)
			{
				for (int i = 0; i < this.m_WebDownlodThread.Length; i++)
				{
					if (this.m_WebDownlodThread[i] != null)
					{
						this.m_WebDownlodThread[i].Join();
					}
				}
			}
			// The event is closed only after the joins, because the workers keep calling WaitOne
			// on it until they exit.
			if (m_ManualResetEvent != null)
			{
				m_ManualResetEvent.Close();
				m_ManualResetEvent = null;
			}

			GC.SuppressFinalize(this);
		}

		#endregion

		/// <summary>
		/// Returns true as soon as any worker is still running; false when no threads were started.
		/// </summary>
		public bool IsActiveThread()
		{
			bool bRes = false;
			if (this.m_WebDownlodThread != null && this.m_WebDownlodThread.Length > 0)
			{
				for (int i = 0; i < this.m_WebDownlodThread.Length; i++)
				{
					if (this.m_WebDownlodThread[i].IsAlive == true)
					{
						return true;
					}
				}
			}
			return bRes;
		}

		/// <summary>
		/// Shared stop signal; the constructor creates it unset and DownloadCancel sets it, which
		/// ends every worker's loop at its next WaitOne.
		/// </summary>
		private System.Threading.ManualResetEvent m_ManualResetEvent = null;
		/// <summary>
		/// Written by DownloadCancel and read in each worker's finally block, where it becomes the
		/// Cancelled flag of the completion event.
		/// </summary>
		private bool m_bCancelFlag = false;

		/// <summary>
		/// Number of workers StartWebSearchDownlod creates; the constructor overwrites the default
		/// of 1.
		/// </summary>
		private int m_ThreadNum = 1;

		/// <summary>
		/// Serializes the shared database calls made by the workers of this instance: fetching the
		/// next row and changing a row's status.
		/// </summary>
		private object thisLock = new object();
		/// <summary>
		/// Passed to the PDF text reader so that all workers use one lock object for PDF
		/// extraction.
		/// </summary>
		private object thisLock2 = new object();

		/// <summary>
		/// Prepares the stop event and search client but starts nothing; InitWebSearchDownload and
		/// then StartWebSearchDownlod do the work.
		/// </summary>
		public WebSearchDownload(WebSearchDownloadData webSearchDownloadData, int iThreadNum)
		{
			this.m_ThreadNum = iThreadNum;

			//スレッド終了通知オブジェクトの作成
			this.m_ManualResetEvent = new System.Threading.ManualResetEvent(false);
			//通知オブジェクトの設定
			webSearchDownloadData.EventObj = this.m_ManualResetEvent;
			//作業データの設定
			this.m_WebSearchDownloadData = webSearchDownloadData;

			//検索用オブジェクトの作成
			m_ySearchClass = new YSearchClass();

			//マニュアルで配布されたコピペルナー用ライセンスキー＋_V4
			RegistryClass regClass = new RegistryClass();
			// A registry serial is used only when it is non-empty; otherwise the product key of
			// the search client is left unset.
			string rss = regClass.GetRegSerialNumber();
			if (rss.Length > 0)
			{
				this.m_ySearchClass.ProdactKey = rss + "_V4";//+2009/04/30
			}

			//検索用yahooキー
			this.m_ySearchClass.YahooAppID = this.m_WebSearchDownloadData.YahooAppID;

		}
		/// <summary>
		/// Each step runs only if the one before returned true, so a failed keyword search skips
		/// both the PDF and the domain searches. The result of WebRecovery is not checked, so a
		/// failure there does not stop the chain.
		/// </summary>
		public bool InitWebSearchDownload()
		{
			bool bRtn = false;

			//DBキャッシュフラグをリセット
			WebRecovery();

			//キーワード検索結果をDBに設定
			bRtn = SetDBKeywordUrls(m_WebSearchDownloadData);

            //PDF検索結果をDBに設定
            if (bRtn == true)
			{
				// PDF URLs are added after the HTML ones, so a URL already inserted by the keyword
				// step is seen as a duplicate here.
				bRtn = SetDBKeywordPDFUrls(m_WebSearchDownloadData);
			}

			//指定ドメインの最大res数
			//キーワード検索結果をDBに設定
			if (bRtn == true)
			{
				bRtn = SetDBDomainUrls(m_WebSearchDownloadData);
			}

			return bRtn;
		}
		/// <summary>
		/// Opens its own connection, sends ChangeWebRecovery(1, 0) and closes it again; any
		/// exception is swallowed and only makes the method return false.
		/// </summary>
		private bool WebRecovery()
		{
			bool bRtn = false;
			SDFAccess sDFAccess = null;
			try
			{
				sDFAccess  = new SDFAccess(this.m_WebSearchDownloadData.DbFilePath);
				sDFAccess.ChangeWebRecovery(1, 0);
				sDFAccess.Close();
				sDFAccess = null;
				bRtn = true;
			}
			catch (Exception ex)
			{
				ex.ToString();
				bRtn = false;
			}
			finally
			{
				if (sDFAccess != null)
				{
					sDFAccess.Close();
				}
			}
			return bRtn;
		}
		/// <summary>
		/// Sets the flag before the event, so a worker that wakes on the event already reports
		/// Cancelled = true in its finally block. Then waits for every worker, which blocks the
		/// caller while one finishes a download in progress.
		/// </summary>
		public void DownloadCancel()
		{
			//中止フラグをONに
			m_bCancelFlag = true;
			//スレッドを終了に設定
			m_ManualResetEvent.Set();

			//スレッドが終了したことを確認する
			if (this.m_WebDownlodThread != null && this.m_WebDownlodThread.Length > 0)
			{
				for (int i = 0; i < this.m_WebDownlodThread.Length; i++)
				{
					if (this.m_WebDownlodThread[i] != null)
					{
						this.m_WebDownlodThread[i].Join();
					}
				}
			}
		}
		/// <summary>
		/// Replaces m_WebDownlodThread on each call, so calling it twice drops the references to
		/// the earlier threads and Dispose no longer joins them.
		/// </summary>
		public void StartWebSearchDownlod()
		{
			//スレッド開始
			//ICOMオブジェクトを使用するのでSTAに設定して取りあえず１ファイルでテストする。

			//スレッドの生成
			this.m_WebDownlodThread = new System.Threading.Thread[m_ThreadNum];
			for (int i = 0; i < this.m_ThreadNum; i++)
			{
				this.m_WebDownlodThread[i] = new System.Threading.Thread(new ParameterizedThreadStart( this.RunThread));
				// The apartment has to be set before Start; once a thread is running the call has
				// no effect.
				this.m_WebDownlodThread[i].TrySetApartmentState(System.Threading.ApartmentState.STA);
				this.m_WebDownlodThread[i].Start(this.m_WebSearchDownloadData);
			}
		}
		/// <summary>
		/// Worker body. On each pass it fetches one pending row under thisLock, gets its MIME type,
		/// downloads and extracts HTML or PDF text, runs the matching library on that text, and
		/// stores the results. It exits when the stop event is set, when no pending row is left, or
		/// after repeated failures.
		/// </summary>
		private void RunThread(object obj)
		{
			WebSearchDownloadData wsdd = (WebSearchDownloadData)obj;
			// Returns without raising any event when no stop event was set on the data object.
			if (wsdd.EventObj == null)
			{
				return;
			}
			SDFAccess sDFAccess = null;
			MimeTypeInfo mimeTypeInfo = null;
			OutWebCache.OutWebCache outWebCache = null;
			PDFCacheClass pDFCacheClass = null;
			AmbiguousAccess ambiguousAccess = null;
			try
			{
				// Opened here only to be closed inside the first lock below; each later database
				// step reopens its own connection.
				sDFAccess  = new SDFAccess(wsdd.DbFilePath);
				mimeTypeInfo = new MimeTypeInfo();//コンテンツファイルMimeType取得用

				//html
				//OutWebCache
				outWebCache = new OutWebCache.OutWebCache();

				//PDF
				pDFCacheClass = new PDFCacheClass();

#region Ambiguous
				//Ambiguousライブラリ
				ambiguousAccess = new AmbiguousEngLib.AmbiguousAccess();
#endregion

				// iNum counts rows handled by this thread and is the progress value; iErrorCnt
				// counts consecutive storage failures; iErrorCnt2 counts consecutive HTML download
				// failures.
				int iNum = 0;
				int iErrorCnt = 0;
				int iErrorCnt2 = 0;
				// WaitOne(10) waits at most 10 ms and returns false while the stop event is unset,
				// so the loop only pauses briefly between rows.
				while (wsdd.EventObj.WaitOne(10) == false)
				{
						//キャッシュが未取得のデータを一件ずつ取得していくディレクトル解析スレッドでも利用する処理

						DataTable dt = null;
						lock (thisLock)//コンテキストの切り替えが遅いためリソース共有時の排他制
						{
							if (sDFAccess == null)
							{
								sDFAccess = new SDFAccess(wsdd.DbFilePath);
							}
							//PDF検索ワードURLの取得を確認する
							//Text cash False データ取得 status = 1
							dt = sDFAccess.ChangeWebSearchStatus();
							sDFAccess.Close();
							sDFAccess = null;
						}
						if (dt != null)
						{
							// An empty result ends this thread; the finally block still runs and
							// raises the completion event.
							if (dt.Rows.Count == 0)
							{
								return;//検索対象がなくなったら終了（以前は、５回やると終了だったもの）
							}

							//１件ずつ解析する
							DataRow dataRow = dt.Rows[0];
							string sReportData_ID = dataRow["ReportData_ID"].ToString();
							string sFileName = dataRow["FileName"].ToString();
							// The MIME type decides which branch runs; for a type that is neither
							// HTML nor PDF, sText stays empty, no matching runs, and an empty
							// result is stored for the row.
							string sMimeType = mimeTypeInfo.GetMimeType(sFileName, wsdd.ProxyUser, wsdd.ProxyPass);

							string sTitle = "";//PDFの場合は空白
							string sText = "";

							if (sMimeType.IndexOf("text/html") >= 0)
							{
								//HTML
								//Web上からダウンロードしてテキストを抽出する
								try
								{
									//初回のgetHTMLでプロキシが設定されない症状発生のため
                                    if (wsdd.ProxyUser.Length > 0 && wsdd.ProxyPass.Length > 0 && iNum == 0)
									{
										// Loads a blank page first, and only while this thread has
										// finished no row yet and both proxy credentials are set;
										// its text is then overwritten by the real fetch.
										sText = outWebCache.GetHtmlText("about:blank" , wsdd.ProxyUser, wsdd.ProxyPass, ref sTitle);
									}

									sText = outWebCache.GetHtmlText(sFileName, wsdd.ProxyUser, wsdd.ProxyPass, ref sTitle);
									// A successful fetch resets the counter, so only consecutive
									// failures count toward marking a row as failed.
									iErrorCnt2 = 0;//エラーカウントクリア
								}
								catch (System.Runtime.InteropServices.COMException COMExceptionEx)
								{
									COMExceptionEx.ToString();

									//データ取得失敗時のステータスは??種類が存在する
									lock (thisLock)//コンテキストの切り替えが遅いためリソース共有時の排他制
									{
										if (sDFAccess == null)
										{
											sDFAccess = new SDFAccess(wsdd.DbFilePath);
										}
										//E_FAILの場合は、タイムアウトか、解析失敗
										if (COMExceptionEx.ErrorCode == unchecked((int)0x80004005))
										{
											// The counter goes up after each failure, so with
											// E_FAIL the first three consecutive failures set
											// status 0 (counts 0, 1, 2) and the fourth one sets
											// status 2.
											if (iErrorCnt2 >= 3)
											{
												//n回目以降も失敗の場合は解析失敗
												sDFAccess.ChangeReportDataStatus(sReportData_ID, 2);//エラー判定
											}
											else
											{
												//それでなければタイムアウトで再試行
												sDFAccess.ChangeReportDataStatus(sReportData_ID, 0);
											}
										}
										else
										{
											sDFAccess.ChangeReportDataStatus(sReportData_ID, 0);
										}
										sDFAccess.Close();
										sDFAccess = null;
										iErrorCnt2++;
									}

									//工程を削減したため、解析できない場合はメモリリークさせることを前提としたリセット文を挿入
									try
									{
										if (outWebCache != null)
										{
											// The failed COM object is shut down and released on
											// every COM error; only for E_FAIL is a new one
											// created and the loop continued.
											outWebCache.OnQuit();
											if (System.Runtime.InteropServices.Marshal.IsComObject(outWebCache)) System.Runtime.InteropServices.Marshal.ReleaseComObject(outWebCache);
										}

										if (COMExceptionEx.ErrorCode == unchecked((int)0x80004005))
										{
											//解析失敗以外は、暫定的にメモリリークで対処する
											outWebCache = new OutWebCache.OutWebCache();
											// Skips the progress update for this row and goes to
											// the next WaitOne.
											continue;
										}

										// Any COM error other than E_FAIL leaves the while loop,
										// so this thread stops and the finally block reports
										// completion.
										break;
									}
									catch (System.Runtime.InteropServices.COMException ex2)
									{
										OutputLog.WriteLogData(ex2);
										//-2147467260 (0x80004004) - 操作は中止された。 - IMonitor::BindToStorage して timeout を設定すると発生する。受けたら処理を中止する。
										break;
									}
								}
								// Line endings become "\n" before the text is passed to matching
								// and stored.
								sText = sText.Replace("\r\n", "\n");
							}
							else if (sMimeType.IndexOf("application/pdf") >= 0)
							{
								//PDF
								//Web上からダウンロードしてテキストを抽出する
								sText = pDFCacheClass.GetInternetPDFText(sFileName, wsdd.ProxyUser, wsdd.ProxyPass, this.thisLock2);
							}
							//
							//Webキャッシュの取得ここまで
							//

							//曖昧判定パート改に変更
							//データベースの書き出しも曖昧判定が取得してくるように修正を行う
							string strResult = "";
							// Matching runs only on non-empty text; otherwise strResult stays
							// empty and dtResult stays null below.
							if(sText.Length > 0)
							{
								ambiguousAccess.GetAmbiguousDataEx
									(
									sText,
									wsdd.StartRef
									,wsdd.EndRef
									,wsdd.StartNum
									,wsdd.EndNum
									,wsdd.StartTitle
									,wsdd.EndTitle
									,10
									,out strResult
									);
							}

							StringReader stringReader = null;
							try
							{
								DataTable dtResult = null;
								if (strResult.Length > 0)
								{
									// The matching result is read as XML into a DataSet; only its
									// first table is kept and stored.
									stringReader = new StringReader(strResult);
									DataSet dsw = new DataSet();
									dsw.ReadXml(stringReader);
									stringReader.Close();

                                    if (dsw != null && dsw.Tables.Count > 0)
                                    {
                                        dtResult = dsw.Tables[0];
                                    }
								}

								if (sDFAccess == null)
								{
									sDFAccess = new SDFAccess(wsdd.DbFilePath);
								}
								// Results are stored first; the extracted text is saved only if
								// that insert succeeded.
								bool bRes = sDFAccess.InsertAmbiguousData(sReportData_ID, dtResult);
								if (!bRes)
								{
									lock (thisLock)//コンテキストの切り替えが遅いためリソース共有時の排他制
									{
										// On a failed insert the row goes back to status 0. A
										// sixth consecutive failure (the counter already at 5)
										// stops this worker.
										sDFAccess.ChangeReportDataStatus(sReportData_ID, 0);
									}
									if (iErrorCnt >= 5)
									{
										break;
									}
									iErrorCnt++;
								}
								else
								{
									lock (thisLock)//コンテキストの切り替えが遅いためリソース共有時の排他制
									{
										// A failed text update is handled like a failed results
										// insert: status 0, and the worker stops on the sixth
										// consecutive failure.
										bRes = sDFAccess.UpdateReportTextData(sReportData_ID, sText);
									}
									if (!bRes)
									{
										lock (thisLock)//コンテキストの切り替えが遅いためリソース共有時の排他制
										{
											sDFAccess.ChangeReportDataStatus(sReportData_ID, 0);
										}
										if (iErrorCnt >= 5)
										{
											break;
										}
										iErrorCnt++;
									}
									else
									{
										// Only a row whose results and text were both saved resets
										// the consecutive failure count.
										iErrorCnt = 0;
									}
								}
								sDFAccess.Close();
								sDFAccess = null;
							}
							catch (Exception ex1)
							{
								// Any exception while parsing or storing sets the row back to
								// status 0 and closes the reader if it is still open.
								OutputLog.WriteLogData(ex1);
								lock (thisLock)//コンテキストの切り替えが遅いためリソース共有時の排他制
								{
									if (sDFAccess == null)
									{
										sDFAccess = new SDFAccess(wsdd.DbFilePath);
									}
                                    sDFAccess.ChangeReportDataStatus(sReportData_ID, 0);
									sDFAccess.Close();
									sDFAccess = null;
								}
								if (stringReader != null)
								{
									stringReader.Close();
								}

								//DB処理で死んでいたら
								if (iErrorCnt >= 3)
								{
									OnRunWorkerCompleted(new RunWorkerCompletedEventArgs("エラー", null, false));
									return;
								}
								iErrorCnt++;
							}

							iNum++;
							// The running count of handled rows is passed in the percentage slot,
							// so it can go above 100.
							OnProgressChanged(new ProgressChangedEventArgs(iNum, null));
							OutputLog.WriteTraceLog("URLダウンロード完了：" + sFileName, false);
						}//if (dt != null)
				}//END while
			}
			catch (Exception ex)
			{
				// An uncaught exception ends the thread; its completion event carries the error
				// text, and the finally block raises another one after it.
				OutputLog.WriteLogData(ex);
				OnRunWorkerCompleted(new RunWorkerCompletedEventArgs("エラー", null, false));
			}
			finally
			{
				//オブジェクトの解放
				if (sDFAccess != null)
				{
					sDFAccess.Close();
				}

				#region Ambiguous
				// The matching object is released only when it is a COM object.
				if (ambiguousAccess != null && System.Runtime.InteropServices.Marshal.IsComObject(ambiguousAccess))
				{
					System.Runtime.InteropServices.Marshal.ReleaseComObject(ambiguousAccess);
				}
				#endregion

				//OutWebCache
				if (outWebCache != null)
				{
					// Quit and release each have their own try, so a failure in one does not skip
					// the other or stop the cleanup.
					try
					{
						outWebCache.OnQuit();
					}
					catch{}

					try
					{
						if (System.Runtime.InteropServices.Marshal.IsComObject(outWebCache)) System.Runtime.InteropServices.Marshal.ReleaseComObject(outWebCache);
					}
					catch{}
				}

				//PDF
				if (pDFCacheClass != null)
				{
					pDFCacheClass.Dispose();
				}

				// Raised on every exit path, including normal end of the queue; Cancelled reflects
				// whether DownloadCancel was called.
				OnRunWorkerCompleted(new RunWorkerCompletedEventArgs(null, null, m_bCancelFlag));
			}
		}

		/// <summary>
		/// Lists every search-result row that is not deleted, ordered by ID; returns null if the
		/// query throws.
		/// </summary>
		public DataTable GetReportDataUrls()
		{
			DataTable dt = null;
			SDFAccess sDFAccess = null;
			try
			{
				sDFAccess  = new SDFAccess(this.m_WebSearchDownloadData.DbFilePath);
				dt = sDFAccess.GetTableDataTable("SELECT ReportData_ID, FileName, PageTitle, Status FROM ReportData WHERE DataType = 1 AND DeleteFlag = 0 ORDER BY ReportData_ID");
			}
			catch (Exception ex)
			{
				OutputLog.WriteLogData(ex);
			}
			finally
			{
				if (sDFAccess != null)
				{
					sDFAccess.Close();
				}
			}
			return dt;
		}

		/// <summary>
		/// Same flow as SetDBKeywordUrls, but for the PDF search. The one difference is that a URL
		/// containing a single quote is not checked against existing rows and is inserted.
		/// </summary>
		private bool SetDBKeywordPDFUrls(WebSearchDownloadData webSearchDownloadData)
		{
			bool bRtn = false;
			if (webSearchDownloadData == null)
			{
				return bRtn;
			}

			DataTable[] dataTableArray = null;
			try
			{
				// Search errors end the method here: a message box is shown and false is returned
				// without touching ReportData.
				dataTableArray = GetSearchPDFUrls(webSearchDownloadData);
			}
			//-2147012889 (0x80072EE7) - サーバー名またはアドレスを解決できませんでした。 - プロキシー設定に問題がある場合に発生する。
			catch(System.Net.WebException webEx)
			{
				OutputLog.WriteLogData(webEx);
				if (webEx.Status == System.Net.WebExceptionStatus.NameResolutionFailure)
				{
					MessageBox.Show("検索サーバーへの接続に失敗しました。\r\n\r\nネットワークに接続されていないか、\r\nプロキシーの設定に問題がある可能性があります。", "コピペルナーV4", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				else
				{
					MessageBox.Show(webEx.Message , "コピペルナーV4", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				return false;
			}
			catch(Exception ex)
			{
				OutputLog.WriteLogData(ex);
				MessageBox.Show(ex.Message , "コピペルナーV4", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}

			SDFAccess sDFAccess = null;
			try
			{
				sDFAccess  = new SDFAccess(webSearchDownloadData.DbFilePath);
				//登録済みのデータを取得
				DataTable dtReportData = sDFAccess.GetTableDataTable("SELECT FileName FROM ReportData WHERE DataType = 1 AND DeleteFlag = 0");
				if (dtReportData == null)
				{
					return bRtn;
				}

				// The lookup is skipped while the table is empty; after the first insert the flag
				// is set so later URLs are checked against it.
				bool bDeleteCheck = false;
				if (dtReportData.Rows.Count > 0)
				{
					bDeleteCheck = true;
				}

				// Gives a table with the ReportData columns in which the new rows are collected
				// before one InsertReportDataTable call.
				DataTable dtInsert = sDFAccess.GetTableDataTable("SELECT * FROM ReportData WHERE ReportData_ID = -1");
				if (dataTableArray != null && dataTableArray.Length > 0)
				{
					for (int i = 0; i < dataTableArray.Length; i++)
					{
						DataTable dt = dataTableArray[i];
						if (dt != null)
						{
							if (dt.Rows != null)
							{
								if (dt.Rows.Count > 0)
								{
									foreach(DataRow drSource in dt.Rows)
									{
										string sRow = drSource["Url"].ToString();
										bool bResCheck = false;
										// URLs with a single quote skip the lookup because they
										// are put in the filter without escaping.
										if (bDeleteCheck == true && sRow.IndexOf("'") == -1)
										{
											//URLが一致する
											DataRow[] drd = dtReportData.Select("FileName = '" + sRow + "'");
											if (drd.Length > 0)
											{
												//既存キャッシュにUrlが含まれている場合はスキップ
												bResCheck = true;
											}

										}
										if (bResCheck == false)
										{
											DataRow dr = dtInsert.NewRow();
											dr.BeginEdit();
											dr["Keyword"] = drSource["Keyword"];
											dr["PageTitle"] = drSource["Title"];
											dr["FileName"] = drSource["Url"];
											dr["FilePath"] = "";//ダウンロード直前に設定
											dr["TextData"] = "";//ダウンロード直前に設定
											dr["CopypeRate"] = -1;
											dr["DataType"] = 1;//（0=直接アップロード、1=検索結果)
											dr["Status"] = 0;
											DateTime dtWork = System.DateTime.Now;
											dr["CreateDate"] = dtWork;
											dr["ModifyDate"] = dtWork;
											dr["DeleteFlag"] = 0;
											dr["Comment"] = "";
											dr["MimeType"] = drSource["MimeType"];
											dr.EndEdit();

											dtInsert.Rows.Add(dr);
											//今回の検索で登録したURLも重複チェックの対象にする
											dtReportData.Rows.Add(sRow);
											bDeleteCheck = true;
										}
									}
								}
							}
						}
					}
				}

				// No new rows counts as success, so a search where every URL is already on record
				// still returns true.
				if(dtInsert.Rows.Count > 0)
				{
					bRtn = sDFAccess.InsertReportDataTable(dtInsert);
				}
				else
				{
					bRtn = true;
				}

			}
			catch (Exception ex)
			{
				OutputLog.WriteLogData(ex);
				bRtn = false;
			}
			finally
			{
				if (sDFAccess != null)
				{
					sDFAccess.Close();
				}
			}

			return bRtn;
		}
		/// <summary>
		/// 登録済みファイルのみのEXCEPTを行う
		/// </summary>
		/// <param name="webSearchDownloadData"></param>
		/// <returns></returns>
		private bool SetDBKeywordUrls(WebSearchDownloadData webSearchDownloadData)
		{
			bool bRtn = false;
			if (webSearchDownloadData == null)
			{
				return bRtn;
			}

			DataTable[] dataTableArray = null;
			try
			{
				// Returns null when no search runs; the loop below then inserts nothing and the
				// method returns true.
				dataTableArray = GetSearchHTMLUrls(webSearchDownloadData);
			}
			//-2147012889 (0x80072EE7) - サーバー名またはアドレスを解決できませんでした。 - プロキシー設定に問題がある場合に発生する。
			catch(System.Net.WebException webEx)
			{
				OutputLog.WriteLogData(webEx);
				if (webEx.Status == System.Net.WebExceptionStatus.NameResolutionFailure)
				{
					MessageBox.Show("検索サーバーへの接続に失敗しました。\r\n\r\nネットワークに接続されていないか、\r\nプロキシーの設定に問題がある可能性があります。", "コピペルナーV4", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				else
				{
					MessageBox.Show(webEx.Message , "コピペルナーV4", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				return false;
			}
			catch(Exception ex)
			{
				OutputLog.WriteLogData(ex);
				MessageBox.Show(ex.Message , "コピペルナーV4", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}

			SDFAccess sDFAccess = null;
			try
			{
				sDFAccess  = new SDFAccess(webSearchDownloadData.DbFilePath);
				//登録済みのデータを取得
				DataTable dtReportData = sDFAccess.GetTableDataTable("SELECT FileName FROM ReportData WHERE DataType = 1 AND DeleteFlag = 0");
				if (dtReportData == null)
				{
					return bRtn;
				}

				bool bDeleteCheck = false;
				if (dtReportData.Rows.Count > 0)
				{
					bDeleteCheck = true;
				}

				DataTable dtInsert = sDFAccess.GetTableDataTable("SELECT * FROM ReportData WHERE ReportData_ID = -1");
				if (dataTableArray != null && dataTableArray.Length > 0)
				{
					for (int i = 0; i < dataTableArray.Length; i++)
					{
						DataTable dt = dataTableArray[i];
						if (dt != null)
						{
							foreach(DataRow drSource in dt.Rows)
							{
								string sRow = drSource["Url"].ToString();
								bool bResCheck = false;
								if (bDeleteCheck == true)
								{
									//URLが一致する
									DataRow[] drd = dtReportData.Select("FileName = '" + EscapeQuote(sRow) + "'");
									if (drd.Length > 0)
									{
										//既存キャッシュにUrlが含まれている場合はスキップ
										bResCheck = true;
									}

								}
								if (bResCheck == false)
								{
									DataRow dr = dtInsert.NewRow();
									dr.BeginEdit();
									dr["Keyword"] = drSource["Keyword"];
									dr["PageTitle"] = drSource["Title"];
									dr["FileName"] = drSource["Url"];
									dr["FilePath"] = "";//ダウンロード直前に設定
									dr["TextData"] = "";//ダウンロード直前に設定
									dr["CopypeRate"] = -1;
									dr["DataType"] = 1;//（0=直接アップロード、1=検索結果)
									dr["Status"] = 0;
									DateTime dtWork = System.DateTime.Now;
									dr["CreateDate"] = dtWork;
									dr["ModifyDate"] = dtWork;
									dr["DeleteFlag"] = 0;
									dr["Comment"] = "";
									dr["MimeType"] = drSource["MimeType"];
									dr.EndEdit();

									dtInsert.Rows.Add(dr);
									//今回の検索で登録したURLも重複チェックの対象にする
									dtReportData.Rows.Add(sRow);
									bDeleteCheck = true;
								}
							}
						}
					}
				}

				if(dtInsert.Rows.Count > 0)
				{
					bRtn = sDFAccess.InsertReportDataTable(dtInsert);
				}
				else
				{
					bRtn = true;
				}

			}
			catch (Exception ex)
			{
				OutputLog.WriteLogData(ex);
				bRtn = false;
			}
			finally
			{
				if (sDFAccess != null)
				{
					sDFAccess.Close();
				}
			}

			return bRtn;
		}
		/// <summary>
		/// Same as SetDBKeywordUrls, but fed by the per-domain searches.
		/// </summary>
		private bool SetDBDomainUrls(WebSearchDownloadData webSearchDownloadData)
		{
			bool bRtn = false;
			if (webSearchDownloadData == null)
			{
				return bRtn;
			}

			DataTable[] dataTableArray = null;
			try
			{
				// Slots after the last non-empty domain result stay null and are skipped by the
				// null check below.
				dataTableArray = GetSearchDomains(webSearchDownloadData);
			}
			//-2147012889 (0x80072EE7) - サーバー名またはアドレスを解決できませんでした。 - プロキシー設定に問題がある場合に発生する。
			catch(System.Net.WebException webEx)
			{
				OutputLog.WriteLogData(webEx);
				if (webEx.Status == System.Net.WebExceptionStatus.NameResolutionFailure)
				{
					MessageBox.Show("検索サーバーへの接続に失敗しました。\r\n\r\nネットワークに接続されていないか、\r\nプロキシーの設定に問題がある可能性があります。", "コピペルナーV4", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				else
				{
					MessageBox.Show(webEx.Message , "コピペルナーV4", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				return false;
			}
			catch(Exception ex)
			{
				OutputLog.WriteLogData(ex);
				MessageBox.Show(ex.Message , "コピペルナーV4", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}

			SDFAccess sDFAccess = null;
			try
			{
				sDFAccess  = new SDFAccess(webSearchDownloadData.DbFilePath);
				//登録済みのデータを取得
				DataTable dtReportData = sDFAccess.GetTableDataTable("SELECT FileName FROM ReportData WHERE DataType = 1 AND DeleteFlag = 0");
				if (dtReportData == null)
				{
					return bRtn;
				}

				bool bDeleteCheck = false;
				if (dtReportData.Rows.Count > 0)
				{
					bDeleteCheck = true;
				}

				DataTable dtInsert = sDFAccess.GetTableDataTable("SELECT * FROM ReportData WHERE ReportData_ID = -1");
				if (dataTableArray != null && dataTableArray.Length > 0)
				{
					for (int i = 0; i < dataTableArray.Length; i++)
					{
						DataTable dt = dataTableArray[i];
						if (dt != null)
						{
							foreach(DataRow drSource in dt.Rows)
							{
								string sRow = drSource["Url"].ToString();
								bool bResCheck = false;
								if (bDeleteCheck == true)
								{
									//URLが一致する
									DataRow[] drd = dtReportData.Select("FileName = '" + EscapeQuote(sRow) + "'");
									if (drd.Length > 0)
									{
										//既存キャッシュにUrlが含まれている場合はスキップ
										bResCheck = true;
									}

								}
								if (bResCheck == false)
								{
									DataRow dr = dtInsert.NewRow();
									dr.BeginEdit();
									dr["Keyword"] = drSource["Keyword"];
									dr["PageTitle"] = drSource["Title"];
									dr["FileName"] = drSource["Url"];
									dr["FilePath"] = "";//ダウンロード直前に設定
									dr["TextData"] = "";//ダウンロード直前に設定
									dr["CopypeRate"] = -1;
									dr["DataType"] = 1;//（0=直接アップロード、1=検索結果)
									dr["Status"] = 0;
									DateTime dtWork = System.DateTime.Now;
									dr["CreateDate"] = dtWork;
									dr["ModifyDate"] = dtWork;
									dr["DeleteFlag"] = 0;
									dr["Comment"] = "";
									dr["MimeType"] = drSource["MimeType"];
									dr.EndEdit();

									dtInsert.Rows.Add(dr);
									//今回の検索で登録したURLも重複チェックの対象にする
									dtReportData.Rows.Add(sRow);
									bDeleteCheck = true;
								}
							}
						}
					}
				}

				if(dtInsert.Rows.Count > 0)
				{
					bRtn = sDFAccess.InsertReportDataTable(dtInsert);
				}
				else
				{
					bRtn = true;
				}

			}
			catch (Exception ex)
			{
				OutputLog.WriteLogData(ex);
				bRtn = false;
			}
			finally
			{
				if (sDFAccess != null)
				{
					sDFAccess.Close();
				}
			}

			return bRtn;
		}
		/// <summary>
		/// 検索実行部HTML用
		/// </summary>
		/// <param name="webSearchDownloadData"></param>
		/// <returns></returns>
		private DataTable[] GetSearchHTMLUrls(WebSearchDownloadData webSearchDownloadData)
		{
			DataTable[] dataTableArray = null;

			if (webSearchDownloadData == null)
			{
				return dataTableArray;
			}
			if (webSearchDownloadData.Keywords == null)
			{
				return dataTableArray;
			}
			if (webSearchDownloadData.Keywords.Length == 0)
			{
				return dataTableArray;
			}

			// A result count of 0 disables the HTML keyword search.
			if (webSearchDownloadData.ResultsLength == 0)
			{
				return dataTableArray;
			}

			//null値または空データを省く
			string[] strKeywords = this.CheckKeywords(webSearchDownloadData, "Keyword", webSearchDownloadData.ResultsLength);

			try
			{
				if (strKeywords != null && strKeywords.Length > 0)
				{
					// One slot per filtered keyword; an empty keyword leaves its slot null.
					dataTableArray = new DataTable[strKeywords.Length];

					//検索用オブジェクトの作成
					if (m_ySearchClass == null)
					{
						m_ySearchClass = new YSearchClass();

						//マニュアルで配布されたコピペルナー用ライセンスキー＋_V4
						RegistryClass regClass = new RegistryClass();
						string rss = regClass.GetRegSerialNumber();
						if (rss.Length > 0)
						{
							this.m_ySearchClass.ProdactKey = rss + "_V4";//+2009/04/30
						}

						//検索用yahooキー
						this.m_ySearchClass.YahooAppID = webSearchDownloadData.YahooAppID;
					}

					//検索実行
					for (int i = 0; i < strKeywords.Length; i++)
					{
						if (strKeywords[i].Length > 0)
						{
							//一文かもしれない
							if (strKeywords[i].IndexOf("#SENTENCE#") >= 0)
							{
								// A keyword with the marker is searched without it and with a
								// result count of 1 instead of ResultsLength.
								string s = strKeywords[i].Replace("#SENTENCE#", "");
								dataTableArray[i] = m_ySearchClass.GetSearchDataTable(s, 1, "", null, webSearchDownloadData.LangID, webSearchDownloadData.ProxyUser, webSearchDownloadData.ProxyPass);
							}
							else
							{
								dataTableArray[i] = m_ySearchClass.GetSearchDataTable(strKeywords[i], webSearchDownloadData.ResultsLength, "", null, webSearchDownloadData.LangID, webSearchDownloadData.ProxyUser, webSearchDownloadData.ProxyPass);
							}
						}
					}

					//キーワードをDBに記憶する。
					AddKeywordsDB(webSearchDownloadData, strKeywords, "Keyword", webSearchDownloadData.ResultsLength);
				}
			}
			catch (Exception ex)
			{
				OutputLog.WriteLogData(ex);
				dataTableArray = null;
				// Rethrown so that the calling SetDB method can show the error and return false.
				throw ex;
			}

			return dataTableArray;
		}

		/// <summary>
		/// 検索実行部PDF用
		/// </summary>
		/// <param name="webSearchDownloadData"></param>
		/// <returns></returns>
		private DataTable[] GetSearchPDFUrls(WebSearchDownloadData webSearchDownloadData)
		{
			DataTable[] dataTableArray = null;

			if (webSearchDownloadData == null)
			{
				return dataTableArray;
			}
			if (webSearchDownloadData.Keywords == null)
			{
				return dataTableArray;
			}
			if (webSearchDownloadData.Keywords.Length == 0)
			{
				return dataTableArray;
			}

			// A PDF count of 0 disables the PDF search.
			if (webSearchDownloadData.PDFLength == 0)
			{
				return dataTableArray;
			}

			//null値または空データを省く
			string[] strKeywords = this.CheckKeywords(webSearchDownloadData, "PDF", webSearchDownloadData.PDFLength);

			try
			{
				if (strKeywords != null && strKeywords.Length > 0)
				{
					dataTableArray = new DataTable[strKeywords.Length];

					//検索用オブジェクトの作成
					if (m_ySearchClass == null)
					{
						m_ySearchClass = new YSearchClass();

						//マニュアルで配布されたコピペルナー用ライセンスキー＋_V4
						RegistryClass regClass = new RegistryClass();
						string rss = regClass.GetRegSerialNumber();
						if (rss.Length > 0)
						{
							this.m_ySearchClass.ProdactKey = rss + "_V4";//+2009/04/30
						}

						//検索用yahooキー
						this.m_ySearchClass.YahooAppID = webSearchDownloadData.YahooAppID;
					}

					//検索実行
					for (int i = 0; i < strKeywords.Length; i++)
					{
						if (strKeywords[i].Length > 0)
						{
							// The "pdf" argument is the one difference from the HTML search call,
							// and there is no sentence marker handling here.
							dataTableArray[i] = m_ySearchClass.GetSearchDataTable(strKeywords[i], webSearchDownloadData.PDFLength, "pdf", null, webSearchDownloadData.LangID, webSearchDownloadData.ProxyUser, webSearchDownloadData.ProxyPass);
						}
					}
					//キーワードをDBに記憶する。
					AddKeywordsDB(webSearchDownloadData, strKeywords, "PDF", webSearchDownloadData.PDFLength);
				}
			}
			catch (Exception ex)
			{
				OutputLog.WriteLogData(ex);
				dataTableArray = null;
				throw ex;
			}

			return dataTableArray;
		}

		/// <summary>
		/// ドメイン指定部分
		/// </summary>
		/// <param name="webSearchDownloadData"></param>
		/// <returns></returns>
		private DataTable[] GetSearchDomains(WebSearchDownloadData webSearchDownloadData)
		{
			DataTable[] dataTableArray = null;

			if (webSearchDownloadData == null)
			{
				return dataTableArray;
			}
			if (webSearchDownloadData.Keywords == null)
			{
				return dataTableArray;
			}
			if (webSearchDownloadData.Keywords.Length == 0)
			{
				return dataTableArray;
			}

			if (webSearchDownloadData.Domains == null)
			{
				return dataTableArray;
			}
			if (webSearchDownloadData.Domains.Length == 0)
			{
				return dataTableArray;
			}
			if (webSearchDownloadData.DomainLangth == 0)
			{
				return dataTableArray;
			}

			//キーワード
			string[] strKeywords = webSearchDownloadData.Keywords;
			//ドメイン
			string[] strDomains = this.CheckDomains(webSearchDownloadData);
			if (strDomains == null)
			{
				return dataTableArray;
			}
			if (strDomains.Length == 0)
			{
				return dataTableArray;
			}

			// Sized for every keyword and domain pair; with 2 keywords and 3 domains that is 6
			// slots, filled from the front with non-empty results only.
			dataTableArray = new DataTable[strKeywords.Length * strDomains.Length];

			//検索用オブジェクトの作成
			if (m_ySearchClass == null)
			{
				m_ySearchClass = new YSearchClass();

				//マニュアルで配布されたコピペルナー用ライセンスキー＋_V4
				RegistryClass regClass = new RegistryClass();
				string rss = regClass.GetRegSerialNumber();
				if (rss.Length > 0)
				{
					this.m_ySearchClass.ProdactKey = rss + "_V4";//+2009/04/30
				}

				//検索用yahooキー
				this.m_ySearchClass.YahooAppID = webSearchDownloadData.YahooAppID;
			}

			int k = -1;//dataTableArrayの要素に使用
			try
			{

				//検索実行
				for (int i = 0; i < strKeywords.Length; i++)
				{
					if (strKeywords[i].Length > 0)
					{
						for (int j = 0; j < strDomains.Length; j++)
						{
							//キーワードとドメインをしてい
							string[] sDomain = {strDomains[j]};

							//ドメイン検索
							DataTable dwork = m_ySearchClass.GetSearchDataTable(strKeywords[i], webSearchDownloadData.DomainLangth, "", sDomain, webSearchDownloadData.LangID, webSearchDownloadData.ProxyUser, webSearchDownloadData.ProxyPass);

							if (dwork != null)
							{
								if (dwork.Rows.Count > 0)
								{
									// k moves only for non-empty results, so the filled entries
									// are packed at the start and the rest stay null.
									k++;
									dataTableArray[k] = dwork;
								}
							}

						}
					}
				}

				//ドメインの設定をDBに記憶する
				AddDomainsDB(webSearchDownloadData, strDomains, strKeywords);
			}
			catch (Exception ex)
			{
				OutputLog.WriteLogData(ex);
				dataTableArray = null;
				throw ex;
			}

			return dataTableArray;
		}

		/// <summary>
		/// Writes the searched keywords with their type, count and language; these are the fields
		/// CheckKeywords filters on. Errors are logged and give false.
		/// </summary>
		private bool AddKeywordsDB(WebSearchDownloadData webSearchDownloadData, string[] strKeywords, string strType, int iNum)
		{
			bool bRtn = false;
			SDFAccess sDFAccess = null;
			try
			{
				sDFAccess = new SDFAccess(webSearchDownloadData.DbFilePath);
				bRtn = sDFAccess.InsertKeywordsTable(strKeywords, strType, iNum, webSearchDownloadData.LangID);
			}
			catch (Exception ex)
			{
				OutputLog.WriteLogData(ex);
				bRtn = false;
			}
			finally
			{
				if (sDFAccess != null)
				{
					sDFAccess.Close();
				}
			}
			return bRtn;
		}

		/// <summary>
		/// Writes the searched domain and keyword pairs with the domain count and language;
		/// CheckDomains reads them back. Errors are logged and give false.
		/// </summary>
		private bool AddDomainsDB(WebSearchDownloadData webSearchDownloadData, string[] strDomains, string[] strKeywords)
		{
			bool bRtn = false;
			SDFAccess sDFAccess = null;
			try
			{
				//INSERT
				sDFAccess = new SDFAccess(webSearchDownloadData.DbFilePath);
				bRtn = sDFAccess.InsertDomainsTable(strDomains, strKeywords, webSearchDownloadData.DomainLangth, webSearchDownloadData.LangID);
			}
			catch (Exception ex)
			{
				OutputLog.WriteLogData(ex);
				bRtn = false;
			}
			finally
			{
				if (sDFAccess != null)
				{
					sDFAccess.Close();
				}
			}
			return bRtn;
		}

		/// <summary>
		/// Doubles each single quote so the value can sit inside a quoted literal; "it's" becomes
		/// "it''s". Null is returned as null.
		/// </summary>
		private static string EscapeQuote(string value)
		{
			if (value == null)
			{
				return value;
			}
			return value.Replace("'", "''");
		}

		/// <summary>
		/// Returns the keywords that have no Keywords row for the same type, count and language.
		/// For keywords {"a", "", "b"} with a stored row for "a", the result is {"b"}.
		/// </summary>
		private string[] CheckKeywords(WebSearchDownloadData webSearchDownloadData, string strType, int iNum)
		{
			System.Collections.ArrayList arrayList = new System.Collections.ArrayList();

			string[] strKeywords = webSearchDownloadData.Keywords;
			if (strKeywords == null)
			{
				return strKeywords;
			}
			if (strKeywords.Length == 0)
			{
				return strKeywords;
			}

			SDFAccess sDFAccess = null;
			DataTable dt = null;
			try
			{
				//DBから必要なキーワードのリストを取得する
				sDFAccess = new SDFAccess(webSearchDownloadData.DbFilePath);
				dt = sDFAccess.GetTableDataTable("select * from Keywords where Type = '" + EscapeQuote(strType) + "' AND Num = " + iNum.ToString() + " AND LangID = '" + EscapeQuote(webSearchDownloadData.LangID) + "'");
				if (dt == null)
				{
					// With no stored keywords, the input array comes back as is, including empty
					// strings, which the search loops skip.
					return strKeywords;
				}
				if (dt.Rows.Count == 0)
				{
					return strKeywords;
				}

				DataRow[] dr;

				foreach(string str in strKeywords)
				{
					if (str.Length > 0)
					{
						dr = dt.Select("Keyword = '" + EscapeQuote(str) + "' AND Num = " + iNum.ToString());
						if (dr.Length == 0)
						{
							arrayList.Add(str);
						}
					}
				}
			}
			catch (Exception ex)
			{
				// An exception stops the filtering, and only the keywords collected so far are
				// returned.
				OutputLog.WriteLogData(ex);
			}
			finally
			{
				if (sDFAccess != null)
				{
					sDFAccess.Close();
				}
			}

			return (string[])arrayList.ToArray(typeof(string));
		}

		/// <summary>
		/// Returns the domains that still lack a record for some keyword. A domain is added only
		/// once, however many keywords miss it, so GetSearchDomains searches it once per keyword.
		/// </summary>
		private string[] CheckDomains(WebSearchDownloadData webSearchDownloadData)
		{
			System.Collections.ArrayList arrayList = new System.Collections.ArrayList();

			string[] strKeywords = webSearchDownloadData.Keywords;
			if (strKeywords == null)
			{
				return null;
			}
			if (strKeywords.Length == 0)
			{
				return null;
			}
			string[] strDomains = webSearchDownloadData.Domains;
			if (strDomains == null)
			{
				return null;
			}
			if (strDomains.Length == 0)
			{
				return strDomains;
			}

			SDFAccess sDFAccess = null;
			DataTable dt = null;
			try
			{
				//DBから必要なキーワードのリストを取得する
				sDFAccess = new SDFAccess(webSearchDownloadData.DbFilePath);
				// All stored pairs for this domain count and language are loaded once and then
				// filtered in memory.
				dt = sDFAccess.GetTableDataTable("select * from Domains where Num = " + webSearchDownloadData.DomainLangth.ToString() + " AND LangID = '" + EscapeQuote(webSearchDownloadData.LangID) + "'");
				if (dt == null)
				{
					return strDomains;
				}
				if (dt.Rows.Count == 0)
				{
					return strDomains;
				}

				DataRow[] dr;

                foreach (string str in strKeywords)
                {
                    if (str.Length > 0)
                    {
                        foreach (string dom in strDomains)
                        {
                            // Example: with keywords {k1, k2}, domains {d1, d2}, and stored pairs
                            // k1/d1, k1/d2 and k2/d1, only k2/d2 is missing, so the result is
                            // {d2}.
                            dr = dt.Select("Keyword = '" + EscapeQuote(str) + "' AND DomainName = '" + EscapeQuote(dom) + "'");
                            if (dr.Length == 0 && !arrayList.Contains(dom))
                            {
                                arrayList.Add(dom);
                            }
                        }
                    }
                }
			}
			catch (Exception ex)
			{
				// An exception stops the filtering, and only the domains collected so far are
				// returned.
				OutputLog.WriteLogData(ex);
			}
			finally
			{
				if (sDFAccess != null)
				{
					sDFAccess.Close();
				}
			}
			return (string[])arrayList.ToArray(typeof(string));
		}

	}
}
