using System;

namespace FilterEngLib
{
    public class IFilterAccess
    {
        public void ReadFilterData(ref byte data, int length, string ext, out int status, out string text) { throw new NotImplementedException(); }
    }
}
