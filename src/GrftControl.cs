/*
 * Decodes a 32-byte six-point graph block into two rows of read-only boxes: tнв and the graph's
 * temperature for each point. It also fills a label with the change time, colored by the CRC
 * check. The same texts are kept as the single row of a DataTable, so GetTable and SetTable can
 * save and restore the view. SetFromBytes and SetTable clear the table first, so it holds at most
 * one row. Two instances can tell their tables apart by TableName.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace TTR01D_U01
{
  /// <summary>
  /// Shows a six-point graph (the temperature graph or the limit graph) as the single row of its
  /// table; TableName tells the two apart in one DataSet.
  /// </summary>
  public class GrftControl : UserControl
  {
    /// <summary>
    /// Point i has tнв at byte 4i and the graph's temperature at 4i+2 (signed 1/128 °C); the
    /// change time at 24, the CRC at 28.
    /// </summary>
    internal static readonly int SIZEGRFTBYTES = 32;

    /// <summary>
    /// Six points give twelve temperature columns (tnv1..tnv6, t1..t6), followed by DateTime and
    /// CRC.
    /// </summary>
    private const int N_POINTS = 6;

    private IContainer components;
    private DataTable dataTable;
    private Label lbTnv;
    private Label lbT;
    private Label labelTime;
    private TextBox[] tbTnv;
    private TextBox[] tbT;

    public GrftControl()
    {
      InitializeComponent();
      InitDataTable();
    }

    public string TableName
    {
      get { return dataTable.TableName; }
      set { dataTable.TableName = value; }
    }

    private void InitDataTable()
    {
      dataTable.Clear();
      DataRow dr = dataTable.NewRow();
      // 2 * 6 + 1 = 13 columns take an empty string: the twelve temperatures and DateTime. CRC,
      // the fourteenth, starts as "Нет".
      for (int i = 0; i < 2 * N_POINTS + 1; i++)
      {
        dr[i] = "";
      }
      dr["CRC"] = "Нет";
      dataTable.Rows.Add(dr);
    }

    internal void SetFromBytes(byte[] bbb)
    {
      dataTable.Clear();
      DataRow dr = dataTable.NewRow();
      for (int i = 0; i < N_POINTS; i++)
      {
        // Point i is read at bytes 4i and 4i+2. Example: bytes 0x00 0xF6 give -2560, which is
        // shown as "-20.0" (-2560 / 128). Unlike CurrControl, no error marker is shown.
        tbTnv[i].Text = string.Format("{0:F1}", Utils.i16_from_bytes_le(bbb, 4 * i) / 128.0);
        tbT[i].Text = string.Format("{0:F1}", Utils.i16_from_bytes_le(bbb, 4 * i + 2) / 128.0);
        dr["tnv" + (i + 1)] = tbTnv[i].Text;
        dr["t" + (i + 1)] = tbT[i].Text;
      }
      // The change time is the unsigned 32-bit value in bytes 24 to 27.
      labelTime.Text = Utils.StringFromTime(Utils.u32_from_bytes_le(bbb, 24));
      dr["DateTime"] = labelTime.Text;
      //
      if (Utils.generate_Crc32(bbb, bbb.Length) == 0)
      {
        labelTime.ForeColor = Color.Green;
        dr["CRC"] = "Да";
      }
      else
      {
        labelTime.ForeColor = Color.Tomato;
        dr["CRC"] = "Нет";
      }
      // The label stays hidden until the first block or saved table arrives.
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

    internal DataTable GetTable()
    {
      return dataTable.Copy();
    }

    internal void SetTable(DataTable dt)
    {
      dataTable.Clear();
      DataRow dr = dataTable.NewRow();
      // Needs a row 0 whose fourteen columns all hold strings, because the casts below throw for
      // any other type.
      DataRow sourceRow = dt.Rows[0];
      for (int i = 0; i < N_POINTS; i++)
      {
        dr["tnv" + (i + 1)] = sourceRow["tnv" + (i + 1)];
        tbTnv[i].Text = (string)sourceRow["tnv" + (i + 1)];
        dr["t" + (i + 1)] = sourceRow["t" + (i + 1)];
        tbT[i].Text = (string)sourceRow["t" + (i + 1)];
      }
      dr["DateTime"] = sourceRow["DateTime"];
      labelTime.Text = (string)sourceRow["DateTime"];
      dr["CRC"] = sourceRow["CRC"];
      // The color comes back from the saved text. Only "Да" gives green; any other value gives
      // Tomato.
      labelTime.ForeColor = ((string)sourceRow["CRC"] == "Да") ? Color.Green : Color.Tomato;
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

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.dataTable = new System.Data.DataTable();
      this.lbTnv = new System.Windows.Forms.Label();
      this.lbT = new System.Windows.Forms.Label();
      this.labelTime = new System.Windows.Forms.Label();
      this.tbTnv = new TextBox[N_POINTS];
      this.tbT = new TextBox[N_POINTS];
      ((System.ComponentModel.ISupportInitialize)(this.dataTable)).BeginInit();
      this.SuspendLayout();
      // 
      // lbTnv
      // 
      this.lbTnv.Location = new System.Drawing.Point(3, 12);
      this.lbTnv.Name = "lbTnv";
      this.lbTnv.Size = new System.Drawing.Size(55, 13);
      this.lbTnv.Text = "tнв, °С";
      // 
      // lbT
      // 
      this.lbT.Location = new System.Drawing.Point(3, 38);
      this.lbT.Name = "lbT";
      this.lbT.Size = new System.Drawing.Size(55, 13);
      this.lbT.Text = "t, °С";
      // 
      // tbTnv, tbT: one column per point
      // 
      for (int i = 0; i < N_POINTS; i++)
      {
        this.tbTnv[i] = NewBox(60 + 50 * i, 9);
        this.tbT[i] = NewBox(60 + 50 * i, 35);
      }
      // 
      // labelTime
      // 
      this.labelTime.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
      this.labelTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
      this.labelTime.ForeColor = System.Drawing.Color.Green;
      this.labelTime.Location = new System.Drawing.Point(240, 64);
      this.labelTime.Name = "labelTime";
      this.labelTime.Size = new System.Drawing.Size(125, 21);
      this.labelTime.Text = "19-05-2015 15:21:09";
      this.labelTime.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.labelTime.Visible = false;
      // 
      // dataTable
      // 
      for (int i = 1; i <= N_POINTS; i++) this.dataTable.Columns.Add("tnv" + i);
      for (int i = 1; i <= N_POINTS; i++) this.dataTable.Columns.Add("t" + i);
      this.dataTable.Columns.Add("DateTime");
      this.dataTable.Columns.Add("CRC");
      this.dataTable.TableName = "TableGrft";
      // 
      // GrftControl
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
      this.Controls.Add(this.lbTnv);
      this.Controls.Add(this.lbT);
      this.Controls.Add(this.labelTime);
      this.Name = "GrftControl";
      this.Size = new System.Drawing.Size(369, 87);
      ((System.ComponentModel.ISupportInitialize)(this.dataTable)).EndInit();
      this.ResumeLayout(false);
    }

    /// <summary>
    /// Each box adds itself to Controls. Boxes are 46 wide on a 50 step, so point i sits at x = 60
    /// + 50i, and the sixth one starts at 310.
    /// </summary>
    private TextBox NewBox(int x, int y)
    {
      TextBox tb = new TextBox();
      tb.BackColor = System.Drawing.Color.WhiteSmoke;
      tb.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
      tb.Location = new System.Drawing.Point(x, y);
      tb.ReadOnly = true;
      tb.ShortcutsEnabled = false;
      tb.Size = new System.Drawing.Size(46, 20);
      tb.TextAlign = HorizontalAlignment.Center;
      this.Controls.Add(tb);
      return tb;
    }
  }
}
