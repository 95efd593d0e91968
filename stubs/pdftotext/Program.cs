// pdftotext.exe の代替: Windows 版 pdftotext は入手できないため、同じ引数で
// Debian の poppler-utils の /usr/bin/pdftotext を実行し、その終了コードを返す。
using System.Diagnostics;
using System.Linq;

class Program
{
    static int Main(string[] args)
    {
        string param = string.Join(" ", args.Select(a => "\"" + a.Replace("\"", "\\\"") + "\""));
        ProcessStartInfo info = new ProcessStartInfo("/usr/bin/pdftotext", param);
        info.UseShellExecute = false;
        using (Process p = Process.Start(info))
        {
            p.WaitForExit();
            return p.ExitCode;
        }
    }
}
