/*
 * Decodes a byte block into a communication speed, a Modbus address and a timestamp, and shows
 * them in read-only boxes and a label. The same values are kept in a one-row DataTable so they can
 * be exported with GetTable and restored with SetTable. Each loader clears the table first, so it
 * never holds more than one row.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;

namespace TTR01D_U01 {
    public class CommControl : UserControl {
        private IContainer components;
        private Label labelTime;
        private TextBox tbAddr;
        private TextBox tbSpeed;
        private Label lbAddr;
        private Label lbSpeed;
        private DataSet dataSet;
        private DataTable dataTable;

        public CommControl() {
            InitializeComponent();
            InitDataTable();
        }

        #region методы
        /// <summary>
        /// Seeds one placeholder row so GetTable has a row before any data arrives. Indices 0–2 are
        /// UartSpeed, Addr and DateTime, in the column order set in InitializeComponent.
        /// </summary>
        private void InitDataTable() {
            this.dataTable.Clear();
            DataRow row = this.dataTable.NewRow();
            for (int i=0; i<3; i++) {
                row[i] = "";
            }
            row["CRC"] = "Нет";
            this.dataTable.Rows.Add(row);
        }
        /// <summary>
        /// Reads bbb[0] as the address, bbb[1] as a speed code and a little-endian uint at offset 8
        /// as the time. The CRC verdict covers the whole array as passed.
        /// </summary>
        internal void SetFromBytes(byte[] bbb) {
            var sb = new StringBuilder();
            this.dataTable.Clear();
            DataRow row = this.dataTable.NewRow();
            // Codes 0–3 give speed strings right-aligned to six characters, so 1 gives " 19200".
            // Any other code gives "НЕОПР".
            switch (bbb[1]) {
                case 0:
                    sb.Append("115200");
                    break;
                case 1:
                    sb.Append(" 19200");
                    break;
                case 2:
                    sb.Append("  9600");
                    break;
                case 3:
                    sb.Append("  2400");
                    break;
                default:
                    sb.Append("НЕОПР");
                    break;
            }
            tbSpeed.Text = sb.ToString();
            row["UartSpeed"] = sb.ToString();
            sb.Length = 0;
            // Zero-pads to three digits: 5 becomes "005" and 247 stays "247".
            sb.AppendFormat("{0:D3}", bbb[0]);
            tbAddr.Text = sb.ToString();
            row["Addr"] = sb.ToString();

            uint time = Utils.u32_from_bytes_le(bbb, 8);
            sb.Length = 0;

            sb.Append(Utils.StringFromTime(time));
            row["DateTime"] = sb.ToString();
            labelTime.Text = sb.ToString();

            // A zero result over the full buffer counts as a pass: green text and "Да". Otherwise
            // the text is Tomato and the value is "Нет".
            if (Utils.generate_Crc32(bbb, bbb.Length) == 0) {
                labelTime.ForeColor = System.Drawing.Color.Green;
                row["CRC"] = "Да";
            } else {
                labelTime.ForeColor = System.Drawing.Color.Tomato;
                row["CRC"] = "Нет";
            }
            labelTime.Visible = true;

            // The controls already show the new values at this point, so a failure here only
            // leaves the table without a row.
            try {
                this.dataTable.Rows.Add(row);
            }
            catch (Exception ex) {
                MessageBox.Show(ex.Message, "ошибка загрузки данных");
            }
        }
        /// <summary>
        /// Returns an independent copy, so later Clear calls here leave the caller's table intact.
        /// </summary>
        internal DataTable GetTable() {
            return this.dataTable.Copy();
        }
        /// <summary>
        /// Only dt.Rows[0] is read, by column name. Each cell is cast to string, so a DBNull cell
        /// throws.
        /// </summary>
        internal void SetTable(DataTable dt) {
            this.dataTable.Clear();
            DataRow row = this.dataTable.NewRow();
            DataRow rowIn = dt.Rows[0];
            row["UartSpeed"] = rowIn["UartSpeed"];
            tbSpeed.Text = (string)rowIn["UartSpeed"];
            row["Addr"] = rowIn["Addr"];
            tbAddr.Text = (string)rowIn["Addr"];
            row["DateTime"] = rowIn["DateTime"];
            labelTime.Text = (string)rowIn["DateTime"];
            row["CRC"] = rowIn["CRC"];
            labelTime.ForeColor = ((string)rowIn["CRC"] == "Да") ? System.Drawing.Color.Green : System.Drawing.Color.Tomato;
            labelTime.Visible = true;

            try {
                this.dataTable.Rows.Add(row);
            }
            catch (Exception ex) {
                MessageBox.Show(ex.Message, "ошибка загрузки данных");
            }
        }
        #endregion

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent() {
            this.labelTime = new System.Windows.Forms.Label();
            this.tbAddr = new System.Windows.Forms.TextBox();
            this.tbSpeed = new System.Windows.Forms.TextBox();
            this.lbAddr = new System.Windows.Forms.Label();
            this.lbSpeed = new System.Windows.Forms.Label();
            this.dataSet = new System.Data.DataSet();
            this.dataTable = new System.Data.DataTable();
            System.Data.DataColumn dataColumnSpeed = new System.Data.DataColumn();
            System.Data.DataColumn dataColumnAddr = new System.Data.DataColumn();
            System.Data.DataColumn dataColumnTime = new System.Data.DataColumn();
            System.Data.DataColumn dataColumnCRC = new System.Data.DataColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dataSet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataTable)).BeginInit();
            this.SuspendLayout();
            // 
            // dataColumnSpeed
            // 
            dataColumnSpeed.Caption = "Скорость Связи";
            dataColumnSpeed.ColumnName = "UartSpeed";
            // 
            // dataColumnAddr
            // 
            dataColumnAddr.Caption = "Адрес Modbus";
            dataColumnAddr.ColumnName = "Addr";
            // 
            // dataColumnTime
            // 
            dataColumnTime.Caption = "Дата изменения";
            dataColumnTime.ColumnName = "DateTime";
            // 
            // dataColumnCRC
            // 
            dataColumnCRC.Caption = "Контроль";
            dataColumnCRC.ColumnName = "CRC";
            // 
            // labelTime
            // 
            this.labelTime.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.labelTime.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.labelTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelTime.ForeColor = System.Drawing.Color.Green;
            this.labelTime.Location = new System.Drawing.Point(44, 76);
            this.labelTime.Name = "labelTime";
            this.labelTime.Size = new System.Drawing.Size(125, 21);
            this.labelTime.TabIndex = 22;
            this.labelTime.Text = "19-05-2015 15:21:09";
            this.labelTime.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelTime.Visible = false;
            // 
            // tbAddr
            // 
            this.tbAddr.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.tbAddr.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tbAddr.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tbAddr.Location = new System.Drawing.Point(97, 37);
            this.tbAddr.Name = "tbAddr";
            this.tbAddr.ReadOnly = true;
            this.tbAddr.ShortcutsEnabled = false;
            this.tbAddr.Size = new System.Drawing.Size(72, 20);
            this.tbAddr.TabIndex = 25;
            this.tbAddr.TextAlign = HorizontalAlignment.Center;
            // 
            // tbSpeed
            // 
            this.tbSpeed.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.tbSpeed.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tbSpeed.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tbSpeed.Location = new System.Drawing.Point(97, 11);
            this.tbSpeed.Name = "tbSpeed";
            this.tbSpeed.ReadOnly = true;
            this.tbSpeed.ShortcutsEnabled = false;
            this.tbSpeed.Size = new System.Drawing.Size(72, 20);
            this.tbSpeed.TabIndex = 26;
            this.tbSpeed.TextAlign = HorizontalAlignment.Center;
            // 
            // lbAddr
            // 
            this.lbAddr.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.lbAddr.AutoSize = true;
            this.lbAddr.Location = new System.Drawing.Point(12, 40);
            this.lbAddr.Name = "lbAddr";
            this.lbAddr.Size = new System.Drawing.Size(79, 13);
            this.lbAddr.TabIndex = 23;
            this.lbAddr.Text = "Адрес Modbus";
            // 
            // lbSpeed
            // 
            this.lbSpeed.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.lbSpeed.AutoSize = true;
            this.lbSpeed.Location = new System.Drawing.Point(3, 14);
            this.lbSpeed.Name = "lbSpeed";
            this.lbSpeed.Size = new System.Drawing.Size(88, 13);
            this.lbSpeed.TabIndex = 24;
            this.lbSpeed.Text = "Скорость связи";
            // 
            // dataSet
            // 
            this.dataSet.DataSetName = "NewDataSet";
            this.dataSet.Tables.AddRange(new DataTable[] {
            this.dataTable});
            // 
            // dataTable
            // 
            this.dataTable.Columns.AddRange(new DataColumn[] {
            dataColumnSpeed,
            dataColumnAddr,
            dataColumnTime,
            dataColumnCRC});
            this.dataTable.TableName = "TableComm";
            // 
            // CommControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.Controls.Add(this.tbAddr);
            this.Controls.Add(this.tbSpeed);
            this.Controls.Add(this.lbAddr);
            this.Controls.Add(this.lbSpeed);
            this.Controls.Add(this.labelTime);
            this.Name = "CommControl";
            this.Size = new System.Drawing.Size(172, 97);
            ((System.ComponentModel.ISupportInitialize)(this.dataSet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataTable)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        // Struct Size Property
        internal static readonly int SIZECOMMBYTES = 16;
    }
}
