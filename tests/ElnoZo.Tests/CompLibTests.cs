/*
 * Pins down the input rules of the CompLib string helpers with example values: date checking,
 * money checking, comma insertion and the XOR scrambling that the data files apply to names.
 */
using CompLib;
using Xunit;

namespace ElnoZo.Tests
{
    public class CompLibTests
    {
        /// <summary>
        /// A date must be eight digits in yyyyMMdd form and name a real day: 29 February 2024
        /// passes, while 30 February and month 13 fail.
        /// </summary>
        [Theory]
        [InlineData("20240229", true)]
        [InlineData("20240101", true)]
        [InlineData("20240230", false)]
        [InlineData("20231301", false)]
        [InlineData("2024010", false)]
        [InlineData("abcd0101", false)]
        [InlineData("", false)]
        public void IsDateTakesRealDatesWrittenYyyyMMdd(string text, bool expected)
        {
            Assert.Equal(expected, StrCheck.isDate(text));
        }

        /// <summary>
        /// Commas must split the integer into groups of three, and a minus sign may only lead;
        /// decimals and full-width digits fail.
        /// </summary>
        [Theory]
        [InlineData("0", true)]
        [InlineData("1234567", true)]
        [InlineData("1,234,567", true)]
        [InlineData("-5,000", true)]
        [InlineData("-5000", true)]
        [InlineData("12,34", false)]
        [InlineData("1,2345", false)]
        [InlineData("", false)]
        [InlineData("-", false)]
        [InlineData("5-", false)]
        [InlineData("1.5", false)]
        [InlineData("１２３", false)]
        public void IsMoneyTakesHalfWidthDigitsWithCommasAndSign(string text, bool expected)
        {
            Assert.Equal(expected, StrCheck.isMoney(text));
        }

        /// <summary>
        /// Commas go into the integer part only, decimals are kept, and text that is not a number
        /// comes back unchanged.
        /// </summary>
        [Theory]
        [InlineData("1234567", "1,234,567")]
        [InlineData("-5000", "-5,000")]
        [InlineData("123", "123")]
        [InlineData("1100.00", "1,100.00")]
        [InlineData("-1234.5", "-1,234.5")]
        [InlineData("", "")]
        [InlineData("-", "-")]
        [InlineData("abc", "abc")]
        public void ToCommaMoneyPutsThousandsCommas(string text, string expected)
        {
            Assert.Equal(expected, StrConv.toCommaMoney(text));
        }

        [Fact]
        public void EncryptionXorScramblesAndRestores()
        {
            string scrambled = StrConv.encryptionXor("現金 abc");
            Assert.NotEqual("現金 abc", scrambled);
            // Each character is XORed on its own with ENCODE_STR_CHAR, so the 'a' at index 3 maps
            // directly.
            Assert.Equal((char)('a' ^ TabCST.ENCODE_STR_CHAR), scrambled[3]);
            Assert.Equal("現金 abc", StrConv.encryptionXor(scrambled));
        }
    }
}
