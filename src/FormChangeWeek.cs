/*
 * A small fixed dialog whose two buttons close it with OK or Cancel, letting the user pick an hour
 * from 0 to 23, or "--", in a fixed drop-down list. lbParam is internal, so other code in the
 * assembly can set its caption, and value_from_text_Hour turns the choice into a byte.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TTR01D_U01
{
    public class FormChangeWeek : Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btCancel;
        private System.Windows.Forms.Button btOK;
        internal System.Windows.Forms.Label lbParam;
        /// <summary>
        /// DropDownList style limits the text to the listed items; when nothing is selected the
        /// text is empty, which also gives 24.
        /// </summary>
        private System.Windows.Forms.ComboBox cmbBoxHH;

        public FormChangeWeek()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Returns the chosen hour. Text that does not parse, such as "--", gives 24, one past the
        /// last real hour. Only the listed hours can be chosen.
        /// </summary>
        internal Byte value_from_text_Hour()
        {
            int val;
            if (Int32.TryParse(cmbBoxHH.Text, out val))
            {
                return (Byte)val;
            }
            return 24;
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
            this.label1 = new System.Windows.Forms.Label();
            this.btCancel = new System.Windows.Forms.Button();
            this.btOK = new System.Windows.Forms.Button();
            this.lbParam = new System.Windows.Forms.Label();
            this.cmbBoxHH = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(40, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(174, 13);
            this.label1.TabIndex = 7;
            this.label1.Text = "Значения недельной программы";
            // 
            // btCancel
            // 
            this.btCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancel.Location = new System.Drawing.Point(133, 136);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(75, 23);
            this.btCancel.TabIndex = 9;
            this.btCancel.Text = "Нет";
            this.btCancel.UseVisualStyleBackColor = true;
            // 
            // btOK
            // 
            this.btOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btOK.Location = new System.Drawing.Point(52, 136);
            this.btOK.Name = "btOK";
            this.btOK.Size = new System.Drawing.Size(75, 23);
            this.btOK.TabIndex = 8;
            this.btOK.Text = "Да";
            this.btOK.UseVisualStyleBackColor = true;
            // 
            // lbParam
            // 
            this.lbParam.Location = new System.Drawing.Point(12, 33);
            this.lbParam.Name = "lbParam";
            this.lbParam.Size = new System.Drawing.Size(223, 20);
            this.lbParam.TabIndex = 10;
            this.lbParam.Text = "Параметр";
            this.lbParam.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cmbBoxHH
            // 
            this.cmbBoxHH.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBoxHH.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.cmbBoxHH.FormattingEnabled = true;
            this.cmbBoxHH.Items.AddRange(new object[] {
            "0",
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9",
            "10",
            "11",
            "12",
            "13",
            "14",
            "15",
            "16",
            "17",
            "18",
            "19",
            "20",
            "21",
            "22",
            "23",
            "--"});
            this.cmbBoxHH.Location = new System.Drawing.Point(92, 75);
            this.cmbBoxHH.Name = "cmbBoxHH";
            this.cmbBoxHH.Size = new System.Drawing.Size(65, 21);
            this.cmbBoxHH.TabIndex = 11;
            // 
            // FormChangeWeek
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(247, 171);
            this.Controls.Add(this.cmbBoxHH);
            this.Controls.Add(this.lbParam);
            this.Controls.Add(this.btCancel);
            this.Controls.Add(this.btOK);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormChangeWeek";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Изменить";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
