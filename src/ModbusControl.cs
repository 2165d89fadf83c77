/*
 * Sends one Modbus RTU request at a time over a serial port and reports the answer on the UI
 * thread. A Request_* method builds a ModbusAsk. Send appends the CRC, reads the settings, and
 * queues Exchange on the thread pool. Exchange opens or reuses the port, writes the frame, reads
 * until the expected length or the deadline, and checks the answer. Complete then runs through
 * BeginInvoke: it clears busy, logs the bytes, and raises the event picked by the ask's Tag. The
 * busy flag is what keeps requests one at a time.
 */
using System;
using System.ComponentModel;
using System.IO.Ports;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace TTR01D_U01
{
    /// <summary>
    /// Modbus function codes of the requests that ModbusControl sends.
    /// </summary>
    public enum ModbusFunction
    {
        READ_HOLDING_REGISTERS = 3,
        WRITE_MULTIPLE_REGISTERS = 16,
        READ_FILE_RECORD = 20
    }

    /// <summary>
    /// Which request an ask is; picks the event that reports its answer.
    /// </summary>
    public enum ModbusRequests
    {
        GetHoldingRegisters,
        WriteMultipleRegisters,
        ReadFileRecords
    }

    /// <summary>
    /// The link: port, speed, device address and answer timeout in one row. Sends one Modbus RTU
    /// request at a time and reports its answer on the UI thread.
    /// </summary>
    public class ModbusControl : UserControl
    {
        private IContainer components;
        private ComboBox cbPort;
        private ComboBox cbSpeed;
        private NumericUpDown nudAddr;
        private NumericUpDown nudWait;
        private ToolTip toolTip;

        private SerialPort port;
        /// <summary>
        /// Set in Send and cleared only in Complete. If the answer is dropped because the window is
        /// closed, busy stays true.
        /// </summary>
        private bool busy;

        public event EventHandler<ModbusControlEventsArg> EndOfGetHoldingRegisters;
        public event EventHandler<ModbusControlEventsArg> EndOfWriteMultipleRegisters;
        public event EventHandler<ModbusControlEventsArg> EndOfReadFileRecords;
        public event EventHandler<ModbusAskMessageEventArg> LogMessage;

        public ModbusControl()
        {
            InitializeComponent();
            // The port list is taken once here, so ports plugged in later are not listed. The box
            // is editable, though, so a name can be typed in.
            cbPort.Items.AddRange(SerialPort.GetPortNames());
        }

        #region Свойства
        public string ComPortName
        {
            get { return cbPort.Text; }
            set { cbPort.Text = value; }
        }

        public uint UartSpeed
        {
            get { return uint.Parse(cbSpeed.Text); }
            // A speed that is not in the list selects the first item, 115200.
            set { cbSpeed.SelectedIndex = Math.Max(0, cbSpeed.Items.IndexOf(value.ToString())); }
        }

        public uint ModbusAddr
        {
            get { return (uint)nudAddr.Value; }
            // NumericUpDown throws for a value outside 1 to 247.
            set { nudAddr.Value = value; }
        }

        public uint WaitPeriod
        {
            get { return (uint)nudWait.Value; }
            set { nudWait.Value = value; }
        }

        public bool Logging { get; set; }
        #endregion

        #region Запросы
        public bool Request_GetHoldingRegisters(uint addr, uint nbytes, uint tag)
        {
            ModbusAsk ask = new ModbusAsk((int)ModbusAddr, ModbusFunction.READ_HOLDING_REGISTERS, tag);
            ask.Tag = ModbusRequests.GetHoldingRegisters;
            // The register count is nbytes / 2, so an odd count drops the last byte: 7 bytes read
            // 3 registers.
            ask.SetBuffer_Read(addr, nbytes / 2);
            return Send(ask);
        }

        public bool Request_WriteMultipleRegisters(uint addr, byte[] bytes, uint tag)
        {
            ModbusAsk ask = new ModbusAsk((int)ModbusAddr, ModbusFunction.WRITE_MULTIPLE_REGISTERS, tag);
            ask.Tag = ModbusRequests.WriteMultipleRegisters;
            ask.SetBuffer_WriteRegisters(addr, (uint)bytes.Length / 2, bytes);
            return Send(ask);
        }

        public bool Request_ReadFileRecords(uint[] fileNumbers, uint[] recAddrs, uint[] recLens, uint tag)
        {
            ModbusAsk ask = new ModbusAsk((int)ModbusAddr, ModbusFunction.READ_FILE_RECORD, tag);
            ask.Tag = ModbusRequests.ReadFileRecords;
            ask.SetBuffer_ReadRecords(fileNumbers, recAddrs, recLens);
            return Send(ask);
        }

        /// <summary>
        /// Adds the CRC-16 and hands the frame to a worker thread; false while an earlier request
        /// waits for its answer.
        /// </summary>
        private bool Send(ModbusAsk ask)
        {
            // A request made while another is outstanding is refused, not queued.
            if (busy) return false;
            busy = true;

            int n = ask.BytesToSend;
            // The CRC covers the first n bytes and goes into the two bytes after them, low byte
            // first: 0x1234 is stored as 0x34, 0x12. Buff_Request must have room for those two
            // bytes.
            ushort crc = Crc16(ask.Buff_Request, n);
            ask.Buff_Request[n] = (byte)crc;
            ask.Buff_Request[n + 1] = (byte)(crc >> 8);
            byte[] frame = new byte[n + 2];
            Array.Copy(ask.Buff_Request, frame, n + 2);
            Log("-> " + Hex(frame, frame.Length));

            // The settings are read here, on the calling thread, so the worker never touches the
            // controls.
            string portName = ComPortName;
            int speed = (int)UartSpeed;
            int wait = (int)WaitPeriod;
            // BeginInvoke in Exchange needs a window handle. Creating it here lets answers arrive
            // even if the control was never shown.
            if (!IsHandleCreated) CreateHandle();
            ThreadPool.QueueUserWorkItem(delegate { Exchange(ask, frame, portName, speed, wait); });
            return true;
        }

        private void Exchange(ModbusAsk ask, byte[] frame, string portName, int speed, int wait)
        {
            string msg;
            int count = 0;
            try
            {
                // The open port is kept while its name and speed still match. Otherwise it is
                // closed and reopened as 8 data bits, no parity, one stop bit.
                if (port == null || port.PortName != portName || port.BaudRate != speed || !port.IsOpen)
                {
                    if (port != null) port.Close();
                    port = new SerialPort(portName, speed, Parity.None, 8, StopBits.One);
                    port.Open();
                }
                // Drops any late bytes left from an earlier exchange, so they cannot be read as
                // this answer.
                port.DiscardInBuffer();
                port.Write(frame, 0, frame.Length);

                int expected = ask.BytesToRead;
                // The wait covers the whole answer, not each read. With 1000 ms, every read gets
                // only what is left of that second.
                DateTime deadline = DateTime.Now.AddMilliseconds(wait);
                while (count < expected)
                {
                    int left = (int)(deadline - DateTime.Now).TotalMilliseconds;
                    if (left <= 0) break;
                    port.ReadTimeout = left;
                    try { count += port.Read(ask.Buff_Answer, count, expected - count); }
                    catch (TimeoutException) { break; }
                    // An exception answer is address, function | 0x80, code and CRC.
                    if (count >= 2 && (ask.Buff_Answer[1] & 0x80) != 0) expected = 5;
                }
                // An exception answer cuts expected to 5. The loop then ends after those 5 bytes
                // instead of timing out on the full length.
                msg = CheckAnswer(ask, count, expected);
            }
            catch (Exception ex)
            {
                // After any I/O error the port is closed and forgotten, so the next request opens
                // it again.
                if (port != null) port.Close();
                port = null;
                msg = ex.Message;
            }
            ask.NotError = (msg == null);
            try { BeginInvoke((MethodInvoker)delegate { Complete(ask, count, msg); }); }
            catch (InvalidOperationException) { } // the window is closed: the answer is dropped
        }

        private static string CheckAnswer(ModbusAsk ask, int count, int expected)
        {
            byte[] a = ask.Buff_Answer;
            // The checks run in this order. A short or garbled frame is reported before its
            // address or function is looked at. Example: 01 83 02 with a good CRC gives
            // "исключение 2".
            if (count == 0) return "нет ответа";
            if (count < expected) return "неполный ответ";
            // Running the CRC over a whole intact frame, its own CRC included, gives 0.
            if (Crc16(a, count) != 0) return "ошибка CRC";
            if (a[0] != (byte)ask.SerialAddr) return "чужой адрес";
            if (a[1] == ((byte)ask.Function | 0x80)) return "исключение " + a[2];
            if (a[1] != (byte)ask.Function) return "чужая функция";
            return null;
        }

        private void Complete(ModbusAsk ask, int count, string msg)
        {
            // busy is cleared before the handler runs, so a handler can send the next request at
            // once.
            busy = false;
            if (count > 0) Log("<- " + Hex(ask.Buff_Answer, count));
            if (msg != null) Log("ОШИБКА: " + msg);

            EventHandler<ModbusControlEventsArg> handler = null;
            switch (ask.Tag)
            {
                case ModbusRequests.GetHoldingRegisters: handler = EndOfGetHoldingRegisters; break;
                case ModbusRequests.WriteMultipleRegisters: handler = EndOfWriteMultipleRegisters; break;
                case ModbusRequests.ReadFileRecords: handler = EndOfReadFileRecords; break;
            }
            // The handler gets NotError and the ask. Buff_Answer holds count bytes.
            if (handler != null) handler(this, new ModbusControlEventsArg(ask.NotError, ask));
        }
        #endregion

        #region Служебные
        /// <summary>
        /// Modbus RTU CRC-16: reflected polynomial 0xA001, start 0xFFFF, sent low byte first; a
        /// frame with its CRC gives 0.
        /// </summary>
        private static ushort Crc16(byte[] buf, int len)
        {
            ushort crc = 0xFFFF;
            for (int i = 0; i < len; i++)
            {
                crc ^= buf[i];
                for (int bit = 0; bit < 8; bit++)
                    crc = ((crc & 1) != 0) ? (ushort)((crc >> 1) ^ 0xA001) : (ushort)(crc >> 1);
            }
            return crc;
        }

        private static string Hex(byte[] buf, int len)
        {
            StringBuilder sb = new StringBuilder();
            // Each byte is written as two hex digits plus a space, so 1 and 3 become "01 03 ".
            for (int i = 0; i < len; i++) sb.AppendFormat("{0:X2} ", buf[i]);
            return sb.ToString();
        }

        private void Log(string msg)
        {
            // With Logging off, both sent and received frames go unlogged.
            if (Logging && LogMessage != null) LogMessage(this, new ModbusAskMessageEventArg(msg));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null) components.Dispose();
                // Closes the port kept from the last exchange.
                if (port != null) port.Close();
            }
            base.Dispose(disposing);
        }
        #endregion

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.cbPort = new System.Windows.Forms.ComboBox();
            this.cbSpeed = new System.Windows.Forms.ComboBox();
            this.nudAddr = new System.Windows.Forms.NumericUpDown();
            this.nudWait = new System.Windows.Forms.NumericUpDown();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.nudAddr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudWait)).BeginInit();
            this.SuspendLayout();
            // 
            // cbPort
            // 
            this.cbPort.Location = new System.Drawing.Point(2, 3);
            this.cbPort.Name = "cbPort";
            this.cbPort.Size = new System.Drawing.Size(100, 21);
            this.cbPort.TabIndex = 0;
            this.toolTip.SetToolTip(this.cbPort, "Порт");
            // 
            // cbSpeed
            // 
            this.cbSpeed.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSpeed.Items.AddRange(new object[] { "115200", "19200", "9600", "2400" });
            this.cbSpeed.Location = new System.Drawing.Point(105, 3);
            this.cbSpeed.Name = "cbSpeed";
            this.cbSpeed.Size = new System.Drawing.Size(65, 21);
            this.cbSpeed.TabIndex = 1;
            this.cbSpeed.SelectedIndex = 0;
            this.toolTip.SetToolTip(this.cbSpeed, "Скорость, бод");
            // 
            // nudAddr
            // 
            this.nudAddr.Location = new System.Drawing.Point(173, 3);
            this.nudAddr.Minimum = 1;
            this.nudAddr.Maximum = 247;
            this.nudAddr.Value = 247;
            this.nudAddr.Name = "nudAddr";
            this.nudAddr.Size = new System.Drawing.Size(46, 20);
            this.nudAddr.TabIndex = 2;
            this.toolTip.SetToolTip(this.nudAddr, "Адрес Modbus");
            // 
            // nudWait
            // 
            this.nudWait.Increment = 100;
            this.nudWait.Location = new System.Drawing.Point(222, 3);
            this.nudWait.Minimum = 10;
            this.nudWait.Maximum = 60000;
            this.nudWait.Value = 1000;
            this.nudWait.Name = "nudWait";
            this.nudWait.Size = new System.Drawing.Size(58, 20);
            this.nudWait.TabIndex = 3;
            this.toolTip.SetToolTip(this.nudWait, "Ожидание ответа, мс");
            // 
            // ModbusControl
            // 
            this.Controls.Add(this.cbPort);
            this.Controls.Add(this.cbSpeed);
            this.Controls.Add(this.nudAddr);
            this.Controls.Add(this.nudWait);
            this.Name = "ModbusControl";
            this.Size = new System.Drawing.Size(285, 28);
            ((System.ComponentModel.ISupportInitialize)(this.nudAddr)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudWait)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
