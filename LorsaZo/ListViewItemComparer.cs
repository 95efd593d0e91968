/*
 * Compares ListView rows by the text of one sub-item column, as an IComparer used for sorting.
 * Column picks the column, and setting the same column again reverses the order. Order picks
 * ascending, descending or none. Each comparison picks text, date or size rules from Types for
 * that column, falling back to Type.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace LorsaZo {
    public class ListViewItemComparer : IComparer {
        public enum ComparerType : int {
            String = 0,
            DateTime = 1,
            Size = 2,
        }

        private int m_column = 0;
        private ComparerType m_type = ComparerType.String;
        private ComparerType[] m_types = null;
        private SortOrder m_order = SortOrder.Ascending;

        public int Column {
            get { return m_column; }
            // Assigning the current column again toggles between Ascending and Descending, so
            // setting 2 twice flips the order. A different column keeps the current order, and
            // None is never toggled.
            set {
                if (m_column == value) {
                    if (m_order == SortOrder.Ascending) {
                        m_order = SortOrder.Descending;
                    } else if (m_order == SortOrder.Descending) {
                        m_order = SortOrder.Ascending;
                    }
                }
                m_column = value;
            }
        }

        public ComparerType Type {
            get { return m_type; }
            set { m_type = value; }
        }

        /// <summary>
        /// Per-column types indexed by column number. Columns beyond the end of the array use Type.
        /// </summary>
        public ComparerType[] Types {
            set { m_types = value; }
        }

        public SortOrder Order {
            get { return m_order; }
            set { m_order = value; }
        }

        public ListViewItemComparer() {
            m_types = null;
            m_column = 0;
            m_order = SortOrder.Ascending;
            m_type = ComparerType.String;
        }

        public ListViewItemComparer(int col, SortOrder order, ComparerType type) {
            m_types = null;
            m_column = col;
            m_order = order;
            m_type = type;
        }

        public int Compare(object a, object b) {
            int result = 0;
            // With None every pair compares equal, leaving the row order to the sort itself.
            if (m_order == SortOrder.None) {
                return result;
            }
            var textA = ((ListViewItem)a).SubItems[m_column].Text;
            var textB = ((ListViewItem)b).SubItems[m_column].Text;
            ComparerType tempType = m_type;
            if (m_types != null && m_types.Length > m_column) {
                tempType = m_types[m_column];
            }
            // Size compares text length first and then case-insensitive text. "900" against "1000"
            // gives -1 because 3 < 4 characters, while equal lengths such as "12" and "9A" fall
            // back to text order.
            if (tempType == ComparerType.Size) {
                if (textA.Length > textB.Length) {
                    result = 1;
                } else if (textA.Length < textB.Length) {
                    result = -1;
                } else {
                    result = string.Compare(textA, textB, true);
                }
            }
            else if (tempType == ComparerType.DateTime) {
                System.DateTime dtA, dtB;
                // Text that fails to parse leaves DateTime.MinValue, so such rows sort first in
                // ascending order.
                System.DateTime.TryParse(textA, out dtA);
                System.DateTime.TryParse(textB, out dtB);
                result = DateTime.Compare(dtA, dtB);
            }
            else {
                result = string.Compare(textA, textB, true);
            }
            // Descending negates the result, so the same rules sort the other way.
            if (m_order == SortOrder.Descending)
                result = -result;
            return result;
        }
    }
}
