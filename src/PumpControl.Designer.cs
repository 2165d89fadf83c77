namespace TTR01D_U01
{
  partial class PumpControl
  {
    private System.ComponentModel.IContainer components = null;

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
      this.tbMode = new System.Windows.Forms.TextBox();
      this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.changeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.tbType = new System.Windows.Forms.TextBox();
      this.label2 = new System.Windows.Forms.Label();
      this.label1 = new System.Windows.Forms.Label();
      this.lbAVR = new System.Windows.Forms.Label();
      this.tbAVR = new System.Windows.Forms.TextBox();
      this.lbD3 = new System.Windows.Forms.Label();
      this.lbD4 = new System.Windows.Forms.Label();
      this.tbD3 = new System.Windows.Forms.TextBox();
      this.tbD4 = new System.Windows.Forms.TextBox();
      this.labelTime = new System.Windows.Forms.Label();
      this.dataSet = new System.Data.DataSet();
      this.dataTable = new System.Data.DataTable();
      this.dataColumnType = new System.Data.DataColumn();
      this.dataColumnMode = new System.Data.DataColumn();
      this.dataColumnAVR = new System.Data.DataColumn();
      this.dataColumnD3 = new System.Data.DataColumn();
      this.dataColumnD4 = new System.Data.DataColumn();
      this.dataColumnDateTime = new System.Data.DataColumn();
      this.dataColumnCRC = new System.Data.DataColumn();
      this.contextMenuStrip.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.dataSet)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.dataTable)).BeginInit();
      this.SuspendLayout();
      // 
      // dataColumnType
      // 
      this.dataColumnType.Caption = "Тип управления насосами";
      this.dataColumnType.ColumnName = "Type";
      // 
      // dataColumnMode
      // 
      this.dataColumnMode.Caption = "Режим работы насосов";
      this.dataColumnMode.ColumnName = "Mode";
      // 
      // dataColumnAVR
      // 
      this.dataColumnAVR.Caption = "Автоматический ввод резерва";
      this.dataColumnAVR.ColumnName = "AVR";
      // 
      // dataColumnD3
      // 
      this.dataColumnD3.Caption = "Инвертирование Д3";
      this.dataColumnD3.ColumnName = "D3";
      // 
      // dataColumnD4
      // 
      this.dataColumnD4.Caption = "Инвертирование Д4";
      this.dataColumnD4.ColumnName = "D4";
      // 
      // dataColumnDateTime
      // 
      this.dataColumnDateTime.Caption = "Дата изменения";
      this.dataColumnDateTime.ColumnName = "DateTime";
      // 
      // dataColumnCRC
      // 
      this.dataColumnCRC.Caption = "Контрольная сумма";
      this.dataColumnCRC.ColumnName = "CRC";
      // 
      // tbMode
      // 
      this.tbMode.BackColor = System.Drawing.Color.WhiteSmoke;
      this.tbMode.ContextMenuStrip = this.contextMenuStrip;
      this.tbMode.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
      this.tbMode.Location = new System.Drawing.Point(150, 8);
      this.tbMode.MaxLength = 8;
      this.tbMode.Name = "tbMode";
      this.tbMode.ReadOnly = true;
      this.tbMode.ShortcutsEnabled = false;
      this.tbMode.Size = new System.Drawing.Size(48, 20);
      this.tbMode.TabIndex = 4;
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
      // tbType
      // 
      this.tbType.BackColor = System.Drawing.Color.WhiteSmoke;
      this.tbType.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
      this.tbType.Location = new System.Drawing.Point(40, 8);
      this.tbType.MaxLength = 8;
      this.tbType.Name = "tbType";
      this.tbType.ReadOnly = true;
      this.tbType.ShortcutsEnabled = false;
      this.tbType.Size = new System.Drawing.Size(43, 20);
      this.tbType.TabIndex = 5;
      this.tbType.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
      // 
      // label2
      // 
      this.label2.AutoSize = true;
      this.label2.Location = new System.Drawing.Point(102, 11);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(42, 13);
      this.label2.TabIndex = 2;
      this.label2.Text = "Режим";
      // 
      // label1
      // 
      this.label1.AutoSize = true;
      this.label1.Location = new System.Drawing.Point(8, 11);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(26, 13);
      this.label1.TabIndex = 3;
      this.label1.Text = "Тип";
      // 
      // lbAVR
      // 
      this.lbAVR.AutoSize = true;
      this.lbAVR.Location = new System.Drawing.Point(102, 51);
      this.lbAVR.Name = "lbAVR";
      this.lbAVR.Size = new System.Drawing.Size(28, 13);
      this.lbAVR.TabIndex = 6;
      this.lbAVR.Text = "АВР";
      // 
      // tbAVR
      // 
      this.tbAVR.BackColor = System.Drawing.Color.WhiteSmoke;
      this.tbAVR.ContextMenuStrip = this.contextMenuStrip;
      this.tbAVR.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
      this.tbAVR.Location = new System.Drawing.Point(137, 48);
      this.tbAVR.MaxLength = 8;
      this.tbAVR.Name = "tbAVR";
      this.tbAVR.ReadOnly = true;
      this.tbAVR.ShortcutsEnabled = false;
      this.tbAVR.Size = new System.Drawing.Size(61, 20);
      this.tbAVR.TabIndex = 5;
      this.tbAVR.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
      this.tbAVR.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tbAVR_MouseDown);
      // 
      // lbD3
      // 
      this.lbD3.AutoSize = true;
      this.lbD3.Location = new System.Drawing.Point(55, 77);
      this.lbD3.Name = "lbD3";
      this.lbD3.Size = new System.Drawing.Size(75, 13);
      this.lbD3.TabIndex = 6;
      this.lbD3.Text = "Активный Д3";
      // 
      // lbD4
      // 
      this.lbD4.AutoSize = true;
      this.lbD4.Location = new System.Drawing.Point(55, 103);
      this.lbD4.Name = "lbD4";
      this.lbD4.Size = new System.Drawing.Size(75, 13);
      this.lbD4.TabIndex = 6;
      this.lbD4.Text = "Активный Д4";
      // 
      // tbD3
      // 
      this.tbD3.BackColor = System.Drawing.Color.WhiteSmoke;
      this.tbD3.ContextMenuStrip = this.contextMenuStrip;
      this.tbD3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
      this.tbD3.Location = new System.Drawing.Point(137, 74);
      this.tbD3.MaxLength = 8;
      this.tbD3.Name = "tbD3";
      this.tbD3.ReadOnly = true;
      this.tbD3.ShortcutsEnabled = false;
      this.tbD3.Size = new System.Drawing.Size(61, 20);
      this.tbD3.TabIndex = 5;
      this.tbD3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
      this.tbD3.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tbD3_MouseDown);
      // 
      // tbD4
      // 
      this.tbD4.BackColor = System.Drawing.Color.WhiteSmoke;
      this.tbD4.ContextMenuStrip = this.contextMenuStrip;
      this.tbD4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
      this.tbD4.Location = new System.Drawing.Point(137, 100);
      this.tbD4.MaxLength = 8;
      this.tbD4.Name = "tbD4";
      this.tbD4.ReadOnly = true;
      this.tbD4.ShortcutsEnabled = false;
      this.tbD4.Size = new System.Drawing.Size(61, 20);
      this.tbD4.TabIndex = 5;
      this.tbD4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
      this.tbD4.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tbD4_MouseDown);
      // 
      // labelTime
      // 
      this.labelTime.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.labelTime.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
      this.labelTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
      this.labelTime.ForeColor = System.Drawing.Color.Green;
      this.labelTime.Location = new System.Drawing.Point(78, 139);
      this.labelTime.Name = "labelTime";
      this.labelTime.Size = new System.Drawing.Size(125, 21);
      this.labelTime.TabIndex = 7;
      this.labelTime.Text = "19-05-2015 15:21:09";
      this.labelTime.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.labelTime.Visible = false;
      // 
      // dataSet
      // 
      this.dataSet.DataSetName = "NewDataSet";
      this.dataSet.Tables.AddRange(new System.Data.DataTable[] {
      this.dataTable});
      // 
      // dataTable
      // 
      this.dataTable.Columns.AddRange(new System.Data.DataColumn[] {
      this.dataColumnType,
      this.dataColumnMode,
      this.dataColumnAVR,
      this.dataColumnD3,
      this.dataColumnD4,
      this.dataColumnDateTime,
      this.dataColumnCRC});
      this.dataTable.TableName = "TablePump";
      // 
      // PumpControl
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
      this.Controls.Add(this.labelTime);
      this.Controls.Add(this.tbMode);
      this.Controls.Add(this.lbD4);
      this.Controls.Add(this.tbType);
      this.Controls.Add(this.lbD3);
      this.Controls.Add(this.lbAVR);
      this.Controls.Add(this.tbD4);
      this.Controls.Add(this.label1);
      this.Controls.Add(this.tbD3);
      this.Controls.Add(this.tbAVR);
      this.Controls.Add(this.label2);
      this.Name = "PumpControl";
      this.Size = new System.Drawing.Size(206, 160);
      this.contextMenuStrip.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.dataSet)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.dataTable)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    private System.Windows.Forms.TextBox tbMode;
    private System.Windows.Forms.TextBox tbType;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Label lbAVR;
    private System.Windows.Forms.TextBox tbAVR;
    private System.Windows.Forms.Label lbD3;
    private System.Windows.Forms.Label lbD4;
    private System.Windows.Forms.TextBox tbD3;
    private System.Windows.Forms.TextBox tbD4;
    private System.Windows.Forms.Label labelTime;
    private System.Data.DataSet dataSet;
    private System.Data.DataTable dataTable;
    private System.Data.DataColumn dataColumnType;
    private System.Data.DataColumn dataColumnMode;
    private System.Data.DataColumn dataColumnAVR;
    private System.Data.DataColumn dataColumnD3;
    private System.Data.DataColumn dataColumnD4;
    private System.Data.DataColumn dataColumnDateTime;
    private System.Data.DataColumn dataColumnCRC;
    private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
    private System.Windows.Forms.ToolStripMenuItem changeToolStripMenuItem;
  }
}
