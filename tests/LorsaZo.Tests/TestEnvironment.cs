using System;
using System.IO;

namespace LorsaZo.Tests
{
    // テストごとの作業フォルダー（HOME は .ci/run が一時フォルダーに向ける）
    static class TestEnvironment
    {
        public static string NewFolder()
        {
            string path = Path.Combine(Path.GetTempPath(), "lorsazo-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(path);
            return path;
        }
    }
}
