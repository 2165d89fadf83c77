namespace TTR01D_U01
{
    partial class FormDU01
    {
        /// <summary>
        /// Требуется переменная конструктора.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Освободить все используемые ресурсы.
        /// </summary>
        /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Код, автоматически созданный конструктором форм Windows

        /// <summary>
        /// Обязательный метод для поддержки конструктора - не изменяйте
        /// содержимое данного метода при помощи редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormDU01));
            this.panelStatus = new System.Windows.Forms.Panel();
            this.progressBarDownload = new System.Windows.Forms.ProgressBar();
            this.statusLabel = new System.Windows.Forms.Label();
            this.tabCtrl = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.chbPlotChartCurr = new System.Windows.Forms.CheckBox();
            this.imageListSettings = new System.Windows.Forms.ImageList(this.components);
            this.chbGetCurr = new System.Windows.Forms.CheckBox();
            this.btGetCurr = new System.Windows.Forms.Button();
            this.groupBoxCurr = new System.Windows.Forms.GroupBox();
            this.currCtrl = new TTR01D_U01.CurrControl();
            this.chartUCCtrl = new TTR01D_U01.ChartUCControl();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.btDownloadFile = new System.Windows.Forms.Button();
            this.btUpdateClock = new System.Windows.Forms.Button();
            this.groupBoxComm = new System.Windows.Forms.GroupBox();
            this.commCtrl = new TTR01D_U01.CommControl();
            this.groupBoxLimtGraf = new System.Windows.Forms.GroupBox();
            this.grtlCtrl = new TTR01D_U01.GrftControl();
            this.groupBoxTemprGraf = new System.Windows.Forms.GroupBox();
            this.grftCtrl = new TTR01D_U01.GrftControl();
            this.groupBoxWeek = new System.Windows.Forms.GroupBox();
            this.weekCtrl = new TTR01D_U01.WeekControl();
            this.groupBoxCont = new System.Windows.Forms.GroupBox();
            this.contCtrl = new TTR01D_U01.ContControl();
            this.groupBoxIdnt = new System.Windows.Forms.GroupBox();
            this.idntCtrl = new TTR01D_U01.IdntControl();
            this.btLoadSettings = new System.Windows.Forms.Button();
            this.groupBoxPump = new System.Windows.Forms.GroupBox();
            this.pumpCtrl = new TTR01D_U01.PumpControl();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.chbPlotChartArch = new System.Windows.Forms.CheckBox();
            this.groupBoxArch = new System.Windows.Forms.GroupBox();
            this.archUHCtrl = new TTR01D_U01.ArchUHControl();
            this.chartUHCtrl = new TTR01D_U01.ChartUHControl();
            this.btLoadXml = new System.Windows.Forms.Button();
            this.btSaveXml = new System.Windows.Forms.Button();
            this.btArchPrint = new System.Windows.Forms.Button();
            this.btArchToExcel = new System.Windows.Forms.Button();
            this.btGetArch = new System.Windows.Forms.Button();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.tbLog = new System.Windows.Forms.TextBox();
            this.pictureBoxAbout = new System.Windows.Forms.PictureBox();
            this.tbAbout = new System.Windows.Forms.TextBox();
            this.modbusCtrl = new ModbusControl();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.timerStatus = new System.Windows.Forms.Timer(this.components);
            this.timerCurrents = new System.Windows.Forms.Timer(this.components);
            this.printPreviewDialog = new System.Windows.Forms.PrintPreviewDialog();
            this.printDocument = new System.Drawing.Printing.PrintDocument();
            this.timerChangeParam = new System.Windows.Forms.Timer(this.components);
            this.panelStatus.SuspendLayout();
            this.tabCtrl.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.groupBoxCurr.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.groupBoxComm.SuspendLayout();
            this.groupBoxLimtGraf.SuspendLayout();
            this.groupBoxTemprGraf.SuspendLayout();
            this.groupBoxWeek.SuspendLayout();
            this.groupBoxCont.SuspendLayout();
            this.groupBoxIdnt.SuspendLayout();
            this.groupBoxPump.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.groupBoxArch.SuspendLayout();
            this.tabPage5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxAbout)).BeginInit();
            this.SuspendLayout();
            // 
            // panelStatus
            // 
            this.panelStatus.Controls.Add(this.progressBarDownload);
            this.panelStatus.Controls.Add(this.statusLabel);
            this.panelStatus.Controls.Add(this.modbusCtrl);
            this.panelStatus.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelStatus.Location = new System.Drawing.Point(0, 567);
            this.panelStatus.Name = "panelStatus";
            this.panelStatus.Size = new System.Drawing.Size(836, 34);
            this.panelStatus.TabIndex = 0;
            // 
            // progressBarDownload
            // 
            this.progressBarDownload.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBarDownload.Location = new System.Drawing.Point(161, 6);
            this.progressBarDownload.Name = "progressBarDownload";
            this.progressBarDownload.Size = new System.Drawing.Size(380, 21);
            this.progressBarDownload.TabIndex = 6;
            this.progressBarDownload.Visible = false;
            // 
            // statusLabel
            // 
            this.statusLabel.AutoSize = true;
            this.statusLabel.Location = new System.Drawing.Point(3, 12);
            this.statusLabel.Name = "statusLabel";
            this.statusLabel.Size = new System.Drawing.Size(36, 13);
            this.statusLabel.TabIndex = 1;
            this.statusLabel.Text = "Готов";
            // 
            // tabCtrl
            // 
            this.tabCtrl.Controls.Add(this.tabPage1);
            this.tabCtrl.Controls.Add(this.tabPage2);
            this.tabCtrl.Controls.Add(this.tabPage3);
            this.tabCtrl.Controls.Add(this.tabPage5);
            this.tabCtrl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabCtrl.Location = new System.Drawing.Point(0, 0);
            this.tabCtrl.Name = "tabCtrl";
            this.tabCtrl.SelectedIndex = 0;
            this.tabCtrl.Size = new System.Drawing.Size(836, 567);
            this.tabCtrl.TabIndex = 1;
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tabPage1.Controls.Add(this.chbPlotChartCurr);
            this.tabPage1.Controls.Add(this.chbGetCurr);
            this.tabPage1.Controls.Add(this.btGetCurr);
            this.tabPage1.Controls.Add(this.groupBoxCurr);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(828, 541);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Текущие";
            // 
            // chbPlotChartCurr
            // 
            this.chbPlotChartCurr.Appearance = System.Windows.Forms.Appearance.Button;
            this.chbPlotChartCurr.ImageKey = "chart";
            this.chbPlotChartCurr.ImageList = this.imageListSettings;
            this.chbPlotChartCurr.Location = new System.Drawing.Point(138, 7);
            this.chbPlotChartCurr.Name = "chbPlotChartCurr";
            this.chbPlotChartCurr.Size = new System.Drawing.Size(59, 43);
            this.chbPlotChartCurr.TabIndex = 9;
            this.toolTip.SetToolTip(this.chbPlotChartCurr, "Показать на графике");
            this.chbPlotChartCurr.UseVisualStyleBackColor = true;
            this.chbPlotChartCurr.CheckedChanged += new System.EventHandler(this.chbPlotChartCurr_CheckedChanged);
            // 
            // imageListSettings
            // 
            this.imageListSettings.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListSettings.ImageStream")));
            this.imageListSettings.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListSettings.Images.SetKeyName(0, "settings");
            this.imageListSettings.Images.SetKeyName(1, "downarrow1");
            this.imageListSettings.Images.SetKeyName(2, "downarrow2");
            this.imageListSettings.Images.SetKeyName(3, "clock");
            this.imageListSettings.Images.SetKeyName(4, "db_comit");
            this.imageListSettings.Images.SetKeyName(5, "chart");
            this.imageListSettings.Images.SetKeyName(6, "printer");
            this.imageListSettings.Images.SetKeyName(7, "save");
            this.imageListSettings.Images.SetKeyName(8, "load");
            this.imageListSettings.Images.SetKeyName(9, "excel");
            this.imageListSettings.Images.SetKeyName(10, "binary");
            // 
            // chbGetCurr
            // 
            this.chbGetCurr.Appearance = System.Windows.Forms.Appearance.Button;
            this.chbGetCurr.ImageKey = "downarrow2";
            this.chbGetCurr.ImageList = this.imageListSettings;
            this.chbGetCurr.Location = new System.Drawing.Point(73, 7);
            this.chbGetCurr.Name = "chbGetCurr";
            this.chbGetCurr.Size = new System.Drawing.Size(59, 43);
            this.chbGetCurr.TabIndex = 6;
            this.toolTip.SetToolTip(this.chbGetCurr, "Читать текущие раз в сек.");
            this.chbGetCurr.UseVisualStyleBackColor = true;
            this.chbGetCurr.CheckedChanged += new System.EventHandler(this.chbGetCurr_CheckedChanged);
            // 
            // btGetCurr
            // 
            this.btGetCurr.BackColor = System.Drawing.Color.Transparent;
            this.btGetCurr.ImageKey = "downarrow1";
            this.btGetCurr.ImageList = this.imageListSettings;
            this.btGetCurr.Location = new System.Drawing.Point(8, 7);
            this.btGetCurr.Name = "btGetCurr";
            this.btGetCurr.Size = new System.Drawing.Size(59, 43);
            this.btGetCurr.TabIndex = 5;
            this.btGetCurr.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip.SetToolTip(this.btGetCurr, "Прочитать текущие значения");
            this.btGetCurr.UseVisualStyleBackColor = false;
            this.btGetCurr.Click += new System.EventHandler(this.btGetCurr_Click);
            // 
            // groupBoxCurr
            // 
            this.groupBoxCurr.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxCurr.Controls.Add(this.currCtrl);
            this.groupBoxCurr.Controls.Add(this.chartUCCtrl);
            this.groupBoxCurr.Location = new System.Drawing.Point(8, 56);
            this.groupBoxCurr.Name = "groupBoxCurr";
            this.groupBoxCurr.Size = new System.Drawing.Size(817, 479);
            this.groupBoxCurr.TabIndex = 0;
            this.groupBoxCurr.TabStop = false;
            this.groupBoxCurr.Text = "Текущие значения";
            // 
            // currCtrl
            // 
            this.currCtrl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.currCtrl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.currCtrl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.currCtrl.Location = new System.Drawing.Point(3, 19);
            this.currCtrl.Name = "currCtrl";
            this.currCtrl.Size = new System.Drawing.Size(811, 454);
            this.currCtrl.TabIndex = 0;
            // 
            // chartUCCtrl
            // 
            this.chartUCCtrl.Color0 = System.Drawing.Color.Black;
            this.chartUCCtrl.Color1 = System.Drawing.Color.Blue;
            this.chartUCCtrl.Color2 = System.Drawing.Color.Green;
            this.chartUCCtrl.Color3 = System.Drawing.Color.Gray;
            this.chartUCCtrl.Color4 = System.Drawing.Color.Red;
            this.chartUCCtrl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chartUCCtrl.Location = new System.Drawing.Point(3, 16);
            this.chartUCCtrl.Name = "chartUCCtrl";
            this.chartUCCtrl.Size = new System.Drawing.Size(811, 460);
            this.chartUCCtrl.TabIndex = 1;
            this.chartUCCtrl.Text0 = "tзд";
            this.chartUCCtrl.Text1 = "tуп";
            this.chartUCCtrl.Text2 = "tнв";
            this.chartUCCtrl.Text3 = "tкн";
            this.chartUCCtrl.Text4 = "tав";
            // 
            // tabPage2
            // 
            this.tabPage2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tabPage2.Controls.Add(this.btDownloadFile);
            this.tabPage2.Controls.Add(this.btUpdateClock);
            this.tabPage2.Controls.Add(this.groupBoxComm);
            this.tabPage2.Controls.Add(this.groupBoxLimtGraf);
            this.tabPage2.Controls.Add(this.groupBoxTemprGraf);
            this.tabPage2.Controls.Add(this.groupBoxWeek);
            this.tabPage2.Controls.Add(this.groupBoxCont);
            this.tabPage2.Controls.Add(this.groupBoxIdnt);
            this.tabPage2.Controls.Add(this.btLoadSettings);
            this.tabPage2.Controls.Add(this.groupBoxPump);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(828, 541);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Настройки";
            // 
            // btDownloadFile
            // 
            this.btDownloadFile.BackColor = System.Drawing.Color.Transparent;
            this.btDownloadFile.ImageKey = "binary";
            this.btDownloadFile.ImageList = this.imageListSettings;
            this.btDownloadFile.Location = new System.Drawing.Point(141, 7);
            this.btDownloadFile.Name = "btDownloadFile";
            this.btDownloadFile.Size = new System.Drawing.Size(59, 43);
            this.btDownloadFile.TabIndex = 8;
            this.btDownloadFile.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip.SetToolTip(this.btDownloadFile, "Обновить ПО модуля TTR-01");
            this.btDownloadFile.UseVisualStyleBackColor = false;
            this.btDownloadFile.Click += new System.EventHandler(this.btDownloadFile_Click);
            // 
            // btUpdateClock
            // 
            this.btUpdateClock.BackColor = System.Drawing.Color.Transparent;
            this.btUpdateClock.ImageKey = "clock";
            this.btUpdateClock.ImageList = this.imageListSettings;
            this.btUpdateClock.Location = new System.Drawing.Point(76, 7);
            this.btUpdateClock.Name = "btUpdateClock";
            this.btUpdateClock.Size = new System.Drawing.Size(59, 43);
            this.btUpdateClock.TabIndex = 6;
            this.btUpdateClock.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip.SetToolTip(this.btUpdateClock, "Установить часы прибора по компьютеру");
            this.btUpdateClock.UseVisualStyleBackColor = false;
            this.btUpdateClock.Click += new System.EventHandler(this.btUpdateClock_Click);
            // 
            // groupBoxComm
            // 
            this.groupBoxComm.Controls.Add(this.commCtrl);
            this.groupBoxComm.Location = new System.Drawing.Point(629, 279);
            this.groupBoxComm.Name = "groupBoxComm";
            this.groupBoxComm.Size = new System.Drawing.Size(191, 106);
            this.groupBoxComm.TabIndex = 5;
            this.groupBoxComm.TabStop = false;
            this.groupBoxComm.Text = "Настройки связи";
            // 
            // commCtrl
            // 
            this.commCtrl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.commCtrl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.commCtrl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.commCtrl.Location = new System.Drawing.Point(3, 16);
            this.commCtrl.Name = "commCtrl";
            this.commCtrl.Size = new System.Drawing.Size(185, 87);
            this.commCtrl.TabIndex = 0;
            // 
            // groupBoxLimtGraf
            // 
            this.groupBoxLimtGraf.Controls.Add(this.grtlCtrl);
            this.groupBoxLimtGraf.Location = new System.Drawing.Point(248, 391);
            this.groupBoxLimtGraf.Name = "groupBoxLimtGraf";
            this.groupBoxLimtGraf.Size = new System.Drawing.Size(375, 106);
            this.groupBoxLimtGraf.TabIndex = 3;
            this.groupBoxLimtGraf.TabStop = false;
            this.groupBoxLimtGraf.Text = "График порога ограничения";
            // 
            // grtlCtrl
            // 
            this.grtlCtrl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.grtlCtrl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.grtlCtrl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grtlCtrl.Location = new System.Drawing.Point(3, 16);
            this.grtlCtrl.Name = "grtlCtrl";
            this.grtlCtrl.Size = new System.Drawing.Size(369, 87);
            this.grtlCtrl.TabIndex = 0;
            this.grtlCtrl.TableName = "TableGrtl";
            // 
            // groupBoxTemprGraf
            // 
            this.groupBoxTemprGraf.Controls.Add(this.grftCtrl);
            this.groupBoxTemprGraf.Location = new System.Drawing.Point(248, 279);
            this.groupBoxTemprGraf.Name = "groupBoxTemprGraf";
            this.groupBoxTemprGraf.Size = new System.Drawing.Size(375, 106);
            this.groupBoxTemprGraf.TabIndex = 3;
            this.groupBoxTemprGraf.TabStop = false;
            this.groupBoxTemprGraf.Text = "Температурный график";
            // 
            // grftCtrl
            // 
            this.grftCtrl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.grftCtrl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.grftCtrl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grftCtrl.Location = new System.Drawing.Point(3, 16);
            this.grftCtrl.Name = "grftCtrl";
            this.grftCtrl.Size = new System.Drawing.Size(369, 87);
            this.grftCtrl.TabIndex = 0;
            this.grftCtrl.TableName = "TableGrft";
            // 
            // groupBoxWeek
            // 
            this.groupBoxWeek.Controls.Add(this.weekCtrl);
            this.groupBoxWeek.Location = new System.Drawing.Point(8, 279);
            this.groupBoxWeek.Name = "groupBoxWeek";
            this.groupBoxWeek.Size = new System.Drawing.Size(234, 253);
            this.groupBoxWeek.TabIndex = 3;
            this.groupBoxWeek.TabStop = false;
            this.groupBoxWeek.Text = "Недельная программа";
            // 
            // weekCtrl
            // 
            this.weekCtrl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.weekCtrl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.weekCtrl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.weekCtrl.Location = new System.Drawing.Point(3, 16);
            this.weekCtrl.Name = "weekCtrl";
            this.weekCtrl.Size = new System.Drawing.Size(228, 234);
            this.weekCtrl.TabIndex = 0;
            // 
            // groupBoxCont
            // 
            this.groupBoxCont.Controls.Add(this.contCtrl);
            this.groupBoxCont.Location = new System.Drawing.Point(214, 65);
            this.groupBoxCont.Name = "groupBoxCont";
            this.groupBoxCont.Size = new System.Drawing.Size(373, 208);
            this.groupBoxCont.TabIndex = 3;
            this.groupBoxCont.TabStop = false;
            this.groupBoxCont.Text = "Параметры контура управления клапаном";
            // 
            // contCtrl
            // 
            this.contCtrl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.contCtrl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.contCtrl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.contCtrl.Location = new System.Drawing.Point(3, 16);
            this.contCtrl.Name = "contCtrl";
            this.contCtrl.Size = new System.Drawing.Size(367, 189);
            this.contCtrl.TabIndex = 0;
            // 
            // groupBoxIdnt
            // 
            this.groupBoxIdnt.Controls.Add(this.idntCtrl);
            this.groupBoxIdnt.Location = new System.Drawing.Point(8, 65);
            this.groupBoxIdnt.Name = "groupBoxIdnt";
            this.groupBoxIdnt.Size = new System.Drawing.Size(200, 208);
            this.groupBoxIdnt.TabIndex = 2;
            this.groupBoxIdnt.TabStop = false;
            this.groupBoxIdnt.Text = "Идентификация прибора";
            // 
            // idntCtrl
            // 
            this.idntCtrl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.idntCtrl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.idntCtrl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.idntCtrl.Location = new System.Drawing.Point(3, 16);
            this.idntCtrl.Name = "idntCtrl";
            this.idntCtrl.Size = new System.Drawing.Size(194, 189);
            this.idntCtrl.TabIndex = 0;
            // 
            // btLoadSettings
            // 
            this.btLoadSettings.ImageKey = "settings";
            this.btLoadSettings.ImageList = this.imageListSettings;
            this.btLoadSettings.Location = new System.Drawing.Point(11, 7);
            this.btLoadSettings.Name = "btLoadSettings";
            this.btLoadSettings.Size = new System.Drawing.Size(59, 43);
            this.btLoadSettings.TabIndex = 4;
            this.btLoadSettings.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip.SetToolTip(this.btLoadSettings, "Прочитать настройки");
            this.btLoadSettings.UseVisualStyleBackColor = true;
            this.btLoadSettings.Click += new System.EventHandler(this.btLoadSettings_Click);
            // 
            // groupBoxPump
            // 
            this.groupBoxPump.Controls.Add(this.pumpCtrl);
            this.groupBoxPump.Location = new System.Drawing.Point(593, 65);
            this.groupBoxPump.Name = "groupBoxPump";
            this.groupBoxPump.Size = new System.Drawing.Size(224, 208);
            this.groupBoxPump.TabIndex = 3;
            this.groupBoxPump.TabStop = false;
            this.groupBoxPump.Text = "Параметры управления насосами";
            // 
            // pumpCtrl
            // 
            this.pumpCtrl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.pumpCtrl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pumpCtrl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pumpCtrl.Location = new System.Drawing.Point(3, 16);
            this.pumpCtrl.Name = "pumpCtrl";
            this.pumpCtrl.Size = new System.Drawing.Size(218, 189);
            this.pumpCtrl.TabIndex = 0;
            // 
            // tabPage3
            // 
            this.tabPage3.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tabPage3.Controls.Add(this.chbPlotChartArch);
            this.tabPage3.Controls.Add(this.groupBoxArch);
            this.tabPage3.Controls.Add(this.btLoadXml);
            this.tabPage3.Controls.Add(this.btSaveXml);
            this.tabPage3.Controls.Add(this.btArchPrint);
            this.tabPage3.Controls.Add(this.btArchToExcel);
            this.tabPage3.Controls.Add(this.btGetArch);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new System.Drawing.Size(828, 541);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "Архив";
            // 
            // chbPlotChartArch
            // 
            this.chbPlotChartArch.Appearance = System.Windows.Forms.Appearance.Button;
            this.chbPlotChartArch.ImageIndex = 5;
            this.chbPlotChartArch.ImageList = this.imageListSettings;
            this.chbPlotChartArch.Location = new System.Drawing.Point(73, 7);
            this.chbPlotChartArch.Name = "chbPlotChartArch";
            this.chbPlotChartArch.Size = new System.Drawing.Size(59, 43);
            this.chbPlotChartArch.TabIndex = 8;
            this.toolTip.SetToolTip(this.chbPlotChartArch, "Показать на графике");
            this.chbPlotChartArch.UseVisualStyleBackColor = true;
            this.chbPlotChartArch.CheckedChanged += new System.EventHandler(this.chbPlotChart_CheckedChanged);
            // 
            // groupBoxArch
            // 
            this.groupBoxArch.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxArch.Controls.Add(this.archUHCtrl);
            this.groupBoxArch.Controls.Add(this.chartUHCtrl);
            this.groupBoxArch.Location = new System.Drawing.Point(8, 56);
            this.groupBoxArch.Name = "groupBoxArch";
            this.groupBoxArch.Size = new System.Drawing.Size(817, 482);
            this.groupBoxArch.TabIndex = 7;
            this.groupBoxArch.TabStop = false;
            this.groupBoxArch.Text = "Почасовой архив";
            // 
            // archUHCtrl
            // 
            this.archUHCtrl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.archUHCtrl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.archUHCtrl.Location = new System.Drawing.Point(3, 16);
            this.archUHCtrl.Name = "archUHCtrl";
            this.archUHCtrl.Size = new System.Drawing.Size(811, 463);
            this.archUHCtrl.TabIndex = 2;
            // 
            // chartUHCtrl
            // 
            this.chartUHCtrl.Color0 = System.Drawing.Color.Black;
            this.chartUHCtrl.Color1 = System.Drawing.Color.Blue;
            this.chartUHCtrl.Color2 = System.Drawing.Color.Green;
            this.chartUHCtrl.Color3 = System.Drawing.Color.Gray;
            this.chartUHCtrl.Color4 = System.Drawing.Color.Red;
            this.chartUHCtrl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chartUHCtrl.Location = new System.Drawing.Point(3, 16);
            this.chartUHCtrl.Name = "chartUHCtrl";
            this.chartUHCtrl.Size = new System.Drawing.Size(811, 463);
            this.chartUHCtrl.TabIndex = 0;
            this.chartUHCtrl.Text0 = "tзд";
            this.chartUHCtrl.Text1 = "tуп";
            this.chartUHCtrl.Text2 = "tнв";
            this.chartUHCtrl.Text3 = "tкн";
            this.chartUHCtrl.Text4 = "tав";
            // 
            // btLoadXml
            // 
            this.btLoadXml.BackColor = System.Drawing.Color.Transparent;
            this.btLoadXml.ImageKey = "load";
            this.btLoadXml.ImageList = this.imageListSettings;
            this.btLoadXml.Location = new System.Drawing.Point(203, 7);
            this.btLoadXml.Name = "btLoadXml";
            this.btLoadXml.Size = new System.Drawing.Size(59, 43);
            this.btLoadXml.TabIndex = 6;
            this.btLoadXml.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip.SetToolTip(this.btLoadXml, "Загрузить данные из файла");
            this.btLoadXml.UseVisualStyleBackColor = false;
            this.btLoadXml.Click += new System.EventHandler(this.btLoadXml_Click);
            // 
            // btSaveXml
            // 
            this.btSaveXml.BackColor = System.Drawing.Color.Transparent;
            this.btSaveXml.ImageKey = "save";
            this.btSaveXml.ImageList = this.imageListSettings;
            this.btSaveXml.Location = new System.Drawing.Point(138, 7);
            this.btSaveXml.Name = "btSaveXml";
            this.btSaveXml.Size = new System.Drawing.Size(59, 43);
            this.btSaveXml.TabIndex = 6;
            this.btSaveXml.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip.SetToolTip(this.btSaveXml, "Сохранить данные в файле");
            this.btSaveXml.UseVisualStyleBackColor = false;
            this.btSaveXml.Click += new System.EventHandler(this.btSaveXml_Click);
            // 
            // btArchPrint
            // 
            this.btArchPrint.BackColor = System.Drawing.Color.Transparent;
            this.btArchPrint.ImageKey = "printer";
            this.btArchPrint.ImageList = this.imageListSettings;
            this.btArchPrint.Location = new System.Drawing.Point(268, 7);
            this.btArchPrint.Name = "btArchPrint";
            this.btArchPrint.Size = new System.Drawing.Size(59, 43);
            this.btArchPrint.TabIndex = 6;
            this.btArchPrint.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip.SetToolTip(this.btArchPrint, "Печать архива на принтере");
            this.btArchPrint.UseVisualStyleBackColor = false;
            this.btArchPrint.Click += new System.EventHandler(this.btArchPrint_Click);
            // 
            // btArchToExcel
            // 
            this.btArchToExcel.BackColor = System.Drawing.Color.Transparent;
            this.btArchToExcel.ImageKey = "excel";
            this.btArchToExcel.ImageList = this.imageListSettings;
            this.btArchToExcel.Location = new System.Drawing.Point(333, 7);
            this.btArchToExcel.Name = "btArchToExcel";
            this.btArchToExcel.Size = new System.Drawing.Size(59, 43);
            this.btArchToExcel.TabIndex = 6;
            this.btArchToExcel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip.SetToolTip(this.btArchToExcel, "Сохранить таблицу в Excel\r\nпо шаблону файла шаблон.xlsx ");
            this.btArchToExcel.UseVisualStyleBackColor = false;
            this.btArchToExcel.Click += new System.EventHandler(this.btArchToExcel_Click);
            // 
            // btGetArch
            // 
            this.btGetArch.BackColor = System.Drawing.Color.Transparent;
            this.btGetArch.ImageKey = "db_comit";
            this.btGetArch.ImageList = this.imageListSettings;
            this.btGetArch.Location = new System.Drawing.Point(8, 7);
            this.btGetArch.Name = "btGetArch";
            this.btGetArch.Size = new System.Drawing.Size(59, 43);
            this.btGetArch.TabIndex = 6;
            this.btGetArch.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip.SetToolTip(this.btGetArch, "Читать почасовой архив");
            this.btGetArch.UseVisualStyleBackColor = false;
            this.btGetArch.Click += new System.EventHandler(this.btGetArchUH_Click);
            // 
            // tabPage5
            // 
            this.tabPage5.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tabPage5.Controls.Add(this.tbLog);
            this.tabPage5.Controls.Add(this.pictureBoxAbout);
            this.tabPage5.Controls.Add(this.tbAbout);
            this.tabPage5.Location = new System.Drawing.Point(4, 22);
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.Size = new System.Drawing.Size(828, 541);
            this.tabPage5.TabIndex = 4;
            this.tabPage5.Text = "О программе";
            // 
            // tbLog
            // 
            this.tbLog.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tbLog.BackColor = System.Drawing.Color.Black;
            this.tbLog.Font = new System.Drawing.Font("Lucida Console", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tbLog.ForeColor = System.Drawing.Color.White;
            this.tbLog.Location = new System.Drawing.Point(481, 3);
            this.tbLog.Multiline = true;
            this.tbLog.Name = "tbLog";
            this.tbLog.Size = new System.Drawing.Size(344, 535);
            this.tbLog.TabIndex = 2;
            this.tbLog.WordWrap = false;
            // 
            // pictureBoxAbout
            // 
            this.pictureBoxAbout.BackgroundImage = global::TTR01D_U01.Properties.Resources.Meltafen;
            this.pictureBoxAbout.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pictureBoxAbout.Location = new System.Drawing.Point(3, 3);
            this.pictureBoxAbout.Name = "pictureBoxAbout";
            this.pictureBoxAbout.Size = new System.Drawing.Size(472, 95);
            this.pictureBoxAbout.TabIndex = 1;
            this.pictureBoxAbout.TabStop = false;
            // 
            // tbAbout
            // 
            this.tbAbout.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.tbAbout.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.tbAbout.Location = new System.Drawing.Point(3, 104);
            this.tbAbout.Multiline = true;
            this.tbAbout.Name = "tbAbout";
            this.tbAbout.ReadOnly = true;
            this.tbAbout.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbAbout.Size = new System.Drawing.Size(472, 434);
            this.tbAbout.TabIndex = 0;
            this.tbAbout.Text = resources.GetString("tbAbout.Text");
            // 
            // modbusCtrl
            // 
            this.modbusCtrl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.modbusCtrl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.modbusCtrl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.modbusCtrl.ComPortName = "COM1";
            this.modbusCtrl.Location = new System.Drawing.Point(547, 3);
            this.modbusCtrl.Logging = false;
            this.modbusCtrl.ModbusAddr = ((uint)(247u));
            this.modbusCtrl.Name = "modbusCtrl";
            this.modbusCtrl.Size = new System.Drawing.Size(285, 28);
            this.modbusCtrl.TabIndex = 0;
            this.modbusCtrl.UartSpeed = ((uint)(115200u));
            this.modbusCtrl.WaitPeriod = ((uint)(1000u));
            this.modbusCtrl.EndOfReadFileRecords += new System.EventHandler<ModbusControlEventsArg>(this.modbusCtrl_EndOfReadFileRecords);
            this.modbusCtrl.EndOfGetHoldingRegisters += new System.EventHandler<ModbusControlEventsArg>(this.modbusCtrl_EndOfGetHoldingRegisters);
            this.modbusCtrl.LogMessage += new System.EventHandler<ModbusAskMessageEventArg>(this.modbusCtrl_LogMessage);
            this.modbusCtrl.EndOfWriteMultipleRegisters += new System.EventHandler<ModbusControlEventsArg>(this.modbusCtrl_EndOfWriteMultipleRegisters);
            // 
            // toolTip
            // 
            this.toolTip.BackColor = System.Drawing.Color.LightGoldenrodYellow;
            this.toolTip.ForeColor = System.Drawing.Color.Black;
            this.toolTip.IsBalloon = true;
            // 
            // timerStatus
            // 
            this.timerStatus.Interval = 1000;
            this.timerStatus.Tick += new System.EventHandler(this.timerStatus_Tick);
            // 
            // timerCurrents
            // 
            this.timerCurrents.Interval = 1000;
            this.timerCurrents.Tick += new System.EventHandler(this.timerCurrents_Tick);
            // 
            // printPreviewDialog
            // 
            this.printPreviewDialog.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.printPreviewDialog.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this.printPreviewDialog.ClientSize = new System.Drawing.Size(400, 300);
            this.printPreviewDialog.Document = this.printDocument;
            this.printPreviewDialog.Enabled = true;
            this.printPreviewDialog.Icon = ((System.Drawing.Icon)(resources.GetObject("printPreviewDialog.Icon")));
            this.printPreviewDialog.Name = "printPreviewDialog";
            this.printPreviewDialog.Visible = false;
            // 
            // printDocument
            // 
            this.printDocument.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument_PrintPage);
            // 
            // timerChangeParam
            // 
            this.timerChangeParam.Interval = 700;
            this.timerChangeParam.Tick += new System.EventHandler(this.timerChangeParam_Tick);
            // 
            // FormDU01
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(836, 601);
            this.Controls.Add(this.tabCtrl);
            this.Controls.Add(this.panelStatus);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(600, 400);
            this.Name = "FormDU01";
            this.Text = "Пользователь TTR-01D";
            this.Load += new System.EventHandler(this.FormDU01_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormDU01_FormClosing);
            this.panelStatus.ResumeLayout(false);
            this.panelStatus.PerformLayout();
            this.tabCtrl.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.groupBoxCurr.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.groupBoxComm.ResumeLayout(false);
            this.groupBoxLimtGraf.ResumeLayout(false);
            this.groupBoxTemprGraf.ResumeLayout(false);
            this.groupBoxWeek.ResumeLayout(false);
            this.groupBoxCont.ResumeLayout(false);
            this.groupBoxIdnt.ResumeLayout(false);
            this.groupBoxPump.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.groupBoxArch.ResumeLayout(false);
            this.tabPage5.ResumeLayout(false);
            this.tabPage5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxAbout)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panelStatus;
        private ModbusControl modbusCtrl;
        private System.Windows.Forms.TabControl tabCtrl;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.TabPage tabPage5;
        private System.Windows.Forms.GroupBox groupBoxIdnt;
        private IdntControl idntCtrl;
        private System.Windows.Forms.GroupBox groupBoxPump;
        private System.Windows.Forms.GroupBox groupBoxTemprGraf;
        private System.Windows.Forms.GroupBox groupBoxWeek;
        private System.Windows.Forms.GroupBox groupBoxCont;
        private ContControl contCtrl;
        private System.Windows.Forms.Button btLoadSettings;
        private System.Windows.Forms.ImageList imageListSettings;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.Label statusLabel;
        private System.Windows.Forms.Timer timerStatus;
        private System.Windows.Forms.GroupBox groupBoxCurr;
        private System.Windows.Forms.CheckBox chbGetCurr;
        private System.Windows.Forms.Button btGetCurr;
        private CurrControl currCtrl;
        private System.Windows.Forms.Timer timerCurrents;
        private PumpControl pumpCtrl;
        private WeekControl weekCtrl;
        private GrftControl grftCtrl;
        private System.Windows.Forms.GroupBox groupBoxComm;
        private CommControl commCtrl;
        private System.Windows.Forms.GroupBox groupBoxArch;
        private System.Windows.Forms.Button btGetArch;
        private System.Windows.Forms.CheckBox chbPlotChartArch;
        private System.Windows.Forms.CheckBox chbPlotChartCurr;
        private System.Windows.Forms.Button btUpdateClock;
        private System.Windows.Forms.Button btArchToExcel;
        private System.Windows.Forms.Button btArchPrint;
        private System.Windows.Forms.PrintPreviewDialog printPreviewDialog;
        private System.Drawing.Printing.PrintDocument printDocument;
        private ArchUHControl archUHCtrl;
        private System.Windows.Forms.Button btLoadXml;
        private System.Windows.Forms.Button btSaveXml;
        private System.Windows.Forms.Button btDownloadFile;
        private System.Windows.Forms.ProgressBar progressBarDownload;
        private System.Windows.Forms.TextBox tbAbout;
        private System.Windows.Forms.PictureBox pictureBoxAbout;
        private System.Windows.Forms.Timer timerChangeParam;
        private System.Windows.Forms.TextBox tbLog;
        private System.Windows.Forms.GroupBox groupBoxLimtGraf;
        private GrftControl grtlCtrl;
        private ChartUCControl chartUCCtrl;
        private ChartUHControl chartUHCtrl;        
    }
}
