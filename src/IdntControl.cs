/*
 * Decodes an identification block into a serial number, user text and a timestamp, and shows them
 * next to a version string. The values are mirrored in a one-row DataTable for export and restore.
 * SetFromBytes copies the version box's text into the Version column, so SetVersion must run first
 * for the version to be recorded. The context-menu item on the user text sends edited text to the
 * parent form as a 48-byte parameter.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Data;

namespace TTR01D_U01 {
    public class IdntControl : UserControl {

        // Private declarations     
        private IContainer components;
        private TextBox tbNumber;
        private Label labelNumber;
        private Label labelUser;
        private TextBox tbUser;

        // Struct Size Property
        internal static readonly int SIZEIDNTBYTES = 64;
        private Label labelTime;

        private DataSet dataSet;
        private DataTable dataTable;
        private DataColumn dataColumn2;

        private ContextMenuStrip contextMenuStrip;
        private ToolStripMenuItem changeToolStripMenuItem;
        private TextBox tbVersion;
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.tbNumber = new System.Windows.Forms.TextBox();
            this.labelNumber = new System.Windows.Forms.Label();
            this.labelUser = new System.Windows.Forms.Label();
            this.tbUser = new System.Windows.Forms.TextBox();
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.changeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.labelTime = new System.Windows.Forms.Label();
            this.dataSet = new System.Data.DataSet();
            this.dataTable = new System.Data.DataTable();
            System.Data.DataColumn dataColumn1 = new System.Data.DataColumn();
            System.Data.DataColumn dataColumn3 = new System.Data.DataColumn();
            System.Data.DataColumn dataColumn4 = new System.Data.DataColumn();
            System.Data.DataColumn dataColumnCRC = new System.Data.DataColumn();
            this.dataColumn2 = new System.Data.DataColumn();
            this.tbVersion = new System.Windows.Forms.TextBox();
            this.contextMenuStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataSet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataTable)).BeginInit();
            this.SuspendLayout();
            // 
            // dataColumn1
            // 
            dataColumn1.Caption = "Заводской номер";
            dataColumn1.ColumnName = "Number";
            dataColumn1.ReadOnly = true;
            // 
            // dataColumn3
            // 
            dataColumn3.Caption = "Пользовательские данные";
            dataColumn3.ColumnName = "UserData";
            dataColumn3.ReadOnly = true;

            dataColumn4.Caption = "Дата изменения";
            dataColumn4.ColumnName = "DateTime";
            dataColumnCRC.Caption = "Контроль";
            dataColumnCRC.ColumnName = "CRC";
            // 
            // tbNumber
            // 
            this.tbNumber.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            this.tbNumber.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tbNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tbNumber.Location = new System.Drawing.Point(106, 29);
            this.tbNumber.Name = "tbNumber";
            this.tbNumber.ReadOnly = true;
            this.tbNumber.ShortcutsEnabled = false;
            this.tbNumber.Size = new System.Drawing.Size(53, 20);
            this.tbNumber.TabIndex = 0;
            this.tbNumber.TextAlign = HorizontalAlignment.Center;
            // 
            // labelNumber
            // 
            this.labelNumber.AutoSize = true;
            this.labelNumber.Location = new System.Drawing.Point(3, 32);
            this.labelNumber.Name = "labelNumber";
            this.labelNumber.Size = new System.Drawing.Size(97, 13);
            this.labelNumber.TabIndex = 1;
            this.labelNumber.Text = "Заводской номер";
            // 
            // labelUser
            // 
            this.labelUser.AutoSize = true;
            this.labelUser.Location = new System.Drawing.Point(3, 63);
            this.labelUser.Name = "labelUser";
            this.labelUser.Size = new System.Drawing.Size(122, 13);
            this.labelUser.TabIndex = 2;
            this.labelUser.Text = "Данные пользователя";
            // 
            // tbUser
            // 
            this.tbUser.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) 
                        | AnchorStyles.Left) | AnchorStyles.Right)));
            this.tbUser.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tbUser.ContextMenuStrip = this.contextMenuStrip;
            this.tbUser.Location = new System.Drawing.Point(6, 79);
            this.tbUser.MaxLength = 48;
            this.tbUser.Multiline = true;
            this.tbUser.Name = "tbUser";
            this.tbUser.ReadOnly = true;
            this.tbUser.ShortcutsEnabled = false;
            this.tbUser.Size = new System.Drawing.Size(153, 65);
            this.tbUser.TabIndex = 3;
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.Items.AddRange(new ToolStripItem[] {
            this.changeToolStripMenuItem});
            this.contextMenuStrip.Name = "contextMenuStrip";
            this.contextMenuStrip.Size = new System.Drawing.Size(127, 26);
            // 
            // changeToolStripMenuItem
            // 
            this.changeToolStripMenuItem.Name = "changeToolStripMenuItem";
            this.changeToolStripMenuItem.Size = new System.Drawing.Size(126, 22);
            this.changeToolStripMenuItem.Text = "изменить";
            this.changeToolStripMenuItem.Click += new System.EventHandler(this.changeToolStripMenuItem_Click);
            // 
            // labelTime
            // 
            this.labelTime.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.labelTime.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.labelTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelTime.ForeColor = System.Drawing.Color.Green;
            this.labelTime.Location = new System.Drawing.Point(31, 147);
            this.labelTime.Name = "labelTime";
            this.labelTime.Size = new System.Drawing.Size(125, 21);
            this.labelTime.TabIndex = 4;
            this.labelTime.Text = "19-05-2015 15:21:09";
            this.labelTime.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelTime.Visible = false;
            // 
            // dataSet
            // 
            this.dataSet.DataSetName = "IdntDataSet";
            this.dataSet.Tables.AddRange(new DataTable[] {
            this.dataTable});
            // 
            // dataTable
            // 
            this.dataTable.Columns.AddRange(new DataColumn[] {
            dataColumn1,
            dataColumn3,
            dataColumn4,
            dataColumnCRC,
            this.dataColumn2});
            this.dataTable.TableName = "TableIdnt";
            // 
            // dataColumn2
            // 
            this.dataColumn2.Caption = "Версия";
            this.dataColumn2.ColumnName = "Version";
            // 
            // tbVersion
            // 
            this.tbVersion.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            this.tbVersion.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tbVersion.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tbVersion.Location = new System.Drawing.Point(6, 3);
            this.tbVersion.Name = "tbVersion";
            this.tbVersion.ReadOnly = true;
            this.tbVersion.ShortcutsEnabled = false;
            this.tbVersion.Size = new System.Drawing.Size(153, 20);
            this.tbVersion.TabIndex = 0;
            this.tbVersion.Text = "версия";
            this.tbVersion.TextAlign = HorizontalAlignment.Center;
            // 
            // IdntControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.Controls.Add(this.labelTime);
            this.Controls.Add(this.tbVersion);
            this.Controls.Add(this.tbUser);
            this.Controls.Add(this.tbNumber);
            this.Controls.Add(this.labelUser);
            this.Controls.Add(this.labelNumber);
            this.Name = "IdntControl";
            this.Size = new System.Drawing.Size(162, 168);
            this.contextMenuStrip.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataSet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataTable)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        public IdntControl() {
            InitializeComponent();
            InitDataTable();
        }
        #region Методы
        /// <summary>
        /// Columns are filled by index in the order Number, UserData, DateTime, CRC, Version.
        /// Version takes the designer placeholder text until SetVersion runs.
        /// </summary>
        private void InitDataTable() {
            this.dataTable.Clear();
            DataRow row = this.dataTable.NewRow();
            row[0] = "";
            row[1] = "";
            row[2] = "";
            row[3] = "Нет";
            row[4] = this.tbVersion.Text;
            this.dataTable.Rows.Add(row);
        }
        /// <summary>
        /// Decodes the first 32 bytes as code page 1251. Any zero padding stays in the text as NUL
        /// characters.
        /// </summary>
        internal void SetVersion(byte[] bbb) {
            System.Text.Encoding cp1251 = System.Text.Encoding.GetEncoding(1251);
            tbVersion.Text = cp1251.GetString(bbb, 0, 32);
        }


        /// <summary>
        /// Reads bytes 2–7 as the serial number, bytes 8–55 as the user text and bytes 56–59 as a
        /// little-endian time. The CRC is checked over the whole array.
        /// </summary>
        internal void SetFromBytes(byte[] bbb) {
            var sb = new StringBuilder();
            this.dataTable.Clear();
            DataRow row = this.dataTable.NewRow();
            // серийный номер 6 байт
            for (int i = 2; i < 8; i++) {
                // Each byte is cast straight to a char, so values of 128 and above become Latin-1
                // code points, not code page 1251 letters.
                sb.Append((char)bbb[i]);
            }
            tbNumber.Text = sb.ToString();
            row[0] = sb.ToString();
            sb.Length = 0;

            // данные пользователя 48 байт
            System.Text.Encoding cp1251 = System.Text.Encoding.GetEncoding(1251);
            sb.Append(cp1251.GetString(bbb, 8, 48));
            tbUser.Text = sb.ToString();
            row[1] = sb.ToString();

            uint time = Utils.u32_from_bytes_le(bbb, 56);
            sb.Length = 0;

            sb.Append(Utils.StringFromTime(time));
            row["DateTime"] = sb.ToString();
            labelTime.Text = sb.ToString();

            // Zero over the whole buffer means pass: green text and "Да". Otherwise the text is
            // Tomato and the value is "Нет".
            if (Utils.generate_Crc32(bbb, bbb.Length) == 0) {
                labelTime.ForeColor = System.Drawing.Color.Green;
                row["CRC"] = "Да";
            } else {
                labelTime.ForeColor = System.Drawing.Color.Tomato;
                row["CRC"] = "Нет";
            }

            row["Version"] = this.tbVersion.Text;
            labelTime.Visible = true;
            try {
                this.dataTable.Rows.Add(row);
            }
            catch (Exception ex) {
                MessageBox.Show(ex.Message, "ошибка загрузки данных");
            }
        }



        internal DataTable GetTable() {
            return this.dataTable.Copy();
        }

        /// <summary>
        /// Reads only dt.Rows[0]: the first two columns by index and the rest by name. Every cell
        /// is cast to string, so a DBNull cell throws.
        /// </summary>
        internal void SetTable(DataTable dt) {
            this.dataTable.Clear();
            DataRow row = this.dataTable.NewRow();
            DataRow rowIn = dt.Rows[0];
            row[0] = rowIn[0];
            tbNumber.Text = (string)rowIn[0];
            row[1] = rowIn[1];
            tbUser.Text = (string)rowIn[1];
            row["DateTime"] = rowIn["DateTime"];
            labelTime.Text = (string)rowIn["DateTime"];
            row["CRC"] = rowIn["CRC"];
            labelTime.ForeColor = ((string)rowIn["CRC"] == "Да") ? Color.Green : Color.Tomato;
            labelTime.Visible = true;

            row["Version"] = rowIn["Version"];
            tbVersion.Text = (string)rowIn["Version"];

            try {
                this.dataTable.Rows.Add(row);
            }
            catch (Exception ex) {
                MessageBox.Show(ex.Message, "ошибка загрузки данных");
            }
        }



        internal string Get_Number() {
            return this.tbNumber.Text;
        }
        #endregion

        private void changeToolStripMenuItem_Click(object sender, EventArgs e) {
            var fuser = new FormUserIdnt();
            fuser.tbUser.Text = tbUser.Text;
            // Cancel sends nothing.
            if (DialogResult.OK == fuser.ShowDialog()) {
                byte[] userData = new byte[48];
                System.Text.Encoding cp1251 = System.Text.Encoding.GetEncoding(1251);
                // Code page 1251 uses one byte per character, so up to 48 characters fit and the
                // unused bytes stay zero. Longer text makes Array.Copy throw.
                byte[] bytes = cp1251.GetBytes(fuser.tbUser.Text);
                Array.Copy(bytes, 0, userData, 0, bytes.Length);
                // изменить параметр
                FormDU01 parent = (FormDU01)this.ParentForm;
                parent.ChangeParam(260, userData);
            }
            fuser.Dispose();
        }
    }
}
