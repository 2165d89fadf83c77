/*
 * Displays one pump settings block as text fields and keeps the same values in a one-row
 * DataTable. SetFromBytes decodes raw bytes and CRC-checks them, SetTable restores a saved row,
 * and GetTable hands out a copy. Pressing the mouse on a field stores its index in the change menu
 * item's Tag. The menu then opens FormChangePump, packs the new value with a neighbouring field
 * into two bytes and passes them to the parent form's ChangeParam.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace TTR01D_U01
{
  public partial class PumpControl : UserControl
  {
    /// <summary>
    /// размер коллекции байт насосов
    /// </summary>
    internal static readonly int SIZEPUMPBYTES = 16;

    public PumpControl()
    {
      InitializeComponent();
      //
      InitDataTable();
    }

    private void InitDataTable()
    {
      // Leaves one placeholder row with CRC "Нет" so that GetTable has a row before any data
      // arrives.
      dataTable.Clear();
      DataRow dr = dataTable.NewRow();
      //
      dr["Type"]     = "";
      dr["Mode"]     = "";
      dr["AVR"]      = "";
      dr["D3"]       = "";
      dr["D4"]       = "";
      dr["DateTime"] = "";
      dr["CRC"]      = "Нет";
      dataTable.Rows.Add(dr);
    }

    /// <summary>
    /// Обновление
    /// </summary>
    /// <param name="bbb"></param>
    internal void SetFromBytes(byte[] bbb)
    {
      // The change item starts disabled and is enabled only here, once decoded data exists.
      contextMenuStrip.Items[0].Enabled = true;

      StringBuilder sb = new StringBuilder();

      dataTable.Clear();
      DataRow dr = dataTable.NewRow();

      // Byte 1 is the type and byte 0 the mode; any code outside the listed cases shows "НЕИЗВ".
      sb.Length = 0;
      //
      switch (bbb[1])
      {
        case 0: sb.Append("ВЫКЛ"); break;
        case 1: sb.Append("Н1");  break;
        case 2: sb.Append("Н2");  break;
        case 3: sb.Append("Н1-2"); break;
        case 4: sb.Append("НТ"); break;
        default: sb.Append("НЕИЗВ"); break;
      }
      tbType.Text = sb.ToString();
      dr["Type"] = sb.ToString();
      //
      sb.Length = 0;
      switch (bbb[0])
      {
        case 0:  sb.Append("СТОП");  break;
        case 1:  sb.Append("ВКЛ");   break;
        default: sb.Append("НЕИЗВ"); break;
      }
      tbMode.Text = sb.ToString();
      dr["Mode"] = sb.ToString();
      //
      sb.Length = 0;
      switch ( bbb[2] )
      {
        case 0:  sb.Append("НЕТ");   break;
        case 1:  sb.Append("ДА");    break;
        default: sb.Append("НЕИЗВ"); break;
      }
      tbAVR.Text = sb.ToString();
      dr["AVR"] = sb.ToString();
      //
      tbD3.Text = (bbb[3] == 0 ? "0" : "1");
      tbD4.Text = (bbb[4] == 0 ? "0" : "1");
      dr["D3"] = tbD3.Text;
      dr["D4"] = tbD4.Text;
      //
      uint time = Utils.u32_from_bytes_le(bbb, 8);
      labelTime.Text = Utils.StringFromTime(time);
      dr["DateTime"] = labelTime.Text;
      //
      if (Utils.generate_Crc32(bbb, bbb.Length) == 0)
      {
        // Reached only when the CRC over the whole array is zero, which marks the data valid.
        labelTime.ForeColor = Color.Green;
        dr["CRC"] = "Да";
      }
      else
      {
        labelTime.ForeColor = Color.Tomato;
        dr["CRC"] = "Нет";
      }
      labelTime.Visible = true;
      //
      try
      {
        // A failed add shows a message box; the text fields were already updated before it.
        dataTable.Rows.Add(dr);
      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.Message, "ошибка загрузки данных" );
      }
    }


    /// <summary>
    /// извлекает таблицу
    /// </summary>
    /// <returns></returns>
    internal DataTable GetTable()
    {
      // Returns a copy, so callers can keep or edit it without touching this control's row.
      return dataTable.Copy();
    }

    /// <summary>
    /// Uses only row 0 of dt, which needs the same columns with string values. The time colour
    /// follows the stored CRC text, and the change item's enabled state is left as it is.
    /// </summary>
    internal void SetTable(DataTable dt)
    {
      dataTable.Clear();
      DataRow dr = dataTable.NewRow();
      //
      DataRow sourceRow = dt.Rows[0];
      //
      dr["Type"] = sourceRow["Type"];
      tbType.Text = (string)sourceRow["Type"];
      dr["Mode"] = sourceRow["Mode"];
      tbMode.Text = (string)sourceRow["Mode"];
      dr["AVR"]  = sourceRow["AVR"];
      tbAVR.Text = (string)sourceRow["AVR"];
      dr["D3"]   = sourceRow["D3"];
      tbD3.Text = (string)sourceRow["D3"];
      dr["D4"]   = sourceRow["D4"];
      tbD4.Text = (string)sourceRow["D4"];
      dr["DateTime"] = sourceRow["DateTime"];
      labelTime.Text = (string)sourceRow["DateTime"];
      dr["CRC"] = sourceRow["CRC"];
      labelTime.ForeColor = ((string)(sourceRow["CRC"]) == "Да" ? Color.Green : Color.Tomato);
      labelTime.Visible = true;
      //
      try
      {
        dataTable.Rows.Add(dr);
      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.Message, "ошибка загрузки данных");
      }

    }

    private void tbMode_MouseDown(object sender, MouseEventArgs e)
    {
      // Tag holds the field index used by the change handler; index 1, the type field, has no
      // handler, so a type value only travels alongside a mode change.
      contextMenuStrip.Items[0].Tag = 0;
    }

    private void tbAVR_MouseDown(object sender, MouseEventArgs e)
    {
      contextMenuStrip.Items[0].Tag = 2;
    }

    private void tbD3_MouseDown(object sender, MouseEventArgs e)
    {
      contextMenuStrip.Items[0].Tag = 3;
    }

    private void tbD4_MouseDown(object sender, MouseEventArgs e)
    {
      contextMenuStrip.Items[0].Tag = 4;
    }

    private void changeToolStripMenuItem_Click(object sender, EventArgs e)
    {
      ToolStripMenuItem tsi = sender as ToolStripMenuItem;
      int ind = (int)tsi.Tag;
      //
      FormChangePump form = new FormChangePump(ind);
      switch (ind)
      {
        case 0: form.tbParam.Text = this.tbMode.Text; break;
        case 2: form.tbParam.Text = this.tbAVR.Text;  break;
        case 3: form.tbParam.Text = this.tbD3.Text;   break;
        case 4: form.tbParam.Text = this.tbD4.Text;   break;
        default: break;
      }
      //
      if (DialogResult.OK == form.ShowDialog())
      {
        // Each pair fills one 16-bit register: new mode with current type, new AVR with current
        // D3, current AVR with new D3, and new D4 with 0.
        byte[] bbb = new byte[2];
        //
        switch (ind)
        {
          case 0:
            bbb[0] = (byte)form.value_from_text_Mode();
            bbb[1] = (byte)form.value_from_text_Type(this.tbType.Text);
            break;

          case 2:
            bbb[0] = (byte)form.value_from_index_AVR();
            bbb[1] = (byte)form.value_from_text_D3(this.tbD3.Text);
            break;

          case 3:
            bbb[0] = (byte)form.value_from_text_AVR(this.tbAVR.Text);
            bbb[1] = (byte)form.value_from_index_D3();
            break;

          case 4:
            bbb[0] = (byte)form.value_from_index_D4();
            bbb[1] = 0;
            break;
          default:
            break;
        }
        FormDU01 form1 = (FormDU01)this.ParentForm;
        // ind / 2 maps mode to 1280, AVR and D3 both to 1281, and D4 to 1282; the parent form must
        // be a FormDU01.
        form1.ChangeParam(
          1280 + ind / 2, //отрабатываемые "по 2 байта".  
          bbb
          );

      }
      // Needed because a form shown with ShowDialog is not disposed when it closes.
      form.Dispose();
    }

  }
}
