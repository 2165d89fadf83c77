/*
 * Shows a week schedule as 28 read-only text boxes, each tagged with a hex byte offset into a
 * block of schedule bytes, and mirrors them into a four-row table with one column per day plus
 * date and check columns. SetFromBytes decodes a minute/hour pair at each box's offset, the time
 * stamp and a CRC check. SetTable restores the same state from a table such as one returned by
 * GetTable. A mouse press on a box stores its offset on the context menu item, and the menu
 * handler uses it to open an edit dialog and send the change through the parent form.
 */
using System;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace TTR01D_U01
{
    public partial class WeekControl : UserControl
    {
        public WeekControl()
        {
            InitializeComponent();
            // InitDataTable relies on InitializeComponent having already created the table's
            // columns.
            InitDataTable();
        }

        private void InitDataTable()
        {
            dataTable.Clear();
            DataRow[] row = new DataRow[4];
            for (int i = 0; i < 4; i++)
            {
                row[i] = dataTable.NewRow();
                // Indexes 0 to 7 cover the seven day columns and DateTime; CRC is index 8 and is
                // set separately below.
                for (int j = 0; j < 8; j++)
                {
                    row[i][j] = "";
                }
                row[i]["DateTime"] = "";
                row[i]["CRC"] = "Нет";
                dataTable.Rows.Add(row[i]);
            }
        }

        internal void SetFromBytes(byte[] bbb)
        {
            // The change item starts disabled in the designer and is enabled only once bytes have
            // been loaded.
            contextMenuStrip.Items[0].Enabled = true;

            StringBuilder sb = new StringBuilder();
            dataTable.Clear();

            DataRow[] row = new DataRow[4];
            for (int i = 0; i < 4; i++)
            {
                row[i] = dataTable.NewRow();
            }

            foreach (Control cntrl in this.Controls)
            {
                // Only the schedule text boxes carry a Tag here, so the TextBox cast holds as long
                // as no other tagged control is added.
                if (cntrl.Tag != null)
                {
                    TextBox tb = (TextBox)cntrl;
                    int bof = Convert.ToInt32(tb.Tag.ToString(), 16);
                    byte Minute = bbb[bof];
                    byte Hour = bbb[bof + 1];
                    sb.Length = 0;
                    // Values outside a valid clock time, for example an hour of 0xFF, are shown as
                    // "--".
                    if ((Hour < 24) && (Minute < 60))
                    {
                        sb.AppendFormat("{0:D2}:{1:D2}", Hour, Minute);
                    }
                    else
                    {
                        sb.Append("--");
                    }
                    tb.Text = sb.ToString();

                    // Each day spans 8 bytes, four modes of two bytes each; for example, tag 0x1A
                    // gives column 3 (Thu) and row (0x1A>>1)&3 = 1.
                    int colIndex = bof >> 3;
                    int rowIndex = (bof >> 1) & 3;
                    DataRow dr = row[rowIndex];
                    dr[colIndex] = sb.ToString();
                }
            }

            sb.Length = 0;
            // Only row 0 holds the time stamp and check result.
            UInt32 time = Utils.u32_from_bytes_le(bbb, 0x38);
            sb.Append(Utils.StringFromTime(time));
            this.labelTime.Text = sb.ToString();
            row[0]["DateTime"] = sb.ToString();
            // A zero CRC result over the whole buffer marks the data as valid.
            if (Utils.generate_Crc32(bbb, bbb.Length) == 0)
            {
                this.labelTime.ForeColor = Color.Green;
                row[0]["CRC"] = "Да";
            }
            else
            {
                this.labelTime.ForeColor = Color.Tomato;
                row[0]["CRC"] = "Нет";
            }
            this.labelTime.Visible = true;

            // Rows are added only after every cell is filled; on failure the message box is shown
            // and the table may be incomplete.
            try
            {
                for (int j = 0; j < 4; j++)
                {
                    dataTable.Rows.Add(row[j]);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "ошибка загрузки данных");
            }
        }

        internal DataTable GetTable()
        {
            // A copy is returned, so the caller's edits do not reach this control's table.
            return dataTable.Copy();
        }

        internal void SetTable(DataTable dt)
        {
            dataTable.Clear();
            DataRow[] row = new DataRow[4];
            for (int i = 0; i < 4; i++)
            {
                row[i] = dataTable.NewRow();
            }

            foreach (Control cntrl in this.Controls)
            {
                if (cntrl.Tag != null)
                {
                    TextBox tb = (TextBox)cntrl;
                    int bof = Convert.ToInt32(tb.Tag.ToString(), 16);
                    int colIndex = bof >> 3;
                    int rowIndex = (bof >> 1) & 3;
                    // dt must have the same four-row layout; a non-string cell would make the cast
                    // below throw.
                    row[rowIndex][colIndex] = dt.Rows[rowIndex][colIndex];
                    tb.Text = (string)dt.Rows[rowIndex][colIndex];
                }
            }
            row[0]["DateTime"] = dt.Rows[0]["DateTime"];
            this.labelTime.Text = (string)dt.Rows[0]["DateTime"];
            row[0]["CRC"] = dt.Rows[0]["CRC"];
            this.labelTime.ForeColor = ((string)dt.Rows[0]["CRC"] == "Да") ? Color.Green : Color.Tomato;
            this.labelTime.Visible = true;

            try
            {
                for (int j = 0; j < 4; j++)
                {
                    dataTable.Rows.Add(row[j]);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "ошибка загрузки данных");
            }
        }

        private void tbGW_MouseDown(object sender, MouseEventArgs e)
        {
            contextMenuStrip.Items[0].Tag = ((TextBox)sender).Tag;
        }

        private void changeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem tsi = sender as ToolStripMenuItem;
            // For example, offset 0x2C gives day (0x2C>>3)&7 = 5, "Сб", and mode (0x2C>>1)&3 = 2,
            // "норм 2".
            int offset = Convert.ToInt32(tsi.Tag.ToString(), 16);

            FormChangeWeek fcw = new FormChangeWeek();
            fcw.Tag = offset;
            fcw.lbParam.Text = string.Format("{0} режим {1}",
                DaysOfWeek[(offset >> 3) & 7], ModesOfWeekProg[(offset >> 1) & 3]);
            if (DialogResult.OK == fcw.ShowDialog())
            {
                byte[] bytes = new byte[2];
                bytes[1] = fcw.value_from_text_Hour();
                FormDU01 fdu01 = (FormDU01)this.ParentForm;
                // The parameter number is one per two-byte pair, so offset 0x2C maps to 0x616.
                fdu01.ChangeParam(0x600 + offset / 2, bytes);
            }
            fcw.Dispose();
        }

    }
}
