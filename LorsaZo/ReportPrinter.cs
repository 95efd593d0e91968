/*
 * Prints a DataGridView's rows over as many pages as needed, with an optional page number, title
 * and chart image above a column header row. DrawDataGridView is called once per page. On the
 * first call of a run, Calculate measures columns and rows and splits the columns into bands that
 * fit the printable width; then DrawHeader and DrawRows draw the page. Progress lives in shared
 * fields: next row index, current band index and a page counter. When a band runs out of rows, the
 * next page restarts at the first row with the next band. After the last band, all lists and
 * counters are reset so the instance can print again.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace LorsaZo
{
    public class ReportPrinter
    {
        private string m_strTitleText = "";
        private Font m_TitleFont;
        private bool m_bViewPageNum = true;

        private DataGridView m_DataGridView;
        private PrintDocument m_PrintDocument;
        private int m_iPageWidth;
        private int m_iPageHeight;
        private int m_iLeftMargin;
        private int m_iTopMargin;
        private int m_iRightMargin;
        private int m_iBottomMargin;
        /// <summary>
        /// Index of the next grid row to draw; it carries over between pages and returns to 0 at
        /// the end of each band.
        /// </summary>
        private int m_iCurrentRow;
        private float m_fCurrentY;
        /// <summary>
        /// Pages drawn in the current run; 0 means Calculate still has to measure the grid.
        /// </summary>
        private int m_iPageNumber;
        private float m_fRowHeaderHeight;
        private float m_fDataGridViewWidth;
        private Image m_ChartImage;
        private List<float> m_RowsHeight;
        private List<float> m_ColumnsWidth;
        /// <summary>
        /// Column bands as start and one-past-end index pairs; m_ColumnPointsWidth holds each
        /// band's total width at the same index.
        /// </summary>
        private List<int[]> m_ColumnPoints;
        private List<float> m_ColumnPointsWidth;
        private int m_iColumnPoint;

        public ReportPrinter(DataGridView dataGridView, PrintDocument printDocument, string strTitleText, Font TitleFont, bool bViewPageNum, Image ChartImage)
        {
            m_DataGridView = dataGridView;
            m_PrintDocument = printDocument;
            m_strTitleText = strTitleText;
            m_TitleFont = TitleFont;
            m_bViewPageNum = bViewPageNum;
            m_ChartImage = ChartImage;

            // In landscape, the paper's width and height are swapped, so m_iPageWidth is always
            // the horizontal extent as printed.
            if (m_PrintDocument.DefaultPageSettings.Landscape == false)
            {
                m_iPageWidth = m_PrintDocument.DefaultPageSettings.PaperSize.Width;
                m_iPageHeight = m_PrintDocument.DefaultPageSettings.PaperSize.Height;
            }
            else
            {
                m_iPageHeight = m_PrintDocument.DefaultPageSettings.PaperSize.Width;
                m_iPageWidth = m_PrintDocument.DefaultPageSettings.PaperSize.Height;
            }

            // Subtracting the printer's hard margins makes the left and top offsets count from the
            // edge of the printable area; the right and bottom margins are kept as given.
            m_iLeftMargin = m_PrintDocument.DefaultPageSettings.Margins.Left - (int)m_PrintDocument.DefaultPageSettings.HardMarginX;
            m_iTopMargin = m_PrintDocument.DefaultPageSettings.Margins.Top - (int)m_PrintDocument.DefaultPageSettings.HardMarginY;
            m_iRightMargin = m_PrintDocument.DefaultPageSettings.Margins.Right;
            m_iBottomMargin = m_PrintDocument.DefaultPageSettings.Margins.Bottom;

            m_RowsHeight = new List<float>();
            m_ColumnsWidth = new List<float>();
            m_ColumnPoints = new List<int[]>();
            m_ColumnPointsWidth = new List<float>();

            m_iCurrentRow = 0;
        }

        /// <summary>
        /// Measures only while the page counter is 0, which is the first call of a run before
        /// DrawHeader increments it; later pages reuse the stored widths, heights and bands.
        /// </summary>
        private void Calculate(Graphics g)
        {
            if (m_iPageNumber == 0)
            {
                SizeF SizeF = new SizeF();
                Font objFont;
                float fWidth;

                // The operands are integers, so the division truncates before doubling: a
                // printable width of 700 gives 233 × 2 = 466 here and 233 for the tag column.
                float fFileColumnWidth = (m_iPageWidth - m_iLeftMargin - m_iRightMargin) / 3 * 2;
                float fTagColumnWidth = (m_iPageWidth - m_iLeftMargin - m_iRightMargin) / 3;

                m_fDataGridViewWidth = 0;

                for (int iCount = 0; iCount < m_DataGridView.Columns.Count; iCount++)
                {
                    objFont = m_DataGridView.ColumnHeadersDefaultCellStyle.Font;

                    if (objFont == null)
                    {
                        objFont = m_DataGridView.DefaultCellStyle.Font;
                    }

                    // Hidden columns measure as 0×0 for the header, but their cells are still
                    // measured below.
                    if (m_DataGridView.Columns[iCount].Visible == true)
                    {
                        // Measure the header column
                        SizeF = g.MeasureString(m_DataGridView.Columns[iCount].HeaderText, objFont);
                    }
                    else
                        SizeF = new SizeF(0f, 0f);

                    // The column named "FileNameColumn" starts from two thirds of the printable
                    // width instead of its header width; cell text can still widen it.
                    if (m_DataGridView.Columns[iCount].Name == "FileNameColumn")
                    {
                        fWidth = fFileColumnWidth;
                    }
                    else
                    {
                        fWidth = SizeF.Width;
                    }

                    // Keeps the tallest header plus 5. A later header replaces it only if it is
                    // taller than the stored value, padding included.
                    if (m_fRowHeaderHeight < SizeF.Height)
                    {
                        m_fRowHeaderHeight = SizeF.Height + 5;
                    }

                    for (int jCount = 0; jCount < m_DataGridView.Rows.Count; jCount++)
                    {
                        objFont = m_DataGridView.Rows[jCount].DefaultCellStyle.Font;
                        
                        if (objFont == null)
                        {
                            objFont = m_DataGridView.DefaultCellStyle.Font;
                        }

                        // Row height comes from a sample string in the row's font plus 5, not from
                        // the cell's text. This runs inside the column loop, so one entry per row
                        // is appended for every column. DrawRows looks heights up by row index,
                        // which reads the first column's entries.
                        SizeF = g.MeasureString("Anything", objFont);
                        m_RowsHeight.Add(SizeF.Height + 5);

                        // measure the row cell(s) height and width, EditedFormatedValue is formatted cell value
                        SizeF = g.MeasureString(Convert.ToString(m_DataGridView.Rows[jCount].Cells[iCount].EditedFormattedValue), objFont);
                        if (SizeF.Width > fWidth)
                        {
                            fWidth = SizeF.Width;
                        }
                    }

                    if (m_DataGridView.Columns[iCount].Visible == true)
                    {
                        m_fDataGridViewWidth += fWidth;
                    }

                    m_ColumnsWidth.Add(fWidth);
                }
                //AdjustWidth for 5ColumnDataView
                if (m_ColumnsWidth[3] >= fTagColumnWidth)
                {
                    m_ColumnsWidth[3] = fTagColumnWidth;
                }

                //  calculate the width of file column
                m_ColumnsWidth[2] = m_iPageWidth - m_iLeftMargin - m_iRightMargin - m_ColumnsWidth[3] - m_ColumnsWidth[4] - m_ColumnsWidth[5];
                m_fDataGridViewWidth = m_ColumnsWidth[2]+m_ColumnsWidth[3]+m_ColumnsWidth[4]+m_ColumnsWidth[5];

                // Divide the DataGridView by columns if necessary --->
                int iStartColumn = 0;
                for (int iColumn = 0; iColumn < m_DataGridView.Columns.Count; iColumn++)
                {
                    if (m_DataGridView.Columns[iColumn].Visible == true)
                    {
                        iStartColumn = iColumn;
                        break;
                    }
                }
                
                int iEndColumn = m_DataGridView.Columns.Count;
                for (int iColumn = m_DataGridView.Columns.Count - 1; iColumn >= 0; iColumn--)
                {
                    if (m_DataGridView.Columns[iColumn].Visible == true)
                    {
                        iEndColumn = iColumn + 1;
                        break;
                    }
                }

                float fColumnWidth = m_fDataGridViewWidth;
                float fPageWidth = (float)m_iPageWidth - (float)m_iLeftMargin - m_iRightMargin;

                // Visible widths are accumulated, and the column that pushes the sum past the page
                // width starts a new band. For widths 300, 300 and 200 on a 700 page, the third
                // column makes 800. Band [0,2) with width 600 is stored, and a new band opens at
                // column 2 with width 200.
                if (m_fDataGridViewWidth > fPageWidth)
                {
                    fColumnWidth = 0;
                                                            
                    for (int iColumn = 0; iColumn < m_DataGridView.Columns.Count; iColumn++)
                    {
                        if (m_DataGridView.Columns[iColumn].Visible == true)
                        {
                            fColumnWidth += m_ColumnsWidth[iColumn];

                            if (fColumnWidth > fPageWidth)
                            {
                                fColumnWidth -= m_ColumnsWidth[iColumn];

                                m_ColumnPoints.Add(new int[] { iStartColumn, iEndColumn });
                                m_ColumnPointsWidth.Add(fColumnWidth);

                                iStartColumn = iColumn;

                                fColumnWidth = m_ColumnsWidth[iColumn];
                            }
                        }

                        // Tracks one past the last column seen, so a stored band ends just before
                        // the overflowing column.
                        iEndColumn = iColumn + 1;
                    }
                }

                // The open band is always stored, so at least one band exists; without a split it
                // spans from the first to the last visible column.
                m_ColumnPoints.Add(new int[] { iStartColumn, iEndColumn });
                m_ColumnPointsWidth.Add(fColumnWidth);

                m_iColumnPoint = 0;
                // <--- Divide the DataGridView
            }
        }

        /// <summary>
        /// Leaves m_fCurrentY just below the header row, where DrawRows starts. uPageNumber is only
        /// the number shown; m_iPageNumber is the internal counter.
        /// </summary>
        private void DrawHeader(Graphics g, uint uPageNumber)
        {
            m_fCurrentY = m_iTopMargin;
            // The page count advances on every page, whether or not page numbers are shown.
            m_iPageNumber++;

            // draw header
            if (m_bViewPageNum)
            {
                // The page number is right-aligned across the printable width in a fixed 8-point
                // font, and its height plus 5 is added to the cursor.
                string strPageNumber = "Page " + uPageNumber.ToString();
                StringFormat strFormat = new StringFormat();
                strFormat.Trimming = StringTrimming.Word;
                strFormat.FormatFlags = StringFormatFlags.NoWrap | StringFormatFlags.LineLimit | StringFormatFlags.NoClip;
                strFormat.Alignment = StringAlignment.Far;
                strFormat.LineAlignment = StringAlignment.Center;

                Font PageNumTextFont = new Font("MS UI Gothic", 8, FontStyle.Regular, GraphicsUnit.Point);
                RectangleF RectPageNumber = new RectangleF(m_iLeftMargin, m_fCurrentY, m_iPageWidth - m_iRightMargin - m_iLeftMargin, g.MeasureString(strPageNumber, PageNumTextFont).Height + 5);
                g.DrawString(strPageNumber, PageNumTextFont, new SolidBrush(Color.Black), RectPageNumber, strFormat);
                m_fCurrentY += g.MeasureString(strPageNumber, PageNumTextFont).Height + 5;
            }

            if (m_strTitleText.Length > 0)
            {
                StringFormat strFormat = new StringFormat();
                strFormat.Trimming = StringTrimming.Word;
                strFormat.FormatFlags = StringFormatFlags.NoWrap | StringFormatFlags.LineLimit | StringFormatFlags.NoClip;
                strFormat.Alignment = StringAlignment.Center;
                strFormat.LineAlignment = StringAlignment.Center;

                // The title is centred, and one header-row height is left blank after it.
                RectangleF rectTitle = new RectangleF(m_iLeftMargin, m_fCurrentY, m_iPageWidth - m_iRightMargin - m_iLeftMargin, g.MeasureString(m_strTitleText, m_TitleFont).Height + 5);
                g.DrawString(m_strTitleText, m_TitleFont, new SolidBrush(Color.Black), rectTitle, strFormat);
                m_fCurrentY += g.MeasureString(m_strTitleText, m_TitleFont).Height + 5;
                m_fCurrentY += m_fRowHeaderHeight;
            }

            // แทรกรูปภาพ
            if (m_ChartImage != null)
            {
                // Both branches set bInsert only when the counter is 1, so the chart appears only
                // on the first page of a run whatever m_bViewPageNum is.
                bool bInsert = false;
                
                if (m_bViewPageNum == true)
                {
                    if (m_iPageNumber == 1)
                    {
                        bInsert = true;
                    }
                }
                else
                {
                    if (m_iPageNumber == 1)
                    {
                        bInsert = true;
                    }
                }

                if (bInsert)
                {
                    // The image is drawn at its own size from the left margin, followed by two
                    // header-row heights of space.
                    g.DrawImage(m_ChartImage, m_iLeftMargin, m_fCurrentY);
                    m_fCurrentY += (m_ChartImage.Size.Height);
                    m_fCurrentY += m_fRowHeaderHeight;
                    m_fCurrentY += m_fRowHeaderHeight;

                    bInsert = false;
                }
            }

            float fPosX = m_iLeftMargin;
            // Centres the current band: with printable width 700 and a band of 600, the table
            // starts 50 units right of the left margin. DrawRows uses the same offset so cells
            // line up under the headers.
            fPosX += ((m_iPageWidth - m_iRightMargin - m_iLeftMargin) - m_ColumnPointsWidth[m_iColumnPoint]) / 2;

            Color HeaderForeColor = m_DataGridView.ColumnHeadersDefaultCellStyle.ForeColor;

            if (HeaderForeColor.IsEmpty)
            {
                HeaderForeColor = m_DataGridView.DefaultCellStyle.ForeColor;
            }

            SolidBrush HeaderForeBrush = new SolidBrush(HeaderForeColor);

            Color HeaderBackColor = m_DataGridView.ColumnHeadersDefaultCellStyle.BackColor;

            if (HeaderBackColor.IsEmpty)
            {
                HeaderBackColor = m_DataGridView.DefaultCellStyle.BackColor;
            }

            SolidBrush HeaderBackBrush = new SolidBrush(HeaderBackColor);

            Pen TablePen = new Pen(m_DataGridView.GridColor, 1);
            Font HeaderFont = m_DataGridView.ColumnHeadersDefaultCellStyle.Font;

            if (HeaderFont == null)
            {
                HeaderFont = m_DataGridView.DefaultCellStyle.Font;
            }

            RectangleF HeaderBounds = new RectangleF(fPosX, m_fCurrentY, m_ColumnPointsWidth[m_iColumnPoint], m_fRowHeaderHeight);
            g.FillRectangle(HeaderBackBrush, HeaderBounds);

            StringFormat CellFormat = new StringFormat();
            CellFormat.Trimming = StringTrimming.Word;
            CellFormat.FormatFlags = StringFormatFlags.NoWrap | StringFormatFlags.LineLimit | StringFormatFlags.NoClip;

            // Only the current band's columns are drawn, from its start index up to but not
            // including its end; hidden ones take no space.
            for (int iColumn = (int)m_ColumnPoints[m_iColumnPoint].GetValue(0); iColumn < (int)m_ColumnPoints[m_iColumnPoint].GetValue(1); iColumn++)
            {
                if (m_DataGridView.Columns[iColumn].Visible == true)
                {
                    float fColumnWidth = m_ColumnsWidth[iColumn];

                    // Alignment is read from the enum's name, so values such as MiddleRight map to
                    // far, names containing Center map to centre, and the rest to near.
                    if (m_DataGridView.ColumnHeadersDefaultCellStyle.Alignment.ToString().Contains("Right"))
                    {
                        CellFormat.Alignment = StringAlignment.Far;
                    }
                    else if (m_DataGridView.ColumnHeadersDefaultCellStyle.Alignment.ToString().Contains("Center"))
                    {
                        CellFormat.Alignment = StringAlignment.Center;
                    }
                    else
                    {
                        CellFormat.Alignment = StringAlignment.Near;
                    }

                    CellFormat.LineAlignment = StringAlignment.Center;

                    // Draw Header Text
                    RectangleF HeaderTextBounds = new RectangleF(fPosX, m_fCurrentY, fColumnWidth, m_fRowHeaderHeight);
                    g.DrawString(m_DataGridView.Columns[iColumn].HeaderText, HeaderFont, HeaderForeBrush, HeaderTextBounds, CellFormat);

                    // Draw Header Border
                    if (m_DataGridView.RowHeadersBorderStyle != DataGridViewHeaderBorderStyle.None)
                    {
                        g.DrawRectangle(TablePen, fPosX, m_fCurrentY, fColumnWidth, m_fRowHeaderHeight);
                    }

                    fPosX += fColumnWidth;
                }
            }

            m_fCurrentY += m_fRowHeaderHeight;
        }

        /// <summary>
        /// Draws visible rows of the current band from m_iCurrentRow until the page is full or the
        /// rows run out, and returns whether another page is needed.
        /// </summary>
        private bool DrawRows(Graphics g)
        {
            bool bMore = false;
            Pen TablePen = new Pen(m_DataGridView.GridColor, 1);

            while (m_iCurrentRow < m_DataGridView.Rows.Count)
            {
                if (m_DataGridView.Rows[m_iCurrentRow].Visible == true)
                {
                    Font RowFont = m_DataGridView.Rows[m_iCurrentRow].DefaultCellStyle.Font;

                    if (RowFont == null)
                    {
                        RowFont = m_DataGridView.DefaultCellStyle.Font;
                    }

                    Color RowForeColor = m_DataGridView.Rows[m_iCurrentRow].DefaultCellStyle.ForeColor;

                    if (RowForeColor.IsEmpty)
                    {
                        RowForeColor = m_DataGridView.DefaultCellStyle.ForeColor;
                    }

                    SolidBrush RowForeBrush = new SolidBrush(RowForeColor);

                    Color RowBackColor = m_DataGridView.Rows[m_iCurrentRow].DefaultCellStyle.BackColor;
                    SolidBrush RowBackBrush = null;
                    SolidBrush RowAlternatingBackBrush = null;

                    // A row with its own back color uses it for both brushes and so ignores
                    // alternation. Otherwise, rows with an even grid index take the default color
                    // and odd ones the alternating color; hidden rows still count toward parity.
                    if (RowBackColor.IsEmpty)
                    {
                        RowBackBrush = new SolidBrush(m_DataGridView.DefaultCellStyle.BackColor);
                        RowAlternatingBackBrush = new SolidBrush(m_DataGridView.AlternatingRowsDefaultCellStyle.BackColor);
                    }
                    else
                    {
                        RowBackBrush = new SolidBrush(RowBackColor);
                        RowAlternatingBackBrush = new SolidBrush(RowBackColor);
                    }

                    float fPosX = m_iLeftMargin;
                    fPosX += ((m_iPageWidth - m_iRightMargin - m_iLeftMargin) - m_ColumnPointsWidth[m_iColumnPoint]) / 2;

                    RectangleF RowBounds = new RectangleF(fPosX, m_fCurrentY, m_ColumnPointsWidth[m_iColumnPoint], m_RowsHeight[m_iCurrentRow]);

                    if (m_iCurrentRow % 2 == 0)
                    {
                        g.FillRectangle(RowBackBrush, RowBounds);
                    }
                    else
                    {
                        g.FillRectangle(RowAlternatingBackBrush, RowBounds);
                    }

                    StringFormat CellFormat = new StringFormat();
                    // Cell text is clipped to its cell and ended with an ellipsis at a word, while
                    // header text may overflow.
                    CellFormat.Trimming = StringTrimming.EllipsisWord;
                    CellFormat.FormatFlags = StringFormatFlags.NoWrap | StringFormatFlags.LineLimit;

                    for (int iCell = (int)m_ColumnPoints[m_iColumnPoint].GetValue(0); iCell < (int)m_ColumnPoints[m_iColumnPoint].GetValue(1); iCell++)
                    {
                        if (m_DataGridView.Columns[iCell].Visible == true)
                        {
                            if (m_DataGridView.Columns[iCell].DefaultCellStyle.Alignment.ToString().Contains("Right"))
                            {
                                CellFormat.Alignment = StringAlignment.Far;
                            }
                            else if (m_DataGridView.Columns[iCell].DefaultCellStyle.Alignment.ToString().Contains("Center"))
                            {
                                CellFormat.Alignment = StringAlignment.Center;
                            }
                            else
                            {
                                CellFormat.Alignment = StringAlignment.Near;
                            }

                            CellFormat.LineAlignment = StringAlignment.Center;

                            float fColumnWidth = m_ColumnsWidth[iCell];

                            RectangleF CellBounds = new RectangleF(fPosX, m_fCurrentY, fColumnWidth, m_RowsHeight[m_iCurrentRow]);
                            g.DrawString(m_DataGridView.Rows[m_iCurrentRow].Cells[iCell].EditedFormattedValue.ToString(), RowFont, RowForeBrush, CellBounds, CellFormat);

                            // Added a gridline.
                            g.DrawRectangle(TablePen, fPosX, m_fCurrentY, fColumnWidth, m_RowsHeight[m_iCurrentRow]);

                            fPosX += fColumnWidth;
                        }
                    }

                    m_fCurrentY += m_RowsHeight[m_iCurrentRow];

                    // The test runs after the row is drawn, so the last row may extend past the
                    // limit. The index advances before returning so the next page begins with the
                    // following row.
                    if ((int)m_fCurrentY > m_iPageHeight - m_iTopMargin - m_iBottomMargin)
                    {
                        m_iCurrentRow++;

                        return true;
                    }
                }

                m_iCurrentRow++;
            }

            // All rows of this band are done, so the next page restarts at row 0 with the next
            // band. After the last band, the index wraps to 0 and false is returned.
            m_iCurrentRow = 0;
            m_iColumnPoint++;

            if (m_iColumnPoint == m_ColumnPoints.Count)
            {
                m_iColumnPoint = 0;
                bMore = false;
            }
            else
            {
                bMore = true;
            }

            return bMore;
        }

        /// <summary>
        /// Draws one page and returns true while more pages remain; any exception is swallowed and
        /// reported as no more pages.
        /// </summary>
        public bool DrawDataGridView(Graphics g, uint uPageNumber)
        {
            bool bMore = false;

            try
            {
                g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;

                Calculate(g);
                DrawHeader(g, uPageNumber);
                bMore = DrawRows(g);

                // Clearing lists and counters after the last page lets the next run measure the
                // grid afresh, because Calculate only works while the counter is 0.
                if (!bMore)
                {
                    m_RowsHeight = new List<float>();
                    m_ColumnsWidth = new List<float>();
                    m_ColumnPoints = new List<int[]>();
                    m_ColumnPointsWidth = new List<float>();

                    m_iCurrentRow = 0;
                    m_iPageNumber = 0;
                }
            }
            catch
            {
                bMore = false;
            }

            return bMore;
        }
    }
}
