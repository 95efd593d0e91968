/*
 * Turns raw HTML bytes into plain text and a title. GetEncoding picks a decoder and
 * HtmlAgilityPack parses the decoded string. AppendText walks the tree writing text with newlines
 * around block elements, and GetText then collapses the whitespace.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;
using HtmlAgilityPack;

namespace FilterEngLib
{
    /// <summary>
    /// HTML のバイト列から表示テキストとタイトルを取り出す (IFilterAccess と Web 取得で共用)
    /// </summary>
    public static class HtmlText
    {
        // 改行を入れる要素
        private static readonly Regex m_BlockTag = new Regex("^(p|div|br|li|tr|h[1-6]|table|ul|ol|dl|dt|dd|pre|blockquote|section|article|header|footer|title|hr|form|td|th)$", RegexOptions.IgnoreCase);

        /// <summary>
        /// 文字コードは BOM, meta の charset の順に判定し、無ければ UTF-8
        /// </summary>
        public static string GetText(byte[] data, out string title)
        {
            Encoding enc = GetEncoding(data);
            HtmlDocument doc = new HtmlDocument();
            // Decoding keeps the byte order mark as a leading U+FEFF character, so it is trimmed
            // before parsing.
            doc.LoadHtml(enc.GetString(data).TrimStart('\uFEFF'));

            HtmlNode node = doc.DocumentNode.SelectSingleNode("//title");
            title = node == null ? "" : HtmlEntity.DeEntitize(node.InnerText).Trim();

            StringBuilder sb = new StringBuilder();
            AppendText(doc.DocumentNode, sb);
            // 空白の連続と空行をまとめる
            string text = Regex.Replace(sb.ToString(), "[ \t\r\f\u00a0]+", " ");
            // E.g. " a \n\n  b" becomes " a \n\n b" after the first pass, " a\nb" after this one
            // and "a\nb" after Trim.
            text = Regex.Replace(text, " ?\n[ \n]*", "\n");
            return text.Trim();
        }

        private static void AppendText(HtmlNode node, StringBuilder sb)
        {
            foreach (HtmlNode child in node.ChildNodes)
            {
                if (child.NodeType == HtmlNodeType.Text)
                {
                    // Whitespace inside a text node, newlines included, becomes one space, so line
                    // breaks come only from block elements.
                    sb.Append(Regex.Replace(HtmlEntity.DeEntitize(child.InnerText), "\\s+", " "));
                }
                else if (child.NodeType == HtmlNodeType.Element)
                {
                    string name = child.Name.ToLower();
                    // Skipping head also keeps the title out of the body text; the title is read
                    // separately above.
                    if (name == "script" || name == "style" || name == "noscript" || name == "head") continue;
                    bool block = m_BlockTag.IsMatch(name);
                    if (block) sb.Append('\n');
                    AppendText(child, sb);
                    if (block) sb.Append('\n');
                }
            }
        }

        private static Encoding GetEncoding(byte[] data)
        {
            if (data.Length >= 3 && data[0] == 0xEF && data[1] == 0xBB && data[2] == 0xBF) return new UTF8Encoding(false);
            if (data.Length >= 2 && data[0] == 0xFF && data[1] == 0xFE) return Encoding.Unicode;
            if (data.Length >= 2 && data[0] == 0xFE && data[1] == 0xFF) return Encoding.BigEndianUnicode;
            // Only the first 4096 bytes are scanned for a meta charset; reading them as ASCII is
            // enough because the tag itself is ASCII.
            string head = Encoding.ASCII.GetString(data, 0, Math.Min(data.Length, 4096));
            Match m = Regex.Match(head, "<meta[^>]*charset\\s*=\\s*[\"']?([\\w\\-]+)", RegexOptions.IgnoreCase);
            if (m.Success)
            {
                try
                {
                    // An unknown charset name throws ArgumentException and falls through to UTF-8.
                    return Encoding.GetEncoding(m.Groups[1].Value);
                }
                catch (ArgumentException)
                {
                }
            }
            return new UTF8Encoding(false);
        }
    }
}
