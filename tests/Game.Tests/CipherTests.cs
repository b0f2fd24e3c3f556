using BrasaRa;
using Xunit;

namespace Game.Tests
{
    public class CipherTests
    {
        [Theory]
        [InlineData("")]
        [InlineData("Hello, world!")]
        [InlineData("你好，世界")]
        public void EncryptThenDecryptGivesTheStringBack(string text)
        {
            AlvalorTea tea = new AlvalorTea("0123456789abcdef");
            Assert.Equal(text, tea.DecryptString(tea.EncryptString(text)));
        }

        [Fact]
        public void TooShortCipherTextGivesNull()
        {
            Assert.Null(new AlvalorTea("0123456789abcdef").DecryptString("0123456789ab"));
        }

        [Fact]
        public void EncryptBlockMatchesTheTeaVectorForZeroKeyAndBlock()
        {
            AlvalorTeaECB tea = new AlvalorTeaECB(new byte[16]);
            Assert.Equal(0x41EA3A0A94BAA940L, tea.EncryptBlock(0L));
            Assert.Equal(0L, tea.DecryptBlock(0x41EA3A0A94BAA940L));
        }
    }
}
