/*
 * An owner-drawn list box that shows files as 40-pixel rows, each with a 32x32 icon for its
 * extension and the file name. Assigning FileLists rebuilds both the item list and the
 * per-extension icon cache, and drag-and-drop goes through the same setter after filtering dropped
 * paths by extension and by duplicates in Items or DoneFiles. OnDrawItem paints each row, using a
 * gradient rounded rectangle for selected rows, while mouse hover and double-click look up the
 * FileInfo under the pointer to show its full path or open it. Items is expected to hold only
 * FileInfo objects, because every handler casts entries to that type.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Diagnostics;
using System.IO;

namespace LorsaZo
{
    public class FilesListBox : ListBox
    {
        /// <summary>
        /// Icon cache keyed by file extension; it is replaced on each FileLists assignment, and
        /// OnDrawItem draws nothing until it exists.
        /// </summary>
        private ImageList m_IconImageList = null;
        private ToolTip m_TT = null;
        private FileInfo[] m_FileLists = null;
        /// <summary>
        /// Extra collection of already processed files that CheckExistFile also consults, so a
        /// dropped file matching one of them by full path is rejected; it is null until assigned.
        /// </summary>
        private ListBox.ObjectCollection m_DoneFiles = null;

        /// <summary>
        /// Semicolon-separated list of accepted extensions, each with its leading dot; both
        /// constructors overwrite it with CheckIFilter.GetEnalbleExt().
        /// </summary>
        private string m_strEnableExt = ".doc;.docx;.docm;.xls;.xlsx;.ppt;.pptx;.pdf;.htm;.html;.txt;.cpp;.c;.cs;.vb;.vbs;.js;.java;.pl;.php";
        /// <summary>
        /// When false, OnDoubleClick does not open the file under the pointer.
        /// </summary>
        private bool m_bRunFileEnable = true;
        // Required designer variable.
        private System.ComponentModel.IContainer components = null;

        #region "プロパティ"
        /// <summary>
        /// Fコード実行可能フラグ
        /// </summary>
        public bool EnableRunFile
        {
            get
            {
                return this.m_bRunFileEnable;
            }
            set
            {
                this.m_bRunFileEnable = value;
            }
        }


        /// <summary>
        /// リスト
        /// </summary>
        public FileInfo[] FileLists
        {
            get
            {
                return m_FileLists;
            }
            set
            {
                // The array is kept as given and Items is then rebuilt from it, so any earlier
                // items, including ones added some other way, are discarded.
                m_FileLists = value;
                this.Items.Clear();
                if (m_IconImageList != null)
                {
                    // The previous list's icons are released before a fresh cache is built, so
                    // icons never carry over from an earlier assignment.
                    m_IconImageList.Dispose();
                    m_IconImageList = null;
                }
                m_IconImageList = new ImageList();
                m_IconImageList.ColorDepth = ColorDepth.Depth32Bit;                
                m_IconImageList.ImageSize = new Size(32, 32);
                m_IconImageList.TransparentColor = Color.Transparent;
                if (m_FileLists != null)
                {
                    for (int i = 0; i < m_FileLists.Length; i++)
                    {
                        Icon ico = SystemIcons.WinLogo;
                        // One ExtractIcon call per distinct extension: for example, three .pdf
                        // files and one .txt file give two icons under the keys ".pdf" and ".txt".
                        if (m_IconImageList.Images.ContainsKey(m_FileLists[i].Extension) == false)
                        {
                            ico = ExtractIcon.GetExtractToIcon(m_FileLists[i].Extension);
                            this.m_IconImageList.Images.Add(m_FileLists[i].Extension, ico);
                        }
                        this.Items.Add(m_FileLists[i]);
                    }
                }
                // Forces a repaint so rows are redrawn with the new icon cache.
                this.Invalidate();
            }
        }

        /// <summary>
        /// 処理済みファイルコレクション
        /// </summary>
        public ListBox.ObjectCollection DoneFiles
        {
            get
            {
                return this.m_DoneFiles;
            }
            set
            {
                m_DoneFiles = value;
            }
        }
        #endregion
        
        public FilesListBox()
        {
            // OwnerDrawFixed makes every row use ItemHeight and go through OnDrawItem.
            this.DrawMode = DrawMode.OwnerDrawFixed;            
            m_TT = new ToolTip();
            this.m_TT.AutomaticDelay = 3000;
            this.m_TT.AutoPopDelay = 3000;
            InitializeComponent();
            // 40 pixels leaves room for a 32-pixel icon drawn 2 pixels below the row top.
            this.ItemHeight = 40;
            CheckIFilter filter = new CheckIFilter();
            this.m_strEnableExt = filter.GetEnalbleExt();
        }

        public FilesListBox(FileInfo[] strFileLists)
        {
            this.DrawMode = DrawMode.OwnerDrawFixed;
            m_TT = new ToolTip();
            this.m_TT.AutomaticDelay = 3000;
            this.m_TT.AutoPopDelay = 3000;
            // The list is assigned before InitializeComponent and the filter setup, so the icons
            // and items are built as part of construction.
            this.FileLists = strFileLists;
            InitializeComponent();
            this.ItemHeight = 40;
            CheckIFilter filter = new CheckIFilter();
            this.m_strEnableExt = filter.GetEnalbleExt();
        }

        #region "DPI対応関数"
        /// <summary>
        /// DPIを考慮したフォントSizeを取得(200%や150%にも対応)
        /// テキストにセットされるフォントは一度、このメソッドを通す事
        /// </summary>
        /// <param name="oldFont">元のフォント</param>
        /// <returns>DPIを考慮した新フォント</returns>
        private Font GetDpiFont(Font oldFont)
        {
            // A null argument falls back to the control's own font.
            if (oldFont == null)
            {
                oldFont = this.Font;
            }

            // 元のフォントサイズをポイントで取得
            float oldSizeInPoints = oldFont.SizeInPoints;
            // フォントサイズをpx単位に変換
            // ("point" = 1/72 "inch"なのでこの計算でpxが算出されます)
            float newPixels = (oldSizeInPoints * 96.0f / 72.0f);
            // DPIを考慮した新しいフォントを作成
            Font newFont = new Font(oldFont.FontFamily, newPixels, oldFont.Style, GraphicsUnit.Pixel);
            return newFont;
        }
        #endregion

        protected override void OnDragEnter(System.Windows.Forms.DragEventArgs drgevent)
        {
            // Accepts any drag effect for whatever is dragged in; the content is only checked in
            // OnDragDrop.
            drgevent.Effect = DragDropEffects.All;
            base.OnDragEnter(drgevent);
        }

        /// <summary>
        /// ドラッグドロップされたときのイベントを定義
        /// </summary>
        [Description("ドラッグでアイテム追加イベント")]
        public event EventHandler DragAddItemEvent;

        /// <summary>
        /// ドラッグドロップされたときのイベントを定義
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnDragAddItem(EventArgs e)
        {
            // Raised only from OnDragDrop, and only after at least one file was accepted.
            if (DragAddItemEvent != null)
                DragAddItemEvent(this, e);
        }

        protected override void OnDragDrop(System.Windows.Forms.DragEventArgs drgevent)
        {
            if (drgevent.Data.GetDataPresent(DataFormats.FileDrop))
            {
                string[] strFiles = (string[])(drgevent.Data.GetData(DataFormats.FileDrop));
                ArrayList DropFileList = new ArrayList();
                // Existing items are copied first, so the new FileLists array keeps the current
                // entries in order, followed by the accepted dropped files.
                if (this.Items != null && this.Items.Count>0)
                {
                    DropFileList.AddRange(this.Items);
                }
                int iAddCount = 0;
                foreach (string strFilePath in strFiles)
                {
                    FileInfo fi = new FileInfo(strFilePath);
                    // A dropped path is added only if its extension is accepted and its full path
                    // is not already in Items or DoneFiles.
                    if (EnableExit(fi) && ! CheckExistFile(this.Items, this.m_DoneFiles, fi))
                    {
                        DropFileList.Add(fi);
                        iAddCount++;
                    }
                }
                if (iAddCount > 0)
                {
                    // Goes through the FileLists setter, so items and icons are rebuilt for the
                    // combined array and not appended to.
                    FileLists = (FileInfo[])DropFileList.ToArray(typeof(FileInfo));

                    //	ファイルドロップイベントのキック
                    EventArgs ev = new EventArgs();
                    OnDragAddItem(ev);
                }
            }

            base.OnDragDrop(drgevent);
        }

        /// <summary>
        /// ファイルの形式がサーポート形式か検証
        /// サーポート形式ならtrue、対応していなければfalse
        /// </summary>
        /// <param name="fi"></param>
        /// <returns></returns>
        private bool EnableExit(FileInfo fi)
        {
            // Extensions are compared case-insensitively: "Report.DOCX" has the extension ".DOCX"
            // and matches ".docx".
            if (fi == null) return false;
            string strFileExt = fi.Extension;
            // An empty list accepts every file.
            if (this.m_strEnableExt.Length == 0) return true;
            // An empty entry, such as one produced by a trailing ';', matches files that have no
            // extension, because their Extension is "".
            string[] strExt = this.m_strEnableExt.Split(';');
            foreach (string strValue in strExt)
            {
                if (String.Compare(strValue, strFileExt, true) == 0)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// すでに同じ位置にコレクション他プレビュー済み格納されているか
        /// </summary>
        /// <param name="SelectFiles"></param>
        /// <param name="DoneFiles"></param>
        /// <param name="fileInfo"></param>
        /// <returns></returns>
        private bool CheckExistFile(System.Windows.Forms.ListBox.ObjectCollection SelectFiles, ListBox.ObjectCollection DoneFiles, FileInfo fileInfo)
        {
            bool bRet = false;
            if (fileInfo == null) return bRet;
            // Matches by FullName with ordinal, case-sensitive equality, so "C:\a.txt" and
            // "c:\A.txt" count as different files.
            if (SelectFiles != null && SelectFiles.Count > 0)
            {
                for (int i = 0; i < SelectFiles.Count; i++)
                {
                    // Throws InvalidCastException if the collection holds anything other than
                    // FileInfo.
                    FileInfo sfi = (FileInfo)SelectFiles[i];
                    if (sfi.FullName == fileInfo.FullName)
                    {
                        return true;
                    }
                }
            }
            if (DoneFiles != null && DoneFiles.Count > 0)
            {
                for (int i = 0; i < DoneFiles.Count; i++)
                {
                    FileInfo dfi = (FileInfo)DoneFiles[i];
                    if (dfi.FullName == fileInfo.FullName)
                    {
                        return true;
                    }
                }
            }
            return bRet;
        }

        /// <summary>
        /// Last path shown in the tooltip, kept so SetToolTip is called only when the pointer moves
        /// onto a different file.
        /// </summary>
        private string m_strOldTip = "";
        protected override void OnMouseMove(System.Windows.Forms.MouseEventArgs e)
        {
            Point currentMouseOverPosition = new Point(e.X, e.Y);
            int idx = this.IndexFromPoint(currentMouseOverPosition);
            // IndexFromPoint can return a negative value when no row is under the pointer, so the
            // bounds check skips that case.
            if (idx >= 0 && idx < Items.Count)
            {
                FileInfo fileinfo = (FileInfo)this.Items[idx];
                if (fileinfo != null)
                {
                    string tipString = fileinfo.FullName;

                    if (tipString != m_strOldTip)
                    {
                        Rectangle itemRectangle = this.GetItemRectangle(idx);
                        // The tooltip is attached to the whole control, and its text is swapped to
                        // the full path of the row under the pointer.
                        this.m_TT.SetToolTip(this, tipString);
                        this.m_strOldTip = tipString;
                    }
                }
            }            
            base.OnMouseMove(e);
        }

        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
            // Only sets rendering quality and does not call base.OnPaint, so Paint event handlers
            // are not raised from here; rows are drawn in OnDrawItem.
            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            base.OnDrawItem(e);
            // Nothing is drawn until FileLists has been assigned at least once, since the setter
            // creates the icon cache.
            if (m_IconImageList == null || m_FileLists == null) return;
            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            e.Graphics.PixelOffsetMode = PixelOffsetMode.None;
            FileInfo fi = null;
            Rectangle rect = e.Bounds;
            Size szIcon = m_IconImageList.ImageSize;
            var sf = new StringFormat();
            sf.LineAlignment = StringAlignment.Center;
            try
            {
                if (e.Index >= 0)
                {
                    // The list box passes a different BackColor for selected rows, and that
                    // difference is how selection is detected here.
                    if (e.BackColor.ToArgb() != this.BackColor.ToArgb())
                    {
                        //	選択時
                        this.SelectFillRectangle(e.Graphics, e.Bounds);
                    }
                    else
                    {
                        Brush brushTemp = new SolidBrush(this.BackColor);
                        e.Graphics.FillRectangle(brushTemp, e.Bounds);
                        brushTemp.Dispose();
                    }
                    fi = (FileInfo)this.Items[e.Index];
                    if (m_IconImageList.Images.ContainsKey(fi.Extension))
                    {
                        Image img = m_IconImageList.Images[fi.Extension];
                        // The icon is drawn 2 pixels below the row top; with a 32-pixel icon in a
                        // 40-pixel row, that leaves 6 pixels below it.
                        e.Graphics.DrawImage(img, rect.Left, rect.Top + 2);
                        TextFormatFlags flag = TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak;
                        // The text sits to the right of the icon column; for a 200-pixel-wide row
                        // the text area starts at Left+32 and is 168 pixels wide, wrapped and
                        // vertically centred in black.
                        TextRenderer.DrawText(e.Graphics, fi.Name, GetDpiFont(e.Font), new Rectangle(rect.Left + szIcon.Width, rect.Top, rect.Width - szIcon.Width, rect.Height), Color.Black, flag);
                    }
                    else
                    {
                        TextFormatFlags flag = TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak;
                        // Without a cached icon, the text is still shifted by the icon width, so
                        // names stay aligned across rows.
                        TextRenderer.DrawText(e.Graphics, fi.Name, GetDpiFont(e.Font), new Rectangle(rect.Left + szIcon.Width, rect.Top, rect.Width - szIcon.Width, rect.Height), Color.Black, flag);
                    }
                }
            }
            catch(Exception ex)
            {
                // Any drawing failure, such as a non-FileInfo item, is passed to
                // OutputLog.WriteLogData, and the row is left as drawn so far.
                OutputLog.WriteLogData(ex);
            }
        }

        /// <summary>
        /// ダブルクリックイベント
        /// </summary>
        /// <param name="e"></param>
        protected override void OnDoubleClick(EventArgs e)
        {
            if (this.m_bRunFileEnable)
            {
                // The cast requires the EventArgs to be a MouseEventArgs; any other type throws
                // InvalidCastException here.
                int x =((MouseEventArgs)(e)).X;
                int y = ((MouseEventArgs)(e)).Y;
                Point currentMouseOverPosition = new Point(x, y);
                int idx = this.IndexFromPoint(currentMouseOverPosition);
                if (idx >= 0 && idx < Items.Count)
                {
                    FileInfo fileinfo = (FileInfo)this.Items[idx];
                    if (fileinfo != null)
                    {
                        string fileName = fileinfo.FullName;
                        // The file is opened only if it still exists on disk.
                        if (System.IO.File.Exists(fileName))
                        {
                            try
                            {
                                // Starting a file path runs whatever program is associated with
                                // it; any failure to start is swallowed.
                                System.Diagnostics.Process.Start(fileName);
                            }
                            catch
                            {
                            }
                        }
                    }
                }
            }
            //	親に通知
            base.OnDoubleClick(e);
        }

        /// <summary>
        /// 	背景を塗る
        /// </summary>
        /// <param name="g"></param>
        /// <param name="rect"></param>
        private void SelectFillRectangle(Graphics g, Rectangle rect)
        {
            //描画に使うブラシの作成
            Color SelectColor1 = Color.FromArgb(220, 235, 252);
            Color SelectColor2 = Color.FromArgb(193, 219, 252);
            Color LineColor = Color.FromArgb(125, 162, 206);
            Color FillColorKeep = Color.FromArgb(235, 244, 253);

            // The gradient spans the full row bounds, because it is created before the rectangle
            // is shrunk.
            Brush FillColor = new LinearGradientBrush(rect, SelectColor1, SelectColor2, LinearGradientMode.Vertical);

            // Shrinks the row by 1 pixel on each side; for example, bounds (0,0,200,40) become
            // (1,1,198,38) before the outline is drawn.
            rect.Inflate(-1, -1);

            Pen LinePen = new Pen(LineColor, 1);
            Brush BKBrush = new SolidBrush(FillColorKeep);
            // Corner radius 2: the path is filled with the light brush, outlined, then filled
            // again with the gradient inset by one more pixel.
            OrgFillRoundRectangle(g, rect, 2, LinePen, BKBrush, FillColor);

            LinePen.Dispose();

            FillColor.Dispose();

        }

        /// <summary>
        /// 指定した色で矩形を塗る
        /// </summary>
        /// <param name="g">描画対象となるGraphicsオブジェクト</param>
        /// <param name="rect">矩形の位置と大きさ</param>
        /// <param name="r">角の半径</param>
        /// <param name="pen">描画に使うPen</param>
        /// <param name="bkBrush">背景色領域を塗りつぶすときに使うBrush</param>
        /// <param name="GraBrush">グラデーションで塗りつぶすときに使うBrush</param>
        private void OrgFillRoundRectangle(Graphics g, RectangleF rect, float r, Pen pen, Brush bkBrush, Brush GraBrush)
        {
            // 0.5522847… times the radius is the standard control-point offset that lets a cubic
            // Bezier approximate a quarter circle; with r = 2, e ≈ 1.10.
            float e = (float)(0.5522847466666668 * r);
            GraphicsPath toukan = new GraphicsPath();
            //********************
            // GraphicsPathの作成
            //********************
            toukan.StartFigure();
            //左上の角
            toukan.AddBezier(rect.X, rect.Y + r, rect.X, rect.Y + r - e, rect.X + r - e, rect.Y, rect.X + r, rect.Y);
            //右上の角
            toukan.AddBezier(rect.X + rect.Width - r, rect.Y, rect.X + rect.Width - r + e, rect.Y, rect.X + rect.Width, rect.Y + r - e, rect.X + rect.Width, rect.Y + r);
            //右下の角
            toukan.AddBezier(rect.X + rect.Width, rect.Y + rect.Height - r, rect.X + rect.Width, rect.Y + rect.Height - r + e, rect.X + rect.Width - r + e, rect.Y + rect.Height, rect.X + rect.Width - r, rect.Y + rect.Height);
            //左下の角
            toukan.AddBezier(rect.X + r, rect.Y + rect.Height, rect.X + r - e, rect.Y + rect.Height, rect.X, rect.Y + rect.Height - r + e, rect.X, rect.Y + rect.Height - r);

            //***************
            // 塗りつぶし
            //***************
            g.FillPath(bkBrush, toukan);

            //************
            // 輪郭描画
            //************
            toukan.CloseFigure();
            // Closing the figure adds the left edge; GraphicsPath already joins each corner curve
            // to the next with a straight line.
            g.DrawPath(pen, toukan);

            //**************
            // 塗りつぶし
            //**************
            //塗りつぶす領域を変更
            RectangleF gra = new RectangleF(rect.Location, rect.Size);
            //輪郭線の半分だけ内側に移動
            gra.Inflate(new SizeF(-1f, -1f));

            // The gradient area is one pixel inside the outline on each side, for example
            // (2,2,196,36) for a 198x38 outline, so the outline stays visible; a transparent pen
            // makes the second outline invisible.
            FillRoundedRectangle(g, new Pen(Color.Transparent), GraBrush, gra, r);
        }
        /// <summary>
        /// 指定した色で矩形を塗る
        /// </summary>
        /// <param name="g">描画対象となるGraphicsオブジェクト</param>
        /// <param name="rect">矩形の位置と大きさ</param>
        /// <param name="r">角の半径</param>
        /// <param name="pen">描画に使うPen</param>
        /// <param name="backBrush">矩形領域を塗りつぶすときに使うBrush</param>
        private void FillRoundedRectangle(Graphics g, Pen pen, Brush backBrush, RectangleF rect, float r)
        {
            // Builds the same four-corner path as OrgFillRoundRectangle, fills it with backBrush,
            // then outlines it with the given pen.
            float e = (float)(0.5522847466666668 * r);
            GraphicsPath path = new GraphicsPath();
            //********************
            // GraphicsPathの作成
            //********************
            path.StartFigure();
            //左上の角
            path.AddBezier(rect.X, rect.Y + r, rect.X, rect.Y + r - e, rect.X + r - e, rect.Y, rect.X + r, rect.Y);
            //右上の角
            path.AddBezier(rect.X + rect.Width - r, rect.Y, rect.X + rect.Width - r + e, rect.Y, rect.X + rect.Width, rect.Y + r - e, rect.X + rect.Width, rect.Y + r);
            //右下の角
            path.AddBezier(rect.X + rect.Width, rect.Y + rect.Height - r, rect.X + rect.Width, rect.Y + rect.Height - r + e, rect.X + rect.Width - r + e, rect.Y + rect.Height, rect.X + rect.Width - r, rect.Y + rect.Height);
            //左下の角
            path.AddBezier(rect.X + r, rect.Y + rect.Height, rect.X + r - e, rect.Y + rect.Height, rect.X, rect.Y + rect.Height - r + e, rect.X, rect.Y + rect.Height - r);

            //***************
            // 塗りつぶし
            //***************
            g.FillPath(backBrush, path);

            //************
            // 輪郭描画
            //************
            path.CloseFigure();
            g.DrawPath(pen, path);
        }
        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion

        /// <summary>
        /// Only the designer container is disposed here; m_TT and m_IconImageList are not released
        /// in this method.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
