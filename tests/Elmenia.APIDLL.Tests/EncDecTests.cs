/*
 * Checks EncDec.TryDecrypt: stored Base64 ciphertext decrypts to known text, while plain and empty
 * values come back unchanged.
 */
using Elmenia.Security;
using Xunit;

namespace Elmenia.APIDLL.Tests
{
    public class EncDecTests
    {
        [Fact]
        public void TryDecrypt_DecryptsStoredCipherText_AndKeepsPlainValues()
        {
            Assert.Equal("Pr0xy-Secret", EncDec.TryDecrypt("RVZkLpBjHDdKwM3k09pXyx=="));
            Assert.Equal("plain password", EncDec.TryDecrypt("plain password"));
            Assert.Equal("", EncDec.TryDecrypt(""));
        }
    }
}
