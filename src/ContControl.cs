/*
 * Shows one raw configuration block of a control loop in a user control and lets the user ask for
 * changes to single fields. SetFromBytes decodes the bytes into read-only text boxes and,
 * alongside them, into a one-row DataTable. GetTable hands out a copy of that row, and SetTable
 * puts a saved row back into both the table and the boxes. Right-clicking a box first runs its
 * MouseDown handler, which stores the field's byte offset in the Tag of the one shared menu item.
 * The menu click then opens FormChangeCont, encodes the accepted value into two bytes and passes
 * them to the parent FormDU01.
 */
namespace TTR01D_U01
{
	using System;
	using System.Windows.Forms;
	using System.Text;
    using System.Data;
    using System.Drawing;
    
/// <summary>
/// The boxes are read-only and the change command does not write into them; a new value becomes
/// visible only after new bytes or a table are loaded again.
/// </summary>
public class ContControl: UserControl 
{
    static internal readonly int SIZECONTBYTES = 32;

    /// <summary>
    /// Limits and step for the lower alarm threshold, in the raw units that SetFromBytes divides by
    /// 128: 1280 is 10.0 °C, 8960 is 70.0 and the step of 128 is 1.0.
    /// </summary>
    internal const short      tALOW_MIN = 1280;
    internal const short      tALOW_MAX = 8960;
    internal const short      tALOW_DEF = 0;
    /// <summary>
    /// A raw value equal to the OFF constant is shown as ВЫКЛ instead of a temperature.
    /// </summary>
    internal const short      tALOW_OFF = 0;
    internal const short      tALOW_STP = 128;

    /// <summary>
    /// Upper alarm threshold in the same units: 2560 is 20.0 °C and 15360 is 120.0.
    /// </summary>
    internal const short      tAHIGH_MIN = 2560;
    internal const short      tAHIGH_MAX = 15360;
    internal const short      tAHIGH_DEF = 0;
    internal const short      tAHIGH_OFF = 0;
    internal const short      tAHIGH_STP = 128;

    internal const short      tBLOW_MIN = 1280;
    internal const short      tBLOW_MAX = 8960;
    internal const short      tBLOW_DEF = 0;
    internal const short      tBLOW_OFF = 0; 
    /// <summary>
    /// A code, not a temperature: SetFromBytes tests for it before scaling and shows ГРАФ instead
    /// of 160.0.
    /// </summary>
    internal const short      tBLOW_GRF = 20480;
    internal const short      tBLOW_STP = 128;
            
    internal const short      tBHIGH_MIN = 2560;
    internal const short      tBHIGH_MAX= 15360;
    internal const short      tBHIGH_DEF = 0;
    internal const short      tBHIGH_OFF = 0;
    internal const short      tBHIGH_STP = 128;
    internal const short      tBHIGH_GRF = 20480;

    /// <summary>
    /// Owns the context menu, so Dispose frees it together with the control.
    /// </summary>
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Label label1;
	private System.Windows.Forms.TextBox tbType;
	private System.Windows.Forms.TextBox tbMode;
	private System.Windows.Forms.Label label2;
	private System.Windows.Forms.TextBox tbKupr;
	private System.Windows.Forms.Label lbKupr;
	private System.Windows.Forms.Label lbTopr;
	private System.Windows.Forms.TextBox tbTopr;
	private System.Windows.Forms.Label label5;
	private System.Windows.Forms.TextBox tbThod;
	private System.Windows.Forms.TextBox tbTimp;
	private System.Windows.Forms.Label label6;
	private System.Windows.Forms.Label lbtnorm;
	private System.Windows.Forms.TextBox tbtnorm;
	private System.Windows.Forms.Label lbtnize;
	private System.Windows.Forms.TextBox tbtnize;
	private System.Windows.Forms.Label lbtalow;
	private System.Windows.Forms.TextBox tbtAlow;
	private System.Windows.Forms.Label labelTime;
	/// <summary>
	/// The table's single row mirrors the boxes as strings under the column names set in
	/// InitializeComponent.
	/// </summary>
	private System.Data.DataSet dataSet;
	private System.Data.DataTable dataTable;
    /// <summary>
    /// Shared by every editable box; its one item is the change command, whose Tag carries the
    /// offset of the field last clicked.
    /// </summary>
    private ContextMenuStrip contextMenuStrip;
    private ToolStripMenuItem changeToolStripMenuItem;
    private Label label3;
    private TextBox tbtAhigh;
    private Label label4;
    private TextBox tbtBlow;
    private Label label7;
    private TextBox tbtBhigh;
    /// <summary>
    /// The fourteenth column and the only one kept as a field; the loop count in InitDataTable
    /// depends on all 14 columns.
    /// </summary>
    private DataColumn coltBhigh;
    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      if( disposing && (components != null) )
      {
        components.Dispose();
      }
      base.Dispose( disposing );
    }
    
    /// <summary>
    /// Required method for Designer support 
    /// </summary>
    private void InitializeComponent()
    {
            this.components = new System.ComponentModel.Container();
            System.Data.DataColumn dataColumn1 = new DataColumn();
            System.Data.DataColumn dataColumn2 = new DataColumn();
            System.Data.DataColumn dataColumn3 = new DataColumn();
            System.Data.DataColumn dataColumn4 = new DataColumn();
            System.Data.DataColumn dataColumn5 = new DataColumn();
            System.Data.DataColumn dataColumn6 = new DataColumn();
            System.Data.DataColumn dataColumn7 = new DataColumn();
            System.Data.DataColumn dataColumn8 = new DataColumn();
            System.Data.DataColumn dataColumn9 = new DataColumn();
            System.Data.DataColumn dataColumn10 = new DataColumn();
            System.Data.DataColumn dataColumn11 = new DataColumn();
            System.Data.DataColumn dataColumn12 = new DataColumn();
            System.Data.DataColumn dataColumn13 = new DataColumn();
            this.label1 = new System.Windows.Forms.Label();
            this.tbType = new System.Windows.Forms.TextBox();
            this.tbMode = new System.Windows.Forms.TextBox();
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.changeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.label2 = new System.Windows.Forms.Label();
            this.tbKupr = new System.Windows.Forms.TextBox();
            this.lbKupr = new System.Windows.Forms.Label();
            this.lbTopr = new System.Windows.Forms.Label();
            this.tbTopr = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.tbThod = new System.Windows.Forms.TextBox();
            this.tbTimp = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.lbtnorm = new System.Windows.Forms.Label();
            this.tbtnorm = new System.Windows.Forms.TextBox();
            this.lbtnize = new System.Windows.Forms.Label();
            this.tbtnize = new System.Windows.Forms.TextBox();
            this.lbtalow = new System.Windows.Forms.Label();
            this.tbtAlow = new System.Windows.Forms.TextBox();
            this.labelTime = new System.Windows.Forms.Label();
            this.dataSet = new System.Data.DataSet();
            this.dataTable = new System.Data.DataTable();
            this.label3 = new System.Windows.Forms.Label();
            this.tbtAhigh = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.tbtBlow = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.tbtBhigh = new System.Windows.Forms.TextBox();
            this.coltBhigh = new System.Data.DataColumn();
            this.contextMenuStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataSet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataTable)).BeginInit();
            this.SuspendLayout();
            // 
            // dataColumn1
            // 
            dataColumn1.Caption = "Тип контура";
            dataColumn1.ColumnName = "Type";
            // 
            // dataColumn2
            // 
            dataColumn2.Caption = "Режим работы контура";
            dataColumn2.ColumnName = "Mode";
            // 
            // dataColumn3
            // 
            dataColumn3.Caption = "Коэфф. управления";
            dataColumn3.ColumnName = "Kupr";
            // 
            // dataColumn4
            // 
            dataColumn4.Caption = "Темп опроса";
            dataColumn4.ColumnName = "Topr";
            // 
            // dataColumn5
            // 
            dataColumn5.Caption = "Время полного хода";
            dataColumn5.ColumnName = "Thod";
            // 
            // dataColumn6
            // 
            dataColumn6.Caption = "Минимальное воздействие";
            dataColumn6.ColumnName = "Timp";
            // 
            // dataColumn7
            // 
            dataColumn7.Caption = "Нормальная температура";
            dataColumn7.ColumnName = "tnorm";
            // 
            // dataColumn8
            // 
            dataColumn8.Caption = "Температура понижения";
            dataColumn8.ColumnName = "tnize";
            // 
            // dataColumn9
            // 
            dataColumn9.Caption = "Порог аварии снизу";
            dataColumn9.ColumnName = "tAlow";
            // 
            // dataColumn10
            // 
            dataColumn10.Caption = "Дата изменения";
            dataColumn10.ColumnName = "DateTime";
            // 
            // dataColumn11
            // 
            dataColumn11.Caption = "Контроль";
            dataColumn11.ColumnName = "CRC";
            // 
            // dataColumn12
            // 
            dataColumn12.Caption = "Порог аварии сверху";
            dataColumn12.ColumnName = "tAhigh";
            // 
            // dataColumn13
            // 
            dataColumn13.Caption = "Порог ограничения снизу";
            dataColumn13.ColumnName = "tBlow";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(7, 11);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(26, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Тип";
            // 
            // tbType
            // 
            this.tbType.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tbType.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tbType.Location = new System.Drawing.Point(39, 8);
            this.tbType.MaxLength = 32;
            this.tbType.Name = "tbType";
            this.tbType.ReadOnly = true;
            this.tbType.ShortcutsEnabled = false;
            this.tbType.Size = new System.Drawing.Size(54, 20);
            this.tbType.TabIndex = 1;
            this.tbType.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // tbMode
            // 
            this.tbMode.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tbMode.ContextMenuStrip = this.contextMenuStrip;
            this.tbMode.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tbMode.Location = new System.Drawing.Point(172, 8);
            this.tbMode.MaxLength = 32;
            this.tbMode.Name = "tbMode";
            this.tbMode.ReadOnly = true;
            this.tbMode.ShortcutsEnabled = false;
            this.tbMode.Size = new System.Drawing.Size(55, 20);
            this.tbMode.TabIndex = 1;
            this.tbMode.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tbMode.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tbMode_MouseDown);
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.changeToolStripMenuItem});
            this.contextMenuStrip.Name = "contextMenuStrip";
            this.contextMenuStrip.Size = new System.Drawing.Size(127, 26);
            // 
            // changeToolStripMenuItem
            // 
            this.changeToolStripMenuItem.Enabled = false;
            this.changeToolStripMenuItem.Name = "changeToolStripMenuItem";
            this.changeToolStripMenuItem.Size = new System.Drawing.Size(126, 22);
            this.changeToolStripMenuItem.Text = "изменить";
            this.changeToolStripMenuItem.Click += new System.EventHandler(this.changeToolStripMenuItem_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(128, 11);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(42, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "Режим";
            // 
            // tbKupr
            // 
            this.tbKupr.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tbKupr.ContextMenuStrip = this.contextMenuStrip;
            this.tbKupr.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tbKupr.Location = new System.Drawing.Point(67, 49);
            this.tbKupr.MaxLength = 32;
            this.tbKupr.Name = "tbKupr";
            this.tbKupr.ReadOnly = true;
            this.tbKupr.ShortcutsEnabled = false;
            this.tbKupr.Size = new System.Drawing.Size(54, 20);
            this.tbKupr.TabIndex = 1;
            this.tbKupr.Tag = "0x02";
            this.tbKupr.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tbKupr.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tbKupr_MouseDown);
            // 
            // lbKupr
            // 
            this.lbKupr.Location = new System.Drawing.Point(1, 52);
            this.lbKupr.Name = "lbKupr";
            this.lbKupr.Size = new System.Drawing.Size(65, 13);
            this.lbKupr.TabIndex = 0;
            this.lbKupr.Text = "Купр, с/°С";
            this.lbKupr.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbTopr
            // 
            this.lbTopr.Location = new System.Drawing.Point(118, 53);
            this.lbTopr.Name = "lbTopr";
            this.lbTopr.Size = new System.Drawing.Size(52, 13);
            this.lbTopr.TabIndex = 0;
            this.lbTopr.Text = "Топр, c";
            this.lbTopr.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbTopr
            // 
            this.tbTopr.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tbTopr.ContextMenuStrip = this.contextMenuStrip;
            this.tbTopr.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tbTopr.Location = new System.Drawing.Point(172, 49);
            this.tbTopr.MaxLength = 32;
            this.tbTopr.Name = "tbTopr";
            this.tbTopr.ReadOnly = true;
            this.tbTopr.ShortcutsEnabled = false;
            this.tbTopr.Size = new System.Drawing.Size(55, 20);
            this.tbTopr.TabIndex = 1;
            this.tbTopr.Tag = "0x04";
            this.tbTopr.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tbTopr.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tbTopr_MouseDown);
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(117, 78);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(53, 13);
            this.label5.TabIndex = 0;
            this.label5.Text = "Тход, c";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbThod
            // 
            this.tbThod.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tbThod.ContextMenuStrip = this.contextMenuStrip;
            this.tbThod.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tbThod.Location = new System.Drawing.Point(172, 75);
            this.tbThod.MaxLength = 32;
            this.tbThod.Name = "tbThod";
            this.tbThod.ReadOnly = true;
            this.tbThod.ShortcutsEnabled = false;
            this.tbThod.Size = new System.Drawing.Size(55, 20);
            this.tbThod.TabIndex = 1;
            this.tbThod.Tag = "0x06";
            this.tbThod.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tbThod.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tbThod_MouseDown);
            // 
            // tbTimp
            // 
            this.tbTimp.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tbTimp.ContextMenuStrip = this.contextMenuStrip;
            this.tbTimp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tbTimp.Location = new System.Drawing.Point(172, 101);
            this.tbTimp.MaxLength = 32;
            this.tbTimp.Name = "tbTimp";
            this.tbTimp.ReadOnly = true;
            this.tbTimp.ShortcutsEnabled = false;
            this.tbTimp.Size = new System.Drawing.Size(55, 20);
            this.tbTimp.TabIndex = 1;
            this.tbTimp.Tag = "0x08";
            this.tbTimp.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tbTimp.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tbTimp_MouseDown);
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(120, 104);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(50, 13);
            this.label6.TabIndex = 0;
            this.label6.Text = "Тимп, c";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbtnorm
            // 
            this.lbtnorm.Location = new System.Drawing.Point(7, 78);
            this.lbtnorm.Name = "lbtnorm";
            this.lbtnorm.Size = new System.Drawing.Size(59, 13);
            this.lbtnorm.TabIndex = 0;
            this.lbtnorm.Text = "tнорм, °С";
            this.lbtnorm.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbtnorm
            // 
            this.tbtnorm.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tbtnorm.ContextMenuStrip = this.contextMenuStrip;
            this.tbtnorm.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tbtnorm.Location = new System.Drawing.Point(67, 75);
            this.tbtnorm.MaxLength = 32;
            this.tbtnorm.Name = "tbtnorm";
            this.tbtnorm.ReadOnly = true;
            this.tbtnorm.ShortcutsEnabled = false;
            this.tbtnorm.Size = new System.Drawing.Size(54, 20);
            this.tbtnorm.TabIndex = 1;
            this.tbtnorm.Tag = "0x0A";
            this.tbtnorm.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tbtnorm.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tbtnorm_MouseDown);
            // 
            // lbtnize
            // 
            this.lbtnize.Location = new System.Drawing.Point(7, 104);
            this.lbtnize.Name = "lbtnize";
            this.lbtnize.Size = new System.Drawing.Size(59, 13);
            this.lbtnize.TabIndex = 0;
            this.lbtnize.Text = "tниже, °С";
            this.lbtnize.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbtnize
            // 
            this.tbtnize.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tbtnize.ContextMenuStrip = this.contextMenuStrip;
            this.tbtnize.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tbtnize.Location = new System.Drawing.Point(67, 101);
            this.tbtnize.MaxLength = 32;
            this.tbtnize.Name = "tbtnize";
            this.tbtnize.ReadOnly = true;
            this.tbtnize.ShortcutsEnabled = false;
            this.tbtnize.Size = new System.Drawing.Size(54, 20);
            this.tbtnize.TabIndex = 1;
            this.tbtnize.Tag = "0x0C";
            this.tbtnize.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tbtnize.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tbtnize_MouseDown);
            // 
            // lbtalow
            // 
            this.lbtalow.AutoSize = true;
            this.lbtalow.Location = new System.Drawing.Point(243, 53);
            this.lbtalow.Name = "lbtalow";
            this.lbtalow.Size = new System.Drawing.Size(59, 13);
            this.lbtalow.TabIndex = 0;
            this.lbtalow.Text = "tанижн, °С";
            this.lbtalow.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbtAlow
            // 
            this.tbtAlow.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tbtAlow.ContextMenuStrip = this.contextMenuStrip;
            this.tbtAlow.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tbtAlow.Location = new System.Drawing.Point(305, 49);
            this.tbtAlow.MaxLength = 32;
            this.tbtAlow.Name = "tbtAlow";
            this.tbtAlow.ReadOnly = true;
            this.tbtAlow.ShortcutsEnabled = false;
            this.tbtAlow.Size = new System.Drawing.Size(54, 20);
            this.tbtAlow.TabIndex = 1;
            this.tbtAlow.Tag = "0x0E";
            this.tbtAlow.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tbtAlow.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tbtavar_MouseDown);
            // 
            // labelTime
            // 
            this.labelTime.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.labelTime.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.labelTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelTime.ForeColor = System.Drawing.Color.Green;
            this.labelTime.Location = new System.Drawing.Point(243, 163);
            this.labelTime.Name = "labelTime";
            this.labelTime.Size = new System.Drawing.Size(125, 21);
            this.labelTime.TabIndex = 5;
            this.labelTime.Text = "19-05-2015 15:21:09";
            this.labelTime.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelTime.Visible = false;
            // 
            // dataSet
            // 
            this.dataSet.DataSetName = "ContDataSet";
            this.dataSet.Tables.AddRange(new System.Data.DataTable[] {
            this.dataTable});
            // 
            // dataTable
            // 
            this.dataTable.Columns.AddRange(new System.Data.DataColumn[] {
            dataColumn1,
            dataColumn2,
            dataColumn3,
            dataColumn4,
            dataColumn5,
            dataColumn6,
            dataColumn7,
            dataColumn8,
            dataColumn9,
            dataColumn10,
            dataColumn11,
            dataColumn12,
            dataColumn13,
            this.coltBhigh});
            this.dataTable.TableName = "TableCont";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(246, 78);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(56, 13);
            this.label3.TabIndex = 0;
            this.label3.Text = "tаверх, °С";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbtAhigh
            // 
            this.tbtAhigh.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tbtAhigh.ContextMenuStrip = this.contextMenuStrip;
            this.tbtAhigh.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tbtAhigh.Location = new System.Drawing.Point(305, 75);
            this.tbtAhigh.MaxLength = 32;
            this.tbtAhigh.Name = "tbtAhigh";
            this.tbtAhigh.ReadOnly = true;
            this.tbtAhigh.ShortcutsEnabled = false;
            this.tbtAhigh.Size = new System.Drawing.Size(54, 20);
            this.tbtAhigh.TabIndex = 1;
            this.tbtAhigh.Tag = "0x10";
            this.tbtAhigh.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tbtAhigh.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tbtavar_MouseDown);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(243, 104);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(59, 13);
            this.label4.TabIndex = 0;
            this.label4.Text = "tонижн, °С";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbtBlow
            // 
            this.tbtBlow.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tbtBlow.ContextMenuStrip = this.contextMenuStrip;
            this.tbtBlow.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tbtBlow.Location = new System.Drawing.Point(305, 101);
            this.tbtBlow.MaxLength = 32;
            this.tbtBlow.Name = "tbtBlow";
            this.tbtBlow.ReadOnly = true;
            this.tbtBlow.ShortcutsEnabled = false;
            this.tbtBlow.Size = new System.Drawing.Size(54, 20);
            this.tbtBlow.TabIndex = 1;
            this.tbtBlow.Tag = "0x12";
            this.tbtBlow.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tbtBlow.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tbtavar_MouseDown);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(246, 130);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(56, 13);
            this.label7.TabIndex = 0;
            this.label7.Text = "tоверх, °С";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbtBhigh
            // 
            this.tbtBhigh.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tbtBhigh.ContextMenuStrip = this.contextMenuStrip;
            this.tbtBhigh.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tbtBhigh.Location = new System.Drawing.Point(305, 127);
            this.tbtBhigh.MaxLength = 32;
            this.tbtBhigh.Name = "tbtBhigh";
            this.tbtBhigh.ReadOnly = true;
            this.tbtBhigh.ShortcutsEnabled = false;
            this.tbtBhigh.Size = new System.Drawing.Size(54, 20);
            this.tbtBhigh.TabIndex = 1;
            this.tbtBhigh.Tag = "0x14";
            this.tbtBhigh.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tbtBhigh.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tbtavar_MouseDown);
            // 
            // coltBhigh
            // 
            this.coltBhigh.Caption = "Порог ограничения сверху";
            this.coltBhigh.ColumnName = "tBhigh";
            // 
            // ContControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.Controls.Add(this.labelTime);
            this.Controls.Add(this.tbtnize);
            this.Controls.Add(this.tbtAlow);
            this.Controls.Add(this.tbtBlow);
            this.Controls.Add(this.tbtAhigh);
            this.Controls.Add(this.tbtnorm);
            this.Controls.Add(this.tbtBhigh);
            this.Controls.Add(this.tbTimp);
            this.Controls.Add(this.lbtnize);
            this.Controls.Add(this.tbThod);
            this.Controls.Add(this.lbtnorm);
            this.Controls.Add(this.lbtalow);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.tbTopr);
            this.Controls.Add(this.tbKupr);
            this.Controls.Add(this.tbMode);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.tbType);
            this.Controls.Add(this.lbTopr);
            this.Controls.Add(this.lbKupr);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Name = "ContControl";
            this.Size = new System.Drawing.Size(371, 184);
            this.contextMenuStrip.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataSet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataTable)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

    }

    /// <summary>
    /// The placeholder row makes GetTable return one row even before any block has arrived.
    /// </summary>
    public ContControl()
	{
		InitializeComponent();
        InitDataTable();
	}

    private void InitDataTable()
    {
        dataTable.Clear();
        DataRow row = dataTable.NewRow();

        // Fills the columns by position, so this bound must match the column count, or row[i]
        // throws.
        for (int i = 0; i < 14; i++)
        {
            row[i] = "";
        }
        // Until a checked block is loaded, the row reports the CRC check as failed.
        row["CRC"] = "Нет";
        dataTable.Rows.Add(row);
    }

    /// <summary>
    /// Распарсит аргумент и выведет на экран
    /// </summary>
    internal void SetFromBytes ( byte[] bbb)
    {
        // Editing is possible only after a block has been shown; the item starts disabled.
        contextMenuStrip.Items[0].Enabled = true;

        System.Text.StringBuilder msg = new System.Text.StringBuilder();
        ushort ushortValue = 0;
        short shortValue = 0;

        // Clearing first keeps the table at one row; the new row is added only at the end.
        dataTable.Clear();
        DataRow row = dataTable.NewRow();

        //  тип движка
        msg.Length = 0;
        // Byte 1 is the loop type: 0 gives CO, 1 gives ГВ. Any other value shows as unknown, which
        // also puts Топр in seconds and hides tнорм below.
        if (bbb[1] == 0) msg.Append("CO");
        else if (bbb[1] == 1) msg.Append("ГВ");
        else msg.Append("НЕИЗВ.");
        tbType.Text = msg.ToString();
        row["Type"] = msg.ToString();

        //  режим
        msg.Length = 0;
        // Only the two low bits of byte 0 hold the mode, so the four cases cover every value and
        // the text is never empty.
        switch ((bbb[0] & 3))
        {
            case 0: msg.Append("СТОП"); break;
            case 1: msg.Append("ПРОГ"); break;
            case 2: msg.Append("НОРМ"); break;
            case 3: msg.Append("НИЖЕ"); break;
        }
        tbMode.Text = msg.ToString();
        row["Mode"] = msg.ToString();

        // Купр
        msg.Length = 0;
        // Byte 2 holds tenths: 25 becomes "2.5".
        msg.AppendFormat("{0:F1}", bbb[2] / 10.0);
        tbKupr.Text = msg.ToString();
        row["Kupr"] = msg.ToString();

        //Topr
        msg.Length = 0;
        // A 16-bit little-endian value at offset 4 in tenths of a second. Heating shows minutes,
        // so raw 3000 gives "5" мин; other types show seconds, so 3000 gives "300" сек. The label
        // unit is switched with it.
        ushortValue = Utils.u16_from_bytes_le(bbb, 4);
        if (bbb[1] == 0)
        {
            msg.AppendFormat("{0:F0}", ushortValue / 600.0);
            lbTopr.Text = "Топр, мин";
        }
        else
        {
            msg.AppendFormat("{0:F0}", ushortValue / 10.0);
            lbTopr.Text = "Топр, сек";
        }
        tbTopr.Text = msg.ToString();
        row["Topr"] = msg.ToString();

        //Thod
        msg.Length = 0;
        ushortValue = Utils.u16_from_bytes_le(bbb, 6);
        // Thod and Timp are both in tenths of a second; Thod is rounded to whole seconds and Timp
        // keeps one decimal, so raw 123 gives "12" and "12.3".
        msg.AppendFormat("{0:F0}", ushortValue / 10.0);
        tbThod.Text = msg.ToString();
        row["Thod"] = msg.ToString();
        
        //Timp
        msg.Length = 0;
        ushortValue = Utils.u16_from_bytes_le(bbb, 8);
        msg.AppendFormat("{0:F1}", ushortValue / 10.0);
        tbTimp.Text = msg.ToString();
        row["Timp"] = msg.ToString();

        //tnorm ГВС
        msg.Length = 0;
        // tнорм is decoded only for hot water, where raw 7680 gives 60.0. For other types the box
        // and label are hidden and both get an empty string.
        if (bbb[1] == 1)
        {
            lbtnorm.Visible = tbtnorm.Visible = true;
            shortValue = Utils.i16_from_bytes_le(bbb, 10);
            msg.AppendFormat("{0:F1}", shortValue / 128.0);
        }
        else
        {
            lbtnorm.Visible = tbtnorm.Visible = false;
        }
        tbtnorm.Text = msg.ToString();
        row["tnorm"] = msg.ToString();

        //tnize
        msg.Length = 0;
        // For hot water, a raw value below 1280 (10.0) is shown as ВЫКЛ; for other types every
        // value, 0 included, is shown as a number.
        shortValue = Utils.i16_from_bytes_le(bbb, 12);
        if ((bbb[1] == 1) && (shortValue < 1280)) msg.Append("ВЫКЛ");
        else msg.AppendFormat("{0:F1}", shortValue / 128.0);
        tbtnize.Text = msg.ToString();
        row["tnize"] = msg.ToString();

        //tAlow
        shortValue = Utils.i16_from_bytes_le(bbb, 14);
        // The table takes the box text, so both always hold the same string, for example "20.0"
        // for raw 2560.
        if (shortValue == tALOW_OFF) tbtAlow.Text = "ВЫКЛ";
        //как оказалось шрифт не моноширинный, из-за этого текст может наехать в соседний вывод. чтоб нормально прогнать тесты укоротим число до одного знака после запятой
        else tbtAlow.Text = string.Format("{0:F1}", shortValue / 128.0);
        row["tAlow"] = tbtAlow.Text;

        //tAhigh
        shortValue = Utils.i16_from_bytes_le(bbb, 16);
        if (shortValue == tAHIGH_OFF) tbtAhigh.Text = "ВЫКЛ";
        else tbtAhigh.Text = string.Format("{0:F1}", shortValue / 128.0);
        row["tAhigh"] = tbtAhigh.Text;

        //tBlow
        shortValue = Utils.i16_from_bytes_le(bbb, 18);
        // The lower limit has two codes, checked before scaling: 0 for off and tBLOW_GRF for ГРАФ.
        if (shortValue == tBLOW_OFF) tbtBlow.Text = "ВЫКЛ";
        else if (shortValue == tBLOW_GRF) tbtBlow.Text = "ГРАФ";
        else tbtBlow.Text = string.Format("{0:F1}", shortValue / 128.0);
        row["tBlow"] = tbtBlow.Text;

        //tBhigh
        shortValue = Utils.i16_from_bytes_le(bbb, 20);
        if (shortValue == tBHIGH_OFF) tbtBhigh.Text = "ВЫКЛ";
        else if (shortValue == tBHIGH_GRF) tbtBhigh.Text = "ГРАФ";
        else tbtBhigh.Text = string.Format("{0:F1}", shortValue / 128.0);
        row["tBhigh"] = tbtBhigh.Text;
        
        //дата
        msg.Length = 0;
        // Four bytes at offset 24 are turned into text by Utils.StringFromTime; the text goes to
        // the table and to the bottom-right label.
        uint dt = Utils.u32_from_bytes_le(bbb, 24);
        msg.Append(Utils.StringFromTime(dt));
        row["DateTime"] = msg.ToString();
        labelTime.Text = msg.ToString();

        // The CRC runs over the whole array, and only a zero result counts as passed: the label
        // turns green and the row gets "Да"; any other result gives tomato and "Нет".
        if (Utils.generate_Crc32(bbb, bbb.Length) == 0)
        {
            labelTime.ForeColor = Color.Green;
            row["CRC"] = "Да";
        }
        else
        {
            labelTime.ForeColor = Color.Tomato;
            row["CRC"] = "Нет";
        }
        labelTime.Visible = true;

        // Only adding the row is guarded; errors during decoding, such as an array too short for
        // the offsets read above, are not caught here.
        try
        {
            dataTable.Rows.Add(row);
        }
        catch (Exception e)
        {
            MessageBox.Show(e.Message, "ошибка загрузки данных");
        }

    }

    /// <summary>
    /// A copy, so callers can keep or edit it without touching the row behind the boxes.
    /// </summary>
    internal DataTable GetTable()
    {
        return dataTable.Copy();
    }

    internal void SetTable(DataTable dt)
    {
        // Expects a first row with every column holding a string. An empty table or a non-string
        // value throws, which is caught and shown in a message box. Boxes set before the failure
        // keep their new text, while the table stays empty, because the row is added only at the
        // end.
        try
        {
            dataTable.Clear(); 
            DataRow row = dataTable.NewRow();
            DataRow src = dt.Rows[0];
            row["Type"] = src["Type"];
            tbType.Text = (string)src["Type"];
            row["Mode"] = src["Mode"];
            tbMode.Text = (string)src["Mode"];
            row["Kupr"] = src["Kupr"];
            tbKupr.Text = (string)src["Kupr"];
            row["Topr"] = src["Topr"];
            tbTopr.Text = (string)src["Topr"];
            row["Thod"] = src["Thod"];
            tbThod.Text = (string)src["Thod"];
            row["Timp"] = src["Timp"];
            tbTimp.Text = (string)src["Timp"];
            row["tnorm"] = src["tnorm"];
            tbtnorm.Text = (string)src["tnorm"];
            row["tnize"] = src["tnize"];
            tbtnize.Text = (string)src["tnize"];
            // As SetFromBytes shows it: Топр in minutes for heating ("CO" in Latin letters),
            // tнорм only for hot water.
            lbTopr.Text = ((string)row[0] == "CO") ? "Топр, мин" : "Топр, сек";
            tbtnorm.Visible = lbtnorm.Visible = ((string)row[0] == "ГВ");
            row["DateTime"] = src["DateTime"];
            labelTime.Text = (string)src["DateTime"];
            labelTime.Visible = true;
            labelTime.ForeColor = Color.Green;
            row["CRC"] = src["CRC"];
            // The saved "Да" or "Нет" decides the colour, overriding the green set just above.
            labelTime.ForeColor = ((string)src["CRC"] == "Да") ? Color.Green : Color.Tomato;
            labelTime.Visible = true;
            row["tAlow"] = src["tAlow"];
            tbtAlow.Text = (string)src["tAlow"];
            row["tAhigh"] = src["tAhigh"];
            tbtAhigh.Text = (string)src["tAhigh"];
            row["tBlow"] = src["tBlow"];
            tbtBlow.Text = (string)src["tBlow"];
            row["tBhigh"] = src["tBhigh"];
            tbtBhigh.Text = (string)src["tBhigh"];
            dataTable.Rows.Add(row);
        }
        catch (Exception e)
        {
            MessageBox.Show(this,e.Message, "ошибка загрузки данных", MessageBoxButtons.OK, MessageBoxIcon.Error); 
        }
    }


    /// <summary>
    /// Expands the short mode in tbMode to its full name; empty or unknown text, as before any
    /// block is loaded, gives "----".
    /// </summary>
    internal string Get_Mode()
    {
        System.Text.StringBuilder msg = new StringBuilder();
        switch (tbMode.Text)
        {
            case "СТОП": msg.Append("ОСТАНОВЛЕН"); break; 
            case "ПРОГ": msg.Append("ПРОГРАММА"); break; 
            case "НОРМ": msg.Append("ПОСТОЯННО НОРМ"); break; 
            case "НИЖЕ": msg.Append("ПОСТОЯННО НИЖЕ"); break; 
            default: msg.Append("----"); break; 
        }
        return msg.ToString();
    }

    /// <summary>
    /// Matches the exact spellings that SetFromBytes writes; anything else, including the
    /// unknown-type text, gives "----".
    /// </summary>
    internal string Get_Type()
    {
        System.Text.StringBuilder msg = new StringBuilder();
        switch (tbType.Text)
        {
            case "CO": msg.Append("Система Отопления"); break; 
            case "ГВ": msg.Append("ГВС"); break; 
            default: msg.Append("----"); break; 
        }
        return msg.ToString();
    }

    /// <summary>
    /// MouseDown runs before the shared context menu opens, so each handler leaves its field's byte
    /// offset in the item's Tag for changeToolStripMenuItem_Click. The offsets equal the hex
    /// strings in the boxes' Tag properties.
    /// </summary>
    private void tbKupr_MouseDown(object sender, MouseEventArgs e)
    {
        tbKupr.ContextMenuStrip.Items[0].Tag = 0x02;
    }

    private void tbTopr_MouseDown(object sender, MouseEventArgs e)
    {
        tbTopr.ContextMenuStrip.Items[0].Tag = 0x04;
    }

    private void tbThod_MouseDown(object sender, MouseEventArgs e)
    {
        tbThod.ContextMenuStrip.Items[0].Tag = 0x06;
    }

    private void tbTimp_MouseDown(object sender, MouseEventArgs e)
    {
        tbTimp.ContextMenuStrip.Items[0].Tag = 0x08;
    }

    private void tbtnorm_MouseDown(object sender, MouseEventArgs e)
    {
        tbtnorm.ContextMenuStrip.Items[0].Tag = 0x0A;
    }

    /// <summary>
    /// Shared by the four threshold boxes, which supply the offset through their own Tag.
    /// Convert.ToInt32 with base 16 accepts the "0x" prefix, so "0x12" becomes 18.
    /// </summary>
    private void tbtavar_MouseDown(object sender, MouseEventArgs e)
    {
        TextBox tb = sender as TextBox;
        tb.ContextMenuStrip.Items[0].Tag = Convert.ToInt32(tb.Tag.ToString(), 16);
    }

    private void tbtnize_MouseDown(object sender, MouseEventArgs e)
    {
        tbtnize.ContextMenuStrip.Items[0].Tag = 0x0C;
    }

    /// <summary>
    /// The mode sits at offset 0, in the same 16-bit field as the type byte.
    /// </summary>
    private void tbMode_MouseDown(object sender, MouseEventArgs e)
    {
        tbMode.ContextMenuStrip.Items[0].Tag = 0x00;
    }

    private void changeToolStripMenuItem_Click(object sender, EventArgs e)
    {
        ToolStripMenuItem item = sender as ToolStripMenuItem;
        // Tag always holds a boxed int set by a MouseDown handler, so this cast unboxes it.
        int changingByte = (int)item.Tag;
        FormChangeCont fcg = new FormChangeCont(changingByte, (tbType.Text == "ГВ") ? 1 : 0);
        switch (changingByte)
        {
            // The dialog starts from the text now shown, which may be ВЫКЛ or ГРАФ rather than a
            // number.
            case 0x00: fcg.tbParam.Text = tbMode.Text; break;
            case 0x02: fcg.tbParam.Text = tbKupr.Text; break;
            case 0x04: fcg.tbParam.Text = tbTopr.Text; break;
            case 0x06: fcg.tbParam.Text = tbThod.Text; break;
            case 0x08: fcg.tbParam.Text = tbTimp.Text; break;
            case 0x0A: fcg.tbParam.Text = tbtnorm.Text; break;
            case 0x0C: fcg.tbParam.Text = tbtnize.Text; break;
            case 0x0E: fcg.tbParam.Text = tbtAlow.Text; break;
            case 0x10: fcg.tbParam.Text = tbtAhigh.Text; break;
            case 0x12: fcg.tbParam.Text = tbtBlow.Text; break;
            case 0x14: fcg.tbParam.Text = tbtBhigh.Text; break;
        }

        if (DialogResult.OK == fcg.ShowDialog())
        {
            // Each change is sent as exactly two bytes, the 16-bit field at the chosen offset.
            var bv = new byte[2];
            switch (changingByte)
            {
                case 0x00: //Mode
                    bv[0] = (byte)fcg.value_from_text_Mode();
                    // Because mode and type share this field, the type byte is rebuilt from the
                    // shown type: 1 for ГВ and 0 otherwise.
                    bv[1] = (tbType.Text == "ГВ") ? (byte)1 : (byte)0;
                    break;
                case 0x02://Kupr
                    // Kupr takes a single byte, so bv[1] stays 0.
                    bv[0] = fcg.value_from_text_Kupr();
                    break;
                case 0x04://Topr
                    Utils.u16_to_bytes_le((ushort)fcg.value_from_text_Topr(), bv, 0);
                    break;
                case 0x06:
                    Utils.u16_to_bytes_le((ushort)fcg.value_from_text_Thod(), bv, 0);
                    break;
                case 0x08:
                    Utils.u16_to_bytes_le((ushort)fcg.value_from_text_Timp(), bv, 0);
                    break;
                case 0x0A:
                    Utils.i16_to_bytes_le((short)fcg.value_from_text_tnorm(), bv, 0);
                    break;
                case 0x0C:
                    // tниже goes through the conversion that the dialog validates it with, which
                    // turns ВЫКЛ for hot water into its code.
                    Utils.i16_to_bytes_le((short)fcg.value_from_text_tnize(), bv, 0);
                    break;
                case 0x0E:
                    Utils.i16_to_bytes_le((short)fcg.value_from_text_tAlow(), bv, 0);
                    break;
                case 0x10:
                    Utils.i16_to_bytes_le((short)fcg.value_from_text_tAhigh(), bv, 0);
                    break;
                case 0x12:
                    Utils.i16_to_bytes_le((short)fcg.value_from_text_tBlow(), bv, 0);
                    break;
                case 0x14:
                    Utils.i16_to_bytes_le((short)fcg.value_from_text_tBhigh(), bv, 0);
                    break;
            }
            // The control must sit on a FormDU01, or this cast or the call below throws.
            FormDU01 f = (FormDU01)this.ParentForm;
            // Halves the even byte offset and adds 1024: tAlow at 0x0E gives 1031, and Mode at 0
            // gives 1024.
            f.ChangeParam(1024 + (changingByte / 2), bv);
        }
        // A form shown with ShowDialog is not disposed when it closes, so it is disposed here
        // after both OK and cancel.
        fcg.Dispose();
    }
}
}
