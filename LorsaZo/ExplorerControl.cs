/*
 * A user control that shows a folder tree beside a list of the selected folder's contents and
 * carries out file operations on both. SetTreeView builds one node per entry of RootPaths and
 * loads children one level ahead through AddTree. A user selection in the tree sets currentPath,
 * and SetListView then lists that folder's subfolders and filtered files. Copy, cut, paste,
 * delete, rename and drag-and-drop run through CopyFolders, DeleteFolder, DeleteFiles,
 * Directory.Move or File.Move, and the affected nodes or the list are reloaded afterwards.
 * currentPath, kept with a trailing separator, is shared by the list, the menus and
 * GetSelectedFiles, and treeInitalized keeps property setters and tree events idle until the first
 * SetTreeView.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace LorsaZo
{
	/// <summary>
	/// フォルダツリーとファイル一覧を表示するコントロール
	/// </summary>
	public partial class ExplorerControl : UserControl
	{
		/// <summary>
		/// Defaults match the DefaultValue attributes on the properties. treeInitalized starts
		/// false, so setters such as EnableDnD only store their value at first, and
		/// ExplorerControl_Load later applies the stored settings to the child controls.
		/// </summary>
		public ExplorerControl()
		{
			InitializeComponent();
			showHiddenItem = true;
			showSystemItem = false;
			showFolder = true;
			showFileIcon = false;
			enableDnD = true;
			enableFileAction = true;
			enableMultiSelect = false;
			showExtension = true;
			title = "";
			OnExecuteEventHandler = null;
			OnChangeFolderEventHandler = null;
			treeInitalized = false;
			m_bDragNow = false;
			m_bDragList = false;
			m_tnHighlight = null;
			m_tnDrag = null;
		}

		#region "プロパティ"

		[Category("expCtl")]
		[Description("メッセージボックス等に表示するタイトル")]
		public String Title
		{
			get { return title; }
			set { title = value; }
		}

		[Category("expCtl")]
		[Description("ツリーのルートとするパス(複数可)")]
		public String[] RootPaths
		{
			get { return rootPaths; }
			// Each path gets a trailing separator, and the result is written back into the array
			// passed in. If any path is not an existing folder, the setter returns early and the
			// previous rootPaths stays, although earlier entries of the caller's array have
			// already been changed. A null or empty array is stored as given, and the tree is not
			// rebuilt here.
			set
			{
				String[] paths = value;
				if (paths != null && paths.Length > 0)
				{
					for (int i = 0; i < paths.Length; i++)
					{
						paths[i] = PathEndAddSeparator(paths[i]);
						if (!Directory.Exists(paths[i]))
						{
							return;
						}
					}
				}
				rootPaths = paths;
			}
		}

		[Category("expCtl")]
		[Description("ツリーのルートのアイコン。空ならデフォルト")]
		[DefaultValue((string)null)]
		public Icon RootIcon
		{
			get { return rootIcon; }
			set { rootIcon = value; }
		}

		/// <summary>
		/// Set only in treeView1_AfterSelect, from the top node's Name. It stays null until the
		/// user selects a node, and ExpandTree leaves it as it is.
		/// </summary>
		[Category("expCtl")]
		[Description("現在選択されているパスのルート")]
		public String CurrentRoot
		{
			get { return currentRoot; }
		}

		[Category("expCtl")]
		[Description("現在選択されているパス")]
		public String CurrentPath
		{
			get { return currentPath; }
			// PathEndAddSeparator appends a separator only to an existing folder, so a missing
			// path is stored unchanged and SetListView then shows an empty list.
			set { currentPath = PathEndAddSeparator(value); }
		}

		[Category("expCtl")]
		[Description("ツリーのルートの表示名（RootPathsの配列位置で対応。null/空文字ならばパス名を表示）")]
		public String[] RootNames
		{
			get { return rootNames; }
			set { rootNames = value; }
		}

		[Category("expCtl")]
		[Description("表示するファイル拡張子(;区切り文字)。空なら全部")]
		public String ListExtensions
		{
			get { return listExtensions; }
			// The value is split on ';', and each entry is trimmed, upper-cased and given a
			// leading dot, so "txt; .Csv" becomes ".TXT" and ".CSV", ready to compare with the
			// upper-cased extension in SetListView. Null stores null and leaves listExts
			// untouched. An empty string becomes ".", but SetListView skips filtering whenever
			// listExtensions is null or empty.
			set
			{
				listExtensions = value;
				if (listExtensions == null)
				{
					return;
				}
				listExts = listExtensions.Split(new char[] { ';' });
				for (int i = 0; i < listExts.Length; i++)
				{
					listExts[i] = listExts[i].Trim().ToUpper();
					if (!listExts[i].StartsWith("."))
					{
						listExts[i] = "." + listExts[i];
					}
				}
			}
		}

		[Category("expCtl")]
		[Description("拡張子を表示する")]
		[DefaultValue(true)]
		public Boolean ShowExtension
		{
			get { return showExtension; }
			set { showExtension = value; }
		}

		[Category("expCtl")]
		[Description("非表示ファイル・フォルダを表示する")]
		[DefaultValue(true)]
		public Boolean ShowHiddenItem
		{
			get { return showHiddenItem; }
			set { showHiddenItem = value; }
		}

		[Category("expCtl")]
		[Description("システム属性ファイル・フォルダを表示する")]
		[DefaultValue(false)]
		public Boolean ShowSystemItem
		{
			get { return showSystemItem; }
			set { showSystemItem = value; }
		}

		[Category("expCtl")]
		[Description("リスト側にフォルダを表示する")]
		[DefaultValue(true)]
		public Boolean ShowFolder
		{
			get { return showFolder; }
			set { showFolder = value; }
		}

		[Category("expCtl")]
		[Description("ファイルのアイコンを読み込む")]
		[DefaultValue(false)]
		public Boolean ShowFileIcon
		{
			get { return showFileIcon; }
			set { showFileIcon = value; }
		}

		[Category("expCtl")]
		[Description("ドラッグ＆ドロップを有効にする")]
		[DefaultValue(true)]
		public Boolean EnableDnD
		{
			get { return enableDnD; }
			// Before the tree is built, only the field changes, and ExplorerControl_Load copies it
			// to AllowDrop later. The list-view drag handlers also test the field itself.
			set
			{
				enableDnD = value;
				if (!treeInitalized)
				{
					return;
				}
				treeView1.AllowDrop = enableDnD;
				listView1.AllowDrop = enableDnD;
			}
		}

		[Category("expCtl")]
		[Description("コンテキストメニューや、他のファイル操作を有効にする")]
		[DefaultValue(true)]
		public Boolean EnableFileAction
		{
			get { return enableFileAction; }
			// Swaps the context menus and label editing the same way ExplorerControl_Load does.
			// With file actions off, the key handlers also ignore every key except Enter and
			// Ctrl+A in the list.
			set
			{
				enableFileAction = value;
				if (!treeInitalized)
				{
					return;
				}
				if (enableFileAction)
				{
					treeView1.ContextMenuStrip = menuTree;
					listView1.ContextMenuStrip = menuList;
					treeView1.LabelEdit = true;
					listView1.LabelEdit = true;
					return;
				}
				treeView1.ContextMenuStrip = null;
				listView1.ContextMenuStrip = null;
				treeView1.LabelEdit = false;
				listView1.LabelEdit = false;
			}
		}

		[Category("expCtl")]
		[Description("ファイルの複数選択を有効にする")]
		[DefaultValue(false)]
		public Boolean EnableMultiSelect
		{
			get { return enableMultiSelect; }
			// SetListView copies this value to MultiSelect on every reload, so a value set before
			// the tree exists still takes effect.
			set
			{
				enableMultiSelect = value;
				if (!treeInitalized)
				{
					return;
				}
				listView1.MultiSelect = enableMultiSelect;
			}
		}

		#endregion "プロパティ"

		#region "イベント"

		/// <summary>
		/// Each public event is backed by a private delegate field, which the handlers below invoke
		/// directly after a null check.
		/// </summary>
		[Category("expCtl")]
		[Description("フォルダが変更された")]
		public event EventHandler OnChangeFolder
		{
			add { OnChangeFolderEventHandler += value; }
			remove { OnChangeFolderEventHandler -= value; }
		}

		[Category("expCtl")]
		[Description("ファイルが実行されようとしている")]
		public event EventHandler OnExecute
		{
			add { OnExecuteEventHandler += value; }
			remove { OnExecuteEventHandler -= value; }
		}

		[Category("expCtl")]
		[Description("ファイルが選択された")]
		public event EventHandler OnSelectItem
		{
			add { OnSelectItemEventHandler += value; }
			remove { OnSelectItemEventHandler -= value; }
		}

		#endregion "イベント"

		#region "公開メソッド"

		/// <summary>
		/// ツリーを再構築する
		/// </summary>
		public override void Refresh()
		{
			// Rebuilds the whole tree and re-expands it to currentPath. The list is not reloaded.
			SetTreeView();
		}

		/// <summary>
		/// リストを再表示する
		/// </summary>
		public void ListRefresh()
		{
			// The reload clears the list and its selection, so OnSelectItem is raised afterwards
			// with this control as sender.
			SetListView();
			if (OnSelectItemEventHandler != null)
			{
				OnSelectItemEventHandler(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// 指定パスまでツリーを展開する
		/// </summary>
		public Boolean ExpandTree(String targetPath)
		{
			// A programmatic selection reaches treeView1_AfterSelect with TreeViewAction.Unknown,
			// which that handler ignores, so this method sets currentPath and calls SetListView
			// itself. If no node matches, currentNode keeps its earlier value and that node is
			// selected. currentRoot and OnChangeFolder are not touched, and the result is always
			// true.
			treeView1.SuspendLayout();
			currentPath = PathEndAddSeparator(targetPath);
			TreeExpand(targetPath);
			treeView1.SelectedNode = currentNode;
			treeView1.ResumeLayout();
			treeView1.Select();
			SetListView();
			return true;
		}

		/// <summary>
		/// リストで選択されているファイルのフルパス一覧
		/// </summary>
		public String[] GetSelectedFiles()
		{
			// Returns null, not an empty array, when nothing is selected. Each path is currentPath
			// plus the item's Name, which holds the real file name with its extension even when
			// ShowExtension hides it.
			String[] files = null;
			int count = listView1.SelectedItems.Count;
			if (count > 0)
			{
				files = new String[count];
				for (int i = 0; i < count; i++)
				{
					files[i] = currentPath + listView1.SelectedItems[i].Name;
				}
			}
			return files;
		}

		#endregion "公開メソッド"

		#region "ファイル操作"

		/// <summary>
		/// 重複しない新規フォルダ名を取得する
		/// </summary>
		private String GetNewFolderName(String folderName, String path)
		{
			// Compares against existing subfolder names without regard to case. On each clash it
			// moves to the next number and rescans from the start: with "folderName" and
			// "folderName (1)" present, the result is "folderName (2)". An exception is logged and
			// yields "", which both callers treat as a reason to stop.
			String name = folderName;
			int number = 0;
			Boolean unique = false;
			try
			{
				DirectoryInfo di = new DirectoryInfo(path);
				DirectoryInfo[] dirs = di.GetDirectories();
				if (dirs != null && dirs.Length > 0)
				{
					do
					{
						unique = true;
						foreach (DirectoryInfo dir in dirs)
						{
							if (String.Compare(name, dir.Name, true) == 0)
							{
								number++;
								unique = false;
								name = folderName + " (" + number.ToString() + ")";
								break;
							}
						}
					} while (!unique);
				}
			}
			catch (Exception ex)
			{
				OutputLog.WriteLogData(ex);
				name = "";
			}
			return name;
		}

		private void CreateNewFolderTree(String createPath)
		{
			// The node is added under treeView1.SelectedNode, so createPath must be that node's
			// path. Its Name is the full path without a trailing separator, matching AddTree.
			// Editing starts at once, and treeView1_AfterLabelEdit renames the folder on disk.
			String name = GetNewFolderName("新しいフォルダ", createPath);
			if (name.Length <= 0)
			{
				return;
			}
			try
			{
				String newPath = PathEndAddSeparator(createPath) + name;
				Directory.CreateDirectory(newPath);
				TreeNode tn = treeView1.SelectedNode.Nodes.Add(newPath);
				tn.Name = newPath;
				tn.Text = name;
				treeView1.SelectedNode = tn;
				treeView1.Select();
				tn.BeginEdit();
			}
			catch (Exception ex)
			{
				OutputLog.WriteLogData(ex);
			}
		}

		private void CreateNewFolderList(String createPath)
		{
			// Image 0 is the folder icon that SetListView places first in imglistList. Name holds
			// the bare folder name, from which listView1_AfterLabelEdit builds the old path.
			String name = GetNewFolderName("新しいフォルダ", createPath);
			if (name.Length <= 0)
			{
				return;
			}
			try
			{
				Directory.CreateDirectory(PathEndAddSeparator(createPath) + name);
				ListViewItem item = new ListViewItem(name);
				item.ImageIndex = 0;
				item.Name = name;
				listView1.Items.Add(item);
				item.BeginEdit();
			}
			catch (Exception ex)
			{
				OutputLog.WriteLogData(ex);
			}
		}

		/// <summary>
		/// Only starts in-place editing. The move on disk happens in treeView1_AfterLabelEdit, and
		/// treeView1_BeforeLabelEdit refuses root nodes.
		/// </summary>
		private void RenameFolder(TreeNode tn)
		{
			if (enableFileAction)
			{
				tn.BeginEdit();
			}
		}

		/// <summary>
		/// Edits only the first selected item, even when several are selected.
		/// </summary>
		private void RenameFile()
		{
			if (enableFileAction)
			{
				int count = listView1.SelectedItems.Count;
				if (count > 0)
				{
					ListViewItem item = listView1.SelectedItems[0];
					item.BeginEdit();
				}
			}
		}

		/// <summary>
		/// Returns true only after the recursive delete succeeds. Without Force, the user is asked
		/// once if the folder holds files and once if it holds subfolders, and a No to either
		/// leaves everything in place. A missing folder is reported, any exception is logged, and
		/// both return false.
		/// </summary>
		private Boolean DeleteFolder(String path, Boolean Force)
		{
			Boolean ret = false;
			try
			{
				if (!Directory.Exists(path))
				{
					MessageBox.Show("フォルダが存在しません。", title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					return ret;
				}
				if (!Force)
				{
					String[] files = Directory.GetFiles(path);
					if (files.Length > 0 && MessageBox.Show("フォルダ内にファイルが存在します。削除しますか？", title, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.No)
					{
						return ret;
					}
					String[] dirs = Directory.GetDirectories(path);
					if (dirs.Length > 0 && MessageBox.Show("フォルダ内にサブフォルダが存在します。削除しますか？", title, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.No)
					{
						return ret;
					}
				}
				Directory.Delete(path, true);
				ret = true;
			}
			catch (Exception ex)
			{
				OutputLog.WriteLogData(ex);
			}
			return ret;
		}

		/// <summary>
		/// One confirmation covers the whole batch unless Force is set. Folders go through
		/// DeleteFolder with Force, so their contents raise no further questions. The first failing
		/// folder or exception ends the loop with false, and items deleted before then stay
		/// deleted.
		/// </summary>
		private Boolean DeleteFiles(String[] files, Boolean Force)
		{
			Boolean ret = false;
			if (files == null || files.Length <= 0)
			{
				return ret;
			}
			try
			{
				if (!Force && MessageBox.Show("選択されているファイルを削除しますか？", title, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.No)
				{
					return ret;
				}
				foreach (String file in files)
				{
					FileAttributes attr = File.GetAttributes(file);
					if (attr.HasFlag(FileAttributes.Directory))
					{
						if (DeleteFolder(file, true))
						{
							continue;
						}
						return ret;
					}
					File.Delete(file);
				}
				ret = true;
			}
			catch (Exception ex)
			{
				OutputLog.WriteLogData(ex);
			}
			return ret;
		}

		/// <summary>
		/// フォルダのパスの末尾に区切り文字を付ける
		/// </summary>
		private String PathEndAddSeparator(String path)
		{
			// Anything that is not an existing folder, including a file path, null or an empty
			// string, is returned unchanged. Directory.Exists is false for these, so the index is
			// never read on an empty string. An existing C:\Data becomes C:\Data\, and C:\Data\
			// stays as it is.
			String ret = path;
			if (Directory.Exists(ret) && ret[ret.Length - 1] != Path.DirectorySeparatorChar)
			{
				ret = ret + Path.DirectorySeparatorChar;
			}
			return ret;
		}

		private void CutFolderClipboard(String[] src)
		{
			// Stores the paths as a FileDrop list plus the shell's "Preferred DropEffect" stream,
			// four bytes holding DragDropEffects.Move as a little-endian integer. PasteFolder
			// reads it back through GetDragDropEffects to move rather than copy.
			IDataObject data = new DataObject(DataFormats.FileDrop, src);
			byte[] dropEffect = new byte[] { (byte)DragDropEffects.Move, 0, 0, 0 };
			MemoryStream ms = new MemoryStream(dropEffect);
			data.SetData("Preferred DropEffect", ms);
			Clipboard.SetDataObject(data);
		}

		private void CopyFolderClipboard(String[] src)
		{
			// Same layout as CutFolderClipboard, but with Copy in the first byte, so a later paste
			// copies.
			IDataObject data = new DataObject(DataFormats.FileDrop, src);
			byte[] dropEffect = new byte[] { (byte)DragDropEffects.Copy, 0, 0, 0 };
			MemoryStream ms = new MemoryStream(dropEffect);
			data.SetData("Preferred DropEffect", ms);
			Clipboard.SetDataObject(data);
		}

		/// <summary>
		/// ファイル・フォルダをコピー（移動）する
		/// </summary>
		private Boolean CopyFolders(String src, String dest, Boolean Force, Boolean Move)
		{
			// Copies src, a file or a folder, into the folder dest, creating dest when it is
			// missing, and with Move deletes each source after its copy. An error makes the result
			// false, while declining an overwrite only skips that item.
			Boolean ret = true;
			try
			{
				// Refuses when dest is src or lies inside it, so a folder is never copied into itself
				// or one of its own subfolders, which would recurse without end. The test is a
				// case-sensitive prefix that must end at a path separator.
				if (dest.Length >= src.Length && dest.Substring(0, src.Length).CompareTo(src) == 0 && (dest.Length == src.Length || dest[src.Length] == Path.DirectorySeparatorChar || dest[src.Length] == Path.AltDirectorySeparatorChar || src.EndsWith("\\")))
				{
					ret = false;
					MessageBox.Show("コピーできません。コピー先にコピー元のフォルダが含まれています。", title, MessageBoxButtons.OK);
					return ret;
				}
				if (!Directory.Exists(dest))
				{
					Directory.CreateDirectory(dest);
				}
				String destFile;
				if (File.GetAttributes(src).HasFlag(FileAttributes.Directory))
				{
					// A folder is recreated as dest plus its own name. If that already exists and
					// the user declines to overwrite, the method returns true without copying
					// anything.
					String destDir = PathEndAddSeparator(dest) + Path.GetFileName(src);
					if (!Directory.Exists(destDir))
					{
						Directory.CreateDirectory(destDir);
					}
					else if (!Force && MessageBox.Show("同じ名前のフォルダが存在します。上書きしますか？", title, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.No)
					{
						return ret;
					}
					String[] files = Directory.GetFiles(src);
					foreach (String file in files)
					{
						destFile = PathEndAddSeparator(destDir) + Path.GetFileName(file);
						try
						{
							if (!Force && File.Exists(destFile))
							{
								// When source and target are the same path, the user is shown a
								// notice and the file is skipped.
								if (String.Compare(file, destFile, true) == 0 && MessageBox.Show("同フォルダ内に、同じファイルが存在します。", title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk) == DialogResult.OK)
								{
									continue;
								}
								if (MessageBox.Show("ファイルが存在します。上書きしますか？", title, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.No)
								{
									continue;
								}
							}
							File.Copy(file, destFile, true);
							if (Move)
							{
								try
								{
									File.Delete(file);
								}
								catch (Exception ex)
								{
									OutputLog.WriteLogData(ex);
									MessageBox.Show(file + "の移動でエラーが発生しました（移動元が削除できません）", title, MessageBoxButtons.OK, MessageBoxIcon.Hand);
								}
							}
						}
						catch (Exception ex)
						{
							OutputLog.WriteLogData(ex);
							// A failed file makes the result false, but the remaining files are
							// still tried; only the subfolder pass below is skipped.
							ret = false;
							MessageBox.Show(file + "のコピーでエラーが発生しました。", title, MessageBoxButtons.OK, MessageBoxIcon.Hand);
						}
					}
					if (ret)
					{
						// Each subfolder recurses with destDir as its target. The first failure
						// stops the loop, so the source folder is not deleted after a partial
						// move.
						String[] dirs = Directory.GetDirectories(src);
						foreach (String dir in dirs)
						{
							if (!CopyFolders(dir, destDir, Force, Move))
							{
								ret = false;
								break;
							}
						}
					}
					if (ret && Move)
					{
						try
						{
							// A non-recursive Directory.Delete succeeds only on an empty folder,
							// which holds once every file and subfolder has been moved out. A
							// skipped file makes it fail; the failure is reported, and the result
							// is left unchanged.
							Directory.Delete(src);
						}
						catch (Exception ex)
						{
							OutputLog.WriteLogData(ex);
							MessageBox.Show(src + "の移動でエラーが発生しました（移動元が削除できません）", title, MessageBoxButtons.OK, MessageBoxIcon.Hand);
						}
					}
				}
				else
				{
					// A single file keeps its name inside dest. The same-path check and the
					// overwrite prompt work as in the folder branch, and declining returns true.
					destFile = PathEndAddSeparator(dest) + Path.GetFileName(src);
					if (!Force && File.Exists(destFile))
					{
						if (String.Compare(src, destFile, true) == 0 && MessageBox.Show("同フォルダ内に、同じファイルが存在します。", title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk) == DialogResult.OK)
						{
							return ret;
						}
						if (MessageBox.Show("ファイルが存在します。上書きしますか？", title, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.No)
						{
							return ret;
						}
					}
					File.Copy(src, destFile, true);
					if (Move)
					{
						try
						{
							File.Delete(src);
						}
						catch (Exception ex)
						{
							OutputLog.WriteLogData(ex);
							MessageBox.Show(src + "の移動でエラーが発生しました（移動元が削除できません）", title, MessageBoxButtons.OK, MessageBoxIcon.Hand);
						}
					}
				}
			}
			catch (Exception ex)
			{
				OutputLog.WriteLogData(ex);
				ret = false;
				MessageBox.Show(src + "のコピーでエラーが発生しました。", title, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			return ret;
		}

		private DragDropEffects GetDragDropEffects(IDataObject obj)
		{
			// Only the first byte is read, which is enough because Copy (1) and Move (2) fit in
			// one byte. Data without the entry gives None, and PasteFolder then copies.
			DragDropEffects effects = DragDropEffects.None;
			if (obj != null)
			{
				MemoryStream ms = (MemoryStream)obj.GetData("Preferred DropEffect");
				if (ms != null)
				{
					effects = (DragDropEffects)ms.ReadByte();
				}
			}
			return effects;
		}

		private Boolean PasteFolder(String dest)
		{
			// Each FileDrop path goes to CopyFolders with Force off, so overwrites are confirmed,
			// and a Move flag in the drop effect turns copies into moves. The CopyFolders results
			// are not gathered, and the method always returns true.
			Boolean ret = true;
			IDataObject data = Clipboard.GetDataObject();
			DragDropEffects effects = GetDragDropEffects(data);
			if (data != null && data.GetDataPresent(DataFormats.FileDrop))
			{
				String[] files = (String[])data.GetData(DataFormats.FileDrop);
				foreach (String file in files)
				{
					if (effects.HasFlag(DragDropEffects.Move))
					{
						CopyFolders(file, dest, false, true);
					}
					else
					{
						CopyFolders(file, dest, false, false);
					}
				}
			}
			return ret;
		}

		#endregion "ファイル操作"

		#region "表示"

		/// <summary>
		/// level is the number of levels to load. At 2, grandchildren are added too. At 1, a child
		/// that has subfolders gets a single placeholder node so its expand button shows, and
		/// treeView1_BeforeExpand later replaces it. A read error is logged, and the nodes already
		/// added stay.
		/// </summary>
		private void AddTree(String folder, TreeNodeCollection nodes, int level)
		{
			try
			{
				String[] dirs = Directory.GetDirectories(folder);
				foreach (String dir in dirs)
				{
					FileAttributes attr = File.GetAttributes(dir);
					if (!showSystemItem && attr.HasFlag(FileAttributes.System))
					{
						continue;
					}
					if (!showHiddenItem && attr.HasFlag(FileAttributes.Hidden))
					{
						continue;
					}
					// Images 0 and 1 are the closed and open folder icons set up in SetTreeView.
					// Name holds the full path and Text only the last part, for example Name
					// C:\Data\Logs with Text Logs.
					TreeNode tn = new TreeNode(dir, 0, 1);
					tn.Name = tn.Text;
					tn.Text = Path.GetFileName(dir);
					if (level > 1)
					{
						AddTree(dir, tn.Nodes, level - 1);
					}
					else
					{
						try
						{
							if (Directory.GetDirectories(dir).Length > 0)
							{
								tn.Nodes.Add("temp");
							}
						}
						catch (Exception ex)
						{
							OutputLog.WriteLogData(ex);
						}
					}
					nodes.Add(tn);
				}
			}
			catch (Exception ex)
			{
				OutputLog.WriteLogData(ex);
			}
		}

		/// <summary>
		/// Walks one level at a time toward upperPath and reloads each node on the way with AddTree
		/// at level 1. The walk ends at the node whose path equals upperPath, which becomes
		/// currentNode, or at a level where no child matches, leaving currentNode unchanged.
		/// </summary>
		private void SubTreeExpand(TreeNode node, String upperPath)
		{
			foreach (TreeNode tn in node.Nodes)
			{
				String name = tn.Name.ToUpper();
				// The match is a case-insensitive test on upper-cased paths: a child is followed
				// when the target is its path or lies below it, and the loop stops at that child.
				if (upperPath == name || upperPath.StartsWith(name + Path.DirectorySeparatorChar, StringComparison.Ordinal) || upperPath.StartsWith(name + Path.AltDirectorySeparatorChar, StringComparison.Ordinal))
				{
					tn.Expand();
					tn.Nodes.Clear();
					AddTree(tn.Name, tn.Nodes, 1);
					if (upperPath == name)
					{
						currentNode = tn;
						break;
					}
					SubTreeExpand(tn, upperPath);
					break;
				}
			}
		}

		private void TreeExpand(String path)
		{
			// Takes the first root whose upper-cased Name appears anywhere in the upper-cased
			// path, expands it, and lets SubTreeExpand descend from there. Errors are logged, so
			// the tree can be left partly expanded.
			String upperPath = path.ToUpper();
			try
			{
				foreach (TreeNode tn in treeView1.Nodes)
				{
					String name = tn.Name.ToUpper();
					if (upperPath.Contains(name))
					{
						tn.Expand();
						SubTreeExpand(tn, upperPath);
						break;
					}
				}
			}
			catch (Exception ex)
			{
				OutputLog.WriteLogData(ex);
			}
		}

		private void SetTreeView()
		{
			// Without roots the method returns and the existing tree stays.
			if (rootPaths == null || rootPaths.Length <= 0)
			{
				return;
			}
			treeView1.SuspendLayout();
			// Node image indexes depend on this order. Images 0 and 1 are the normal and open
			// icons of the system folder, and root i adds two more at 2i+2 and 2i+3, so with three
			// roots the third (i = 2) uses 6 and 7. Each handle from SHGetFileInfo is passed to
			// DestroyIcon right after its image is added.
			imglistTree.Images.Clear();
			treeView1.Nodes.Clear();
			try
			{
				TreeNodeCollection nodes = treeView1.Nodes;
				SHFILEINFO shfi = new SHFILEINFO();
				SHGetFileInfo(Environment.SystemDirectory, 0, ref shfi, Marshal.SizeOf(shfi), SHGFI_ICON | SHGFI_SMALLICON);
				imglistTree.Images.Add(Icon.FromHandle(shfi.hIcon));
				DestroyIcon(shfi.hIcon);
				SHGetFileInfo(Environment.SystemDirectory, 0, ref shfi, Marshal.SizeOf(shfi), SHGFI_ICON | SHGFI_SMALLICON | SHGFI_OPENICON);
				imglistTree.Images.Add(Icon.FromHandle(shfi.hIcon));
				DestroyIcon(shfi.hIcon);
				for (int i = 0; i < rootPaths.Length; i++)
				{
					if (rootIcon != null)
					{
						imglistTree.Images.Add(rootIcon);
						imglistTree.Images.Add(rootIcon);
					}
					else
					{
						SHGetFileInfo(rootPaths[i], 0, ref shfi, Marshal.SizeOf(shfi), SHGFI_ICON | SHGFI_SMALLICON);
						imglistTree.Images.Add(Icon.FromHandle(shfi.hIcon));
						DestroyIcon(shfi.hIcon);
						SHGetFileInfo(rootPaths[i], 0, ref shfi, Marshal.SizeOf(shfi), SHGFI_ICON | SHGFI_SMALLICON | SHGFI_OPENICON);
						imglistTree.Images.Add(Icon.FromHandle(shfi.hIcon));
						DestroyIcon(shfi.hIcon);
					}
					TreeNode tn = new TreeNode(rootPaths[i], i * 2 + 2, i * 2 + 3);
					// The node Name holds the full path without a trailing backslash, which is how
					// child nodes from AddTree are named too, except a drive root, which keeps it;
					// TreeExpand and the drag checks compare against this form.
					tn.Name = tn.Text == Path.GetPathRoot(tn.Text) ? tn.Text : tn.Text.TrimEnd(new char[] { '\\' });
					// Any rootNames entry at index i replaces the text, whatever its value.
					// Without one, the path is shown without its trailing backslash, so C:\Data\
					// reads C:\Data.
					if (rootNames != null && rootNames.Length > i)
					{
						tn.Text = rootNames[i];
					}
					else
					{
						tn.Text = tn.Text.TrimEnd(new char[] { '\\' });
					}
					// Roots get one level of children; deeper levels come from BeforeExpand or
					// TreeExpand.
					AddTree(tn.Name, tn.Nodes, 1);
					nodes.Add(tn);
				}
			}
			catch (Exception ex)
			{
				OutputLog.WriteLogData(ex);
			}
			finally
			{
				treeView1.ResumeLayout();
			}
			// treeInitalized turns true only after this expansion. During the first build,
			// treeView1_BeforeExpand and treeView1_AfterSelect therefore return early, and
			// SubTreeExpand alone loads the nodes.
			if (currentPath != null && currentPath.Length > 0)
			{
				TreeExpand(currentPath);
				treeView1.SelectedNode = currentNode;
			}
			treeInitalized = true;
		}

		private void SetListView()
		{
			// Refills the list from currentPath: visible subfolders first when ShowFolder is on,
			// then files that pass the hidden, system and extension filters. A missing folder
			// leaves the list empty. An exception is logged and keeps the items added so far.
			listView1.SuspendLayout();
			try
			{
				SHFILEINFO shfi = new SHFILEINFO();
				listView1.MultiSelect = enableMultiSelect;
				listView1.Items.Clear();
				if (showFileIcon)
				{
					// imglistList starts with the tree's closed folder icon at index 0, which
					// folder items use; file icons follow it.
					imglistList.Images.Clear();
					if (imglistTree != null && imglistTree.Images != null && imglistTree.Images.Count > 0)
					{
						imglistList.Images.Add(imglistTree.Images[0]);
					}
					listView1.SmallImageList = imglistList;
				}
				else
				{
					listView1.SmallImageList = null;
				}
				if (!Directory.Exists(currentPath))
				{
					return;
				}
				if (showFolder)
				{
					IEnumerable<String> dirs = Directory.EnumerateDirectories(currentPath);
					foreach (String dir in dirs)
					{
						FileAttributes attr = File.GetAttributes(dir);
						if (!showSystemItem && attr.HasFlag(FileAttributes.System))
						{
							continue;
						}
						if (!showHiddenItem && attr.HasFlag(FileAttributes.Hidden))
						{
							continue;
						}
						ListViewItem item = new ListViewItem(Path.GetFileName(dir));
						item.ImageIndex = 0;
						item.Name = Path.GetFileName(dir);
						listView1.Items.Add(item);
					}
				}
				// iconIndex is raised before it is used, so the first file icon sits at index 1,
				// right after the folder icon.
				int iconIndex = 0;
				IEnumerable<String> files = Directory.EnumerateFiles(currentPath);
				foreach (String file in files)
				{
					String ext = Path.GetExtension(file).ToUpper();
					FileAttributes attr = File.GetAttributes(file);
					if (!showSystemItem && attr.HasFlag(FileAttributes.System))
					{
						continue;
					}
					if (!showHiddenItem && attr.HasFlag(FileAttributes.Hidden))
					{
						continue;
					}
					// The upper-cased extension must equal one entry of listExts. A file without
					// an extension gives "", which never matches, because every entry starts with
					// a dot.
					if (listExtensions != null && listExtensions.Length > 0 && !listExts.Contains(ext))
					{
						continue;
					}
					ListViewItem item;
					if (showExtension)
					{
						item = new ListViewItem(Path.GetFileName(file));
					}
					else
					{
						item = new ListViewItem(Path.GetFileNameWithoutExtension(file));
					}
					// Name always keeps the real file name with its extension, even when Text
					// drops it. GetSelectedFiles, dragging and renaming all build paths from Name.
					item.Name = Path.GetFileName(file);
					if (showFileIcon)
					{
						SHGetFileInfo(file, 0, ref shfi, Marshal.SizeOf(shfi), SHGFI_ICON | SHGFI_SMALLICON);
						imglistList.Images.Add(Icon.FromHandle(shfi.hIcon));
						DestroyIcon(shfi.hIcon);
						iconIndex++;
						item.ImageIndex = iconIndex;
					}

					// サイズ（KB単位で切り上げ）
					ListViewItem.ListViewSubItem sub = new ListViewItem.ListViewSubItem();
					// Sizes are rounded up to whole kilobytes, with a minimum of 1. A 0-byte file
					// counts as 1 byte and shows 1 KB. 2048 bytes divides evenly into 2 KB. For
					// 1500 bytes, 1500 / 1024 = 1, and 1 * 1024 = 1024 ≠ 1500, so it shows 1 + 1 =
					// 2 KB.
					FileInfo fi = new FileInfo(file);
					long size = fi.Length;
					if (size <= 0)
					{
						size = 1;
					}
					long rounded = size / 1024;
					rounded *= 1024;
					if (size == rounded)
					{
						size /= 1024;
					}
					else
					{
						size /= 1024;
						size++;
					}
					sub.Text = size.ToString("#,##0") + " KB";
					sub.Name = sub.Text;
					item.SubItems.Add(sub);

					// 更新日時
					sub = new ListViewItem.ListViewSubItem();
					DateTime lastWrite = fi.LastWriteTime;
					// In a custom format, '/' becomes the current culture's date separator, and H
					// is the 24-hour hour without a leading zero.
					sub.Text = lastWrite.ToString("yyyy/MM/dd H:mm");
					sub.Name = sub.Text;
					item.SubItems.Add(sub);
					listView1.Items.Add(item);
				}
			}
			catch (Exception ex)
			{
				OutputLog.WriteLogData(ex);
			}
			finally
			{
				listView1.ResumeLayout();
			}
		}

		#endregion "表示"

		#region "イベント処理"

		private void ExplorerControl_Load(object sender, EventArgs e)
		{
			// The views are built only when RootPaths was set before loading; otherwise
			// treeInitalized stays false until Refresh is called. The menu, label-edit and drop
			// settings are applied here because their setters skip the child controls until then.
			if (rootPaths != null && rootPaths.Length > 0)
			{
				SetTreeView();
				SetListView();
			}
			if (enableFileAction)
			{
				treeView1.ContextMenuStrip = menuTree;
				listView1.ContextMenuStrip = menuList;
				treeView1.LabelEdit = true;
				listView1.LabelEdit = true;
			}
			else
			{
				treeView1.ContextMenuStrip = null;
				listView1.ContextMenuStrip = null;
				treeView1.LabelEdit = false;
				listView1.LabelEdit = false;
			}
			treeView1.AllowDrop = enableDnD;
			listView1.AllowDrop = enableDnD;
			// Only entries 1 and 3 of the four-entry type array are set, to Size and DateTime; the
			// others keep the enum's default. Assigning ListViewItemSorter makes the list sort
			// with this comparer.
			m_lvic = new ListViewItemComparer();
			ListViewItemComparer.ComparerType[] types = new ListViewItemComparer.ComparerType[4];
			types[1] = ListViewItemComparer.ComparerType.Size;
			types[3] = ListViewItemComparer.ComparerType.DateTime;
			m_lvic.Types = types;
			listView1.ListViewItemSorter = m_lvic;
		}

		private void treeView1_BeforeLabelEdit(object sender, NodeLabelEditEventArgs e)
		{
			// Level 0 nodes are the configured roots, which cannot be renamed.
			if (e.Node.Level < 1)
			{
				e.CancelEdit = true;
			}
		}

		private void treeView1_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
		{
			if (e.Label == null || e.Label.Length <= 0)
			{
				return;
			}
			// The new path is the parent folder plus the typed name. After Directory.Move, Name
			// and the children are rebuilt so descendants carry the new path, and currentPath
			// follows, though the list is not reloaded. A failed move is logged, and CancelEdit
			// restores the old label.
			String newPath = PathEndAddSeparator(e.Node.Parent.Name) + e.Label;
			try
			{
				Directory.Move(e.Node.Name, newPath);
				e.Node.Name = newPath;
				e.Node.Nodes.Clear();
				AddTree(newPath, e.Node.Nodes, 1);
				GC.Collect();
				GC.WaitForPendingFinalizers();
				treeView1.SelectedNode = e.Node;
				currentPath = PathEndAddSeparator(newPath);
			}
			catch (Exception ex)
			{
				OutputLog.WriteLogData(ex);
				e.CancelEdit = true;
			}
		}

		private void treeView1_BeforeExpand(object sender, TreeViewCancelEventArgs e)
		{
			// Every expansion reloads the children one level deep, replacing AddTree's placeholder
			// and picking up changes on disk.
			if (!treeInitalized)
			{
				return;
			}
			treeView1.BeginUpdate();
			e.Node.Nodes.Clear();
			AddTree(e.Node.Name, e.Node.Nodes, 1);
			treeView1.EndUpdate();
		}

		private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
		{
			// Only user actions are handled; programmatic selections arrive with
			// TreeViewAction.Unknown. Selecting the current folder again does nothing. currentRoot
			// becomes the top ancestor's Name, and OnChangeFolder is raised with the tree view as
			// sender after the list reloads.
			if (!treeInitalized)
			{
				return;
			}
			if (e.Node == null)
			{
				return;
			}
			if (e.Action == TreeViewAction.Unknown)
			{
				return;
			}
			String path = PathEndAddSeparator(e.Node.Name);
			if (currentPath == path)
			{
				return;
			}
			currentPath = path;
			currentNode = e.Node;
			TreeNode root = e.Node;
			while (root.Parent != null)
			{
				root = root.Parent;
			}
			currentRoot = root.Name;
			SetListView();
			if (OnChangeFolderEventHandler != null)
			{
				OnChangeFolderEventHandler(sender, EventArgs.Empty);
			}
		}

		private void treeView1_Click(object sender, EventArgs e)
		{
			// The cast relies on the tree raising Click with MouseEventArgs. A right click on a
			// node selects it, so menuTree_Opening picks up the node under the pointer. With file
			// actions off, ContextMenuStrip is null and nothing changes.
			MouseEventArgs mea = (MouseEventArgs)e;
			if (treeView1.ContextMenuStrip != null)
			{
				TreeViewHitTestInfo ht = treeView1.HitTest(mea.Location);
				if (mea.Button.HasFlag(MouseButtons.Right) && ht.Node != null)
				{
					treeView1.ContextMenuStrip = menuTree;
					treeView1.SelectedNode = ht.Node;
				}
			}
		}

		private void treeView1_DragOver(object sender, DragEventArgs e)
		{
			// Highlights the node under the pointer. The effect is recomputed when the pointer
			// reaches another node, or when the first item's folder differs from the node. Staying
			// over the folder the items came from gives None, as do items that are the node itself
			// or its direct children. Otherwise Ctrl (KeyState 8) copies, Shift (4) moves, and no
			// key moves.
			Point pt = treeView1.PointToClient(new Point(e.X, e.Y));
			TreeNode tn = treeView1.GetNodeAt(pt);
			if (tn != null)
			{
				String[] files = (String[])e.Data.GetData(DataFormats.FileDrop, false);
				if (files != null && files.Length > 0)
				{
					String srcDir = Path.GetDirectoryName(files[0]);
					if (!ReferenceEquals(m_tnHighlight, tn) || srcDir != tn.Name)
					{
						if (m_tnHighlight != null)
						{
							m_tnHighlight.BackColor = treeView1.BackColor;
							m_tnHighlight.ForeColor = treeView1.ForeColor;
						}
						tn.BackColor = SystemColors.Highlight;
						tn.ForeColor = SystemColors.HighlightText;
						m_tnHighlight = tn;
						if (e.Data.GetDataPresent(DataFormats.FileDrop))
						{
							Boolean same = true;
							foreach (String file in files)
							{
								if (String.Compare(file, tn.Name, true) != 0 && String.Compare(Path.GetDirectoryName(file), tn.Name, true) != 0)
								{
									same = false;
									break;
								}
							}
							if (same)
							{
								e.Effect = DragDropEffects.None;
								return;
							}
							if ((e.KeyState & CtrlMask) == CtrlMask && (e.AllowedEffect & DragDropEffects.Copy) == DragDropEffects.Copy)
							{
								e.Effect = DragDropEffects.Copy;
								return;
							}
							if ((e.KeyState & ShiftMask) == ShiftMask && (e.AllowedEffect & DragDropEffects.Move) == DragDropEffects.Move)
							{
								e.Effect = DragDropEffects.Move;
								return;
							}
							e.Effect = DragDropEffects.Move;
							return;
						}
						e.Effect = DragDropEffects.None;
						return;
					}
					e.Effect = DragDropEffects.None;
				}
			}
			else
			{
				// Over empty space the colours are reset, but m_tnHighlight keeps the node for the
				// next comparison.
				if (m_tnHighlight != null)
				{
					m_tnHighlight.BackColor = treeView1.BackColor;
					m_tnHighlight.ForeColor = treeView1.ForeColor;
				}
				e.Effect = DragDropEffects.None;
			}
		}

		private void treeView1_DragEnter(object sender, DragEventArgs e)
		{
			// Applies treeView1_DragOver's rules to the node at the entry point. Empty space
			// leaves the effect unset, and data that is not a file list gives None.
			if (e.Data.GetDataPresent(DataFormats.FileDrop))
			{
				Point pt = treeView1.PointToClient(new Point(e.X, e.Y));
				String[] files = (String[])e.Data.GetData(DataFormats.FileDrop, false);
				TreeNode tn = treeView1.GetNodeAt(pt);
				Boolean same = true;
				if (tn != null)
				{
					foreach (String file in files)
					{
						if (String.Compare(file, tn.Name, true) != 0 && String.Compare(Path.GetDirectoryName(file), tn.Name, true) != 0)
						{
							same = false;
							break;
						}
					}
					if (same)
					{
						e.Effect = DragDropEffects.None;
						return;
					}
					if ((e.KeyState & CtrlMask) == CtrlMask && (e.AllowedEffect & DragDropEffects.Copy) == DragDropEffects.Copy)
					{
						e.Effect = DragDropEffects.Copy;
						return;
					}
					if ((e.KeyState & ShiftMask) == ShiftMask && (e.AllowedEffect & DragDropEffects.Move) == DragDropEffects.Move)
					{
						e.Effect = DragDropEffects.Move;
						return;
					}
					e.Effect = DragDropEffects.Move;
				}
			}
			else
			{
				e.Effect = DragDropEffects.None;
			}
		}

		private void treeView1_DragLeave(object sender, EventArgs e)
		{
			if (m_tnHighlight != null)
			{
				m_tnHighlight.BackColor = treeView1.BackColor;
				m_tnHighlight.ForeColor = treeView1.ForeColor;
				m_tnHighlight = null;
			}
		}

		private void treeView1_DragDrop(object sender, DragEventArgs e)
		{
			// Items that are the node or already sit in its folder are skipped. The rest are
			// copied or moved by the effect chosen during the drag; other effects do nothing.
			// Directory.Exists is tested before CopyFolders because a move removes the source. A
			// dropped folder reloads the node's children, and the list is refreshed whenever a
			// node was hit.
			Point pt = treeView1.PointToClient(new Point(e.X, e.Y));
			String[] files = (String[])e.Data.GetData(DataFormats.FileDrop, false);
			TreeNode tn = treeView1.GetNodeAt(pt);
			if (tn != null)
			{
				Boolean hasFolder = false;
				foreach (String file in files)
				{
					if (String.Compare(file, tn.Name, true) != 0 && String.Compare(Path.GetDirectoryName(file), tn.Name, true) != 0)
					{
						if (Directory.Exists(file))
						{
							hasFolder = true;
						}
						if (e.Effect == DragDropEffects.Move)
						{
							CopyFolders(file, tn.Name, false, true);
						}
						else if (e.Effect == DragDropEffects.Copy)
						{
							CopyFolders(file, tn.Name, false, false);
						}
					}
				}
				if (hasFolder)
				{
					tn.Nodes.Clear();
					AddTree(tn.Name, tn.Nodes, 1);
				}
				ListRefresh();
			}
			if (m_tnHighlight != null)
			{
				m_tnHighlight.BackColor = treeView1.BackColor;
				m_tnHighlight.ForeColor = treeView1.ForeColor;
				m_tnHighlight = null;
			}
		}

		private void treeView1_MouseDown(object sender, MouseEventArgs e)
		{
			// Only a left press on a non-root node arms a drag; any other press clears it.
			m_tnDrag = null;
			if (e.Button.HasFlag(MouseButtons.Left))
			{
				TreeNode tn = treeView1.GetNodeAt(e.X, e.Y);
				if (tn != null && tn.Parent != null)
				{
					m_tnDrag = tn;
				}
			}
		}

		private void treeView1_MouseMove(object sender, MouseEventArgs e)
		{
			// A drag starts once the pointer leaves the node it was armed on. DoDragDrop returns
			// only after the drop. A non-None result reloads the parent of the dragged folder, and
			// TreeExpand walks back toward the folder's old path. Clearing m_tnDrag afterwards
			// means each drag needs a new press.
			Boolean startDrag = false;
			// A move that arrives while a drag is under way starts no second drag.
			if (m_tnDrag != null && !m_bDragNow)
			{
				TreeNode tn = treeView1.GetNodeAt(e.X, e.Y);
				if (tn == null)
				{
					startDrag = true;
				}
				else if (!ReferenceEquals(tn, m_tnDrag))
				{
					startDrag = true;
				}
				if (startDrag)
				{
					m_bDragNow = true;
					String[] files = new String[] { m_tnDrag.Name };
					DataObject data = new DataObject(DataFormats.FileDrop, files);
					DragDropEffects effect = treeView1.DoDragDrop(data, DragDropEffects.All);
					if (effect != DragDropEffects.None)
					{
						TreeNode parent = m_tnDrag.Parent;
						if (parent != null)
						{
							parent.Nodes.Clear();
							AddTree(parent.Name, parent.Nodes, 1);
							TreeExpand(m_tnDrag.Name);
						}
					}
					m_bDragNow = false;
					m_tnDrag = null;
				}
			}
		}

		private void treeView1_MouseLeave(object sender, EventArgs e)
		{
			// While DoDragDrop runs, m_tnDrag must survive, because treeView1_MouseMove reads its
			// Parent after the drop.
			if (!m_bDragNow)
			{
				m_tnDrag = null;
			}
		}

		private void treeView1_MouseUp(object sender, MouseEventArgs e)
		{
			if (!m_bDragNow)
			{
				m_tnDrag = null;
			}
		}

		private void treeView1_KeyDown(object sender, KeyEventArgs e)
		{
			// Delete and Ctrl+D delete, Ctrl+C and Ctrl+X put the selected folder on the
			// clipboard, Ctrl+V pastes into it, F2 renames and F5 rebuilds the tree. The empty
			// catch swallows any exception, including one raised when no node is selected.
			if (!enableFileAction)
			{
				return;
			}
			String[] files;
			TreeNode parent = null;
			try
			{
				switch (e.KeyCode)
				{
					case Keys.Delete:
						// A root has no parent and is never deleted. Whether or not the delete
						// succeeds, the parent is reloaded two levels deep, and ExpandTree selects
						// it and reloads the list.
						parent = treeView1.SelectedNode.Parent;
						if (parent != null)
						{
							DeleteFolder(treeView1.SelectedNode.Name, false);
							parent.Nodes.Clear();
							AddTree(parent.Name, parent.Nodes, 2);
							ExpandTree(parent.Name);
							ListRefresh();
						}
						break;
					case Keys.D:
						if (e.Control)
						{
							parent = treeView1.SelectedNode.Parent;
							if (parent != null)
							{
								DeleteFolder(treeView1.SelectedNode.Name, false);
								parent.Nodes.Clear();
								AddTree(parent.Name, parent.Nodes, 2);
								ExpandTree(parent.Name);
								ListRefresh();
							}
						}
						break;
					case Keys.C:
						if (e.Control)
						{
							files = new String[] { treeView1.SelectedNode.Name };
							CopyFolderClipboard(files);
						}
						break;
					case Keys.X:
						if (e.Control)
						{
							files = new String[] { treeView1.SelectedNode.Name };
							CutFolderClipboard(files);
						}
						break;
					case Keys.F2:
						RenameFolder(treeView1.SelectedNode);
						break;
					case Keys.F5:
						Refresh();
						break;
					case Keys.V:
						if (e.Control)
						{
							// The node is reloaded two levels deep, and Refresh then rebuilds the
							// whole tree and re-expands it to currentPath.
							PasteFolder(treeView1.SelectedNode.Name);
							treeView1.BeginUpdate();
							treeView1.SelectedNode.Nodes.Clear();
							AddTree(treeView1.SelectedNode.Name, treeView1.SelectedNode.Nodes, 2);
							treeView1.EndUpdate();
							Refresh();
						}
						break;
				}
			}
			catch
			{
			}
		}

		private void listView1_MouseUp(object sender, MouseEventArgs e)
		{
			// Keeps the last release so listView1_DoubleClick can check which button was used. It
			// also disarms any list drag.
			lvMea = e;
			m_bDragList = false;
		}

		/// <summary>
		/// Runs once for each item whose selection state changes, so moving the selection raises
		/// OnSelectItem twice.
		/// </summary>
		private void listView1_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
		{
			if (OnSelectItemEventHandler != null)
			{
				OnSelectItemEventHandler(sender, EventArgs.Empty);
			}
		}

		private void listView1_Click(object sender, EventArgs e)
		{
		}

		private void listView1_DoubleClick(object sender, EventArgs e)
		{
			// Nothing happens until a mouse release has been recorded, and only a left
			// double-click raises OnExecute.
			if (lvMea == null)
			{
				return;
			}
			if (lvMea.Button.HasFlag(MouseButtons.Left) && OnExecuteEventHandler != null)
			{
				OnExecuteEventHandler(sender, EventArgs.Empty);
			}
		}

		private void listView1_KeyDown(object sender, KeyEventArgs e)
		{
			// Enter, and Ctrl+A in multi-select mode, work whatever EnableFileAction says. The
			// other keys mirror the list menu and act on GetSelectedFiles or currentPath.
			if (e.KeyCode == Keys.Return)
			{
				if (OnExecuteEventHandler != null)
				{
					OnExecuteEventHandler(sender, EventArgs.Empty);
				}
			}
			else if (enableMultiSelect && e.KeyCode == Keys.A && e.Control)
			{
				foreach (ListViewItem item in listView1.Items)
				{
					item.Selected = true;
				}
			}
			if (!enableFileAction)
			{
				return;
			}
			String[] files;
			switch (e.KeyCode)
			{
				case Keys.Delete:
					// DeleteFiles returns at once for a null selection, and the list is reloaded
					// either way.
					files = GetSelectedFiles();
					DeleteFiles(files, false);
					ListRefresh();
					break;
				case Keys.D:
					if (e.Control)
					{
						files = GetSelectedFiles();
						DeleteFiles(files, false);
						ListRefresh();
					}
					break;
				case Keys.C:
					if (e.Control)
					{
						files = GetSelectedFiles();
						CopyFolderClipboard(files);
					}
					break;
				case Keys.X:
					if (e.Control)
					{
						files = GetSelectedFiles();
						CutFolderClipboard(files);
					}
					break;
				case Keys.F2:
					RenameFile();
					break;
				case Keys.F5:
					ListRefresh();
					break;
				case Keys.V:
					if (e.Control)
					{
						PasteFolder(currentPath);
						ListRefresh();
					}
					break;
			}
		}

		private void listView1_ColumnClick(object sender, ColumnClickEventArgs e)
		{
			// The comparer gets the clicked column index before the list is re-sorted.
			m_lvic.Column = e.Column;
			listView1.Sort();
		}

		private void listView1_BeforeLabelEdit(object sender, LabelEditEventArgs e)
		{
		}

		private void listView1_AfterLabelEdit(object sender, LabelEditEventArgs e)
		{
			// item.Name is the current file name. With extensions hidden, the typed label lacks
			// one, so the old extension is added back: Name a.txt with label b moves the file to
			// currentPath + b.txt and sets Name to b.txt. A failed move is logged, and CancelEdit
			// restores the label.
			if (e.Label == null || e.Label.Length <= 0)
			{
				return;
			}
			ListViewItem item = listView1.Items[e.Item];
			String src = currentPath + item.Name;
			String dest = currentPath + e.Label;
			String ext = Path.GetExtension(item.Name);
			if (!showExtension)
			{
				dest += ext;
			}
			try
			{
				File.Move(src, dest);
				if (showExtension)
				{
					item.Name = e.Label;
				}
				else
				{
					item.Name = e.Label + ext;
				}
				GC.Collect();
				GC.WaitForPendingFinalizers();
			}
			catch (Exception ex)
			{
				OutputLog.WriteLogData(ex);
				e.CancelEdit = true;
			}
		}

		private void listView1_DragDrop(object sender, DragEventArgs e)
		{
			// The target is the folder item under the pointer when folders are listed; a file item
			// or empty space falls back to currentPath. Dropping the trailing backslash lets the
			// target equal Path.GetDirectoryName of items already there, which are then skipped.
			if (!enableDnD)
			{
				return;
			}
			String dest = currentPath;
			if (showFolder)
			{
				Point pt = listView1.PointToClient(new Point(e.X, e.Y));
				ListViewItem item = listView1.GetItemAt(pt.X, pt.Y);
				if (item != null)
				{
					dest = currentPath + item.Name;
				}
				if (!Directory.Exists(dest))
				{
					dest = currentPath;
				}
			}
			if (dest.EndsWith("\\"))
			{
				dest = dest.Remove(dest.Length - 1);
			}
			String[] files = (String[])e.Data.GetData(DataFormats.FileDrop, false);
			foreach (String file in files)
			{
				if (String.Compare(file, dest, true) != 0 && String.Compare(Path.GetDirectoryName(file), dest, true) != 0)
				{
					if (e.Effect == DragDropEffects.Move)
					{
						CopyFolders(file, dest, false, true);
					}
					else if (e.Effect == DragDropEffects.Copy)
					{
						CopyFolders(file, dest, false, false);
					}
				}
			}
			ListRefresh();
		}

		private void listView1_DragEnter(object sender, DragEventArgs e)
		{
			// Applies listView1_DragDrop's target rule at the entry point. Items already in the
			// target give None. Ctrl copies and Shift moves, and with no key the list copies,
			// whereas the tree moves.
			if (!enableDnD)
			{
				return;
			}
			if (e.Data.GetDataPresent(DataFormats.FileDrop))
			{
				String dest = currentPath;
				if (showFolder)
				{
					Point pt = listView1.PointToClient(new Point(e.X, e.Y));
					ListViewItem item = listView1.GetItemAt(pt.X, pt.Y);
					if (item != null)
					{
						dest = currentPath + item.Name;
					}
					if (!Directory.Exists(dest))
					{
						dest = currentPath;
					}
				}
				if (dest.EndsWith("\\"))
				{
					dest = dest.Remove(dest.Length - 1);
				}
				String[] files = (String[])e.Data.GetData(DataFormats.FileDrop, false);
				Boolean same = true;
				foreach (String file in files)
				{
					if (String.Compare(file, dest, true) != 0 && String.Compare(Path.GetDirectoryName(file), dest, true) != 0)
					{
						same = false;
						break;
					}
				}
				if (same)
				{
					e.Effect = DragDropEffects.None;
					return;
				}
				if ((e.KeyState & CtrlMask) == CtrlMask && (e.AllowedEffect & DragDropEffects.Copy) == DragDropEffects.Copy)
				{
					e.Effect = DragDropEffects.Copy;
					return;
				}
				if ((e.KeyState & ShiftMask) == ShiftMask && (e.AllowedEffect & DragDropEffects.Move) == DragDropEffects.Move)
				{
					e.Effect = DragDropEffects.Move;
					return;
				}
				e.Effect = DragDropEffects.Copy;
			}
		}

		private void listView1_MouseMove(object sender, MouseEventArgs e)
		{
			// A drag needs drag-and-drop on, a recorded press, a selection, the left button held,
			// and the pointer outside the system drag box centred on the press point. A
			// 4-pixel-wide box covers X−2 through X+1. A non-None result reloads the list, and
			// clearing m_bDragList limits each press to one drag.
			if (!enableDnD)
			{
				return;
			}
			if (!m_bDragList)
			{
				return;
			}
			if (listView1.SelectedItems.Count <= 0)
			{
				return;
			}
			if (!e.Button.HasFlag(MouseButtons.Left))
			{
				return;
			}
			Rectangle dragBox = new Rectangle(
				m_MouseDown.X - SystemInformation.DragSize.Width / 2,
				m_MouseDown.Y - SystemInformation.DragSize.Height / 2,
				SystemInformation.DragSize.Width,
				SystemInformation.DragSize.Height);
			if (dragBox.Contains(e.Location))
			{
				return;
			}
			String[] files = new String[listView1.SelectedItems.Count];
			int i = 0;
			foreach (ListViewItem item in listView1.SelectedItems)
			{
				files[i] = currentPath + item.Name;
				i++;
			}
			DataObject data = new DataObject(DataFormats.FileDrop, files);
			DragDropEffects effect = treeView1.DoDragDrop(data, DragDropEffects.All);
			if (effect != DragDropEffects.None)
			{
				ListRefresh();
			}
			m_bDragList = false;
		}

		private void listView1_MouseDown(object sender, MouseEventArgs e)
		{
			if (!enableDnD)
			{
				return;
			}
			// Records the press point and arms a drag. MouseUp, MouseLeave or a finished drag
			// clears it.
			m_MouseDown = e.Location;
			m_bDragList = true;
		}

		private void listView1_MouseLeave(object sender, EventArgs e)
		{
			if (!enableDnD)
			{
				return;
			}
			m_bDragList = false;
		}

		private void menuTree_Opening(object sender, CancelEventArgs e)
		{
			try
			{
				// Storing the node lets the click handlers act on the node the menu opened for.
				// Roots allow New, Copy and Paste, but not Cut, Delete or Rename. Paste needs a
				// file list on the clipboard. Exceptions, such as opening with no selected node,
				// are swallowed.
				m_menuTreeNode = treeView1.SelectedNode;
				if (treeView1.SelectedNode.Parent == null)
				{
					mntCut.Enabled = false;
					mntDelete.Enabled = false;
					mntRename.Enabled = false;
				}
				else
				{
					mntCut.Enabled = true;
					mntDelete.Enabled = true;
					mntRename.Enabled = true;
				}
				IDataObject data = Clipboard.GetDataObject();
				if (data != null && data.GetDataPresent(DataFormats.FileDrop))
				{
					mntPaste.Enabled = true;
				}
				else
				{
					mntPaste.Enabled = false;
				}
			}
			catch
			{
			}
		}

		private void menuList_Opening(object sender, CancelEventArgs e)
		{
			// Copy, Cut, Delete and Rename need a selection. New and its separator are hidden when
			// folders are not listed.
			if (listView1.SelectedItems.Count <= 0)
			{
				mnlCopy.Enabled = false;
				mnlCut.Enabled = false;
				mnlDelete.Enabled = false;
				mnlRename.Enabled = false;
			}
			else
			{
				mnlCopy.Enabled = true;
				mnlCut.Enabled = true;
				mnlDelete.Enabled = true;
				mnlRename.Enabled = true;
			}
			if (showFolder)
			{
				mnlNew.Enabled = true;
				mnlNew.Visible = true;
				mnlSep1.Visible = true;
			}
			else
			{
				mnlNew.Enabled = false;
				mnlNew.Visible = false;
				mnlSep1.Visible = false;
			}
			IDataObject data = Clipboard.GetDataObject();
			if (data != null && data.GetDataPresent(DataFormats.FileDrop))
			{
				mnlPaste.Enabled = true;
				return;
			}
			mnlPaste.Enabled = false;
		}

		private void mntNew_Click(object sender, EventArgs e)
		{
			try
			{
				// CreateNewFolderTree adds the node under treeView1.SelectedNode, which
				// treeView1_Click set to this node on the right click.
				CreateNewFolderTree(m_menuTreeNode.Name);
			}
			catch
			{
			}
		}

		private void mntCut_Click(object sender, EventArgs e)
		{
			try
			{
				String[] files = new String[] { m_menuTreeNode.Name };
				CutFolderClipboard(files);
			}
			catch
			{
			}
		}

		private void mntCopy_Click(object sender, EventArgs e)
		{
			try
			{
				String[] files = new String[] { m_menuTreeNode.Name };
				CopyFolderClipboard(files);
			}
			catch
			{
			}
		}

		private void mntPaste_Click(object sender, EventArgs e)
		{
			try
			{
				// Pastes into the menu's node, reloads it two levels deep and reloads the list.
				PasteFolder(m_menuTreeNode.Name);
				treeView1.BeginUpdate();
				m_menuTreeNode.Nodes.Clear();
				AddTree(m_menuTreeNode.Name, m_menuTreeNode.Nodes, 2);
				treeView1.EndUpdate();
				ListRefresh();
			}
			catch
			{
			}
		}

		private void mntDelete_Click(object sender, EventArgs e)
		{
			try
			{
				// Same as the Delete key: a root is refused, and the parent is reloaded and
				// reselected.
				TreeNode parent = m_menuTreeNode.Parent;
				if (parent != null)
				{
					DeleteFolder(m_menuTreeNode.Name, false);
					parent.Nodes.Clear();
					AddTree(parent.Name, parent.Nodes, 2);
					ExpandTree(parent.Name);
					ListRefresh();
				}
			}
			catch
			{
			}
		}

		private void mntRename_Click(object sender, EventArgs e)
		{
			RenameFolder(m_menuTreeNode);
		}

		private void mnlNew_Click(object sender, EventArgs e)
		{
			// The folder is created in the folder being shown, and the tree is not reloaded.
			CreateNewFolderList(currentPath);
		}

		private void mnlCut_Click(object sender, EventArgs e)
		{
			String[] files = GetSelectedFiles();
			CutFolderClipboard(files);
		}

		private void mnlCopy_Click(object sender, EventArgs e)
		{
			String[] files = GetSelectedFiles();
			CopyFolderClipboard(files);
		}

		private void mnlPaste_Click(object sender, EventArgs e)
		{
			// Pastes into the folder being shown and reloads only the list.
			PasteFolder(currentPath);
			ListRefresh();
		}

		private void mnlDelete_Click(object sender, EventArgs e)
		{
			String[] files = GetSelectedFiles();
			DeleteFiles(files, false);
			ListRefresh();
		}

		private void mnlRename_Click(object sender, EventArgs e)
		{
			RenameFile();
		}

		#endregion "イベント処理"
	}
}
