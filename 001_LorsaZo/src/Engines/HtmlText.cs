using System.Text;
using System.Text.RegularExpressions;

namespace FilterEngLib
{
    // 仮: issue 4 の HtmlText が main に入るまでのコンパイル用 (merge 時に issue 4 の版を採る)
    public static class HtmlText
    {
        public static string GetText(byte[] data, out string title)
        {
            string s = Encoding.UTF8.GetString(data);
            Match m = Regex.Match(s, "<title>(.*?)</title>", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            title = m.Success ? m.Groups[1].Value : "";
            return Regex.Replace(s, "<[^>]+>", "");
        }
    }
}
