/*
 * Static string helpers: StrConv inserts thousands commas into plain numeric money strings and
 * XOR-scrambles strings for data files, while StrCheck validates yyyyMMdd dates and money strings
 * that may carry grouping commas.
 */
using System.Text;
using System.Text.RegularExpressions;

namespace CompLib
{
    /// <summary>
    /// 文字列変換
    /// </summary>
    public class StrConv
    {
        /// <summary>
        /// 金額文字列に3桁ごとのカンマを入れる（数値でない文字列はそのまま返す）
        /// </summary>
        /// <param name="money">金額文字列（"-"、小数部可）</param>
        /// <returns>カンマ付き金額文字列</returns>
        public static string toCommaMoney(string money)
        {
            // Group 1 is an optional minus, group 2 the integer digits and group 3 an optional
            // fraction with its dot; only group 2 gets commas, so an input that already has commas
            // fails the match and is returned as is.
            Match m = Regex.Match(money, "^(-?)([0-9]+)(\\.[0-9]+)?$");
            if (!m.Success)
            {
                return money;
            }
            string digits = m.Groups[2].Value;
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < digits.Length; i++)
            {
                // A comma goes before digit i when the count of digits from i onward is a multiple
                // of three: for "1234567" that is before indices 1 and 4, giving "1,234,567".
                if (i > 0 && (digits.Length - i) % 3 == 0)
                {
                    sb.Append(',');
                }
                sb.Append(digits[i]);
            }
            return m.Groups[1].Value + sb.ToString() + m.Groups[3].Value;
        }

        /// <summary>
        /// データファイル用の文字列スクランブル（同じ呼び出しで元に戻る）
        /// </summary>
        /// <param name="str">文字列</param>
        /// <returns>各文字をENCODE_STR_CHARとXORした文字列</returns>
        public static string encryptionXor(string str)
        {
            StringBuilder sb = new StringBuilder(str.Length);
            foreach (char c in str)
            {
                // XOR with one fixed char is its own inverse, so a second call on the result
                // restores the input.
                sb.Append((char)(c ^ ElnoZo.TabCST.ENCODE_STR_CHAR));
            }
            return sb.ToString();
        }
    }

    /// <summary>
    /// 文字列チェック
    /// </summary>
    public class StrCheck
    {
        /// <summary>
        /// yyyyMMdd形式の実在する日付か
        /// </summary>
        public static bool isDate(string str)
        {
            System.DateTime d;
            return System.DateTime.TryParseExact(str, "yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out d);
        }

        /// <summary>
        /// 半角数字の金額か（先頭の"-"、3桁ごとのカンマ可）
        /// </summary>
        public static bool isMoney(string str)
        {
            // After the first group, either every group is three digits after a comma or there are
            // no commas at all: "1,234" and "1234" pass, "12,34" fails.
            return Regex.IsMatch(str, "^-?([0-9]{1,3}(,[0-9]{3})+|[0-9]+)$");
        }
    }
}
