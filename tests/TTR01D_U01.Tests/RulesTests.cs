/*
 * Exercises the device rules through their public entry points: the CRC check over a block, the
 * packed time and its text forms, temperatures in 128ths of a degree, and the text-to-value
 * conversions and bounds of the change dialogs. Each dialog test builds a dialog for one parameter
 * code and mode, puts text in its box, and then reads the converted value or runs the named check.
 */
using System;
using System.Windows.Forms;
using Xunit;

namespace TTR01D_U01.Tests
{
    /// <summary>
    /// The rules the jobs rest on: the device's CRC and packed time, temperatures as text, and the
    /// conversions and bounds of the change dialogs.
    /// </summary>
    public class RulesTests
    {
        /// <summary>
        /// Formats with one decimal in the current culture, so the test text uses that culture's
        /// decimal separator rather than a fixed one.
        /// </summary>
        static string T(double t)
        {
            return string.Format("{0:F1}", t);
        }

        [Fact]
        public void Crc32_OfABlockEndingInItsCrcIsZero()
        {
            // The first eight bytes are the data and the last four are left free for its CRC.
            byte[] block = { 1, 2, 3, 4, 0xAA, 0xBB, 0xCC, 0xDD, 0, 0, 0, 0 };
            uint crc = Utils.generate_Crc32(block, 8);
            // Pins the result for one fixed input, so any change to how the CRC is computed shows
            // up here.
            Assert.Equal(0xC704DD7Bu, Utils.generate_Crc32(new byte[] { 0, 0, 0, 0 }, 4));
            // Stores the CRC low byte first; in that order the CRC over the data plus its CRC
            // comes out zero.
            block[8] = (byte)crc; block[9] = (byte)(crc >> 8); block[10] = (byte)(crc >> 16); block[11] = (byte)(crc >> 24);
            Assert.Equal(0u, Utils.generate_Crc32(block, 12));
            // Flipping a single bit must break the zero result.
            block[0] ^= 1;
            Assert.NotEqual(0u, Utils.generate_Crc32(block, 12));
        }

        [Fact]
        public void PackedTime_ReadsWritesAndStepsAnHourAcrossDayMonthAndYear()
        {
            // The text is year-month-day:hour followed by the weekday in parentheses, and minutes
            // and seconds come out as zero.
            uint t = Utils.TimeFromString("2024-05-17:09 (Пт)");
            Assert.Equal("17-05-2024 09:00:00", Utils.StringFromTime(t));
            Assert.Equal("май", Utils.MonthTextFromTime((int)t));
            Assert.Equal(new DateTime(2024, 5, 17, 9, 0, 0), Utils.DateTimeFromArchRec("2024-05-17:09 (Пт)"));
            // Steps an hour past 23 on the 28th of February. In leap year 2024 this gives the
            // 29th, and in 2023 it gives the 1st of March. The next case crosses into the new year
            // from the 31st of December, and the last stays within the day.
            Assert.Equal(Utils.TimeFromString("2024-02-29:00 (Чт)"), (uint)Utils.IncrementHour((int)Utils.TimeFromString("2024-02-28:23 (Ср)")));
            Assert.Equal(Utils.TimeFromString("2023-03-01:00 (Ср)"), (uint)Utils.IncrementHour((int)Utils.TimeFromString("2023-02-28:23 (Вт)")));
            Assert.Equal(Utils.TimeFromString("2025-01-01:00 (Ср)"), (uint)Utils.IncrementHour((int)Utils.TimeFromString("2024-12-31:23 (Вт)")));
            Assert.Equal(Utils.TimeFromString("2024-04-30:11 (Вт)"), (uint)Utils.IncrementHour((int)Utils.TimeFromString("2024-04-30:10 (Вт)")));
            // The expected value holds second 15 in the low six bits, minute 30 from bit 6 and
            // hour 9 from bit 12, taken from bytes 2, 3 and 4; the other bytes add nothing to it
            // here.
            Assert.Equal((9u << 12) | (30u << 6) | 15u, Utils.TimeFromArray(new byte[] { 5, 1, 15, 30, 9, 17, 5, 24 }));
        }

        [Fact]
        public void Temperature_TextIn128thsOfADegreeOrTheErrorCode()
        {
            // 22.5 times 128 gives 2880 and -2.5 gives -320. Text that is not a number, whether
            // dashes or letters, gives -8192.
            Assert.Equal(2880, Utils.tempr_from_text(T(22.5)));
            Assert.Equal(-320, Utils.tempr_from_text(T(-2.5)));
            Assert.Equal(-8192, Utils.tempr_from_text("----"));
            Assert.Equal(-8192, Utils.tempr_from_text("abc"));
        }

        /// <summary>
        /// True when the named check method rejects the text now in the dialog.
        /// </summary>
        static bool Rejected(Form d, string check)
        {
            return (bool)Ui.Call(d, check);
        }

        [Fact]
        public void FormChangeCont_ConvertsAndBoundsEachParameter()
        {
            // 2.5 becomes 25 in tenths, and 9 is out of bounds.
            FormChangeCont kupr = new FormChangeCont(0x02, 0);
            kupr.tbParam.Text = T(2.5);
            Assert.Equal(25, kupr.value_from_text_Kupr());
            Assert.False(Rejected(kupr, "not_validate_Kupr"));
            kupr.tbParam.Text = "9";
            Assert.True(Rejected(kupr, "not_validate_Kupr"));

            // The same 10 gives 6000 in mode 0 and 100 in mode 1, so the mode sets the scale. In
            // mode 1, 200 is over the bound.
            FormChangeCont topr = new FormChangeCont(0x04, 0);
            topr.tbParam.Text = "10";
            Assert.Equal(6000, topr.value_from_text_Topr());
            FormChangeCont toprHot = new FormChangeCont(0x04, 1);
            toprHot.tbParam.Text = "10";
            Assert.Equal(100, toprHot.value_from_text_Topr());
            toprHot.tbParam.Text = "200";
            Assert.True(Rejected(toprHot, "not_validate_Topr"));

            // The same word converts and passes its check in mode 1 but is rejected in mode 0.
            FormChangeCont tnize = new FormChangeCont(0x0C, 1);
            tnize.tbParam.Text = "ВЫКЛ";
            Assert.Equal(1152, tnize.value_from_text_tnize());
            Assert.False(Rejected(tnize, "not_validate_tnize"));
            FormChangeCont tnizeHeating = new FormChangeCont(0x0C, 0);
            tnizeHeating.tbParam.Text = "ВЫКЛ";
            Assert.True(Rejected(tnizeHeating, "not_validate_tnize"));

            // The two words map to the fixed values 20480 and 0, while a plain number such as 5 is
            // rejected.
            FormChangeCont tBlow = new FormChangeCont(0x12, 0);
            tBlow.tbParam.Text = "ГРАФ";
            Assert.Equal(20480, tBlow.value_from_text_tBlow());
            tBlow.tbParam.Text = "ВЫКЛ";
            Assert.Equal(0, tBlow.value_from_text_tBlow());
            tBlow.tbParam.Text = "5";
            Assert.True(Rejected(tBlow, "not_validate_tBlow"));

            FormChangeCont mode = new FormChangeCont(0x00, 0);
            mode.tbParam.Text = "НИЖЕ";
            Assert.Equal(3, mode.value_from_text_Mode());
        }

        [Fact]
        public void FormChangePump_SelectsTheShownChoiceAndMapsThePartnerByte()
        {
            // Mode and type words map to fixed numbers, and the type method takes its text as an
            // argument rather than from the text box.
            FormChangePump mode = new FormChangePump(0);
            mode.tbParam.Text = "ВКЛ";
            Assert.Equal(1, mode.value_from_text_Mode());
            Assert.Equal(3, mode.value_from_text_Type("Н1-2"));
            Assert.Equal(4, mode.value_from_text_Type("НТ"));

            // With index 2, the yes word in the text box gives 1. The text-argument forms give 1
            // for "1" and 0 for the no word.
            FormChangePump avr = new FormChangePump(2);
            avr.tbParam.Text = "ДА";
            Assert.Equal(1, avr.value_from_index_AVR());
            Assert.Equal(1, avr.value_from_text_D3("1"));
            Assert.Equal(0, avr.value_from_text_AVR("НЕТ"));

            FormChangePump d4 = new FormChangePump(4);
            d4.tbParam.Text = "1";
            Assert.Equal(1, d4.value_from_index_D4());
        }

        [Fact]
        public void FormChangeWeek_HourOrTwentyFourForNone()
        {
            FormChangeWeek week = new FormChangeWeek();
            // The hour is read from the dialog's hour combo box, and "--" gives 24 for no hour.
            ComboBox hh = Ui.Get<ComboBox>(week, "cmbBoxHH");
            hh.Text = "7";
            Assert.Equal(7, week.value_from_text_Hour());
            hh.Text = "--";
            Assert.Equal(24, week.value_from_text_Hour());
        }
    }
}
