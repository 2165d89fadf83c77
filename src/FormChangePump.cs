/*
 * A dialog for one pump setting, chosen by the tag passed to the constructor. The constructor sets
 * the caption and fills the drop-down list. Outside code writes the current text into the hidden
 * tbParam, and its TextChanged handler selects the matching item. After the dialog closes, the
 * chosen position is read through the value_from_index_* and value_from_text_Mode methods. The
 * value_from_text_* methods turn shown texts back into numbers.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TTR01D_U01
{
	/// <summary>
	/// Dialog that edits one pump setting. Tag is the field's byte offset in the pump block: 0 the
	/// pumps' mode, 2 АВР, 3 input Д3, 4 input Д4. The choice is read through the value_from_*
	/// methods.
	/// </summary>
	public class FormChangePump : Form
	{
		private System.ComponentModel.IContainer components = null;

		private Button btCancel;

		private Button btOK;

		internal Label lbParam;

		internal TextBox tbParam;

		private ComboBox cmbBoxParam;

		/// <summary>
		/// An item's position in its array is the number it stands for. For example, "ВКЛ" in Modes
		/// is 1, and "Н1-2" in Types is 3.
		/// </summary>
		private static readonly string[] Types = { "ВЫКЛ", "Н1", "Н2", "Н1-2", "НТ" };
		private static readonly string[] Modes = { "СТОП", "ВКЛ" };
		private static readonly string[] YesNo = { "НЕТ", "ДА" };
		private static readonly string[] Inputs = { "0", "1" };

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.btCancel = new Button();
			this.btOK = new Button();
			this.tbParam = new TextBox();
			this.lbParam = new Label();
			this.cmbBoxParam = new ComboBox();
			base.SuspendLayout();
			this.btCancel.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
			this.btCancel.DialogResult = DialogResult.Cancel;
			this.btCancel.Location = new Point(145, 125);
			this.btCancel.Name = "btCancel";
			this.btCancel.Size = new Size(75, 23);
			this.btCancel.TabIndex = 5;
			this.btCancel.Text = "Нет";
			this.btCancel.UseVisualStyleBackColor = true;
			this.btOK.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
			this.btOK.DialogResult = DialogResult.OK;
			this.btOK.Location = new Point(64, 125);
			this.btOK.Name = "btOK";
			this.btOK.Size = new Size(75, 23);
			this.btOK.TabIndex = 4;
			this.btOK.Text = "Да";
			this.btOK.UseVisualStyleBackColor = true;
			this.tbParam.Location = new Point(105, 83);
			this.tbParam.Name = "tbParam";
			this.tbParam.Size = new Size(75, 20);
			this.tbParam.TabIndex = 7;
			this.tbParam.Visible = false;
			this.tbParam.TextChanged += new EventHandler(this.tbParam_TextChanged);
			this.lbParam.Location = new Point(12, 9);
			this.lbParam.Name = "lbParam";
			this.lbParam.Size = new Size(261, 54);
			this.lbParam.TabIndex = 6;
			this.lbParam.Text = "Параметр";
			this.lbParam.TextAlign = ContentAlignment.MiddleCenter;
			this.cmbBoxParam.BackColor = Color.WhiteSmoke;
			this.cmbBoxParam.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cmbBoxParam.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 204);
			this.cmbBoxParam.Location = new Point(105, 82);
			this.cmbBoxParam.Name = "cmbBoxParam";
			this.cmbBoxParam.Size = new Size(75, 21);
			this.cmbBoxParam.TabIndex = 8;
			base.AcceptButton = this.btOK;
			base.AutoScaleDimensions = new SizeF(6f, 13f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.CancelButton = this.btCancel;
			base.ClientSize = new Size(285, 160);
			base.Controls.Add(this.cmbBoxParam);
			base.Controls.Add(this.tbParam);
			base.Controls.Add(this.lbParam);
			base.Controls.Add(this.btCancel);
			base.Controls.Add(this.btOK);
			base.FormBorderStyle = FormBorderStyle.FixedDialog;
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "FormChangePump";
			base.ShowInTaskbar = false;
			base.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Изменить параметр управления насосами";
			base.ResumeLayout(false);
			base.PerformLayout();
		}

		public FormChangePump(int tag)
		{
			this.InitializeComponent();
			base.Tag = tag;
			// Any other tag, 1 included, leaves the caption "Параметр" and an empty list, so
			// SelectedIndex stays -1.
			switch (tag)
			{
				case 0:
					this.lbParam.Text = "Режим работы насосов";
					this.cmbBoxParam.Items.AddRange(Modes);
					break;
				case 2:
					this.lbParam.Text = "АВР";
					this.cmbBoxParam.Items.AddRange(YesNo);
					break;
				case 3:
					this.lbParam.Text = "Активный Д3";
					this.cmbBoxParam.Items.AddRange(Inputs);
					break;
				case 4:
					this.lbParam.Text = "Активный Д4";
					this.cmbBoxParam.Items.AddRange(Inputs);
					break;
			}
		}

		/// <summary>
		/// The text shown in PumpControl selects the matching choice; any other text leaves the
		/// selection as it is.
		/// </summary>
		private void tbParam_TextChanged(object sender, EventArgs e)
		{
			int index = this.cmbBoxParam.Items.IndexOf(this.tbParam.Text);
			if (index >= 0)
			{
				this.cmbBoxParam.SelectedIndex = index;
			}
		}

		internal int value_from_text_Mode()
		{
			// Returns -1 when nothing is selected, which happens when tbParam's text matched no
			// item and the user picked none.
			return this.cmbBoxParam.SelectedIndex;
		}

		internal int value_from_index_AVR()
		{
			return this.cmbBoxParam.SelectedIndex;
		}

		internal int value_from_index_D3()
		{
			return this.cmbBoxParam.SelectedIndex;
		}

		internal int value_from_index_D4()
		{
			return this.cmbBoxParam.SelectedIndex;
		}

		/// <summary>
		/// PumpControl's texts of the other byte of the same register back to that byte; an
		/// unknown text gives 0.
		/// </summary>
		internal int value_from_text_Type(string text)
		{
			// Math.Max turns IndexOf's -1 into 0. "Н2" gives 2, and a text not in the list gives
			// 0.
			return Math.Max(0, Array.IndexOf(Types, text));
		}

		internal int value_from_text_AVR(string text)
		{
			return Math.Max(0, Array.IndexOf(YesNo, text));
		}

		internal int value_from_text_D3(string text)
		{
			return Math.Max(0, Array.IndexOf(Inputs, text));
		}
	}
}
