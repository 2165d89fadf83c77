/*
 * Works the archive tab of FormDU01 with tables built in memory, with no device involved. Hours
 * fills a clone of the archive control's table with hourly rows, newest first. Open shows a form
 * and hands it that table, and each test then runs the chart, print, Excel or header handler and
 * checks what it produced. PrintAll calls the form's page handler on an A4-sized bitmap until the
 * handler reports no more pages. The Excel test creates and deletes its template beside the test
 * host, so it expects to find none there when it starts.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace TTR01D_U01.Tests
{
    /// <summary>
    /// The archive's chart, print, Excel and header jobs on records as the archive table holds them.
    /// </summary>
    public class ArchiveTests
    {
        /// <summary>
        /// Hourly records, newest first, from 2024-02-29 03:00 back over the leap day; with
        /// gap, 00:00 and 01:00 are missing.
        /// </summary>
        internal static DataTable Hours(int count, bool gap = false)
        {
            // Clone copies the columns of the control's own table without its rows, so the rows
            // added below have exactly the columns the archive control expects.
            DataTable t = new ArchUHControl().GetTable().Clone();
            DateTime newest = new DateTime(2024, 2, 29, 3, 0, 0);
            for (int i = 0; i < count; i++)
            {
                DateTime h = newest.AddHours(-i);
                // A skipped hour still uses up its i, so the rows that remain keep their own Addr
                // and tzd. With Hours(6, true) the table holds 03:00 (50.0), 02:00 (50.5), and
                // then 23:00 (52.0) and 22:00 (52.5) of the day before.
                if (gap && (h.Hour == 0 || h.Hour == 1)) continue;
                DataRow r = t.NewRow();
                // Addresses step by 32 from 0x1000, one step per i, including the skipped ones.
                r["Addr"] = 0x1000 + 32 * i;
                r["DateTime"] = h.ToString("yyyy-MM-dd:HH") + " (Чт)";
                r["Mode"] = "K>СО: Норм; Н>H1; ";
                // tzd rises by 0.5 for each hour back, so a value tells which i, and so which
                // hour, a chart point came from.
                r["tzd"] = string.Format("{0:F1}", 50 + i * 0.5);
                r["tup"] = string.Format("{0:F1}", 45.0);
                r["tnv"] = string.Format("{0:F1}", -2.5);
                r["tkn"] = string.Format("{0:F1}", 40.0);
                r["tav"] = "----";
                r["Inputs"] = " Д1 ";
                r["Pumps"] = "Н1 ";
                r["Events"] = "--";
                t.Rows.Add(r);
            }
            return t;
        }

        static FormDU01 Open(DataTable archive)
        {
            FormDU01 f = new FormDU01();
            f.Show();
            Ui.Get<TabControl>(f, "tabCtrl").SelectedIndex = 2;
            Ui.Call(Ui.Get<Control>(f, "archUHCtrl"), "SetTable", archive);
            return f;
        }

        [Fact]
        public void Job10_TheChartHasAPointAnHourWithGapsForMissingHours()
        {
            using (FormDU01 f = Open(Hours(6, true)))
            {
                Ui.Get<CheckBox>(f, "chbPlotChartArch").Checked = true;
                Assert.True(Ui.Get<Control>(f, "chartUHCtrl").Visible);
                object[] points = Ui.Get<IEnumerable>(Ui.Get<Control>(f, "chartUHCtrl"), "ChartDataList").Cast<object>().ToArray();
                // Six points for the six hours from 22:00 to 03:00, although only four rows exist:
                // each missing hour still takes a point.
                Assert.Equal(6, points.Length);
                int[] tzd = points.Select(p => ((int[])p.GetType().GetField("tt").GetValue(p))[0]).ToArray();
                // Points run oldest first, in 128ths of a degree. 52.5 is 50*128 + 5*64 = 6720,
                // then comes 52.0, then -8192 for 00:00 and for 01:00, then 50.5 and 50.0.
                Assert.Equal(new[] { 50 * 128 + 5 * 64, 50 * 128 + 4 * 64, -8192, -8192, 50 * 128 + 64, 50 * 128 }, tzd);
                Assert.True(Ui.MarkLastPoint(Ui.Get<Control>(f, "chartUHCtrl"), points.Length) > 0);
            }
        }

        static int PrintAll(FormDU01 f)
        {
            int pages = 0;
            // In the hundredths of an inch that PrintPageEventArgs uses, 827 by 1169 is an A4
            // sheet, and the margin bounds leave half an inch on each side.
            using (Bitmap bmp = new Bitmap(827, 1169))
            using (Graphics g = Graphics.FromImage(bmp))
            {
                PrintPageEventArgs e;
                do
                {
                    // A fresh PrintPageEventArgs is made for each page, because HasMorePages is
                    // read back from the one the handler got. The limit of 20 pages ends the loop
                    // if HasMorePages never clears.
                    e = new PrintPageEventArgs(g, new Rectangle(50, 50, 727, 1069), new Rectangle(0, 0, 827, 1169), null);
                    Ui.Call(f, "printDocument_PrintPage", f, e);
                    pages++;
                } while (e.HasMorePages && pages < 20);
            }
            return pages;
        }

        [Fact]
        public void Job11_TablePagesPrintEveryRecordAndTheChartOnePage()
        {
            using (FormDU01 f = Open(Hours(150)))
            {
                // 150 rows need more than one page, and IndexPrintRow reaching 150 shows that
                // every row was printed across those pages.
                Assert.True(PrintAll(f) > 1);
                Assert.Equal(150, Ui.Get<int>(Ui.Get<Control>(f, "archUHCtrl"), "IndexPrintRow"));
                Ui.Get<CheckBox>(f, "chbPlotChartArch").Checked = true;
                // With the chart shown, the same records print as a single chart page.
                Assert.Equal(1, PrintAll(f));
            }
            // two hours make one segment, which the chart page draws
            using (FormDU01 f = Open(Hours(2)))
            using (Bitmap bmp = new Bitmap(827, 1169))
            using (Graphics g = Graphics.FromImage(bmp))
            {
                Ui.Get<CheckBox>(f, "chbPlotChartArch").Checked = true;
                Ui.ShowFirstSeries(Ui.Get<Control>(f, "chartUHCtrl"));
                Ui.Call(f, "printDocument_PrintPage", f, new PrintPageEventArgs(g, new Rectangle(50, 50, 727, 1069), new Rectangle(0, 0, 827, 1169), null));
                Assert.True(Ui.Inked(bmp, Rectangle.FromLTRB(65, 145, 780, 1100)) > 0);
            }
        }

        [Fact]
        public void Job11_OkInThePrintDialogOpensAPreviewOfThePages()
        {
            Assert.NotEmpty(PrinterSettings.InstalledPrinters);  // else Mono's preview stops on "No printers are installed"
            using (FormDU01 f = Open(Hours(10)))
            {
                PrintDocument doc = Ui.Get<PrintDocument>(f, "printDocument");
                bool preview = false;
                int pages = 0;
                // The handler is added before the click, so it counts the pages the preview draws.
                // Ten records fit on one page, and IsPreview shows that they came through a
                // preview controller.
                doc.PrintPage += (s, e) => { pages++; preview = doc.PrintController.IsPreview; };
                Ui.OnButton("DialogForm", "OK");
                Ui.OnForm(d => d is PrintPreviewDialog, d => d.Close());
                Ui.Click(f, "btArchPrint_Click");
                Assert.Equal(1, pages);
                Assert.True(preview);
            }
        }

        [Fact]
        public void Job12_ExcelFillsTheTemplateOrReportsAnError()
        {
            // The program looks for the template beside its executable, which here is the test host.
            string template = Path.Combine(Application.StartupPath, "шаблон.xls");
            // The saved file's name carries the device number 654321 that is set below.
            string saved = Path.Combine(Application.StartupPath, "TTR-01D_654321.txt");
            using (FormDU01 f = Open(Hours(3)))
            {
                DataTable idnt = (DataTable)Ui.Call(Ui.Get<Control>(f, "idntCtrl"), "GetTable");
                // Cleared first, because assigning to a read-only column of a DataRow throws.
                idnt.Columns["Number"].ReadOnly = false;
                idnt.Rows[0]["Number"] = "654321";
                Ui.Call(Ui.Get<Control>(f, "idntCtrl"), "SetTable", idnt);
                DataTable cont = (DataTable)Ui.Call(Ui.Get<Control>(f, "contCtrl"), "GetTable");
                // Type CO and mode НОРМ are what the file should show as Система Отопления and
                // ПОСТОЯННО НОРМ.
                cont.Rows[0]["Type"] = "CO";
                cont.Rows[0]["Mode"] = "НОРМ";
                Ui.Call(Ui.Get<Control>(f, "contCtrl"), "SetTable", cont);

                // The finally below deletes the template, so every run starts without it and first
                // gets the ОШИБКА status.
                Assert.False(File.Exists(template));
                Ui.Click(f, "btArchToExcel_Click");
                Assert.Equal("Сохранение архива в файле Excel ... ОШИБКА", Ui.Status(f));

                // The copy that sits beside the test assembly is placed where the program looks
                // for it.
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "шаблон.xls"), template);
                try
                {
                    Ui.Click(f, "btArchToExcel_Click");
                    Assert.Equal("Сохранение архива в файле Excel ... OK", Ui.Status(f));
                    // The file is read as tab-separated text. The header values sit in column 3 of
                    // rows 3 to 5, and the records start at row 9, newest first, with the table's
                    // 2024-02-29:03 shown as 2024-02-29 03:00.
                    string[][] cells = File.ReadAllLines(saved).Select(l => l.Split('\t')).ToArray();
                    Assert.Equal("654321", cells[3][3]);
                    Assert.Equal("Система Отопления", cells[4][3]);
                    Assert.Equal("ПОСТОЯННО НОРМ", cells[5][3]);
                    Assert.Equal(new[] { "2024-02-29 03:00", "2024-02-29 02:00", "2024-02-29 01:00" }, cells.Skip(9).Take(3).Select(c => c[1]));
                    Assert.Equal(" Д1 ", cells[9][7]);
                }
                finally
                {
                    File.Delete(template);
                    File.Delete(saved);
                }
            }
        }

        [Fact]
        public void Job9_AHeaderWithABadCrcEndsTheRead()
        {
            using (FormDU01 f = Open(Hours(1)))
            {
                ModbusAsk ask = new ModbusAsk(247, ModbusFunction.READ_HOLDING_REGISTERS, 602);
                // Buff_Answer[3] is the first byte after the address, function and byte count, so
                // changing it spoils the header and its CRC no longer matches.
                ask.Buff_Answer[3] = 0x40;
                Ui.Set(f, "AddrArecUH", 0u);
                Ui.Call(f, "GetArchUH", true, ask);
                Assert.Equal("Ошибка заголовка архива", Ui.Status(f));
                Assert.Equal(0u, Ui.Get<uint>(f, "OldArecUH"));
            }
        }
    }
}
