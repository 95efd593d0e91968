using System.Windows.Forms;
using System.IO;

namespace LorsaZo
{
    public class MDBCompact
    {
        // call this function to compact a MS Access database
        public static void StartCompactDB(string strMDBPath)
        {
            // Any failure, including a failed launch, is swallowed and the database is left as it
            // was.
            try
            {
                if (strMDBPath == "")
                    return;
                if (File.Exists(strMDBPath) == false)
                    return;
                
                // "CompactDB.exe" should be located in the same folder with the main application assembly
                string strAppPath = Application.StartupPath + @"\CompactDB.exe";

                if (File.Exists(strAppPath) == false)
                    return;

                // process start
                System.Diagnostics.Process ps = System.Diagnostics.Process.Start(strAppPath, "\"" + strMDBPath + "\"");
                // Blocks the caller until the tool exits, so the database is compacted before this
                // method returns; there is no timeout.
                ps.WaitForExit();
            }
            catch
            {
            }
        
        }
    }
}
