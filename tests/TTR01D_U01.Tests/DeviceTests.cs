/*
 * Runs FormDU01's own button and menu handlers against a device reached through the Device
 * fixture. xUnit creates that fixture once and shares it across every test in this class, so a
 * test that changes the device's memory writes the old value back. Each test opens a form with
 * dev.Open, starts a job, and waits until the status line or a control's table shows that the job
 * ended. It then checks the decoded values against what the device program keeps in its memory:
 * number 123456, pump Н1, graph point -30/95, address 247, temperatures near 55 and -5. Job1
 * starts this assembly again in a process of its own, with Main as its entry point.
 */
using System;
using System.Collections;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace TTR01D_U01.Tests
{
    /// <summary>
    /// Jobs that talk to the device stand-in, each from the form's own handler.
    /// </summary>
    public class DeviceTests : IClassFixture<Device>
    {
        readonly Device dev;

        public DeviceTests(Device dev)
        {
            this.dev = dev;
        }

        /// <summary>
        /// One decimal in the current culture, the form in which the tests expect a table to show a
        /// temperature; T(-30) gives -30.0 where the decimal mark is a point.
        /// </summary>
        static string T(double t)
        {
            return string.Format("{0:F1}", t);
        }

        static DataRow Row(FormDU01 f, string control)
        {
            return ((DataTable)Ui.Call(Ui.Get<Control>(f, control), "GetTable")).Rows[0];
        }

        static void ReadCurrent(FormDU01 f)
        {
            Ui.Click(f, "btGetCurr_Click");
            // Waits only for the job to end. The OK or ОШИБКА that follows this prefix is left for
            // each test to check.
            Ui.WaitFor(() => Ui.Status(f).StartsWith("Прием текущих значений ... "));
        }

        static void LoadSettings(FormDU01 f)
        {
            Ui.Click(f, "btLoadSettings_Click");
            Ui.WaitFor(() => Ui.Status(f) == "Настройки загружены");
        }

        [Fact]
        public void Job2_TheLinkChosenIsUsedByTheNextRequest()
        {
            using (FormDU01 f = dev.Open())
            {
                ModbusControl link = Ui.Get<ModbusControl>(f, "modbusCtrl");
                link.ModbusAddr = 5;
                link.WaitPeriod = 300;
                // Address 5 has no device on the line, so the request can end only when the answer
                // wait runs out. Taking at least 300 ms shows that the WaitPeriod set just above
                // was used.
                DateTime start = DateTime.Now;
                ReadCurrent(f);
                Assert.Equal("Прием текущих значений ... ОШИБКА", Ui.Status(f));
                Assert.True((DateTime.Now - start).TotalMilliseconds >= 300);

                // 247 is the address the device answers at; Job5 reads 247 back from the link
                // block.
                link.ModbusAddr = 247;
                ReadCurrent(f);
                Assert.Equal("Прием текущих значений ... OK", Ui.Status(f));

                // A path that names no port makes opening the port fail, and that too must end as
                // ОШИБКА.
                link.ComPortName = "/tmp/ttr-no-such-port";
                ReadCurrent(f);
                Assert.Equal("Прием текущих значений ... ОШИБКА", Ui.Status(f));
            }
        }

        [Fact]
        public void Job1_ClosingWhileARequestWaitsDropsItsAnswer()
        {
            // In a process of its own, as the program runs: the test host outlives an exception
            // of a worker thread, which ends the program.
            ProcessStartInfo run = new ProcessStartInfo("mono", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TTR01D_U01.Tests.exe") + " " + dev.Port);
            run.UseShellExecute = false;
            run.RedirectStandardError = true;
            Process p = Process.Start(run);
            string err = p.StandardError.ReadToEnd();
            p.WaitForExit();
            Assert.True(p.ExitCode == 0, p.ExitCode + " " + err);
        }

        /// <summary>
        /// The run of Job1_ClosingWhileARequestWaitsDropsItsAnswer: the window closed while a
        /// request to an address that no device answers waits, then the answer timeout passed.
        /// </summary>
        public static int Main(string[] args)
        {
            FormDU01 f = new FormDU01();
            f.Show();
            ModbusControl link = Ui.Get<ModbusControl>(f, "modbusCtrl");
            link.ComPortName = args[0];
            // The same unanswered setup as in Job2: address 5 with a 300 ms wait.
            link.ModbusAddr = 5;
            link.WaitPeriod = 300;
            Ui.Click(f, "btGetCurr_Click");
            Ui.Pump(100);
            // The close comes 100 ms after the request, inside its 300 ms wait. The 1000 ms after
            // it reach past the end of that wait, so the timeout falls after the form is closed.
            f.Close();
            Ui.Pump(1000);
            return 0;
        }

        [Fact]
        public void Link_RefusesASecondRequestAndTakesAnExceptionAnswerAsAnError()
        {
            using (FormDU01 f = dev.Open())
            {
                Ui.Click(f, "btGetCurr_Click");
                // The second click comes while the first request is still waiting. It is turned
                // away with Порт занят, and the first request goes on to OK.
                Ui.Click(f, "btGetCurr_Click");
                Assert.Equal("Порт занят", Ui.Status(f));
                Ui.WaitFor(() => Ui.Status(f) == "Прием текущих значений ... OK");

                ModbusControl link = Ui.Get<ModbusControl>(f, "modbusCtrl");
                bool? answered = null;
                link.EndOfGetHoldingRegisters += (s, e) => answered = e.NotError;
                // No block of the device program holds register 0x5500, so the device answers with
                // exception 2. True here means only that the request was accepted, and NotError
                // false is how the link reports the exception.
                Assert.True(link.Request_GetHoldingRegisters(0x5500, 20, 0));
                Ui.WaitFor(() => answered.HasValue);
                Assert.False(answered.Value);
            }
        }

        [Fact]
        public void Job3_CurrentValuesShowTheDeviceTimeAndTemperatures()
        {
            using (FormDU01 f = dev.Open())
            {
                ReadCurrent(f);
                Assert.Equal("Прием текущих значений ... OK", Ui.Status(f));
                DataRow row = Row(f, "currCtrl");
                // ParseExact throws on any other layout, so this line alone checks the time's
                // format.
                DateTime.ParseExact((string)row["DateTime"], "dd-MM-yyyy HH:mm:ss", CultureInfo.InvariantCulture);
                // For its n-th read, with n from 0 to 19, the device program gives tzd as 55.0 -
                // n/8 and tnv as -5.0 + n/8. So tzd lies between 52.625 and 55.0 and tnv between
                // -5.0 and -2.625, inside these ranges.
                Assert.InRange(double.Parse((string)row["tzd"]), 40, 60);
                Assert.InRange(double.Parse((string)row["tnv"]), -10, 5);
                // tav is -8192, the no-sensor value, which the control shows as ----.
                Assert.Equal("----", row["tav"]);
            }
        }

        [Fact]
        public void Job4_PollingReadsEverySecondAndChartsUntilStopped()
        {
            using (FormDU01 f = dev.Open())
            {
                CheckBox poll = Ui.Get<CheckBox>(f, "chbGetCurr");
                // The same collection object is counted before and after, so the counts change
                // only if the chart keeps adding to this one list.
                ICollection points = Ui.Get<ICollection>(Ui.Get<ChartUCControl>(f, "chartUCCtrl"), "ChartDataList");
                poll.Checked = true;
                Ui.WaitFor(() => points.Count >= 2, 5000);
                poll.Checked = false;
                // The first 1200 ms let a read that was already under way when polling stopped
                // finish. The next 1500 ms, longer than a second, must then bring no new point.
                Ui.Pump(1200);
                int count = points.Count;
                Ui.Pump(1500);
                Assert.Equal(count, points.Count);
                Assert.True(Ui.MarkLastPoint(Ui.Get<ChartUCControl>(f, "chartUCCtrl"), count) > 0);
            }
        }

        [Fact]
        public void Job5_SettingsAreReadIntoEveryBlock()
        {
            using (FormDU01 f = dev.Open())
            {
                LoadSettings(f);
                // The device program stamps every one of these seven blocks with its time and
                // CRC-32 at start, so each must show Да.
                foreach (string c in new[] { "idntCtrl", "contCtrl", "pumpCtrl", "weekCtrl", "grftCtrl", "grtlCtrl", "commCtrl" })
                    Assert.Equal("Да", Row(f, c)["CRC"]);
                // Each expected value is one that InitSettings writes. These are number 123456,
                // pump type byte 1 shown as Н1, graph point -30 with 95 and limit 70, and the
                // device's own address 247 in the link block.
                Assert.Equal("123456", Row(f, "idntCtrl")["Number"]);
                Assert.StartsWith("TTR-01D (01)", (string)Row(f, "idntCtrl")["Version"]);
                Assert.Equal("Н1", Row(f, "pumpCtrl")["Type"]);
                Assert.Equal(T(-30), Row(f, "grftCtrl")["tnv1"]);
                Assert.Equal(T(95), Row(f, "grftCtrl")["t1"]);
                Assert.Equal(T(70), Row(f, "grtlCtrl")["t1"]);
                Assert.Equal("247", Row(f, "commCtrl")["Addr"]);
            }
        }

        /// <summary>
        /// Opens a control's "изменить" as a right click on the field with that Tag does.
        /// </summary>
        static void Change<TDialog>(FormDU01 f, string control, object tag, Action<TDialog> fill, Func<bool> shown) where TDialog : Form
        {
            Control c = Ui.Get<Control>(f, control);
            ToolStripMenuItem item = Ui.Get<ToolStripMenuItem>(c, "changeToolStripMenuItem");
            item.Tag = tag;
            Ui.OnDialog(fill);
            Ui.Call(c, "changeToolStripMenuItem_Click", item, EventArgs.Empty);
            // Both conditions are needed, because the status may still read Настройки загружены
            // from the earlier load. shown() waits for the new value to come back from the device.
            Ui.WaitFor(() => shown() && Ui.Status(f) == "Настройки загружены");
        }

        [Fact]
        public void Job6_AChangeMadeInEachDialogIsShownAfterTheReadBack()
        {
            using (FormDU01 f = dev.Open())
            {
                LoadSettings(f);
                // a right click opens the "изменить" strip, not Mono's edit menu of the box, which
                // its ContextMenu getter hides but its right-click handler shows when it is set
                Assert.Null(typeof(Control).GetField("context_menu", BindingFlags.Instance | BindingFlags.NonPublic)
                    .GetValue(Ui.Get<TextBox>(Ui.Get<Control>(f, "contCtrl"), "tbKupr")));
                Change<FormChangeCont>(f, "contCtrl", 0x02, d => d.tbParam.Text = T(3.5),
                    () => (string)Row(f, "contCtrl")["Kupr"] == T(3.5));
                Change<FormChangePump>(f, "pumpCtrl", 0, d => d.tbParam.Text = "СТОП",
                    () => (string)Row(f, "pumpCtrl")["Mode"] == "СТОП");
                // Changing the pump's mode must leave its type as it was.
                Assert.Equal("Н1", Row(f, "pumpCtrl")["Type"]);

                // a click on "Нет" closes the dialog even with a value out of range in its box
                Control cont = Ui.Get<Control>(f, "contCtrl");
                ToolStripMenuItem change = Ui.Get<ToolStripMenuItem>(cont, "changeToolStripMenuItem");
                change.Tag = 0x02;
                DialogResult clicked = DialogResult.None;
                // The dialog's result is recorded right after the click. The box is then set back
                // to a valid 3.5 and DialogResult to Cancel, so the dialog closes without a change
                // whatever the click did, and the assertion below judges the recorded result.
                Ui.OnForm(d => d is FormChangeCont, d =>
                {
                    TextBox box = ((FormChangeCont)d).tbParam;
                    box.Focus();
                    box.Text = "9";
                    Ui.MouseClick(Ui.Get<Button>(d, "btCancel"));
                    clicked = d.DialogResult;
                    box.Text = T(3.5);
                    d.DialogResult = DialogResult.Cancel;
                });
                Ui.Call(cont, "changeToolStripMenuItem_Click", change, EventArgs.Empty);
                Assert.Equal(DialogResult.Cancel, clicked);
                // UserData comes back padded with zero bytes, hence the TrimEnd before comparing.
                Change<FormUserIdnt>(f, "idntCtrl", null, d => d.tbUser.Text = "Тепловой пункт 2",
                    () => ((string)Row(f, "idntCtrl")["UserData"]).TrimEnd('\0') == "Тепловой пункт 2");
                // Row 3, column 3 of the week table is where the hour 20 chosen in cmbBoxHH
                // appears, as 20:00.
                Change<FormChangeWeek>(f, "weekCtrl", "0x1E", d => Ui.Get<ComboBox>(d, "cmbBoxHH").Text = "20",
                    () => (string)((DataTable)Ui.Call(Ui.Get<Control>(f, "weekCtrl"), "GetTable")).Rows[3][3] == "20:00");

                // tниже ВЫКЛ of a hot-water loop reaches the device as its code 1152
                ModbusControl link = Ui.Get<ModbusControl>(f, "modbusCtrl");
                // The device copies the sent bytes in order to bytes 2048 and 2049, so byte 0
                // keeps its 2 and byte 1 becomes 1. Because the block is one whose time and CRC
                // the device renews on a write, the later reads still see a valid CRC.
                Assert.True(link.Request_WriteMultipleRegisters(1024, new byte[] { 2, 1 }, 0));
                Ui.Pump(300);
                LoadSettings(f);
                Change<FormChangeCont>(f, "contCtrl", 0x0C, d => d.tbParam.Text = "ВЫКЛ",
                    () => (string)Row(f, "contCtrl")["tnize"] == "ВЫКЛ");
                byte[] raw = null;
                link.EndOfGetHoldingRegisters += (s, e) => raw = ((ModbusAsk)e.AnswerObject).Buff_Answer;
                // Registers 1030 and 1031 are bytes 12 to 15 of the loop block. The answer's data
                // starts at index 3, and the word is read low byte first, as the device stores it.
                Assert.True(link.Request_GetHoldingRegisters(1024 + 6, 2, 0));
                Ui.WaitFor(() => raw != null);
                // The device program set this word to -640 at start, so 1152 can only come from
                // the dialog's write.
                Assert.Equal(1152, raw[3] | (raw[4] << 8));
                // Setting byte 1 back to 0 restores the loop type the device program started with,
                // because later tests share this device.
                Assert.True(link.Request_WriteMultipleRegisters(1024, new byte[] { 2, 0 }, 0));
                Ui.Pump(300);
            }
        }

        [Fact]
        public void Job7_TheDeviceClockTakesThePcTime()
        {
            using (FormDU01 f = dev.Open())
            {
                Ui.Click(f, "btUpdateClock_Click");
                // The status has two spaces before its result, and the prefix waited for includes
                // both, so it matches OK and ОШИБКА alike.
                Ui.WaitFor(() => Ui.Status(f).StartsWith("Запрос записи часов ...  "));
                Assert.Equal("Запрос записи часов ...  OK", Ui.Status(f));
                ReadCurrent(f);
                DateTime device = DateTime.ParseExact((string)Row(f, "currCtrl")["DateTime"], "dd-MM-yyyy HH:mm:ss", CultureInfo.InvariantCulture);
                // The device program starts its clock one day, two hours and 13 minutes off the
                // PC's time, so a difference within -2 to 5 s shows that the write took effect.
                Assert.InRange((DateTime.Now - device).TotalSeconds, -2, 5);
            }
        }

        [Fact]
        public void Job8_FirmwareIsWrittenPageByPageAndVerified()
        {
            string file = Path.GetTempFileName();
            // 2548 bytes make two full 1024-byte pages and 500 bytes of a third. Seed 8 makes the
            // image the same on every run.
            byte[] image = new byte[2 * 1024 + 500];
            new Random(8).NextBytes(image);
            File.WriteAllBytes(file, image);
            try
            {
                using (FormDU01 f = dev.Open())
                {
                    Ui.OnFileDialog(file);
                    Ui.Click(f, "btDownloadFile_Click");
                    Ui.WaitFor(() => Ui.Status(f) == "Загрузка ПО завершена" || Ui.Status(f) == "Ошибка при загрузке ПО", 60000);
                    Assert.Equal("Загрузка ПО завершена", Ui.Status(f));
                    Assert.True(Ui.Get<Button>(f, "btGetCurr").Enabled);
                    byte[] flash = File.ReadAllBytes(dev.FlashFile);
                    // The device program saves flash up to the end of the highest page written, 3
                    // * 1024 = 3072 bytes. The 524 bytes past the image must be 0xFF, so the last
                    // page has to reach the device padded that way.
                    Assert.Equal(3 * 1024, flash.Length);
                    Assert.Equal(image, flash.Take(image.Length));
                    Assert.All(flash.Skip(image.Length), b => Assert.Equal(0xFF, b));
                    // In its loader the device program's blocks don't include 0xE00 and it answers
                    // with an exception. An OK here shows the update ended with the device back in
                    // its application.
                    ReadCurrent(f);
                    Assert.Equal("Прием текущих значений ... OK", Ui.Status(f));
                }
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void Job8_AFailureEndsTheUpdateWithTheButtonsEnabled()
        {
            string file = Path.GetTempFileName();
            // One page of zero bytes, to be checked against the read-back answer below.
            File.WriteAllBytes(file, new byte[1024]);
            try
            {
                using (FormDU01 f = dev.Open())
                {
                    // a page that reads back different
                    Assert.True((bool)Ui.Call(f, "LoadFileArray", file));
                    // Download is called directly with a read-back answer. The form is first put
                    // in the state it has during an update: buttons off and LoaderState 805. The
                    // answer's data starts at index 3, so index 8 is its sixth byte, and its 1
                    // differs from the file's 0.
                    Ui.Call(f, "EnableButtons", false);
                    Ui.Set(f, "LoaderState", 805);
                    ModbusAsk ask = new ModbusAsk(247, ModbusFunction.READ_HOLDING_REGISTERS, 801);
                    ask.Buff_Answer[3 + 5] = 1;
                    Ui.Call(f, "Download", true, ask);
                    Assert.Equal("Ошибка при загрузке ПО", Ui.Status(f));
                    Assert.True(Ui.Get<Button>(f, "btDownloadFile").Enabled);

                    // no device on the port
                    Ui.Get<ModbusControl>(f, "modbusCtrl").ComPortName = "/tmp/ttr-no-such-port";
                    Ui.OnFileDialog(file);
                    Ui.Click(f, "btDownloadFile_Click");
                    // The buttons go off as soon as the update starts and must come back once
                    // opening the missing port fails.
                    Assert.False(Ui.Get<Button>(f, "btDownloadFile").Enabled);
                    Ui.WaitFor(() => Ui.Get<Button>(f, "btDownloadFile").Enabled);
                    Assert.Equal("Ошибка при загрузке ПО", Ui.Status(f));
                }
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void Job9_TheArchiveIsReadNewestFirstAndDecoded()
        {
            using (FormDU01 f = dev.Open())
            {
                Ui.Get<TabControl>(f, "tabCtrl").SelectedIndex = 2;
                Ui.Click(f, "btGetArchUH_Click");
                DataTable table = null;
                Ui.WaitFor(() => (table = (DataTable)Ui.Call(Ui.Get<Control>(f, "archUHCtrl"), "GetTable")).Rows.Count > 0
                    && Ui.Get<uint>(f, "OldArecUH") == 0, 30000);
                // The device program starts with 36 hours less three missing ones, 33 records, and
                // adds one more each hour its clock passes. 40 leaves room for the hours gained
                // while the fixture runs.
                Assert.InRange(table.Rows.Count, 33, 40);
                string[] hours = table.Rows.Cast<DataRow>().Select(r => (string)r["DateTime"]).ToArray();
                // The yyyy-MM-dd:HH text sorts in time order, so a descending ordinal sort must
                // leave the list exactly as read.
                Assert.Equal(hours.OrderByDescending(h => h, StringComparer.Ordinal), hours);
                Assert.Equal("K>СО: Норм; Н>H1; ", table.Rows[0]["Mode"]);
                // The oldest record, n = 35, is the only one whose event byte the device program
                // sets to 1, and it shows as СБРС.
                Assert.Equal("СБРС ", table.Rows[table.Rows.Count - 1]["Events"]);

                // A second click, once the first records have come, stops the read: nothing is
                // asked after the answer in flight.
                bool clicked = false;
                Ui.Get<ModbusControl>(f, "modbusCtrl").EndOfReadFileRecords += (s, e) =>
                {
                    if (!clicked) { clicked = true; Ui.Click(f, "btGetArchUH_Click"); }
                };
                Ui.Click(f, "btGetArchUH_Click");
                Ui.Pump(1000);
                Assert.Equal(8, Ui.Get<int>(f, "NumArecUH"));
                Assert.Equal(0u, Ui.Get<uint>(f, "OldArecUH"));
            }
        }

        [Fact]
        public void Job13_14_AnXmlFileBringsBackWhatEveryControlShowed()
        {
            string file = Path.Combine(Path.GetTempPath(), "ttr-save-" + Guid.NewGuid().ToString("N") + ".xml");
            string[] controls = { "idntCtrl", "contCtrl", "pumpCtrl", "weekCtrl", "grftCtrl", "grtlCtrl", "commCtrl", "currCtrl", "archUHCtrl" };
            try
            {
                string[] saved;
                string topr;
                bool tnorm;
                using (FormDU01 f = dev.Open())
                {
                    // a hot-water loop, with tнорм shown and Топр in seconds, on the settings tab
                    ModbusControl link = Ui.Get<ModbusControl>(f, "modbusCtrl");
                    // Written before LoadSettings, so the form reads the changed loop type along
                    // with the other settings.
                    Assert.True(link.Request_WriteMultipleRegisters(1024, new byte[] { 2, 1 }, 0));
                    Ui.Pump(300);
                    Ui.Get<TabControl>(f, "tabCtrl").SelectedIndex = 1;
                    LoadSettings(f);
                    ReadCurrent(f);
                    // The archive table is filled from ArchiveTests.Hours instead of a read from
                    // the device.
                    Ui.Call(Ui.Get<Control>(f, "archUHCtrl"), "SetTable", ArchiveTests.Hours(5));
                    saved = controls.Select(c => Dump(f, c)).ToArray();
                    topr = Ui.Get<Label>(Ui.Get<Control>(f, "contCtrl"), "lbTopr").Text;
                    tnorm = Ui.Get<TextBox>(Ui.Get<Control>(f, "contCtrl"), "tbtnorm").Visible;
                    Assert.True(tnorm);
                    // The device is set back before the save. The form keeps what it read, so the
                    // file must still hold the hot-water values that g compares below.
                    Assert.True(link.Request_WriteMultipleRegisters(1024, new byte[] { 2, 0 }, 0));
                    Ui.Pump(300);
                    Ui.OnFileDialog(file);
                    Ui.Click(f, "btSaveXml_Click");
                }
                using (FormDU01 g = new FormDU01())
                {
                    // g is never connected to the device, so everything it shows after the load
                    // comes from the file.
                    g.Show();
                    // The same tab as at the save, because Visible reads false for a control whose
                    // tab page is not shown, and tbtnorm's visibility is compared.
                    Ui.Get<TabControl>(g, "tabCtrl").SelectedIndex = 1;
                    Ui.OnFileDialog(file);
                    Ui.Click(g, "btLoadXml_Click");
                    Assert.Equal(saved, controls.Select(c => Dump(g, c)).ToArray());
                    Assert.Equal(topr, Ui.Get<Label>(Ui.Get<Control>(g, "contCtrl"), "lbTopr").Text);
                    Assert.Equal(tnorm, Ui.Get<TextBox>(Ui.Get<Control>(g, "contCtrl"), "tbtnorm").Visible);
                }
            }
            finally
            {
                File.Delete(file);
            }
        }

        static string Dump(FormDU01 f, string control)
        {
            DataTable t = (DataTable)Ui.Call(Ui.Get<Control>(f, control), "GetTable");
            // Every cell becomes text, row by row after the table's name, so two dumps are equal
            // only if the name, the order and every value match. Convert.ToString gives an empty
            // string for DBNull.
            return t.TableName + ": " + string.Join("|", t.Rows.Cast<DataRow>().SelectMany(r => r.ItemArray.Select(Convert.ToString)));
        }
    }
}
