/*
 * Decodes a 34-byte current values block into the device clock and five temperatures, and shows
 * them in read-only boxes. It also keeps the same texts as the one row of a DataTable, so GetTable
 * and SetTable can save the view and bring it back. SetFromBytes and SetTable both clear the table
 * before adding their row, so the table holds at most one row. The constructor builds the controls
 * first and then seeds that row with empty strings, because InitDataTable needs the columns that
 * InitializeComponent creates.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace TTR01D_U01 {
    /// <summary>
    /// Shows the current values block (device clock and five temperatures) and keeps it as the
    /// single row of TableCurr.
    /// </summary>
    public class CurrControl : UserControl {
        private IContainer components;
        private DataSet dataSet;
        private DataTable dataTable;
        private Label labelTime;
        private TextBox tbTime;
        private Label[] labels;
        private TextBox[] boxes;

        /// <summary>
        /// Bytes 0-7 the clock (weekday, 1, second, minute, hour, day, month, year - 2000); bytes
        /// 16-23 tуп, tнв, tкн, tав and bytes 32-33 tзд, signed 1/128 °C little-endian.
        /// </summary>
        internal static readonly int SIZECURRBYTES = 34;

        // Table columns, their captions and the offsets of the temperatures in the block.
        private static readonly string[] Columns = { "tzd", "tup", "tnv", "tkn", "tav" };
        private static readonly string[] Captions = { "tзд, °С", "tуп, °С", "tнв, °С", "tкн, °С", "tав, °С" };
        /// <summary>
        /// The three arrays run in parallel by index i. Index 0 (tzd) is read at byte 32, and
        /// indexes 1 to 4 at bytes 16, 18, 20 and 22.
        /// </summary>
        private static readonly int[] Offsets = { 32, 16, 18, 20, 22 };

        public CurrControl() {
            InitializeComponent();
            InitDataTable();
        }

        #region Методы
        private void InitDataTable() {
            this.dataTable.Clear();
            DataRow row = this.dataTable.NewRow();
            // Six columns, in their order in the table: DateTime first, then the five temperature
            // columns.
            for (int i = 0; i < 6; i++) {
                row[i] = "";
            }
            this.dataTable.Rows.Add(row);
        }

        internal void SetFromBytes(byte[] bbb) {
            this.dataTable.Clear();
            DataRow row = this.dataTable.NewRow();

            // Shown as day-month-year hour:minute:second, with the year taken as byte 7 plus 2000.
            // Bytes 0 and 1 are not shown.
            tbTime.Text = string.Format("{0:D2}-{1:D2}-{2:D4} {3:D2}:{4:D2}:{5:D2}",
                bbb[5], bbb[6], bbb[7] + 2000, bbb[4], bbb[3], bbb[2]);
            row["DateTime"] = tbTime.Text;

            for (int i = 0; i < 5; i++) {
                // Example: bytes 0x80 0x02 give 640, which is shown as "5.0" (640 / 128). Bytes
                // 0x00 0xFF give -256, shown as "-2.0".
                short t = Utils.i16_from_bytes_le(bbb, Offsets[i]);
                // As the archive shows them: "----" at or below -8192 (T_ERR).
                boxes[i].Text = (t <= Utils.T_ERR) ? "----" : string.Format("{0:F1}", t / 128.0);
                row[Columns[i]] = boxes[i].Text;
            }

            // A failing Add is reported in a message box and does not propagate. The table then
            // stays empty, because it was cleared above.
            try {
                this.dataTable.Rows.Add(row);
            }
            catch (Exception ex) {
                MessageBox.Show(ex.Message, "ошибка загрузки данных");
            }
        }

        internal DataTable GetTable() {
            // A copy, so the caller's changes never reach this control's row.
            return this.dataTable.Copy();
        }

        internal void SetTable(DataTable dt) {
            this.dataTable.Clear();
            DataRow row = this.dataTable.NewRow();
            // The source needs at least a row 0 with DateTime and the five temperature columns.
            // Each value must be a string, because the casts below throw for any other type.
            DataRow rowIn = dt.Rows[0];
            row["DateTime"] = rowIn["DateTime"];
            tbTime.Text = (string)rowIn["DateTime"];
            for (int i = 0; i < 5; i++) {
                row[Columns[i]] = rowIn[Columns[i]];
                boxes[i].Text = (string)rowIn[Columns[i]];
            }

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
            this.components = new System.ComponentModel.Container();
            this.dataSet = new System.Data.DataSet();
            this.dataTable = new System.Data.DataTable();
            this.labelTime = new System.Windows.Forms.Label();
            this.tbTime = new System.Windows.Forms.TextBox();
            this.labels = new Label[5];
            this.boxes = new TextBox[5];
            ((System.ComponentModel.ISupportInitialize)(this.dataSet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataTable)).BeginInit();
            this.SuspendLayout();
            // 
            // labelTime
            // 
            this.labelTime.Location = new System.Drawing.Point(10, 14);
            this.labelTime.Name = "labelTime";
            this.labelTime.Size = new System.Drawing.Size(90, 13);
            this.labelTime.Text = "Время прибора";
            // 
            // tbTime
            // 
            this.tbTime.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tbTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tbTime.Location = new System.Drawing.Point(105, 11);
            this.tbTime.Name = "tbTime";
            this.tbTime.ReadOnly = true;
            this.tbTime.Size = new System.Drawing.Size(130, 20);
            this.tbTime.TextAlign = HorizontalAlignment.Center;
            this.Controls.Add(this.labelTime);
            this.Controls.Add(this.tbTime);
            // 
            // labels, boxes: one row per temperature
            // 
            for (int i = 0; i < 5; i++) {
                this.labels[i] = new Label();
                this.labels[i].Location = new System.Drawing.Point(10, 47 + 26 * i);
                this.labels[i].Size = new System.Drawing.Size(90, 13);
                this.labels[i].Text = Captions[i];
                this.boxes[i] = new TextBox();
                this.boxes[i].BackColor = System.Drawing.Color.WhiteSmoke;
                this.boxes[i].Font = this.tbTime.Font;
                this.boxes[i].Location = new System.Drawing.Point(105, 44 + 26 * i);
                this.boxes[i].Name = "tb" + Columns[i];
                this.boxes[i].ReadOnly = true;
                this.boxes[i].Size = new System.Drawing.Size(60, 20);
                this.boxes[i].TextAlign = HorizontalAlignment.Center;
                this.Controls.Add(this.labels[i]);
                this.Controls.Add(this.boxes[i]);
            }
            // 
            // dataSet
            // 
            this.dataSet.DataSetName = "CurrDataSet";
            this.dataSet.Tables.AddRange(new DataTable[] {
            this.dataTable});
            // 
            // dataTable
            // 
            DataColumn dataColumnTime = new DataColumn();
            dataColumnTime.Caption = "Время прибора";
            dataColumnTime.ColumnName = "DateTime";
            this.dataTable.Columns.Add(dataColumnTime);
            for (int i = 0; i < 5; i++) {
                DataColumn dataColumn = new DataColumn();
                dataColumn.Caption = Captions[i];
                dataColumn.ColumnName = Columns[i];
                this.dataTable.Columns.Add(dataColumn);
            }
            this.dataTable.TableName = "TableCurr";
            // 
            // CurrControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.Name = "CurrControl";
            this.Size = new System.Drawing.Size(250, 180);
            ((System.ComponentModel.ISupportInitialize)(this.dataSet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataTable)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
