/*
 * NewFolder gives every caller a unique, empty directory under the system temporary path.
 * PostToThisThread points the Windows Forms synchronization context at a control created on the
 * calling thread.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace LorsaZo.Tests
{
    // テストごとの作業フォルダー（HOME は .ci/run が一時フォルダーに向ける）
    static class TestEnvironment
    {
        public static string NewFolder()
        {
            // The "N" format is 32 hex digits without dashes, so the name is one safe path
            // segment.
            string path = Path.Combine(Path.GetTempPath(), "lorsazo-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(path);
            return path;
        }

        // Mono の WindowsFormsSynchronizationContext は、最初に使ったスレッドで作った 1 つのコントロールへ Post する。
        // テストはスレッドを替えて走るので、BackgroundWorker の完了通知がこのテストのスレッドに届くよう作り直す
        public static void PostToThisThread()
        {
            Control invokeControl = new Control();
            // CreateControl creates the handle on this thread, so posts through the context run
            // here.
            invokeControl.CreateControl();
            // The private static field is replaced by reflection. If the field is missing,
            // GetField returns null and SetValue throws.
            typeof(WindowsFormsSynchronizationContext).GetField("invoke_control", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, invokeControl);
        }
    }
}
