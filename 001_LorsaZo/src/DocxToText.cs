using System;

namespace LorsaZo
{
    public class DocxToText
    {
        public DocxToText(string filePath) { throw new NotImplementedException(); }
        public string ExtractText() { throw new NotImplementedException(); }
    }
}
