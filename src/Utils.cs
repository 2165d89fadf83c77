using System;

namespace TTR01D_U01
{
    /// <summary>
    /// Byte order helpers, the device's CRC-32 and its packed time.
    /// Packed time: bits 26-31 year - 2000, 22-25 month, 17-21 day, 12-16 hour, 6-11 minute,
    /// 0-5 second (an archive record keeps the weekday in bits 0-2).
    /// </summary>
    internal static class Utils
    {
        internal const int T_ERR = -8192;

        private static readonly string[] MonthNames = {
            "янв", "фев", "мар", "апр", "май", "июн", "июл", "авг", "сен", "окт", "ноя", "дек" };

        /// <summary>
        /// CRC-32 of the device's CRC unit: polynomial 0x04C11DB7, start 0xFFFFFFFF, fed the first
        /// len bytes as little-endian 32-bit words, no reflection, no final XOR. A block that ends
        /// with the CRC of its other words gives 0.
        /// </summary>
        internal static uint generate_Crc32(byte[] buf, int len)
        {
            uint crc = 0xFFFFFFFF;
            for (int i = 0; i + 4 <= len; i += 4)
            {
                crc ^= u32_from_bytes_le(buf, i);
                for (int bit = 0; bit < 32; bit++)
                    crc = ((crc & 0x80000000) != 0) ? (crc << 1) ^ 0x04C11DB7 : crc << 1;
            }
            return crc;
        }

        internal static uint u32_from_bytes_le(byte[] bbb, int offset)
        {
            return (uint)(bbb[offset] | (bbb[offset + 1] << 8) | (bbb[offset + 2] << 16) | (bbb[offset + 3] << 24));
        }

        internal static ushort u16_from_bytes_le(byte[] bbb, int offset)
        {
            return (ushort)(bbb[offset] | (bbb[offset + 1] << 8));
        }

        internal static short i16_from_bytes_le(byte[] bbb, int offset)
        {
            return (short)u16_from_bytes_le(bbb, offset);
        }

        internal static void u16_to_bytes_le(ushort value, byte[] bbb, int offset)
        {
            bbb[offset] = (byte)value;
            bbb[offset + 1] = (byte)(value >> 8);
        }

        internal static void i16_to_bytes_le(short value, byte[] bbb, int offset)
        {
            u16_to_bytes_le((ushort)value, bbb, offset);
        }

        internal static void u16_to_bytes_be(ushort value, byte[] bbb, int offset)
        {
            bbb[offset] = (byte)(value >> 8);
            bbb[offset + 1] = (byte)value;
        }

        internal static void u32_to_bytes_be(uint value, byte[] bbb, int offset)
        {
            bbb[offset] = (byte)(value >> 24);
            bbb[offset + 1] = (byte)(value >> 16);
            bbb[offset + 2] = (byte)(value >> 8);
            bbb[offset + 3] = (byte)value;
        }

        /// <summary>
        /// Packed time as "dd-MM-yyyy HH:mm:ss".
        /// </summary>
        internal static string StringFromTime(uint time)
        {
            return string.Format("{0:D2}-{1:D2}-{2:D4} {3:D2}:{4:D2}:{5:D2}",
                (time >> 17) & 0x1F, (time >> 22) & 0xF, (time >> 26) + 2000,
                (time >> 12) & 0x1F, (time >> 6) & 0x3F, time & 0x3F);
        }

        /// <summary>
        /// An archive hour such as "2024-05-17:09 (Пт)" back to a packed time (year to hour).
        /// </summary>
        internal static uint TimeFromString(string text)
        {
            DateTime dt = DateTimeFromArchRec(text);
            return ((uint)(dt.Year - 2000) << 26) | ((uint)dt.Month << 22) | ((uint)dt.Day << 17) | ((uint)dt.Hour << 12);
        }

        /// <summary>
        /// The date and hour of an archive hour text such as "2024-05-17:09 (Пт)".
        /// </summary>
        internal static DateTime DateTimeFromArchRec(string text)
        {
            return new DateTime(int.Parse(text.Substring(0, 4)), int.Parse(text.Substring(5, 2)),
                int.Parse(text.Substring(8, 2)), int.Parse(text.Substring(11, 2)), 0, 0);
        }

        /// <summary>
        /// The packed time one hour later; minute and second stay.
        /// </summary>
        internal static int IncrementHour(int time)
        {
            uint t = (uint)time;
            uint year = t >> 26, month = (t >> 22) & 0xF, day = (t >> 17) & 0x1F, hour = ((t >> 12) & 0x1F) + 1;
            uint days = (month == 2) ? ((year % 4 == 0) ? 29u : 28u)
                : (month == 4 || month == 6 || month == 9 || month == 11) ? 30u : 31u;
            if (hour > 23) { hour = 0; day++; }
            if (day > days) { day = 1; month++; }
            if (month > 12) { month = 1; year++; }
            return (int)((year << 26) | (month << 22) | (day << 17) | (hour << 12) | (t & 0xFFF));
        }

        internal static string MonthTextFromTime(int time)
        {
            int month = (time >> 22) & 0xF;
            return (month >= 1 && month <= 12) ? MonthNames[month - 1] : "---";
        }

        /// <summary>
        /// A temperature text ("22.5" in the current culture) in 1/128 °C; T_ERR for "----" or
        /// any text that is no number.
        /// </summary>
        internal static int tempr_from_text(string text)
        {
            double t;
            if (double.TryParse(text, out t)) return (int)Math.Round(t * 128.0);
            return T_ERR;
        }

        /// <summary>
        /// Hour, minute and second of a current-values block (bytes 4, 3, 2), packed.
        /// </summary>
        internal static uint TimeFromArray(byte[] bbb)
        {
            return ((uint)(bbb[4] & 0x1F) << 12) | ((uint)(bbb[3] & 0x3F) << 6) | (uint)(bbb[2] & 0x3F);
        }
    }
}
