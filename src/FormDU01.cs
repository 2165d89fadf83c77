/*
 * Main window of a Modbus client for a device. Each button sends a request through modbusCtrl with
 * a numeric tag, and the control's end-of-request events come back to handlers that switch on that
 * tag: 101 currents, 201 clock, 501 settings, 509 parameter change, 602 hourly archive, 801
 * firmware download. The multi-step jobs are state machines kept in fields (StateLoadSettings,
 * AddrArecUH/OldArecUH, LoaderState). Each advances once per reply, and each reply handler sends
 * the next request. MessageStatus writes the status line and colours a button, and timerStatus
 * clears that colour five ticks later. Settings, current values and the archive can be saved to
 * and loaded from an XML DataSet, exported to Excel or printed, and the port settings persist in
 * application settings.
 */
using System;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace TTR01D_U01
{
    public partial class FormDU01 : Form
    {
        /// <summary>
        /// Countdown per status index 0..15. MessageStatus sets a slot to 5 and timerStatus_Tick
        /// lowers it once a second; while a slot is above zero its button keeps the result colour.
        /// </summary>
        private int[] StatusCounters = new int[16];
        
        public FormDU01()
        {
            InitializeComponent();
        }

        private void FormDU01_Load(object sender, EventArgs e)
        {
            tbLog.Visible = false;
            ClearEditMenus(this);
            
            this.Text =  this.Text + " верс. " + Application.ProductVersion;

            // Reload rereads the stored values, so the port gets what was last saved rather than
            // the designer defaults (COM1, 115200, address 247, wait 1000).
            Properties.Settings.Default.Reload();
            modbusCtrl.ComPortName = Properties.Settings.Default.ComPortName;
            modbusCtrl.UartSpeed = Properties.Settings.Default.UartSpeed;
            modbusCtrl.ModbusAddr = Properties.Settings.Default.ModbusAddr;
            modbusCtrl.WaitPeriod = Properties.Settings.Default.WaitPeriod;
        }

        /// <summary>
        /// Mono gives every TextBox an edit menu of its own, which a right click opens instead of
        /// the "изменить" menu strip set on the box; on Windows a box has no such menu.
        /// </summary>
        private static void ClearEditMenus(Control parent)
        {
            foreach (Control c in parent.Controls) {
                // Recursing through every child reaches boxes nested in tab pages and group boxes;
                // only controls that carry a ContextMenuStrip lose their ContextMenu.
                if (c.ContextMenuStrip != null) c.ContextMenu = null;
                ClearEditMenus(c);
            }
        }

        private void FormDU01_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Copies the four port settings back from modbusCtrl, so a change made there during
            // the session is what the next FormDU01_Load reads.
            Properties.Settings.Default.UartSpeed = modbusCtrl.UartSpeed;
            Properties.Settings.Default.ModbusAddr = modbusCtrl.ModbusAddr;
            Properties.Settings.Default.ComPortName = modbusCtrl.ComPortName;
            Properties.Settings.Default.WaitPeriod = modbusCtrl.WaitPeriod;

            Properties.Settings.Default.Save();
        }

        #region Запись в строку статуса

        /// <summary>
        /// index picks a status slot and a button: 0 currents, 2 clock, 4 settings, 5 archive, 6
        /// Excel, 8 download. Other slots in range only count down, and an index outside 0..15,
        /// such as -1, changes the text alone. result chooses green or tomato.
        /// </summary>
        private void MessageStatus(string msg, int index, bool result)
        {
            statusLabel.Text = msg;

            if ((index >= 0) && (index < 16)) {

                // Each call restarts the slot at 5, so a job that reports every step keeps its
                // colour until five seconds after its last message.
                StatusCounters[index] = 5;

                timerStatus.Enabled = true;

                Color color = result ? Color.LightGreen : Color.Tomato;
                switch (index) {
                    case 0: btGetCurr.BackColor = color; break;
                    case 2: btUpdateClock.BackColor = color; break;
                    case 4: btLoadSettings.BackColor = color; break;
                    case 5: btGetArch.BackColor = color; break;
                    case 6: btArchToExcel.BackColor = color; break;
                    case 8: btDownloadFile.BackColor = color; break;
                }
            }
        }

        private void timerStatus_Tick(object sender, EventArgs e)
        {
            // nEnable collects one bit per slot still counting after this tick. For example, a
            // slot at 2 becomes 1 and keeps its bit; the next tick takes it to 0, clears the bit
            // and restores the button's transparent colour.
            int nEnable = 0;

            for (int i = 0; i < 16; i++) {

                if (StatusCounters[i] > 0) {

                    nEnable |= 1 << i;

                    Color color = Color.Transparent;
                    if (--StatusCounters[i] == 0) {

                        nEnable &= ~(1 << i);

                        switch (i) {
                            case 0: btGetCurr.BackColor = color; break;
                            case 2: btUpdateClock.BackColor = color; break;
                            case 4: btLoadSettings.BackColor = color; break;
                            case 5: btGetArch.BackColor = color;
                                // Zeroing OldArecUH when the archive slot runs out makes the next
                                // archive click start a fresh read instead of acting as a stop.
                                OldArecUH = 0;
                                toolTip.SetToolTip(btGetArch, "Читать почасовой архив");
                                break;
                            case 6: btArchToExcel.BackColor = color; break;
                            case 8: btDownloadFile.BackColor = color;
                                // The progress bar stays visible until five seconds after the last
                                // download message.
                                progressBarDownload.Visible = false;
                                break;
                        }
                    }
                }
            }

            // Only when no slot is counting does the line return to the idle text and the timer
            // stop; the next MessageStatus with a valid index restarts it.
            if (nEnable == 0) {
                statusLabel.Text = "Готов";
                timerStatus.Stop();
                GC.Collect();
            }
        }

        #endregion

        #region Запись в лог

        private void OutMessage(string msg)
        {
            // A null message appends a bare line break; otherwise the line is prefixed with the
            // local time to milliseconds.
            if (msg == null) tbLog.AppendText("\r\n");
            else {
                DateTime dt = DateTime.Now;

                tbLog.AppendText(dt.ToString("HH:mm:ss.fff"));
                tbLog.AppendText(" | " + msg + "\r\n");
            }
        }

        private void modbusCtrl_LogMessage(object sender, ModbusAskMessageEventArg e)
        {
            OutMessage(e.Message);
        }

        #endregion

        #region Обработчики событий формы

        private void modbusCtrl_EndOfGetHoldingRegisters(object sender, ModbusControlEventsArg e)
        {
            ModbusAsk ask = (ModbusAsk)e.AnswerObject;
            // Replies are routed by the tag given when the request was sent, and an unknown tag is
            // dropped. Tag 602 also arrives through file-record reads and 801 through writes,
            // because those jobs mix request kinds.
            switch (ask.RequestTag) {
                case 101: LoadCurrent(e.NotError, ask); break;
                case 501: LoadSettings(e.NotError, ask); break;
                case 602: GetArchUH(e.NotError, ask); break;
                case 801: Download(e.NotError, ask); break;
            }
        }

        private void modbusCtrl_EndOfWriteMultipleRegisters(object sender, ModbusControlEventsArg e)
        {
            ModbusAsk ask = (ModbusAsk)e.AnswerObject;
            // Tag 801 arrives here for every write of the download, and Download tells the steps
            // apart by LoaderState, not by the tag.
            switch (ask.RequestTag) {
                case 201: UpdateClock(e.NotError, ask); break;
                case 509:ResponseChangeParam(e.NotError, ask); break;
                case 801: Download(e.NotError, ask); break;
            }
        }

        private void modbusCtrl_EndOfReadFileRecords(object sender, ModbusControlEventsArg e)
        {
            ModbusAsk ask = (ModbusAsk)e.AnswerObject;
            // Archive records come through file-record reads; the header before them comes through
            // EndOfGetHoldingRegisters under the same tag.
            switch (ask.RequestTag) {
                case 602: GetArchUH(e.NotError, ask); break;
            }
        }

        #endregion

        #region Команда чтения настроек

        private void btLoadSettings_Click(object sender, EventArgs e)
        {
            StateLoadSettings = 0;
            // Starts the settings chain by calling LoadSettings as if a reply had arrived. State 0
            // ignores the dummy ask and sends the first real request.
            LoadSettings(true, new ModbusAsk(250, ModbusFunction.READ_HOLDING_REGISTERS, 501));
        }

        /// <summary>
        /// Step of the settings chain: 0 to 8 while loading and 501 when done. 501 matches no case,
        /// so a stray reply tagged 501 changes nothing until the next start resets it to 0.
        /// </summary>
        private int StateLoadSettings;

        /// <summary>
        /// Each reply tagged 501 lands here. The step copies the block for the previous request out
        /// of Buff_Answer, skipping the three-byte reply header (address, function, byte count),
        /// hands it to its control and sends the next read. The order is the version string at
        /// register 0, then blocks at 256, 1024, 1280, 1536, 1792, 5888 and 512. The same size is
        /// used as the request length and as the number of bytes copied.
        /// </summary>
        private void LoadSettings(bool NotError, ModbusAsk ask)
        {
            if (NotError)
            {
                byte[] arr = null;
                switch (StateLoadSettings)
                {
                    case 0:
                        NotError = modbusCtrl.Request_GetHoldingRegisters(0, 32, 501);
                        // Only a sent request advances the step. If the port refuses it, NotError
                        // turns false and the error below ends the chain with the step unchanged.
                        if (NotError)
                        {
                            MessageStatus("Прием идентификационной строки ...", 4, NotError);
                            StateLoadSettings = 1;
                        }
                        break;

                    case 1:                        
                        arr = new byte[32];
                        Array.Copy(ask.Buff_Answer, 3, arr, 0, 32);
                        idntCtrl.SetVersion(arr);

                        NotError = modbusCtrl.Request_GetHoldingRegisters(256, (uint)IdntControl.SIZEIDNTBYTES, 501);
                        if (NotError)
                        {
                            MessageStatus("Прием идентификации ...", 4, NotError);
                            StateLoadSettings = 2;
                        }
                        break;

                    case 2:
                        arr = new byte[IdntControl.SIZEIDNTBYTES];
                        Array.Copy(ask.Buff_Answer, 3, arr, 0, IdntControl.SIZEIDNTBYTES);
                        idntCtrl.SetFromBytes(arr);
                        NotError = modbusCtrl.Request_GetHoldingRegisters(1024, (uint)ContControl.SIZECONTBYTES, 501);
                        if (NotError)
                        {
                            MessageStatus("Прием настроек управления клапаном ...", 4, NotError);
                            StateLoadSettings = 3;
                        }
                        break;

                    case 3:
                        arr = new byte[ContControl.SIZECONTBYTES];
                        Array.Copy(ask.Buff_Answer, 3, arr, 0, ContControl.SIZECONTBYTES);
                        contCtrl.SetFromBytes(arr);
                        NotError = modbusCtrl.Request_GetHoldingRegisters(1280, (uint)PumpControl.SIZEPUMPBYTES, 501);
                        if (NotError)
                        {
                            MessageStatus("Прием настроек управления насосами ...", 4, NotError);
                            StateLoadSettings = 4;
                        }
                        break;

                    case 4:
                        arr = new byte[PumpControl.SIZEPUMPBYTES];
                        Array.Copy(ask.Buff_Answer, 3, arr, 0, PumpControl.SIZEPUMPBYTES);
                        pumpCtrl.SetFromBytes(arr);
                        NotError = modbusCtrl.Request_GetHoldingRegisters(1536, (uint)WeekControl.SIZEWEEKBYTES, 501);
                        if (NotError)
                        {
                            MessageStatus("Прием настроек недельной программы ...", 4, NotError);
                            StateLoadSettings = 5;
                        }
                        break;

                    case 5:
                        arr = new byte[WeekControl.SIZEWEEKBYTES];
                        Array.Copy(ask.Buff_Answer, 3, arr, 0, WeekControl.SIZEWEEKBYTES);
                        weekCtrl.SetFromBytes(arr);
                        NotError = modbusCtrl.Request_GetHoldingRegisters(1792, (uint)GrftControl.SIZEGRFTBYTES, 501);
                        if (NotError)
                        {
                            MessageStatus("Прием настроек температурного графика ...", 4, NotError);
                            StateLoadSettings = 6;
                        }
                        break;

                    case 6:
                        arr = new byte[GrftControl.SIZEGRFTBYTES];
                        Array.Copy(ask.Buff_Answer, 3, arr, 0, GrftControl.SIZEGRFTBYTES);
                        grftCtrl.SetFromBytes(arr);
                        // The second GrftControl, grtlCtrl, is read from 5888 with the same size
                        // as the temperature graph and is filled in the next step.
                        NotError = modbusCtrl.Request_GetHoldingRegisters(5888, (uint)GrftControl.SIZEGRFTBYTES, 501);
                        if (NotError)
                        {
                            MessageStatus("Прием настроек температурного графика ...", 4, NotError);
                            StateLoadSettings = 7;
                        }
                        break;

                    case 7:
                        arr = new byte[GrftControl.SIZEGRFTBYTES];
                        Array.Copy(ask.Buff_Answer, 3, arr, 0, GrftControl.SIZEGRFTBYTES);
                        grtlCtrl.SetFromBytes(arr);
                        NotError = modbusCtrl.Request_GetHoldingRegisters(512, (uint)CommControl.SIZECOMMBYTES, 501);
                        if (NotError)
                        {
                            MessageStatus("Прием настроек связи ...", 4, NotError);
                            StateLoadSettings = 8;
                        }
                        break;

                    case 8:
                        arr = new byte[CommControl.SIZECOMMBYTES];
                        Array.Copy(ask.Buff_Answer, 3, arr, 0, CommControl.SIZECOMMBYTES);
                        commCtrl.SetFromBytes(arr);
                        StateLoadSettings = 501;
                        MessageStatus("Настройки загружены", 4, NotError);
                        break;
                }
            }

            // Reached both when a reply reports an error and when sending the next request fails;
            // a new click restarts from step 0.
            if (!NotError)
            {
                MessageStatus("Ошибка при загрузке настроек", 4, NotError);
            }
        }

        /// <summary>
        /// The current-values block is always shown in currCtrl. It is appended to the chart only
        /// while periodic polling is on, so single reads by the button add no chart points.
        /// </summary>
        private void LoadCurrent(bool NotError, ModbusAsk ask)
        {
            if (NotError) {
                byte[] arr = new byte[CurrControl.SIZECURRBYTES];
                Array.Copy(ask.Buff_Answer, 3, arr, 0, CurrControl.SIZECURRBYTES);

                currCtrl.SetFromBytes(arr);

                if (chbGetCurr.Checked) chartUCCtrl.AddFromCurr(arr);
            }
            string err = NotError ? " OK" : " ОШИБКА";
            MessageStatus("Прием текущих значений ..." + err, 0, NotError);
        }

        #endregion

        void btGetCurr_Click(object sender, EventArgs e)
        {
            // Sending shows text only (index -1), and the colour comes from LoadCurrent when the
            // reply arrives. A refused request, reported as a busy port, colours the button red at
            // once. timerCurrents_Tick calls this every second while polling.
            if (modbusCtrl.Request_GetHoldingRegisters(0xE00, (uint)CurrControl.SIZECURRBYTES, 101))
                MessageStatus("Прием текущих значений ...", -1, true);
            else MessageStatus("Порт занят", 0, false);
        }

        private void chbGetCurr_CheckedChanged(object sender, EventArgs e)
        {
            if (chbGetCurr.Checked) {
                timerCurrents.Start();
                // Starting polling clears the chart, so it holds only the new series.
                chartUCCtrl.Clear();
                toolTip.SetToolTip(chbGetCurr, "Остановить чтение текущих");
            }
            else {
                timerCurrents.Stop();
                toolTip.SetToolTip(chbGetCurr, "Читать текущие раз в сек.");
            }
        }

        private void timerCurrents_Tick(object sender, EventArgs e)
        {
            btGetCurr_Click(chbGetCurr, new EventArgs());
        }

        private void chbPlotChartCurr_CheckedChanged(object sender, EventArgs e)
        {
            // Both views sit in the same group box, and the check box swaps which one is visible.
            if (chbPlotChartCurr.Checked) {
                currCtrl.Visible = false;
                chartUCCtrl.Visible = true;
            }
            else {
                currCtrl.Visible = true;
                chartUCCtrl.Visible = false;
            }
        }

        #region Команда чтения архива

        /// <summary>
        /// Register address of the next record to read; 0 means the next 602 reply is the archive
        /// header.
        /// </summary>
        private uint AddrArecUH;
        /// <summary>
        /// Address where the current read started, used as the stop mark; 0 means no read is in
        /// progress.
        /// </summary>
        private uint OldArecUH;
        /// <summary>
        /// Records read so far, used only for the numbers in the status text.
        /// </summary>
        private int NumArecUH;

        private void btGetArchUH_Click(object sender, EventArgs e)
        {
            // Unchecking returns to the table view, which the read fills.
            chbPlotChartArch.Checked = false;

            // While a read runs, the same button stops it: zeroing OldArecUH makes the next reply
            // add its records without requesting more.
            if (OldArecUH == 0) {

                archUHCtrl.Clear();

                AddrArecUH = 0;
                if (modbusCtrl.Request_GetHoldingRegisters(0xF00, (uint)ArchUHControl.SIZEAHDR, 602))
                    MessageStatus("Запрос заголовка архива ... ", -1, true);
            } else {
                OldArecUH = 0;
            }
        }

        /// <summary>
        /// Steps one record back through a ring of records between 0x1000 and 0x8000, wrapping
        /// below 0x1000 to the last record slot. For a record size of 32, 0x1010 becomes 0x0FF0,
        /// which is below 0x1000, so 0x7FE0 is returned.
        /// </summary>
        uint UpdateAddrUH(uint addr)
        {
            addr -= (uint)ArchUHControl.SIZEAREC;
            if (addr < 0x1000) addr = 0x8000 - (uint)ArchUHControl.SIZEAREC;
            return addr;
        }

        /// <summary>
        /// Asks in one file-record request for four records of file 1: the one at addr and the
        /// three slots before it, newest first. It reports their running numbers on slot 5 and
        /// returns false if the port refuses the request.
        /// </summary>
        bool RequestRecordsUH(uint addr)
        {
            uint[] FileNumbers = new uint[4];
            uint[] RecAddrs = new uint[4];
            uint[] RecLens = new uint[4]; 

            for (int i = 0; i < 4; i++) {
                FileNumbers[i] = 1;
                // Lengths and addresses are cut to 16 bits, the width of a file-record reference.
                RecLens[i] = (ushort)ArchUHControl.SIZEAREC;
                RecAddrs[i] = (ushort)addr;
                addr = UpdateAddrUH(addr);
            }

            if (modbusCtrl.Request_ReadFileRecords(FileNumbers, RecAddrs, RecLens, 602)) {

                MessageStatus(String.Format("Запрос записей архива  {0:D} {1:D} {2:D} {3:D} ... ",
                    NumArecUH + 1, NumArecUH + 2, NumArecUH + 3, NumArecUH + 4), 5, true);

                return true;
            }
            return false;
        }

        /// <summary>
        /// Handles both stages of the archive read under tag 602. The header reply gives the
        /// address of the newest record. Each records reply adds four records and asks for the next
        /// four until the address wraps back to where it started.
        /// </summary>
        private void GetArchUH(bool NotError, ModbusAsk ask)
        {
            if (NotError) {

                // Appends to the text set when the request was sent, so the query line ends in
                // "OK".
                statusLabel.Text += "OK";

                byte[] arr = null;

                if (AddrArecUH == 0) {

                    arr = new byte[ArchUHControl.SIZEAHDR];
                    Array.Copy(ask.Buff_Answer, 3, arr, 0, ArchUHControl.SIZEAHDR);
                    AddrArecUH = archUHCtrl.Get_Addr(arr);

                    OldArecUH = AddrArecUH;
                    NumArecUH = 0;

                    // A header address whose record would end past 0x8000 is rejected, and
                    // OldArecUH is cleared so the next click starts over.
                    if (AddrArecUH > (0x8000 - ArchUHControl.SIZEAREC))
                    {
                        NotError = false;
                        OldArecUH = 0;
                    }

                    // The result of sending becomes NotError, so a refused first records request
                    // falls to the general error below.
                    if (NotError) NotError = RequestRecordsUH(AddrArecUH);
                    else 
                    {
                        MessageStatus("Ошибка заголовка архива", 5, NotError);
                        OldArecUH = 0; 
                    }
                }
                else {
                    // In a file-record reply, each sub-response has a length byte and a
                    // reference-type byte before its data. So the first record begins at 5
                    // (address, function, byte count, then those two), and each next one SIZEAREC
                    // + 2 bytes later.
                    int cnt = 5;

                    for (int i = 0; i < 4; i++) {

                        arr = new byte[ArchUHControl.SIZEAREC];
                        Array.Copy(ask.Buff_Answer, cnt, arr, 0, ArchUHControl.SIZEAREC);
                        archUHCtrl.Add_Record((int)AddrArecUH, arr);

                        AddrArecUH = UpdateAddrUH(AddrArecUH);
                        // Reaching the start address again means the whole ring has been read, and
                        // zeroing OldArecUH stops further requests.
                        if (OldArecUH == AddrArecUH)
                        {
                            OldArecUH = 0;
                        }

                        cnt += ArchUHControl.SIZEAREC + 2;
                        NumArecUH++;
                    }

                    if (NotError)
                    {
                        if (OldArecUH != 0) 
                            NotError = RequestRecordsUH(AddrArecUH);
                    }
                    else 
                    {
                        MessageStatus("Ошибка чтения архивной записи", 5, NotError);
                        OldArecUH = 0; 
                    }
                }
            }

            // A bad header keeps its own message, which this one would overwrite.
            if (!NotError && AddrArecUH <= (0x8000 - ArchUHControl.SIZEAREC))
            {
                MessageStatus("Ошибка при получении архива", 5, NotError);
            }

            // The tooltip tells whether the next click starts or stops a read.
            if (OldArecUH != 0) toolTip.SetToolTip(btGetArch, "Остановить чтение архива");
            else toolTip.SetToolTip(btGetArch, "Читать почасовой архив");
        }

        #endregion

        private void btArchToExcel_Click(object sender, EventArgs e)
        {
            // Passes the device number and the type and mode of the valve loop to the Excel
            // export; the result colours btArchToExcel through slot 6.
            bool isOk = archUHCtrl.ToExcelTemplate(idntCtrl.Get_Number(),
                contCtrl.Get_Type(), contCtrl.Get_Mode());

            string err = isOk ? " OK" : " ОШИБКА";
            MessageStatus("Сохранение архива в файле Excel ..." + err, 6, isOk);
        }

        private void chbPlotChart_CheckedChanged(object sender, EventArgs e)
        {
            if (chbPlotChartArch.Checked) {
                // The chart is rebuilt from the archive table each time it is switched on, so it
                // shows the records read so far.
                chartUHCtrl.CreateChartData(archUHCtrl.GetTable());
                chartUHCtrl.Visible = true;
                archUHCtrl.Visible = false;
            }
            else {
                archUHCtrl.Visible = true;
                chartUHCtrl.Visible = false;
            }
        }

        private void chbPlotChartArch_CheckStateChanged(object sender, EventArgs e)
        {
            if (chbPlotChartArch.CheckState == CheckState.Checked) {
                chartUHCtrl.CreateChartData(archUHCtrl.GetTable());
                chartUHCtrl.Visible = true;
                archUHCtrl.Visible = false;
            }
            else {
                archUHCtrl.Visible = true;
                chartUHCtrl.Visible = false;
            }
        }

        private void chbPlotChartArch_Click(object sender, EventArgs e)
        {
            if (chbPlotChartArch.CheckState == CheckState.Checked)
                chbPlotChartArch.CheckState = CheckState.Unchecked;
            else chbPlotChartArch.CheckState = CheckState.Checked;
            
        }

        #region Команда установки часов

        private void btUpdateClock_Click(object sender, EventArgs e)
        {
            // Packs the PC clock into eight bytes written at register 0xC00. Byte 0 is the
            // weekday, Monday 1 to Sunday 7, which the switch maps from DayOfWeek where Sunday is
            // 0. Byte 1 is set to 1, then come second, minute, hour, day, month and the year minus
            // 2000.
            DateTime dt = DateTime.Now;

            byte[] bb = new byte[8];

            bb[2] = (byte)dt.Second;
            bb[3] = (byte)dt.Minute;
            bb[4] = (byte)dt.Hour;
            bb[5] = (byte)dt.Day;
            bb[6] = (byte)dt.Month;
            bb[7] = (byte)(dt.Year - 2000);
            switch (dt.DayOfWeek)
            {
                case DayOfWeek.Monday: bb[0] = 1; break;
                case DayOfWeek.Tuesday: bb[0] = 2; break;
                case DayOfWeek.Wednesday: bb[0] = 3; break;
                case DayOfWeek.Thursday: bb[0] = 4; break;
                case DayOfWeek.Friday: bb[0] = 5; break;
                case DayOfWeek.Saturday: bb[0] = 6; break;
                case DayOfWeek.Sunday: bb[0] = 7; break;
            }
            bb[1] = 1;

            // Only a refused request colours btUpdateClock here; the reply's outcome is shown by
            // UpdateClock under tag 201.
            if (modbusCtrl.Request_WriteMultipleRegisters(0xC00, bb, 201))
                MessageStatus("Запрос записи часов ... ", -1, true);
            else MessageStatus("Порт занят", 2, false);
        }

        private void UpdateClock(bool NotError, ModbusAsk ask)
        {
            string err = NotError ? " OK" : " ОШИБКА";
            MessageStatus("Запрос записи часов ... " + err, 2, NotError);
        }

        #endregion

        #region Печать архива

        /// <summary>
        /// Page counter for table printing. btArchPrint_Click resets it before the preview, and
        /// printDocument_PrintPage resets it after the last page.
        /// </summary>
        private int IndexPrintPage;

        private void printDocument_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            // Both print modes carry the device number and valve-loop type as a heading.
            String[] head = new String[2] { idntCtrl.Get_Number(), contCtrl.Get_Type() };

            // In chart view the whole chart with its enabled series is one page. Otherwise table
            // pages are printed one by one until PrintingPage reports no more.
            if (chbPlotChartArch.Checked)
            {
                archUHCtrl.PrintChart(e.Graphics, e.PageBounds, chartUHCtrl.Get_PlotEnable(), head);
                e.HasMorePages = false;
            }
            else
            {
                e.HasMorePages = archUHCtrl.PrintingPage(e.Graphics, e.PageBounds, IndexPrintPage++, head);
                if (!e.HasMorePages) IndexPrintPage = 0;
            }
        }
        #endregion

        private void btArchPrint_Click(object sender, EventArgs e)
        {
            // The print dialog only picks the printer and its settings on printDocument. Pages are
            // produced through the preview dialog, which calls printDocument_PrintPage for each
            // page.
            PrintDialog pDialog = new PrintDialog();
            pDialog.Document = printDocument;
            pDialog.UseEXDialog = true;

            if (DialogResult.OK == pDialog.ShowDialog())
            {
                IndexPrintPage = 0;
                // Mono's PrintDialog leaves a printing controller on the document, which the
                // preview then prints through (to the printer, with no page shown); with none set,
                // the preview uses its own, as it does on Windows.
                printDocument.PrintController = null;

                printPreviewDialog.Icon = this.Icon;
                // The preview is sized just inside the main window.
                printPreviewDialog.Size = this.Size - new Size(10, 15);
                printPreviewDialog.ShowDialog();
            }
        }

        private void btSaveXml_Click(object sender, EventArgs e)
        {
            // Collects the tables of all settings controls, the current values and the archive
            // into one DataSet and writes it with its schema, so btLoadXml_Click can read the
            // column types back. The two GrftControl tables need the distinct names set in the
            // designer, as a DataSet cannot hold two tables of one name.
            SaveFileDialog dlg = new SaveFileDialog();

            dlg.Filter = "xml файлы (*.xml)|*.xml|все файлы (*.*)|*.*"; dlg.DefaultExt = ".xml";
            // The default file name ends with the device number read into idntCtrl.
            dlg.FileName = "TTR01D01_" + idntCtrl.Get_Number();

            if (dlg.ShowDialog() == DialogResult.OK) {
                DataSet ds = new DataSet("ArchU");

                ds.Tables.Add(idntCtrl.GetTable());
                ds.Tables.Add(contCtrl.GetTable());
                ds.Tables.Add(pumpCtrl.GetTable());
                ds.Tables.Add(weekCtrl.GetTable());
                ds.Tables.Add(grftCtrl.GetTable());
                ds.Tables.Add(grtlCtrl.GetTable());
                ds.Tables.Add(commCtrl.GetTable());
                
                ds.Tables.Add(currCtrl.GetTable());
                ds.Tables.Add(archUHCtrl.GetTable());

                ds.WriteXml(dlg.FileName, XmlWriteMode.WriteSchema);

                MessageStatus("Записано в " + dlg.FileName, -1, true);
            }
        }

        private void btLoadXml_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();

            dlg.Filter = "xml файлы (*.xml)|*.xml|все файлы (*.*)|*.*"; dlg.DefaultExt = ".xml";
            if (DialogResult.OK == dlg.ShowDialog()) {

                // Returns to table view before the archive table is replaced.
                chbPlotChartArch.Checked = false;

                DataSet ds = new DataSet("ArchU");
                System.Xml.XmlReaderSettings xmlSettings = new System.Xml.XmlReaderSettings();
                // A document type definition in the file is refused rather than processed.
                xmlSettings.DtdProcessing = System.Xml.DtdProcessing.Prohibit;
                // The fixed-size texts of the device (user data, version) keep their zero padding,
                // which WriteXml writes as it is; it must read back.
                xmlSettings.CheckCharacters = false;
                using (System.Xml.XmlReader reader = System.Xml.XmlReader.Create(dlg.FileName, xmlSettings)) {
                    ds.ReadXml(reader, XmlReadMode.ReadSchema);
                }

                // Tables are looked up by the names btSaveXml_Click wrote, and each control gets
                // back its own table.
                idntCtrl.SetTable(ds.Tables["TableIdnt"]);
                contCtrl.SetTable(ds.Tables["TableCont"]);
                pumpCtrl.SetTable(ds.Tables["TablePump"]);
                weekCtrl.SetTable(ds.Tables["TableWeek"]);
                grftCtrl.SetTable(ds.Tables["TableGrft"]);
                grtlCtrl.SetTable(ds.Tables["TableGrtl"]);
                commCtrl.SetTable(ds.Tables["TableComm"]);
                currCtrl.SetTable(ds.Tables["TableCurr"]);
                archUHCtrl.SetTable(ds.Tables["UserHourTable"]);
            }
        }
        #region Команда загрузки ПО в модуль

        /// <summary>
        /// Steps of the firmware download, each value consumed by Download. Read the version
        /// (VERSN1); if it differs, write a fixed four-byte value to register 0 and read again
        /// (STARTL, VERSN2) until it matches. Then write each 1024-byte page in 128-byte blocks
        /// (WRBUFF, WRPAGE), read every page back and compare (RDPAGE, RDBUFF), and finish with the
        /// same four-byte write (RUNAPP).
        /// </summary>
        private enum LOADER_STATE { 
            VERSN1 = 801, STARTL = 802, VERSN2 = 803, 
            WRBUFF = 804, RDBUFF = 805, WRPAGE = 806, RDPAGE = 807, RUNAPP = 808,
            STOPDW = 809
        };
        /// <summary>
        /// STOPDW is both the idle state and the failure state.
        /// </summary>
        private LOADER_STATE LoaderState = LOADER_STATE.STOPDW;

        /// <summary>
        /// File image padded to whole pages. AddrPage is the byte offset of the current 1024-byte
        /// page, and AddrBuff the offset of the current 128-byte block inside it.
        /// </summary>
        private byte[] FileArray = null;
        private int AddrBuff = 0;
        private int AddrPage = 0;

        private void btDownloadFile_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();

            dlg.DefaultExt = "bin";
            dlg.Filter = "Бинарные файлы|*.bin|Все файлы|*.*";

            // Loads the file, locks the other buttons and sends the first version read. If that
            // request is refused, the buttons come back at once; cancelling the dialog shows a
            // refusal on slot 8.
            if (DialogResult.OK == dlg.ShowDialog(this)) {

                if (LoadFileArray(dlg.FileName)) {

                    AddrBuff = 0;
                    AddrPage = 0;
                    EnableButtons(false);

                    LoaderState = modbusCtrl.Request_GetHoldingRegisters(0, 32, 801) ? LOADER_STATE.VERSN1 : LOADER_STATE.STOPDW;

                    if (LoaderState != LOADER_STATE.VERSN1) {
                        MessageStatus("Ошибка при загрузке ПО", 8, false);
                        EnableButtons(true);
                    }
                }
            }
            else { MessageStatus("Отказ обновления ПО", 8, false); }
        }

        /// <summary>
        /// Locks or unlocks the buttons that send requests. Polling is stopped both times, so it
        /// does not resume when the buttons come back. ChangeParam checks btLoadSettings.Enabled,
        /// so parameter writes are held off during a download.
        /// </summary>
        private void EnableButtons(bool en)
        {
            btDownloadFile.Enabled = en;
            btGetCurr.Enabled = en;
            chbGetCurr.Enabled = en;
            btLoadSettings.Enabled = en;
            btUpdateClock.Enabled = en;
            btGetArch.Enabled = en;
            timerCurrents.Enabled = false;
        }

        private bool LoadFileArray(string sFileName)
        {
            bool res = false;
            if (sFileName != null) {

                System.IO.FileStream file = null;
                try {
                    file = System.IO.File.OpenRead(sFileName);
                    // Padded with 0xFF (erased flash) to whole 1024-byte pages, the unit that is
                    // written and compared.
                    FileArray = new byte[(file.Length + 1023) / 1024 * 1024];
                    // For a 3000-byte file the array is (3000 + 1023) / 1024 * 1024 = 3072 bytes.
                    // Bytes 3000 to 3071 are set to 0xFF, then the file fills the first 3000.
                    for (long i = file.Length; i < FileArray.Length; i++) FileArray[i] = 0xFF;
                    file.Read(FileArray, 0, (int)file.Length);
                    res = true;
                }
                catch (Exception ex) {
                    // A file that cannot be read is reported in a message box, and the caller does
                    // not start the download.
                    MessageBox.Show(ex.Message);
                    res = false;
                }
                finally {
                    if (file != null) file.Close();
                }
            }
            else {
                FileArray = null;
                res = false;
            }
            return res;
        }

        private void Download(bool NotError, ModbusAsk ask)
        {
            // Any reply with an error, any refused request (a handler then sets STOPDW) and a
            // reply in an unexpected state all end the download. The error is shown on slot 8 and
            // the buttons are unlocked.
            if (NotError) {
                switch (LoaderState) {
                    case LOADER_STATE.VERSN1: { OnDownload_Versn1(ask); break; }
                    case LOADER_STATE.STARTL: { OnDownload_StartL(ask); break; }
                    case LOADER_STATE.VERSN2: { OnDownload_Versn2(ask); break; }
                    case LOADER_STATE.WRBUFF: { OnDownload_WrBuff(ask); break; }
                    case LOADER_STATE.RDBUFF: { OnDownload_RdBuff(ask); break; }
                    case LOADER_STATE.WRPAGE: { OnDownload_WrPage(ask); break; }
                    case LOADER_STATE.RDPAGE: { OnDownload_RdPage(ask); break; }
                    case LOADER_STATE.RUNAPP: { OnDownload_RunApp(ask); break; }
                    default: LoaderState = LOADER_STATE.STOPDW; break;
                }
            }
            else LoaderState = LOADER_STATE.STOPDW;

            if (LoaderState == LOADER_STATE.STOPDW) {
                MessageStatus("Ошибка при загрузке ПО", 8, false);
                EnableButtons(true);
            }
        }

        private bool OnDownload_TestVersion(ModbusAsk ask)
        {
            // Decodes the 32-byte version block after the three-byte reply header as code page
            // 1251 text. Only its first ExpectedVersion.Length characters are compared with the
            // expected version string, so anything after them is ignored.
            Encoding coding = Encoding.GetEncoding(1251);
            string VersionSt = coding.GetString(ask.Buff_Answer, 3, 32);
            string ExpectedVersion = "TTR-01D (00)    01.04 2015-03-27";

            return 0 == String.Compare(VersionSt, 0, ExpectedVersion, 0, ExpectedVersion.Length);
        }

        private void OnDownload_Versn1(ModbusAsk ask)
        {
            // If the version differs, writes a fixed four-byte big-endian value to register 0,
            // then pauses three seconds on the UI thread; the reply leads through STARTL to a
            // second version read. If it matches, the progress bar is sized to the image and the
            // first block is written.
            if (!OnDownload_TestVersion(ask))
            {
                byte[] arr = new byte[4];
                Utils.u32_to_bytes_be(0x08002000u, arr, 0);

                LoaderState = modbusCtrl.Request_WriteMultipleRegisters(
                        0, arr, 801) ? LOADER_STATE.STARTL : LOADER_STATE.STOPDW;
                System.Threading.Thread.Sleep(3000);
            }
            else
            {
                progressBarDownload.Visible = true;
                progressBarDownload.Minimum = 0;
                progressBarDownload.Maximum = FileArray.Length;

                LoaderState = request_write_buff() ? LOADER_STATE.WRBUFF : LOADER_STATE.STOPDW;
            }
        }

        private void OnDownload_StartL(ModbusAsk ask)
        {
            LoaderState = modbusCtrl.Request_GetHoldingRegisters(0, 32, 801) ? LOADER_STATE.VERSN2 : LOADER_STATE.STOPDW;
        }

        private void OnDownload_Versn2(ModbusAsk ask)
        {
            // Same as OnDownload_Versn1 without the pause. A mismatch goes round STARTL and VERSN2
            // again, so the chain repeats until the version matches or a request fails.
            if (!OnDownload_TestVersion(ask))
            {
                byte[] arr = new byte[4];
                Utils.u32_to_bytes_be(0x08002000u, arr, 0);

                LoaderState = modbusCtrl.Request_WriteMultipleRegisters(
                        0, arr, 801) ? LOADER_STATE.STARTL : LOADER_STATE.STOPDW;
            }
            else
            {
                progressBarDownload.Visible = true;
                progressBarDownload.Minimum = 0;
                progressBarDownload.Maximum = FileArray.Length;

                LoaderState = request_write_buff() ? LOADER_STATE.WRBUFF : LOADER_STATE.STOPDW;
            }

        }
        private void OnDownload_WrBuff(ModbusAsk ask)
        {
            // Each reply confirms one 128-byte block, and after eight blocks (AddrBuff 1024) the
            // page write follows. Progress is page offset plus block offset; for example, the
            // third block of the second page gives 1024 + 384 = 1408.
            AddrBuff += 128;
            MessageStatus("Загрузка ПО", 8, true);
            progressBarDownload.Value = AddrPage + AddrBuff;

            if (AddrBuff < 1024) 
                LoaderState = request_write_buff() ? LOADER_STATE.WRBUFF : LOADER_STATE.STOPDW;
            else 
                LoaderState = request_write_page() ? LOADER_STATE.WRPAGE : LOADER_STATE.STOPDW;
        }

        private void OnDownload_WrPage(ModbusAsk ask)
        {
            progressBarDownload.Value = AddrPage + AddrBuff;
            MessageStatus("Загрузка ПО", 8, true);
            // After the page write is confirmed, moves to the next page. Past the end of the
            // image, AddrPage restarts at 0 and the read-back begins with a page-read request.
            AddrPage += 1024;
            AddrBuff = 0;

            if (AddrPage < FileArray.Length) 
                LoaderState = request_write_buff() ? LOADER_STATE.WRBUFF : LOADER_STATE.STOPDW;
            else {
                AddrPage = 0;
                LoaderState = request_read_page() ? LOADER_STATE.RDPAGE : LOADER_STATE.STOPDW;
            }
        }

        private void OnDownload_RdPage(ModbusAsk ask)
        {
            // The page read was confirmed, so the first 128-byte block of that page is requested.
            AddrBuff = 0;
            progressBarDownload.Value = AddrPage + AddrBuff;
            MessageStatus("Проверка ПО", 8, true);
            LoaderState = request_read_buff() ? LOADER_STATE.RDBUFF : LOADER_STATE.STOPDW;
        }

        private void OnDownload_RdBuff(ModbusAsk ask)
        {
            // Compares a read-back block with the same bytes of the file. On a match it steps to
            // the next block, then the next page, and after the last page to the final write at
            // register 0.
            progressBarDownload.Value = AddrPage + AddrBuff;
            byte[] arr = new byte[128];
            Array.Copy(ask.Buff_Answer, 3, arr, 0, 128);
            bool equal = true;
            for (int i = 0; i < 128; i++) {

                // FileArray is padded to whole pages when loaded, so the block lies inside it.
                if (FileArray[AddrPage + AddrBuff + i] != arr[i]) {
                    equal = false;
                    MessageStatus("Нет соответствия ПО", 8, equal);
                    break;

                }
            }

            // A mismatch ends the download as every other failure does.
            if (!equal) LoaderState = LOADER_STATE.STOPDW;
            else {
                MessageStatus("Проверка ПО", 8, true);

                AddrBuff += 128;
                if (AddrBuff < 1024){
                    LoaderState = request_read_buff() ? LOADER_STATE.RDBUFF : LOADER_STATE.STOPDW;
                }
                else {
                    AddrBuff = 0;
                    AddrPage += 1024;

                    if (AddrPage < FileArray.Length) 
                        LoaderState = request_read_page() ? LOADER_STATE.RDPAGE : LOADER_STATE.STOPDW;
                    else LoaderState = request_run_app() ? LOADER_STATE.RUNAPP : LOADER_STATE.STOPDW;
                }
            }
        }

        private void OnDownload_RunApp(ModbusAsk ask)
        {
            // The final write was confirmed: the bar is filled, success is shown and the buttons
            // are unlocked. LoaderState stays RUNAPP.
            progressBarDownload.Value = FileArray.Length;
            MessageStatus("Загрузка ПО завершена", 8, true);
            EnableButtons(true);
        }
 
        private bool request_write_buff()
        {
            byte[] arr = new byte[128];
            Array.Copy(FileArray, AddrPage + AddrBuff, arr, 0, 128);
            // The block at AddrPage + AddrBuff is written at 0x1000 plus the block offset counted
            // in 16-bit registers; for example, AddrBuff 256 goes to 0x1080.
            return modbusCtrl.Request_WriteMultipleRegisters((uint)(0x1000 + AddrBuff / 2), arr, 801);
        }

        /// <summary>
        /// Writes the page offset as one big-endian 16-bit register at 0x2001 after the eight
        /// blocks of a page. request_read_page uses 0x2002 the same way before a page is read back.
        /// </summary>
        private bool request_write_page()
        {
            byte[] arr = new byte[2];
            Utils.u16_to_bytes_be((ushort)AddrPage, arr, 0);
            return modbusCtrl.Request_WriteMultipleRegisters(0x2001, arr, 801);
        }

        private bool request_read_page()
        {
            byte[] arr = new byte[2];
            Utils.u16_to_bytes_be((ushort)AddrPage, arr, 0);
            return modbusCtrl.Request_WriteMultipleRegisters(0x2002, arr, 801);
        }

        private bool request_read_buff()
        {
            // Reads 128 at the register of the current block, the same address the block was
            // written to.
            return modbusCtrl.Request_GetHoldingRegisters((uint)(0x1000 + AddrBuff / 2), 128, 801);
        }

        private bool request_run_app()
        {
            byte[] arr = new byte[4];
            // The same four-byte value as in the version steps, written to register 0 once every
            // page has compared equal.
            Utils.u32_to_bytes_be(0x08002000u, arr, 0);
            return modbusCtrl.Request_WriteMultipleRegisters(0, arr, 801);
        }

        #endregion

        internal void ChangeParam(int addr, byte[] bbb)
        {
            // Writes bytes at a register address with tag 509 unless the settings button is
            // locked, as it is during a download; the reply goes to ResponseChangeParam.
            if (btLoadSettings.Enabled)
            {
                bool bSend = modbusCtrl.Request_WriteMultipleRegisters((uint)addr, bbb, 509);
                MessageStatus("Запрос изменения настоек ...", 4, bSend);
            }
        }

        private void ResponseChangeParam(bool NotError, ModbusAsk ask)
        {
            string err = NotError ? " OK" : " ОШИБКА";
            MessageStatus("Запрос изменения настоек ..." + err, 4, NotError);
            // Whatever the outcome, starts the 700 ms timer that reloads all settings, so the
            // controls show what the device now holds.
            timerChangeParam.Start();
        }

        private void timerChangeParam_Tick(object sender, EventArgs e)
        {
            // Stopping first makes the reload run once per change reply. It then restarts the
            // settings chain at step 0, as btLoadSettings_Click does.
            timerChangeParam.Stop();
            StateLoadSettings = 0;
            LoadSettings(true, new ModbusAsk(250, ModbusFunction.READ_HOLDING_REGISTERS, 501));
        }
    }
}
