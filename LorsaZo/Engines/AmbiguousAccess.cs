/*
 * Splits text into sentence fragments for matching and lists frequent terms. GetAmbiguousDataEx
 * marks quotation, reference-number and source-section spans with AddRanges and turns sentence
 * ends, control characters and span edges into sorted cut points. It trims each piece between cuts
 * and stores it, with its fuzzy key from GetAmbiguousString, in a DataSet written as XML.
 * GetKeywordData works only on its own input.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace AmbiguousEngLib
{
    /// <summary>
    /// テキストを文単位の断片に分け、完全一致用と曖昧一致用のキーを作る。頻出語も取り出す。
    /// </summary>
    public class AmbiguousAccess
    {
        // 語の候補: 漢字の連なり, カタカナの連なり, 英数字の語
        private static readonly Regex m_Term = new Regex("[\\p{IsCJKUnifiedIdeographs}々〆ヶ]+|[\\p{IsKatakana}ー]+|[a-z][a-z0-9]*");

        /// <summary>
        /// 断片の XML (FromPoint, ToPoint は text 中の位置で ToPoint は含まない) を返す。断片が無ければ ""
        /// 引用符の中、参照番号、出典の節 (終わりが空か見つからなければ文末まで) の断片は RefFlag = 1
        /// n より短い断片は取らない
        /// </summary>
        public void GetAmbiguousDataEx(string text, string startRef, string endRef, string startNum, string endNum, string startTitle, string endTitle, int n, out string xml)
        {
            xml = "";
            if (string.IsNullOrEmpty(text))
            {
                return;
            }
            // 引用の範囲
            List<int[]> refs = new List<int[]>();
            AddRanges(text, startRef, endRef, false, refs);
            AddRanges(text, startNum, endNum, false, refs);
            AddRanges(text, startTitle, endTitle, true, refs);
            // 区切り: 文末, 制御文字, 引用範囲の端
            SortedSet<int> cuts = new SortedSet<int>();
            // Adding the text length as a cut makes the last piece end at the text end even
            // without a final full stop.
            cuts.Add(text.Length);
            for (int i = 0; i < text.Length; i++)
            {
                char c = text[i];
                // A '.' cuts only before whitespace or at the end, so "3.14" or "a.b" stays in one
                // fragment.
                if ("。．！？!?".IndexOf(c) >= 0 || (c == '.' && (i + 1 == text.Length || char.IsWhiteSpace(text[i + 1]))))
                {
                    cuts.Add(i + 1);
                }
                else if (c < ' ' && c != '\t')
                {
                    // Cutting on both sides isolates the control character; trimming then leaves
                    // that piece empty.
                    cuts.Add(i);
                    cuts.Add(i + 1);
                }
            }
            foreach (int[] r in refs)
            {
                cuts.Add(r[0]);
                cuts.Add(r[1]);
            }

            DataTable dt = new DataTable("AmbiguousData");
            dt.Columns.Add("FromPoint", typeof(int));
            dt.Columns.Add("ToPoint", typeof(int));
            dt.Columns.Add("OriginalString", typeof(string));
            dt.Columns.Add("AmbiguousString", typeof(string));
            dt.Columns.Add("RefFlag", typeof(string));
            int from = 0;
            foreach (int to in cuts)
            {
                int s = from, e = to;
                // For "今日は晴れ。 明日は雨。" the cuts are 6 and 12, giving pieces 0–6 and 6–12; trimming
                // moves the second start past the space to 7.
                from = to;
                while (s < e && (char.IsWhiteSpace(text[s]) || char.IsControl(text[s]))) s++;
                while (e > s && (char.IsWhiteSpace(text[e - 1]) || char.IsControl(text[e - 1]))) e--;
                if (e - s < n)
                {
                    continue;
                }
                string original = text.Substring(s, e - s);
                // Range ends are cuts too, so a fragment is never partly inside a range; it is
                // flagged only when it lies wholly inside one.
                bool bRef = refs.Any(r => r[0] <= s && e <= r[1]);
                dt.Rows.Add(s, e, original, GetAmbiguousString(original), bRef ? "1" : "0");
            }
            if (dt.Rows.Count == 0)
            {
                return;
            }
            DataSet ds = new DataSet("AmbiguousDataSet");
            ds.Tables.Add(dt);
            StringWriter sw = new StringWriter();
            ds.WriteXml(sw, XmlWriteMode.WriteSchema);
            xml = sw.ToString();
        }

        /// <summary>
        /// 頻出語を多い順 (同数は先に出た順) に 1 行 1 語で返す
        /// </summary>
        public void GetKeywordData(string text, out string keywords)
        {
            keywords = "";
            if (string.IsNullOrEmpty(text))
            {
                return;
            }
            // NFKC folds full-width letters to ASCII before lowering, so "ＡＢＣ" is matched as
            // "abc".
            List<string> terms = m_Term.Matches(text.Normalize(NormalizationForm.FormKC).ToLower()).Cast<Match>().Select(m => m.Value).ToList();
            // GroupBy keeps first-appearance order and OrderByDescending is stable, so ties keep
            // that order; e.g. "犬 猫 犬" gives 犬 then 猫.
            keywords = string.Join("\n", terms.GroupBy(t => t).OrderByDescending(g => g.Count()).Select(g => g.Key).ToArray());
        }

        /// <summary>
        /// 曖昧一致のキー: 全角半角と大小文字をそろえ、空白・記号と、送り仮名や助詞の揺れを吸収するため平仮名を除く。
        /// 残りが 4 文字未満なら "" (曖昧一致しない)
        /// </summary>
        private static string GetAmbiguousString(string original)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char c in original.Normalize(NormalizationForm.FormKC).ToLower())
            {
                if ((char.IsLetterOrDigit(c) || char.IsNumber(c)) && !(c >= '\u3041' && c <= '\u309f'))
                {
                    sb.Append(c);
                }
            }
            // For "今日は晴れです。" the hiragana and the full stop are removed, leaving "今日晴"; three
            // characters is below four, so the key is empty.
            return sb.Length < 4 ? "" : sb.ToString();
        }

        /// <summary>
        /// start から end までの範囲 (記号を含む) を加える。start が空なら無し。
        /// toEnd のとき end が空か見つからなければ文末まで、それ以外は閉じていない start を無視する
        /// </summary>
        private static void AddRanges(string text, string start, string end, bool toEnd, List<int[]> refs)
        {
            if (string.IsNullOrEmpty(start))
            {
                return;
            }
            int i = text.IndexOf(start, StringComparison.Ordinal);
            while (i >= 0)
            {
                // The end is searched only after the start marker, so when start and end are the
                // same mark, such as a double quote, an opening pairs with the next one.
                int j = string.IsNullOrEmpty(end) ? -1 : text.IndexOf(end, i + start.Length, StringComparison.Ordinal);
                if (j < 0)
                {
                    if (toEnd)
                    {
                        refs.Add(new int[] { i, text.Length });
                    }
                    return;
                }
                refs.Add(new int[] { i, j + end.Length });
                // Searching on after the end keeps ranges from overlapping; e.g. with 「 and 」 in
                // "a「b」c「d" the first gives 1–4, and the unclosed second is dropped unless toEnd
                // is set.
                i = text.IndexOf(start, j + end.Length, StringComparison.Ordinal);
            }
        }
    }
}
