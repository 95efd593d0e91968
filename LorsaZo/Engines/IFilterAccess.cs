/*
 * Extracts text from a document held in a byte buffer and reports the outcome as a status code.
 * ReadFilterData copies the bytes out, lower-cases the extension and dispatches. Listed text
 * extensions are decoded as UTF-16LE, HTML goes through HtmlText, and everything else goes to
 * GetOpenXmlText, which reads Word, Excel or PowerPoint packages with the Open XML SDK and returns
 * null for other extensions.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using A = DocumentFormat.OpenXml.Drawing;
using W = DocumentFormat.OpenXml.Wordprocessing;

namespace FilterEngLib
{
    /// <summary>
    /// 文書データからテキストを取り出すフィルタ
    /// status: 0 正常, 1 パラメータ不正, 2 フィルタなし, 4 データ破損の可能性
    /// </summary>
    public class IFilterAccess
    {
        // 呼び出し側で UTF-16LE に変換済みの拡張子
        private static readonly string[] m_TextExts = { ".txt", ".cpp", ".c", ".cs", ".vb", ".vbs", ".js", ".java", ".pl", ".php" };

        /// <summary>
        /// data must be the first element of a buffer at least length bytes long, since length
        /// bytes are read from its address.
        /// </summary>
        public void ReadFilterData(ref byte data, int length, string ext, out int status, out string text)
        {
            text = null;
            if (length <= 0 || ext == null)
            {
                // Bad parameters are rejected before the buffer is touched, and text stays null.
                status = 1;
                return;
            }
            // ref で渡された先頭要素からバッファを取り出す
            byte[] buf = new byte[length];
            unsafe
            {
                // Pinning the element stops the garbage collector from moving the array while
                // bytes are copied from its address.
                fixed (byte* p = &data)
                {
                    System.Runtime.InteropServices.Marshal.Copy((IntPtr)p, buf, 0, length);
                }
            }
            // Lower-casing lets ".DOCX" and ".docx" take the same branch.
            ext = ext.ToLower();
            status = 0;
            try
            {
                if (m_TextExts.Contains(ext))
                {
                    text = Encoding.Unicode.GetString(buf);
                }
                else if (ext == ".html" || ext == ".htm")
                {
                    string title;
                    text = HtmlText.GetText(buf, out title);
                }
                else
                {
                    text = GetOpenXmlText(buf, ext);
                    if (text == null)
                    {
                        // A null result means no branch handled the extension, unlike a document
                        // that simply has empty text.
                        status = 2;
                    }
                }
            }
            catch (Exception)
            {
                text = null;
                // Any exception while decoding or parsing, such as a damaged package, clears the
                // text and reports status 4.
                status = 4;
            }
        }

        /// <summary>
        /// OpenXml 文書 (.docx .docm .xlsx .xlsm .pptx .pptm) のテキスト、対象外の拡張子は null
        /// </summary>
        internal static string GetOpenXmlText(byte[] buf, string ext)
        {
            StringBuilder sb = new StringBuilder();
            using (MemoryStream ms = new MemoryStream(buf))
            {
                if (ext == ".docx" || ext == ".docm")
                {
                    using (WordprocessingDocument doc = WordprocessingDocument.Open(ms, false))
                    {
                        foreach (W.Paragraph p in doc.MainDocumentPart.Document.Body.Descendants<W.Paragraph>())
                        {
                            // Every paragraph ends with '\n', empty ones included, so blank lines
                            // in the document survive.
                            sb.Append(p.InnerText).Append('\n');
                        }
                    }
                }
                else if (ext == ".xlsx" || ext == ".xlsm")
                {
                    using (SpreadsheetDocument doc = SpreadsheetDocument.Open(ms, false))
                    {
                        WorkbookPart wb = doc.WorkbookPart;
                        SharedStringItem[] sst = wb.SharedStringTablePart == null ? new SharedStringItem[0] : wb.SharedStringTablePart.SharedStringTable.Elements<SharedStringItem>().ToArray();
                        foreach (Sheet sheet in wb.Workbook.Descendants<Sheet>())
                        {
                            WorksheetPart ws = (WorksheetPart)wb.GetPartById(sheet.Id);
                            foreach (Row row in ws.Worksheet.Descendants<Row>())
                            {
                                foreach (Cell c in row.Elements<Cell>())
                                {
                                    // A cell without a value element falls back to its inner text;
                                    // a shared-string cell holds an index into the table, e.g. "3"
                                    // selects the fourth entry.
                                    string v = c.CellValue == null ? c.InnerText : c.CellValue.Text;
                                    if (c.DataType != null && c.DataType.Value == CellValues.SharedString)
                                    {
                                        v = sst[int.Parse(v)].InnerText;
                                    }
                                    // Cells are tab-separated and rows end with '\n'; only cells
                                    // present in the sheet XML are written, so tabs do not mark
                                    // column positions.
                                    sb.Append(v).Append('\t');
                                }
                                sb.Append('\n');
                            }
                        }
                    }
                }
                else if (ext == ".pptx" || ext == ".pptm")
                {
                    using (PresentationDocument doc = PresentationDocument.Open(ms, false))
                    {
                        PresentationPart pp = doc.PresentationPart;
                        // Slides follow the order of the slide ID list, which is the presentation
                        // order.
                        foreach (DocumentFormat.OpenXml.Presentation.SlideId id in pp.Presentation.SlideIdList.Elements<DocumentFormat.OpenXml.Presentation.SlideId>())
                        {
                            SlidePart sp = (SlidePart)pp.GetPartById(id.RelationshipId);
                            foreach (A.Paragraph p in sp.Slide.Descendants<A.Paragraph>())
                            {
                                sb.Append(p.InnerText).Append('\n');
                            }
                        }
                    }
                }
                else
                {
                    return null;
                }
            }
            return sb.ToString();
        }
    }
}
