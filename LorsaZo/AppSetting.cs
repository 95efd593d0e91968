/*
 * Stores settings as UTF-8 text lines of the form key=value. GetSetting and SetSetting both call
 * ReadSettings, which parses the whole file into a dictionary on every call. SetSetting then
 * rewrites the entire file from that dictionary with the one key changed, so no state is kept
 * between calls.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace LorsaZo
{
    /// <summary>
    /// アプリケーション設定ファイル（キー=値 の行）の読み書き
    /// </summary>
    public static class AppSetting
    {
        /// <summary>
        /// 設定値を取得する（ファイルやキーが無い場合は空文字）
        /// </summary>
        public static string GetSetting(string filePath, string key)
        {
            string value;
            // A missing file and an absent key both give an empty string, so a key saved as empty
            // looks the same as an unset one.
            return ReadSettings(filePath).TryGetValue(key, out value) ? value : "";
        }

        /// <summary>
        /// 設定値を保存する（ファイルとフォルダーが無ければ作成）
        /// </summary>
        public static void SetSetting(string filePath, string key, string value)
        {
            Dictionary<string, string> settings = ReadSettings(filePath);
            settings[key] = value;
            StringBuilder sb = new StringBuilder();
            foreach (KeyValuePair<string, string> pair in settings)
            {
                sb.Append(pair.Key).Append('=').Append(pair.Value).AppendLine();
            }
            string folder = Path.GetDirectoryName(filePath);
            if (folder.Length > 0)
            {
                Directory.CreateDirectory(folder);
            }
            File.WriteAllText(filePath, sb.ToString(), Encoding.UTF8);
        }

        private static Dictionary<string, string> ReadSettings(string filePath)
        {
            Dictionary<string, string> settings = new Dictionary<string, string>();
            if (File.Exists(filePath))
            {
                foreach (string line in File.ReadAllLines(filePath, Encoding.UTF8))
                {
                    int pos = line.IndexOf('=');
                    // Splitting at the first '=' keeps later ones in the value, e.g. "a=b=c" gives
                    // key "a" and value "b=c"; lines with no '=' or starting with '=' are skipped,
                    // and a repeated key keeps its last value.
                    if (pos > 0)
                    {
                        settings[line.Substring(0, pos)] = line.Substring(pos + 1);
                    }
                }
            }
            return settings;
        }
    }
}
