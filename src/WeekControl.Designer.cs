namespace TTR01D_U01
{
    partial class WeekControl
    {
        /// <summary> 
        /// Требуется переменная конструктора.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Освободить все используемые ресурсы.
        /// </summary>
        /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Код, автоматически созданный конструктором компонентов

        /// <summary> 
        /// Требуемый метод для поддержки конструктора — не изменяйте 
        /// содержимое этого метода с помощью редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tbGW_SUN_P2 = new System.Windows.Forms.TextBox();
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.changeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tbGW_SAT_P2 = new System.Windows.Forms.TextBox();
            this.tbGW_FRI_P2 = new System.Windows.Forms.TextBox();
            this.tbGW_THE_P2 = new System.Windows.Forms.TextBox();
            this.tbGW_WED_P2 = new System.Windows.Forms.TextBox();
            this.tbGW_MON_P2 = new System.Windows.Forms.TextBox();
            this.tbGW_TUE_P2 = new System.Windows.Forms.TextBox();
            this.tbGW_SUN_N2 = new System.Windows.Forms.TextBox();
            this.tbGW_SAT_N2 = new System.Windows.Forms.TextBox();
            this.tbGW_FRI_N2 = new System.Windows.Forms.TextBox();
            this.tbGW_THE_N2 = new System.Windows.Forms.TextBox();
            this.tbGW_WED_N2 = new System.Windows.Forms.TextBox();
            this.tbGW_MON_N2 = new System.Windows.Forms.TextBox();
            this.tbGW_TUE_N2 = new System.Windows.Forms.TextBox();
            this.tbGW_SUN_P1 = new System.Windows.Forms.TextBox();
            this.tbGW_SAT_P1 = new System.Windows.Forms.TextBox();
            this.tbGW_FRI_P1 = new System.Windows.Forms.TextBox();
            this.tbGW_THE_P1 = new System.Windows.Forms.TextBox();
            this.tbGW_WED_P1 = new System.Windows.Forms.TextBox();
            this.tbGW_MON_P1 = new System.Windows.Forms.TextBox();
            this.tbGW_TUE_P1 = new System.Windows.Forms.TextBox();
            this.tbGW_SUN_N1 = new System.Windows.Forms.TextBox();
            this.tbGW_SAT_N1 = new System.Windows.Forms.TextBox();
            this.tbGW_FRI_N1 = new System.Windows.Forms.TextBox();
            this.tbGW_THE_N1 = new System.Windows.Forms.TextBox();
            this.tbGW_WED_N1 = new System.Windows.Forms.TextBox();
            this.tbGW_MON_N1 = new System.Windows.Forms.TextBox();
            this.tbGW_TUE_N1 = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.labelTime = new System.Windows.Forms.Label();
            this.dataSet = new System.Data.DataSet();
            this.dataTable = new System.Data.DataTable();
            System.Data.DataColumn Mon = new System.Data.DataColumn();
            System.Data.DataColumn Tue = new System.Data.DataColumn();
            System.Data.DataColumn Wed = new System.Data.DataColumn();
            System.Data.DataColumn Thu = new System.Data.DataColumn();
            System.Data.DataColumn Fri = new System.Data.DataColumn();
            System.Data.DataColumn Sat = new System.Data.DataColumn();
            System.Data.DataColumn Sun = new System.Data.DataColumn();
            System.Data.DataColumn DateTime = new System.Data.DataColumn();
            System.Data.DataColumn CRC = new System.Data.DataColumn();
            this.contextMenuStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataSet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataTable)).BeginInit();
            this.SuspendLayout();
            // 
            // Mon
            // 
            Mon.Caption = "Пн";
            Mon.ColumnName = "Mon";
            // 
            // Tue
            // 
            Tue.Caption = "Вт";
            Tue.ColumnName = "Tue";
            // 
            // Wed
            // 
            Wed.Caption = "Ср";
            Wed.ColumnName = "Wed";
            // 
            // Thu
            // 
            Thu.Caption = "Чт";
            Thu.ColumnName = "Thu";
            // 
            // Fri
            // 
            Fri.Caption = "Пт";
            Fri.ColumnName = "Fri";
            // 
            // Sat
            // 
            Sat.Caption = "Сб";
            Sat.ColumnName = "Sat";
            // 
            // Sun
            // 
            Sun.Caption = "Вс";
            Sun.ColumnName = "Sun";
            // 
            // DateTime
            // 
            DateTime.Caption = "Дата изменения";
            DateTime.ColumnName = "DateTime";
            // 
            // CRC
            // 
            CRC.Caption = "Контроль";
            CRC.ColumnName = "CRC";
            // 
            // tbGW_SUN_P2
            // 
            this.tbGW_SUN_P2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tbGW_SUN_P2.ContextMenuStrip = this.contextMenuStrip;
            this.tbGW_SUN_P2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tbGW_SUN_P2.Location = new System.Drawing.Point(166, 178);
            this.tbGW_SUN_P2.MaxLength = 2;
            this.tbGW_SUN_P2.Name = "tbGW_SUN_P2";
            this.tbGW_SUN_P2.ReadOnly = true;
            this.tbGW_SUN_P2.ShortcutsEnabled = false;
            this.tbGW_SUN_P2.Size = new System.Drawing.Size(38, 20);
            this.tbGW_SUN_P2.TabIndex = 66;
            this.tbGW_SUN_P2.Tag = "0x36";
            this.tbGW_SUN_P2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tbGW_SUN_P2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tbGW_MouseDown);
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
            // tbGW_SAT_P2
            // 
            this.tbGW_SAT_P2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tbGW_SAT_P2.ContextMenuStrip = this.contextMenuStrip;
            this.tbGW_SAT_P2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tbGW_SAT_P2.Location = new System.Drawing.Point(166, 152);
            this.tbGW_SAT_P2.MaxLength = 2;
            this.tbGW_SAT_P2.Name = "tbGW_SAT_P2";
            this.tbGW_SAT_P2.ReadOnly = true;
            this.tbGW_SAT_P2.ShortcutsEnabled = false;
            this.tbGW_SAT_P2.Size = new System.Drawing.Size(38, 20);
            this.tbGW_SAT_P2.TabIndex = 62;
            this.tbGW_SAT_P2.Tag = "0x2E";
            this.tbGW_SAT_P2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tbGW_SAT_P2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tbGW_MouseDown);
            // 
            // tbGW_FRI_P2
            // 
            this.tbGW_FRI_P2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tbGW_FRI_P2.ContextMenuStrip = this.contextMenuStrip;
            this.tbGW_FRI_P2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tbGW_FRI_P2.Location = new System.Drawing.Point(166, 126);
            this.tbGW_FRI_P2.MaxLength = 2;
            this.tbGW_FRI_P2.Name = "tbGW_FRI_P2";
            this.tbGW_FRI_P2.ReadOnly = true;
            this.tbGW_FRI_P2.ShortcutsEnabled = false;
            this.tbGW_FRI_P2.Size = new System.Drawing.Size(38, 20);
            this.tbGW_FRI_P2.TabIndex = 58;
            this.tbGW_FRI_P2.Tag = "0x26";
            this.tbGW_FRI_P2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tbGW_FRI_P2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tbGW_MouseDown);
            // 
            // tbGW_THE_P2
            // 
            this.tbGW_THE_P2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tbGW_THE_P2.ContextMenuStrip = this.contextMenuStrip;
            this.tbGW_THE_P2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tbGW_THE_P2.Location = new System.Drawing.Point(166, 100);
            this.tbGW_THE_P2.MaxLength = 2;
            this.tbGW_THE_P2.Name = "tbGW_THE_P2";
            this.tbGW_THE_P2.ReadOnly = true;
            this.tbGW_THE_P2.ShortcutsEnabled = false;
            this.tbGW_THE_P2.Size = new System.Drawing.Size(38, 20);
            this.tbGW_THE_P2.TabIndex = 54;
            this.tbGW_THE_P2.Tag = "0x1E";
            this.tbGW_THE_P2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tbGW_THE_P2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tbGW_MouseDown);
            // 
            // tbGW_WED_P2
            // 
            this.tbGW_WED_P2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tbGW_WED_P2.ContextMenuStrip = this.contextMenuStrip;
            this.tbGW_WED_P2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tbGW_WED_P2.Location = new System.Drawing.Point(166, 74);
            this.tbGW_WED_P2.MaxLength = 2;
            this.tbGW_WED_P2.Name = "tbGW_WED_P2";
            this.tbGW_WED_P2.ReadOnly = true;
            this.tbGW_WED_P2.ShortcutsEnabled = false;
            this.tbGW_WED_P2.Size = new System.Drawing.Size(38, 20);
            this.tbGW_WED_P2.TabIndex = 49;
            this.tbGW_WED_P2.Tag = "0x16";
            this.tbGW_WED_P2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tbGW_WED_P2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tbGW_MouseDown);
            // 
            // tbGW_MON_P2
            // 
            this.tbGW_MON_P2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tbGW_MON_P2.ContextMenuStrip = this.contextMenuStrip;
            this.tbGW_MON_P2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tbGW_MON_P2.Location = new System.Drawing.Point(166, 24);
            this.tbGW_MON_P2.MaxLength = 2;
            this.tbGW_MON_P2.Name = "tbGW_MON_P2";
            this.tbGW_MON_P2.ReadOnly = true;
            this.tbGW_MON_P2.ShortcutsEnabled = false;
            this.tbGW_MON_P2.Size = new System.Drawing.Size(38, 20);
            this.tbGW_MON_P2.TabIndex = 32;
            this.tbGW_MON_P2.Tag = "0x06";
            this.tbGW_MON_P2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tbGW_MON_P2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tbGW_MouseDown);
            // 
            // tbGW_TUE_P2
            // 
            this.tbGW_TUE_P2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tbGW_TUE_P2.ContextMenuStrip = this.contextMenuStrip;
            this.tbGW_TUE_P2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tbGW_TUE_P2.Location = new System.Drawing.Point(166, 48);
            this.tbGW_TUE_P2.MaxLength = 2;
            this.tbGW_TUE_P2.Name = "tbGW_TUE_P2";
            this.tbGW_TUE_P2.ReadOnly = true;
            this.tbGW_TUE_P2.ShortcutsEnabled = false;
            this.tbGW_TUE_P2.Size = new System.Drawing.Size(38, 20);
            this.tbGW_TUE_P2.TabIndex = 40;
            this.tbGW_TUE_P2.Tag = "0x0E";
            this.tbGW_TUE_P2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tbGW_TUE_P2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tbGW_MouseDown);
            // 
            // tbGW_SUN_N2
            // 
            this.tbGW_SUN_N2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tbGW_SUN_N2.ContextMenuStrip = this.contextMenuStrip;
            this.tbGW_SUN_N2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tbGW_SUN_N2.Location = new System.Drawing.Point(122, 178);
            this.tbGW_SUN_N2.MaxLength = 2;
            this.tbGW_SUN_N2.Name = "tbGW_SUN_N2";
            this.tbGW_SUN_N2.ReadOnly = true;
            this.tbGW_SUN_N2.ShortcutsEnabled = false;
            this.tbGW_SUN_N2.Size = new System.Drawing.Size(38, 20);
            this.tbGW_SUN_N2.TabIndex = 65;
            this.tbGW_SUN_N2.Tag = "0x34";
            this.tbGW_SUN_N2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tbGW_SUN_N2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tbGW_MouseDown);
            // 
            // tbGW_SAT_N2
            // 
            this.tbGW_SAT_N2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tbGW_SAT_N2.ContextMenuStrip = this.contextMenuStrip;
            this.tbGW_SAT_N2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tbGW_SAT_N2.Location = new System.Drawing.Point(122, 152);
            this.tbGW_SAT_N2.MaxLength = 2;
            this.tbGW_SAT_N2.Name = "tbGW_SAT_N2";
            this.tbGW_SAT_N2.ReadOnly = true;
            this.tbGW_SAT_N2.ShortcutsEnabled = false;
            this.tbGW_SAT_N2.Size = new System.Drawing.Size(38, 20);
            this.tbGW_SAT_N2.TabIndex = 61;
            this.tbGW_SAT_N2.Tag = "0x2C";
            this.tbGW_SAT_N2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tbGW_SAT_N2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tbGW_MouseDown);
            // 
            // tbGW_FRI_N2
            // 
            this.tbGW_FRI_N2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tbGW_FRI_N2.ContextMenuStrip = this.contextMenuStrip;
            this.tbGW_FRI_N2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tbGW_FRI_N2.Location = new System.Drawing.Point(122, 126);
            this.tbGW_FRI_N2.MaxLength = 2;
            this.tbGW_FRI_N2.Name = "tbGW_FRI_N2";
            this.tbGW_FRI_N2.ReadOnly = true;
            this.tbGW_FRI_N2.ShortcutsEnabled = false;
            this.tbGW_FRI_N2.Size = new System.Drawing.Size(38, 20);
            this.tbGW_FRI_N2.TabIndex = 57;
            this.tbGW_FRI_N2.Tag = "0x24";
            this.tbGW_FRI_N2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tbGW_FRI_N2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tbGW_MouseDown);
            // 
            // tbGW_THE_N2
            // 
            this.tbGW_THE_N2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tbGW_THE_N2.ContextMenuStrip = this.contextMenuStrip;
            this.tbGW_THE_N2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tbGW_THE_N2.Location = new System.Drawing.Point(122, 100);
            this.tbGW_THE_N2.MaxLength = 2;
            this.tbGW_THE_N2.Name = "tbGW_THE_N2";
            this.tbGW_THE_N2.ReadOnly = true;
            this.tbGW_THE_N2.ShortcutsEnabled = false;
            this.tbGW_THE_N2.Size = new System.Drawing.Size(38, 20);
            this.tbGW_THE_N2.TabIndex = 53;
            this.tbGW_THE_N2.Tag = "0x1C";
            this.tbGW_THE_N2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tbGW_THE_N2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tbGW_MouseDown);
            // 
            // tbGW_WED_N2
            // 
            this.tbGW_WED_N2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tbGW_WED_N2.ContextMenuStrip = this.contextMenuStrip;
            this.tbGW_WED_N2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tbGW_WED_N2.Location = new System.Drawing.Point(122, 74);
            this.tbGW_WED_N2.MaxLength = 2;
            this.tbGW_WED_N2.Name = "tbGW_WED_N2";
            this.tbGW_WED_N2.ReadOnly = true;
            this.tbGW_WED_N2.ShortcutsEnabled = false;
            this.tbGW_WED_N2.Size = new System.Drawing.Size(38, 20);
            this.tbGW_WED_N2.TabIndex = 46;
            this.tbGW_WED_N2.Tag = "0x14";
            this.tbGW_WED_N2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tbGW_WED_N2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tbGW_MouseDown);
            // 
            // tbGW_MON_N2
            // 
            this.tbGW_MON_N2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tbGW_MON_N2.ContextMenuStrip = this.contextMenuStrip;
            this.tbGW_MON_N2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tbGW_MON_N2.Location = new System.Drawing.Point(122, 24);
            this.tbGW_MON_N2.MaxLength = 2;
            this.tbGW_MON_N2.Name = "tbGW_MON_N2";
            this.tbGW_MON_N2.ReadOnly = true;
            this.tbGW_MON_N2.ShortcutsEnabled = false;
            this.tbGW_MON_N2.Size = new System.Drawing.Size(38, 20);
            this.tbGW_MON_N2.TabIndex = 31;
            this.tbGW_MON_N2.Tag = "0x04";
            this.tbGW_MON_N2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tbGW_MON_N2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tbGW_MouseDown);
            // 
            // tbGW_TUE_N2
            // 
            this.tbGW_TUE_N2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tbGW_TUE_N2.ContextMenuStrip = this.contextMenuStrip;
            this.tbGW_TUE_N2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tbGW_TUE_N2.Location = new System.Drawing.Point(122, 48);
            this.tbGW_TUE_N2.MaxLength = 2;
            this.tbGW_TUE_N2.Name = "tbGW_TUE_N2";
            this.tbGW_TUE_N2.ReadOnly = true;
            this.tbGW_TUE_N2.ShortcutsEnabled = false;
            this.tbGW_TUE_N2.Size = new System.Drawing.Size(38, 20);
            this.tbGW_TUE_N2.TabIndex = 38;
            this.tbGW_TUE_N2.Tag = "0x0C";
            this.tbGW_TUE_N2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tbGW_TUE_N2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tbGW_MouseDown);
            // 
            // tbGW_SUN_P1
            // 
            this.tbGW_SUN_P1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tbGW_SUN_P1.ContextMenuStrip = this.contextMenuStrip;
            this.tbGW_SUN_P1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tbGW_SUN_P1.Location = new System.Drawing.Point(78, 178);
            this.tbGW_SUN_P1.MaxLength = 2;
            this.tbGW_SUN_P1.Name = "tbGW_SUN_P1";
            this.tbGW_SUN_P1.ReadOnly = true;
            this.tbGW_SUN_P1.ShortcutsEnabled = false;
            this.tbGW_SUN_P1.Size = new System.Drawing.Size(38, 20);
            this.tbGW_SUN_P1.TabIndex = 64;
            this.tbGW_SUN_P1.Tag = "0x32";
            this.tbGW_SUN_P1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tbGW_SUN_P1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tbGW_MouseDown);
            // 
            // tbGW_SAT_P1
            // 
            this.tbGW_SAT_P1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tbGW_SAT_P1.ContextMenuStrip = this.contextMenuStrip;
            this.tbGW_SAT_P1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tbGW_SAT_P1.Location = new System.Drawing.Point(78, 152);
            this.tbGW_SAT_P1.MaxLength = 2;
            this.tbGW_SAT_P1.Name = "tbGW_SAT_P1";
            this.tbGW_SAT_P1.ReadOnly = true;
            this.tbGW_SAT_P1.ShortcutsEnabled = false;
            this.tbGW_SAT_P1.Size = new System.Drawing.Size(38, 20);
            this.tbGW_SAT_P1.TabIndex = 60;
            this.tbGW_SAT_P1.Tag = "0x2A";
            this.tbGW_SAT_P1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tbGW_SAT_P1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tbGW_MouseDown);
            // 
            // tbGW_FRI_P1
            // 
            this.tbGW_FRI_P1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tbGW_FRI_P1.ContextMenuStrip = this.contextMenuStrip;
            this.tbGW_FRI_P1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tbGW_FRI_P1.Location = new System.Drawing.Point(78, 126);
            this.tbGW_FRI_P1.MaxLength = 2;
            this.tbGW_FRI_P1.Name = "tbGW_FRI_P1";
            this.tbGW_FRI_P1.ReadOnly = true;
            this.tbGW_FRI_P1.ShortcutsEnabled = false;
            this.tbGW_FRI_P1.Size = new System.Drawing.Size(38, 20);
            this.tbGW_FRI_P1.TabIndex = 56;
            this.tbGW_FRI_P1.Tag = "0x22";
            this.tbGW_FRI_P1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tbGW_FRI_P1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tbGW_MouseDown);
            // 
            // tbGW_THE_P1
            // 
            this.tbGW_THE_P1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tbGW_THE_P1.ContextMenuStrip = this.contextMenuStrip;
            this.tbGW_THE_P1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tbGW_THE_P1.Location = new System.Drawing.Point(78, 100);
            this.tbGW_THE_P1.MaxLength = 2;
            this.tbGW_THE_P1.Name = "tbGW_THE_P1";
            this.tbGW_THE_P1.ReadOnly = true;
            this.tbGW_THE_P1.ShortcutsEnabled = false;
            this.tbGW_THE_P1.Size = new System.Drawing.Size(38, 20);
            this.tbGW_THE_P1.TabIndex = 52;
            this.tbGW_THE_P1.Tag = "0x1A";
            this.tbGW_THE_P1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tbGW_THE_P1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tbGW_MouseDown);
            // 
            // tbGW_WED_P1
            // 
            this.tbGW_WED_P1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tbGW_WED_P1.ContextMenuStrip = this.contextMenuStrip;
            this.tbGW_WED_P1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tbGW_WED_P1.Location = new System.Drawing.Point(78, 74);
            this.tbGW_WED_P1.MaxLength = 2;
            this.tbGW_WED_P1.Name = "tbGW_WED_P1";
            this.tbGW_WED_P1.ReadOnly = true;
            this.tbGW_WED_P1.ShortcutsEnabled = false;
            this.tbGW_WED_P1.Size = new System.Drawing.Size(38, 20);
            this.tbGW_WED_P1.TabIndex = 44;
            this.tbGW_WED_P1.Tag = "0x12";
            this.tbGW_WED_P1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tbGW_WED_P1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tbGW_MouseDown);
            // 
            // tbGW_MON_P1
            // 
            this.tbGW_MON_P1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tbGW_MON_P1.ContextMenuStrip = this.contextMenuStrip;
            this.tbGW_MON_P1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tbGW_MON_P1.Location = new System.Drawing.Point(78, 24);
            this.tbGW_MON_P1.MaxLength = 2;
            this.tbGW_MON_P1.Name = "tbGW_MON_P1";
            this.tbGW_MON_P1.ReadOnly = true;
            this.tbGW_MON_P1.ShortcutsEnabled = false;
            this.tbGW_MON_P1.Size = new System.Drawing.Size(38, 20);
            this.tbGW_MON_P1.TabIndex = 29;
            this.tbGW_MON_P1.Tag = "0x02";
            this.tbGW_MON_P1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tbGW_MON_P1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tbGW_MouseDown);
            // 
            // tbGW_TUE_P1
            // 
            this.tbGW_TUE_P1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tbGW_TUE_P1.ContextMenuStrip = this.contextMenuStrip;
            this.tbGW_TUE_P1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tbGW_TUE_P1.Location = new System.Drawing.Point(78, 48);
            this.tbGW_TUE_P1.MaxLength = 2;
            this.tbGW_TUE_P1.Name = "tbGW_TUE_P1";
            this.tbGW_TUE_P1.ReadOnly = true;
            this.tbGW_TUE_P1.ShortcutsEnabled = false;
            this.tbGW_TUE_P1.Size = new System.Drawing.Size(38, 20);
            this.tbGW_TUE_P1.TabIndex = 37;
            this.tbGW_TUE_P1.Tag = "0x0A";
            this.tbGW_TUE_P1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tbGW_TUE_P1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tbGW_MouseDown);
            // 
            // tbGW_SUN_N1
            // 
            this.tbGW_SUN_N1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tbGW_SUN_N1.ContextMenuStrip = this.contextMenuStrip;
            this.tbGW_SUN_N1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tbGW_SUN_N1.Location = new System.Drawing.Point(34, 178);
            this.tbGW_SUN_N1.MaxLength = 2;
            this.tbGW_SUN_N1.Name = "tbGW_SUN_N1";
            this.tbGW_SUN_N1.ReadOnly = true;
            this.tbGW_SUN_N1.ShortcutsEnabled = false;
            this.tbGW_SUN_N1.Size = new System.Drawing.Size(38, 20);
            this.tbGW_SUN_N1.TabIndex = 63;
            this.tbGW_SUN_N1.Tag = "0x30";
            this.tbGW_SUN_N1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tbGW_SUN_N1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tbGW_MouseDown);
            // 
            // tbGW_SAT_N1
            // 
            this.tbGW_SAT_N1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tbGW_SAT_N1.ContextMenuStrip = this.contextMenuStrip;
            this.tbGW_SAT_N1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tbGW_SAT_N1.Location = new System.Drawing.Point(34, 152);
            this.tbGW_SAT_N1.MaxLength = 2;
            this.tbGW_SAT_N1.Name = "tbGW_SAT_N1";
            this.tbGW_SAT_N1.ReadOnly = true;
            this.tbGW_SAT_N1.ShortcutsEnabled = false;
            this.tbGW_SAT_N1.Size = new System.Drawing.Size(38, 20);
            this.tbGW_SAT_N1.TabIndex = 59;
            this.tbGW_SAT_N1.Tag = "0x28";
            this.tbGW_SAT_N1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tbGW_SAT_N1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tbGW_MouseDown);
            // 
            // tbGW_FRI_N1
            // 
            this.tbGW_FRI_N1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tbGW_FRI_N1.ContextMenuStrip = this.contextMenuStrip;
            this.tbGW_FRI_N1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tbGW_FRI_N1.Location = new System.Drawing.Point(34, 126);
            this.tbGW_FRI_N1.MaxLength = 2;
            this.tbGW_FRI_N1.Name = "tbGW_FRI_N1";
            this.tbGW_FRI_N1.ReadOnly = true;
            this.tbGW_FRI_N1.ShortcutsEnabled = false;
            this.tbGW_FRI_N1.Size = new System.Drawing.Size(38, 20);
            this.tbGW_FRI_N1.TabIndex = 55;
            this.tbGW_FRI_N1.Tag = "0x20";
            this.tbGW_FRI_N1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tbGW_FRI_N1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tbGW_MouseDown);
            // 
            // tbGW_THE_N1
            // 
            this.tbGW_THE_N1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tbGW_THE_N1.ContextMenuStrip = this.contextMenuStrip;
            this.tbGW_THE_N1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tbGW_THE_N1.Location = new System.Drawing.Point(34, 100);
            this.tbGW_THE_N1.MaxLength = 2;
            this.tbGW_THE_N1.Name = "tbGW_THE_N1";
            this.tbGW_THE_N1.ReadOnly = true;
            this.tbGW_THE_N1.ShortcutsEnabled = false;
            this.tbGW_THE_N1.Size = new System.Drawing.Size(38, 20);
            this.tbGW_THE_N1.TabIndex = 50;
            this.tbGW_THE_N1.Tag = "0x18";
            this.tbGW_THE_N1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tbGW_THE_N1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tbGW_MouseDown);
            // 
            // tbGW_WED_N1
            // 
            this.tbGW_WED_N1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tbGW_WED_N1.ContextMenuStrip = this.contextMenuStrip;
            this.tbGW_WED_N1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tbGW_WED_N1.Location = new System.Drawing.Point(34, 74);
            this.tbGW_WED_N1.MaxLength = 2;
            this.tbGW_WED_N1.Name = "tbGW_WED_N1";
            this.tbGW_WED_N1.ReadOnly = true;
            this.tbGW_WED_N1.ShortcutsEnabled = false;
            this.tbGW_WED_N1.Size = new System.Drawing.Size(38, 20);
            this.tbGW_WED_N1.TabIndex = 43;
            this.tbGW_WED_N1.Tag = "0x10";
            this.tbGW_WED_N1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tbGW_WED_N1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tbGW_MouseDown);
            // 
            // tbGW_MON_N1
            // 
            this.tbGW_MON_N1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tbGW_MON_N1.ContextMenuStrip = this.contextMenuStrip;
            this.tbGW_MON_N1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tbGW_MON_N1.Location = new System.Drawing.Point(34, 24);
            this.tbGW_MON_N1.MaxLength = 2;
            this.tbGW_MON_N1.Name = "tbGW_MON_N1";
            this.tbGW_MON_N1.ReadOnly = true;
            this.tbGW_MON_N1.ShortcutsEnabled = false;
            this.tbGW_MON_N1.Size = new System.Drawing.Size(38, 20);
            this.tbGW_MON_N1.TabIndex = 28;
            this.tbGW_MON_N1.Tag = "0x00";
            this.tbGW_MON_N1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tbGW_MON_N1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tbGW_MouseDown);
            // 
            // tbGW_TUE_N1
            // 
            this.tbGW_TUE_N1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tbGW_TUE_N1.ContextMenuStrip = this.contextMenuStrip;
            this.tbGW_TUE_N1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tbGW_TUE_N1.Location = new System.Drawing.Point(34, 48);
            this.tbGW_TUE_N1.MaxLength = 2;
            this.tbGW_TUE_N1.Name = "tbGW_TUE_N1";
            this.tbGW_TUE_N1.ReadOnly = true;
            this.tbGW_TUE_N1.ShortcutsEnabled = false;
            this.tbGW_TUE_N1.Size = new System.Drawing.Size(38, 20);
            this.tbGW_TUE_N1.TabIndex = 34;
            this.tbGW_TUE_N1.Tag = "0x08";
            this.tbGW_TUE_N1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tbGW_TUE_N1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tbGW_MouseDown);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(8, 181);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(20, 13);
            this.label14.TabIndex = 36;
            this.label14.Text = "Вс";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(8, 155);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(20, 13);
            this.label13.TabIndex = 39;
            this.label13.Text = "Сб";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(8, 129);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(20, 13);
            this.label12.TabIndex = 41;
            this.label12.Text = "Пт";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(8, 103);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(20, 13);
            this.label11.TabIndex = 30;
            this.label11.Text = "Чт";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(8, 77);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(20, 13);
            this.label10.TabIndex = 33;
            this.label10.Text = "Ср";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(9, 51);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(19, 13);
            this.label9.TabIndex = 35;
            this.label9.Text = "Вт";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(163, 8);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(42, 13);
            this.label20.TabIndex = 48;
            this.label20.Text = "ниже 2";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(79, 8);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(42, 13);
            this.label16.TabIndex = 51;
            this.label16.Text = "ниже 1";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(119, 8);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(42, 13);
            this.label18.TabIndex = 47;
            this.label18.Text = "норм 2";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(31, 8);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(42, 13);
            this.label15.TabIndex = 42;
            this.label15.Text = "норм 1";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(9, 27);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(21, 13);
            this.label8.TabIndex = 45;
            this.label8.Text = "Пн";
            // 
            // labelTime
            // 
            this.labelTime.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.labelTime.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.labelTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelTime.ForeColor = System.Drawing.Color.Green;
            this.labelTime.Location = new System.Drawing.Point(79, 203);
            this.labelTime.Name = "labelTime";
            this.labelTime.Size = new System.Drawing.Size(125, 21);
            this.labelTime.TabIndex = 67;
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
            Mon,
            Tue,
            Wed,
            Thu,
            Fri,
            Sat,
            Sun,
            DateTime,
            CRC});
            this.dataTable.TableName = "TableWeek";
            // 
            // WeekControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.Controls.Add(this.labelTime);
            this.Controls.Add(this.tbGW_SUN_P2);
            this.Controls.Add(this.tbGW_SAT_P2);
            this.Controls.Add(this.tbGW_FRI_P2);
            this.Controls.Add(this.tbGW_THE_P2);
            this.Controls.Add(this.tbGW_WED_P2);
            this.Controls.Add(this.tbGW_MON_P2);
            this.Controls.Add(this.tbGW_TUE_P2);
            this.Controls.Add(this.tbGW_SUN_N2);
            this.Controls.Add(this.tbGW_SAT_N2);
            this.Controls.Add(this.tbGW_FRI_N2);
            this.Controls.Add(this.tbGW_THE_N2);
            this.Controls.Add(this.tbGW_WED_N2);
            this.Controls.Add(this.tbGW_MON_N2);
            this.Controls.Add(this.tbGW_TUE_N2);
            this.Controls.Add(this.tbGW_SUN_P1);
            this.Controls.Add(this.tbGW_SAT_P1);
            this.Controls.Add(this.tbGW_FRI_P1);
            this.Controls.Add(this.tbGW_THE_P1);
            this.Controls.Add(this.tbGW_WED_P1);
            this.Controls.Add(this.tbGW_MON_P1);
            this.Controls.Add(this.tbGW_TUE_P1);
            this.Controls.Add(this.tbGW_SUN_N1);
            this.Controls.Add(this.tbGW_SAT_N1);
            this.Controls.Add(this.tbGW_FRI_N1);
            this.Controls.Add(this.tbGW_THE_N1);
            this.Controls.Add(this.tbGW_WED_N1);
            this.Controls.Add(this.tbGW_MON_N1);
            this.Controls.Add(this.tbGW_TUE_N1);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label20);
            this.Controls.Add(this.label16);
            this.Controls.Add(this.label18);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.label8);
            this.Name = "WeekControl";
            this.Size = new System.Drawing.Size(212, 224);
            this.contextMenuStrip.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataSet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataTable)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.TextBox tbGW_SUN_P2;
        private System.Windows.Forms.TextBox tbGW_SAT_P2;
        private System.Windows.Forms.TextBox tbGW_FRI_P2;
        private System.Windows.Forms.TextBox tbGW_THE_P2;
        private System.Windows.Forms.TextBox tbGW_WED_P2;
        private System.Windows.Forms.TextBox tbGW_MON_P2;
        private System.Windows.Forms.TextBox tbGW_TUE_P2;
        private System.Windows.Forms.TextBox tbGW_SUN_N2;
        private System.Windows.Forms.TextBox tbGW_SAT_N2;
        private System.Windows.Forms.TextBox tbGW_FRI_N2;
        private System.Windows.Forms.TextBox tbGW_THE_N2;
        private System.Windows.Forms.TextBox tbGW_WED_N2;
        private System.Windows.Forms.TextBox tbGW_MON_N2;
        private System.Windows.Forms.TextBox tbGW_TUE_N2;
        private System.Windows.Forms.TextBox tbGW_SUN_P1;
        private System.Windows.Forms.TextBox tbGW_SAT_P1;
        private System.Windows.Forms.TextBox tbGW_FRI_P1;
        private System.Windows.Forms.TextBox tbGW_THE_P1;
        private System.Windows.Forms.TextBox tbGW_WED_P1;
        private System.Windows.Forms.TextBox tbGW_MON_P1;
        private System.Windows.Forms.TextBox tbGW_TUE_P1;
        private System.Windows.Forms.TextBox tbGW_SUN_N1;
        private System.Windows.Forms.TextBox tbGW_SAT_N1;
        private System.Windows.Forms.TextBox tbGW_FRI_N1;
        private System.Windows.Forms.TextBox tbGW_THE_N1;
        private System.Windows.Forms.TextBox tbGW_WED_N1;
        private System.Windows.Forms.TextBox tbGW_MON_N1;
        private System.Windows.Forms.TextBox tbGW_TUE_N1;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label labelTime;
        private System.Data.DataSet dataSet;
        private System.Data.DataTable dataTable;
        internal static readonly int SIZEWEEKBYTES = 64;
        private string[] DaysOfWeek = {"Пн", "Вт", "Ср", "Чт", "Пт", "Сб", "Вс" };
        private string[] ModesOfWeekProg = {"норм 1", "ниже 1", "норм 2", "ниже 2" };
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem changeToolStripMenuItem;

    }
}
