/*
 * Reads a whole file into memory and extracts its paragraph text through the Open XML reader in
 * IFilterAccess, always as a Word document; any exception, such as a missing or damaged file, is
 * logged and yields an empty string.
 */
using System;
using System.IO;

namespace LorsaZo
{
    /// <summary>
    /// Word (.docx) 文書のテキストを取り出す
    /// </summary>
    public class DocxToText
    {
        private string m_strFilePath;

        public DocxToText(string filePath)
        {
            m_strFilePath = filePath;
        }

        /// <summary>
        /// 段落ごとに改行したテキスト、読めなければ ""
        /// </summary>
        public string ExtractText()
        {
            try
            {
                return FilterEngLib.IFilterAccess.GetOpenXmlText(File.ReadAllBytes(m_strFilePath), ".docx");
            }
            catch (Exception exc)
            {
                OutputLog.WriteLogData(exc);
                return "";
            }
        }
    }
}
