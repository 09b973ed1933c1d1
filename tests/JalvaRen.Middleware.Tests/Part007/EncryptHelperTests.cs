/*
 * Pins the observable behaviour of three EncryptHelper methods. ValidateSig returns an empty
 * string for a request object. Encrypt turns a password and a second value into a stable six-digit
 * code that depends on at most the first 16 characters. WX_Sn_Encrypt leaves a ten-digit number
 * unchanged but encodes a longer one into digits only, dropping its two separators.
 */
using JalvaRen.Middleware.Common.Component.Common.Imp;
using Xunit;

namespace JalvaRen.Middleware.Tests.Part007
{
    public class EncryptHelperTests
    {
        /// <summary>
        /// Its lower-case property names follow the PDA requests, whose sig the handlers compare
        /// with the result of ValidateSig.
        /// </summary>
        private class SignedReq
        {
            public string sheet_no { get; set; }
            public string sig { get; set; }
        }

        [Fact]
        public void ValidateSig_IsEmpty_SoPdaHandlersAcceptOnlyAnEmptySig()
        {
            // The PDA upload handlers reject a request when ValidateSig(req) != req.sig.
            var req = new SignedReq { sheet_no = "PI0001", sig = "abc" };
            string expected = EncryptHelper.ValidateSig(req);

            Assert.Equal("", expected);
            Assert.True(expected != req.sig);
            Assert.True(expected != new SignedReq().sig);
            // Only an empty sig equals the result; a null sig does not, because "" != null is true
            // for strings.
            Assert.False(expected != new SignedReq { sig = "" }.sig);
        }

        [Fact]
        public void Encrypt_GivesSixDigits_UsesAtMost16Chars_AndEmptyForEmpty()
        {
            string pwd = EncryptHelper.Encrypt("123456", "1001");

            Assert.Matches("^[0-9]{6}$", pwd);
            Assert.Equal(pwd, EncryptHelper.Encrypt("123456", "1001"));
            // Inputs that share their first 16 characters give the same code, so anything after
            // the 16th character has no effect.
            Assert.Equal(EncryptHelper.Encrypt("abcdefghijklmnop", "1001"), EncryptHelper.Encrypt("abcdefghijklmnopXYZ", "1001"));
            Assert.Equal("", EncryptHelper.Encrypt("", "1001"));
        }

        [Fact]
        public void WX_Sn_Encrypt_LeavesShortNumbers_AndEncodesLongOnesWithoutSeparators()
        {
            Assert.Equal("1234567890", EncryptHelper.WX_Sn_Encrypt("1234567890"));

            string sn = "1234567890;1234567890?12345678";
            string enc = EncryptHelper.WX_Sn_Encrypt(sn);

            // A length two shorter means exactly the ';' and '?' are gone. The next checks show
            // the remaining characters are all digits but differ from simply joining the original
            // digits.
            Assert.Equal(sn.Length - 2, enc.Length);
            Assert.Matches("^[0-9]+$", enc);
            Assert.NotEqual(sn.Replace(";", "").Replace("?", ""), enc);
        }
    }
}
