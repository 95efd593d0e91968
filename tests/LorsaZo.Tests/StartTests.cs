using System.Text;
using Xunit;

namespace LorsaZo.Tests
{
    public class StartTests
    {
        // J1: ライセンス情報の暗号は同じパスワードで元に戻る
        [Fact]
        public void RC4CryptRoundTrip()
        {
            byte[] data = Encoding.ASCII.GetBytes("SerialNumber");
            string msg = "";
            Assert.True(new RC4Crypt().EncodeString(true, data, data.Length, "admin", ref msg));
            Assert.NotEqual("SerialNumber", Encoding.ASCII.GetString(data));
            Assert.True(new RC4Crypt().EncodeString(false, data, data.Length, "admin", ref msg));
            Assert.Equal("SerialNumber", Encoding.ASCII.GetString(data));
        }
    }
}
