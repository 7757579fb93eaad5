/*
 * Converts a byte count into display text by dividing it by 1024 once per step of the unit's
 * numeric value, rounding any remainder up, then grouping the digits and inserting the number and
 * the unit into a composite format.
 */
namespace QuanoTec.Mini.FileExchange.Forms
{
    /// <summary>
    /// ファイルサイズを文字列へ変換するクラスです。
    /// </summary>
    public static class FileSizeFormatter
    {
        /// <summary>
        /// 指定したファイルサイズを、文字列へ変換します。
        /// </summary>
        public static string ToString(long length, FileSizeUnit unit)
        {
            return ToString(null, length, unit);
        }

        /// <summary>
        /// 指定したファイルサイズを、指定した書式で文字列へ変換します。
        /// </summary>
        public static string ToString(string format, long length, FileSizeUnit unit)
        {
            if (string.IsNullOrEmpty(format))
            {
                format = "{0}{1}";
            }

            long value = length;
            // Each pass rounds up: with (int)unit of 1 and length 1025, the division leaves
            // remainder 1, so value becomes 2, while 0 stays 0.
            for (int dec = (int)unit; dec > 0; dec--)
            {
                long v = value / 1024;
                long m = value % 1024;
                value = v;
                if (m != 0)
                {
                    value++;
                }
            }

            var result = value.ToString("#,##0");

            return string.Format(format, result, unit);
        }
    }
}
