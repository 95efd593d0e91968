/*
 * Wraps a StandardPrintController so each page is drawn into an in-memory bitmap first and then
 * copied onto the real printer page. OnStartPage opens the printer page, creates the bitmap and
 * returns the bitmap's Graphics for the page handler to draw on. OnEndPage copies that bitmap to
 * the printer Graphics. The page fields carry state from one call to the other, so pages must
 * start and end in turn.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;

namespace LorsaZo
{
    /// <summary>
    /// Mono (libgdiplus) のプリンター出力は、枠を指定した文字を描かず、文字を図形と違う単位の位置に置く。
    /// その環境では各ページを画像に描き、その画像をプリンターへ送る。
    /// </summary>
    public class BitmapPrintController : PrintController
    {
        // ページ画像の解像度 (dpi)。ページの座標は 1/100 インチ
        private const int PAGE_DPI = 200;

        private PrintController m_Printer = new StandardPrintController();
        private Graphics m_PrinterGraphics = null;
        private Bitmap m_PageImage = null;
        private Graphics m_PageGraphics = null;

        /// <summary>
        /// Windows 以外 (libgdiplus) では印刷ドキュメントにこのコントローラーを設定する
        /// </summary>
        /// <param name="printDocument">印刷ドキュメント</param>
        public static void Setup(PrintDocument printDocument)
        {
            if (Environment.OSVersion.Platform == PlatformID.Unix)
            {
                printDocument.PrintController = new BitmapPrintController();
            }
        }

        public override void OnStartPrint(PrintDocument document, PrintEventArgs e)
        {
            m_Printer.OnStartPrint(document, e);
        }

        public override Graphics OnStartPage(PrintDocument document, PrintPageEventArgs e)
        {
            m_PrinterGraphics = m_Printer.OnStartPage(document, e);
            // PageBounds is in hundredths of an inch, so at 200 dpi an 850 x 1100 page becomes a
            // 1700 x 2200 pixel bitmap.
            m_PageImage = new Bitmap(e.PageBounds.Width * PAGE_DPI / 100, e.PageBounds.Height * PAGE_DPI / 100);
            m_PageImage.SetResolution(PAGE_DPI, PAGE_DPI);
            m_PageGraphics = Graphics.FromImage(m_PageImage);
            m_PageGraphics.Clear(Color.White);
            // Scaling by 2 lets the caller keep drawing in hundredths of an inch while each unit
            // covers two pixels.
            m_PageGraphics.ScaleTransform(PAGE_DPI / 100f, PAGE_DPI / 100f);
            return m_PageGraphics;
        }

        public override void OnEndPage(PrintDocument document, PrintPageEventArgs e)
        {
            // The page Graphics is disposed before the bitmap is copied so that drawing on it is
            // finished; the bitmap is then scaled back to the page size in printer units.
            m_PageGraphics.Dispose();
            m_PrinterGraphics.DrawImage(m_PageImage, 0, 0, e.PageBounds.Width, e.PageBounds.Height);
            m_PageImage.Dispose();
            m_Printer.OnEndPage(document, e);
        }

        public override void OnEndPrint(PrintDocument document, PrintEventArgs e)
        {
            m_Printer.OnEndPrint(document, e);
        }
    }
}
