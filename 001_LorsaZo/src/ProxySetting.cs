using System;

namespace LorsaZo
{
    public class ProxySetting
    {
        public string ProxyUser { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
        public string ProxyPass { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
    }
}
