/*
 * Edits one control parameter, chosen by the integer code stored in Tag, and converts the entered
 * text into that parameter's integer encoding. The constructor sets the prompt from Tag and
 * TypeUpr. The textbox's Validating handler dispatches on the same Tag to a not_validate_* check,
 * and each check parses through the matching value_from_text_* method. Tag and TypeUpr must
 * therefore agree across the constructor, the validators and the converters. For Tag 0 a combo box
 * replaces the textbox, and mode names placed in the textbox are mirrored into its selection.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TTR01D_U01
{
	public class FormChangeCont : Form
	{
		private IContainer components = null;

		private Button btCancel;

		private Button btOK;

		internal Label lbParam;

		/// <summary>
		/// Shared input for every numeric or keyword parameter; it holds at most eight characters
		/// and upper-cases typed input, which the ВЫКЛ and ГРАФ comparisons depend on.
		/// </summary>
		internal TextBox tbParam;

		/// <summary>
		/// The item order defines the mode code returned by value_from_text_Mode, so reordering or
		/// inserting items changes the stored values.
		/// </summary>
		private ComboBox cmbBoxMode;

		/// <summary>
		/// Variant selector read by the Topr and tnize branches; any value other than 0 or 1 keeps
		/// the designer label and makes those checks reject every input.
		/// </summary>
		public int TypeUpr;

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// btCancel has CausesValidation off so the dialog can be dismissed while tbParam holds
		/// invalid text; cmbBoxMode sits almost exactly over tbParam, and only one of them is
		/// visible at a time.
		/// </summary>
		private void InitializeComponent()
		{
			this.btCancel = new Button();
			this.btOK = new Button();
			this.tbParam = new TextBox();
			this.lbParam = new Label();
			this.cmbBoxMode = new ComboBox();
			base.SuspendLayout();
			this.btCancel.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
			this.btCancel.CausesValidation = false;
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
			this.tbParam.BackColor = Color.WhiteSmoke;
			this.tbParam.CharacterCasing = CharacterCasing.Upper;
			this.tbParam.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 204);
			this.tbParam.Location = new Point(105, 83);
			this.tbParam.MaxLength = 8;
			this.tbParam.Name = "tbParam";
			this.tbParam.Size = new Size(75, 20);
			this.tbParam.TabIndex = 7;
			this.tbParam.TextAlign = HorizontalAlignment.Center;
			this.tbParam.TextChanged += new EventHandler(this.tbParam_TextChanged);
			this.tbParam.Validating += new CancelEventHandler(this.tbParam_Validating);
			this.lbParam.Location = new Point(12, 9);
			this.lbParam.Name = "lbParam";
			this.lbParam.Size = new Size(261, 54);
			this.lbParam.TabIndex = 6;
			this.lbParam.Text = "Параметр";
			this.lbParam.TextAlign = ContentAlignment.MiddleCenter;
			this.cmbBoxMode.BackColor = Color.WhiteSmoke;
			this.cmbBoxMode.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cmbBoxMode.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 204);
			this.cmbBoxMode.Items.AddRange(new object[]
			{
				"СТОП",
				"ПРОГ",
				"НОРМ",
				"НИЖЕ"
			});
			this.cmbBoxMode.Location = new Point(105, 82);
			this.cmbBoxMode.Name = "cmbBoxMode";
			this.cmbBoxMode.Size = new Size(75, 21);
			this.cmbBoxMode.TabIndex = 8;
			this.cmbBoxMode.Visible = false;
			base.AcceptButton = this.btOK;
			base.AutoScaleDimensions = new SizeF(6f, 13f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.CancelButton = this.btCancel;
			base.ClientSize = new Size(285, 160);
			base.Controls.Add(this.cmbBoxMode);
			base.Controls.Add(this.tbParam);
			base.Controls.Add(this.lbParam);
			base.Controls.Add(this.btCancel);
			base.Controls.Add(this.btOK);
			base.FormBorderStyle = FormBorderStyle.FixedDialog;
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "FormChangeCont";
			base.ShowInTaskbar = false;
			base.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Изменить параметр управления клапаном";
			base.ResumeLayout(false);
			base.PerformLayout();
		}

		public FormChangeCont()
		{
			this.InitializeComponent();
		}

		/// <summary>
		/// Tag uses even codes 0 to 20. The ranges shown here are enforced separately in the
		/// validators, so a range change must be made in both places. Any other Tag keeps the
		/// default label and fails every validation.
		/// </summary>
		public FormChangeCont(int tag, int typeupr)
		{
			this.InitializeComponent();
			base.Tag = tag;
			this.TypeUpr = typeupr;
			switch (tag)
			{
				case 0:
					this.lbParam.Text = "Режим работы контура управления";
					this.cmbBoxMode.Visible = true;
					this.tbParam.Visible = false;
					break;
				case 2:
					// Example: entering 2.5 yields 25 from value_from_text_Kupr, which lies inside
					// the accepted 5..40, i.e. this label's range times ten.
					this.lbParam.Text = string.Format("Купр, с/°С.\n\n Диапазон от {0:F1} до {1:F1}", 0.5, 4.0);
					break;
				case 4:
					// TypeUpr 0 takes minutes scaled by 600 and TypeUpr 1 takes seconds scaled by
					// 10, so 60 minutes encodes as 36000, the upper limit.
					if (this.TypeUpr == 0)
					{
						this.lbParam.Text = string.Format("Топр, мин.\n\n Диапазон от {0:F0} до {1:F0}", 1.0, 60.0);
					}
					else if (this.TypeUpr == 1)
					{
						this.lbParam.Text = string.Format("Топр, сек.\n\n Диапазон от {0:F0} до {1:F0}", 4.0, 120.0);
					}
					break;
				case 6:
					this.lbParam.Text = string.Format("Тход, с.\n\n Диапазон от {0:F0} до {1:F0}", 10.0, 180.0);
					break;
				case 8:
					this.lbParam.Text = string.Format("Тимп, с.\n\n Диапазон от {0:F1} до {1:F1}", 0.5, 2.0);
					break;
				case 10:
					this.lbParam.Text = string.Format("tнорм, °С.\n\n Диапазон от {0:F1}°С до {1:F1}°С", 15.0, 90.0);
					break;
				case 12:
					if (this.TypeUpr == 0)
					{
						this.lbParam.Text = string.Format("tниже, °С. Диапазон от {0:F1}°С до {1:F1}°С", -10.0, 0.0);
					}
					else if (this.TypeUpr == 1)
					{
						// For this variant, ВЫКЛ is encoded as 1152, the validator's lower bound,
						// while typed numbers are checked against 1152..8960.
						this.lbParam.Text = string.Format("tниже, °С. От {0:F1}°С до {1:F1}°С или ВЫКЛ", 10.0, 70.0);
					}
					break;
				case 14:
					// Tags 14 to 20 accept ВЫКЛ, and 18 and 20 also accept ГРАФ; these become
					// ContControl keyword codes that bypass the numeric range check.
					this.lbParam.Text = string.Format("tанижн, °С.\n\n Диапазон от {0:F1}°С до {1:F1}°С или ВЫКЛ", 10.0, 70.0);
					break;
				case 16:
					this.lbParam.Text = string.Format("tаверх, °С.\n\n Диапазон от {0:F1}°С до {1:F1}°С или ВЫКЛ", 20.0, 120.0);
					break;
				case 18:
					this.lbParam.Text = string.Format("tонижн, °С.\n\n Диапазон от {0:F1}°С до {1:F1}°С или ВЫКЛ или ГРАФ", 10.0, 70.0);
					break;
				case 20:
					this.lbParam.Text = string.Format("tоверх, °С.\n\n Диапазон от {0:F1}°С до {1:F1}°С или ВЫКЛ или ГРАФ", 20.0, 120.0);
					break;
			}
		}

		/// <summary>
		/// Applies only to the mode dialog. It maps the four names to combo indices 0 to 3 in item
		/// order; any other text leaves the current selection unchanged.
		/// </summary>
		private void tbParam_TextChanged(object sender, EventArgs e)
		{
			if ((int)base.Tag == 0)
			{
				string text = this.tbParam.Text;
				if (text != null)
				{
					if (!(text == "СТОП"))
					{
						if (!(text == "ПРОГ"))
						{
							if (text == "НОРМ")
							{
								this.cmbBoxMode.SelectedIndex = 2;
								return;
							}
							if (text == "НИЖЕ")
							{
								this.cmbBoxMode.SelectedIndex = 3;
							}
							return;
						}
					}
					else
					{
						this.cmbBoxMode.SelectedIndex = 0;
						return;
					}
					// Reached only for ПРОГ, because the СТОП branch and the other names return
					// earlier.
					this.cmbBoxMode.SelectedIndex = 1;
				}
			}
		}

		private void tbParam_Validating(object sender, CancelEventArgs e)
		{
			// Setting e.Cancel to true keeps focus in tbParam until the text passes. Each
			// not_validate_* returns true for invalid input, and unlisted Tags are always
			// rejected.
			switch ((int)base.Tag)
			{
				case 0:
					e.Cancel = this.not_validate_Mode();
					break;
				case 2:
					e.Cancel = this.not_validate_Kupr();
					break;
				case 4:
					e.Cancel = this.not_validate_Topr();
					break;
				case 6:
					e.Cancel = this.not_validate_Thod();
					break;
				case 8:
					e.Cancel = this.not_validate_Timp();
					break;
				case 10:
					e.Cancel = this.not_validate_tnorm();
					break;
				case 12:
					e.Cancel = this.not_validate_tnize();
					break;
				case 14:
					e.Cancel = this.not_validate_tAlow();
					break;
				case 16:
					e.Cancel = this.not_validate_tAhigh();
					break;
				case 18:
					e.Cancel = this.not_validate_tBlow();
					break;
				case 20:
					e.Cancel = this.not_validate_tBhigh();
					break;
				default:
					e.Cancel = true;
					break;
			}
		}

		private bool not_validate_Mode()
		{
			// The mode code is the combo index; indices 4 and above are rejected.
			return this.value_from_text_Mode() >= 4;
		}

		internal int value_from_text_Mode()
		{
			return this.cmbBoxMode.SelectedIndex;
		}

		private bool not_validate_Kupr()
		{
			byte b = this.value_from_text_Kupr();
			return b < 5 || b > 40;
		}

		internal byte value_from_text_Kupr()
		{
			// Parses using the current culture's number format. Unparsable text, or a scaled value
			// outside a byte, becomes 0, which the 5..40 check rejects. The cast truncates, so
			// 0.57 gives 5.
			double value = 0;
			if (double.TryParse(this.tbParam.Text, out value))
			{
				double scaled = value * 10.0;
				if (scaled < 0.0 || scaled > 255.0)
				{
					return 0;
				}
				return (byte)scaled;
			}
			return 0;
		}

		private bool not_validate_Topr()
		{
			int value = this.value_from_text_Topr();
			bool result;
			if (this.TypeUpr == 0)
			{
				// These bounds are 1..60 minutes times 600, or 4..120 seconds times 10.
				result = (600 > value | (value > 36000));
			}
			else
			{
				if (this.TypeUpr == 1)
				{
					result = (40 > value | (value > 1200));
				}
				else
				{
					result = true;
				}
			}
			return result;
		}

		internal int value_from_text_Topr()
		{
			double value;
			int result;
			if (double.TryParse(this.tbParam.Text, out value))
			{
				if (this.TypeUpr == 0)
				{
					// The cast truncates: 1.5 minutes gives 900.
					result = (int)(value * 600.0);
				}
				else
				{
					if (this.TypeUpr == 1)
					{
						result = (int)(value * 10.0);
					}
					else
					{
						result = 0;
					}
				}
			}
			else
			{
				result = 0;
			}
			return result;
		}

		private bool not_validate_Thod()
		{
			int value = this.value_from_text_Thod();
			// 10..180 s times ten gives 100..1800; unparsable text yields 0 and fails.
			return 100 > value | (value > 1800);
		}

		internal int value_from_text_Thod()
		{
			double value = 0;
			int result;
			if (double.TryParse(this.tbParam.Text, out value))
			{
				result = (int)(value * 10.0);
			}
			else
			{
				result = 0;
			}
			return result;
		}

		private bool not_validate_Timp()
		{
			int value = this.value_from_text_Timp();
			// 0.5..2.0 s times ten; 1.25 truncates to 12, which is accepted.
			return 5 > value | (value > 20);
		}

		internal int value_from_text_Timp()
		{
			double value = 0;
			int result;
			if (double.TryParse(this.tbParam.Text, out value))
			{
				result = (int)(value * 10.0);
			}
			else
			{
				result = 0;
			}
			return result;
		}

		private bool not_validate_tnorm()
		{
			int value = this.value_from_text_tnorm();
			return 1920 > value | (value > 11520);
		}

		/// <summary>
		/// Temperatures are stored in 1/128 °C. For example, 15 °C becomes 1920 and 90 °C becomes
		/// 11520. The T_ERR sentinel for unparsable text falls below every accepted range.
		/// </summary>
		internal int value_from_text_tnorm()
		{
			double value = 0;
			int result;
			if (double.TryParse(this.tbParam.Text, out value))
			{
				result = (int)(value * 128.0);
			}
			else
			{
				result = Utils.T_ERR;
			}
			return result;
		}

		private bool not_validate_tnize()
		{
			int value = this.value_from_text_tnize();
			bool result;
			if (this.TypeUpr == 0)
			{
				// TypeUpr 0 accepts -10..0 °C as -1280..0. TypeUpr 1 accepts 1152..8960, i.e.
				// 9..70 °C, so the ВЫКЛ code 1152 passes.
				result = (-1280 > value | (value > 0));
			}
			else
			{
				if (this.TypeUpr == 1)
				{
					result = (1152 > value | (value > 8960));
				}
				else
				{
					result = true;
				}
			}
			return result;
		}

		internal int value_from_text_tnize()
		{
			double value = 0;
			int result;
			// The comparison is exact, without ToUpper, and ВЫКЛ counts only for TypeUpr 1. With
			// TypeUpr 0 it falls through to parsing and yields T_ERR.
			if (this.tbParam.Text == "ВЫКЛ" & this.TypeUpr == 1)
			{
				result = 1152;
			}
			else
			{
				if (double.TryParse(this.tbParam.Text, out value))
				{
					result = (int)(value * 128.0);
				}
				else
				{
					result = Utils.T_ERR;
				}
			}
			return result;
		}

		private bool not_validate_tAlow()
		{
			int value = this.value_from_text_tAlow();
			// The off code is accepted before any range test, so its value need not lie within
			// tALOW_MIN..tALOW_MAX.
			return value != ContControl.tALOW_OFF && (ContControl.tALOW_MIN > value || value > ContControl.tALOW_MAX);
		}

		internal int value_from_text_tAlow()
		{
			double value = 0;
			int result;
			// ToUpper makes the keyword match regardless of the case of Text.
			if (this.tbParam.Text.ToUpper() == "ВЫКЛ")
			{
				result = ContControl.tALOW_OFF;
			}
			else
			{
				if (double.TryParse(this.tbParam.Text, out value))
				{
					result = (int)(value * 128.0);
				}
				else
				{
					result = Utils.T_ERR;
				}
			}
			return result;
		}

		private bool not_validate_tAhigh()
		{
			int value = this.value_from_text_tAhigh();
			return value != ContControl.tAHIGH_OFF && (ContControl.tAHIGH_MIN > value || value > ContControl.tAHIGH_MAX);
		}

		internal int value_from_text_tAhigh()
		{
			double value = 0;
			int result;
			if (this.tbParam.Text.ToUpper() == "ВЫКЛ")
			{
				result = ContControl.tAHIGH_OFF;
			}
			else
			{
				if (double.TryParse(this.tbParam.Text, out value))
				{
					result = (int)(value * 128.0);
				}
				else
				{
					result = Utils.T_ERR;
				}
			}
			return result;
		}

		private bool not_validate_tBlow()
		{
			int value = this.value_from_text_tBlow();
			// Either keyword code is accepted before the range test; only numeric input is held to
			// tBLOW_MIN..tBLOW_MAX.
			return value != ContControl.tBLOW_OFF && value != ContControl.tBLOW_GRF && (ContControl.tBLOW_MIN > value || value > ContControl.tBLOW_MAX);
		}

		internal int value_from_text_tBlow()
		{
			double value = 0;
			int result;
			if (this.tbParam.Text.ToUpper() == "ВЫКЛ")
			{
				result = ContControl.tBLOW_OFF;
			}
			else
			{
				// Keywords are tested before parsing, so ВЫКЛ and ГРАФ never reach
				// double.TryParse.
				if (this.tbParam.Text.ToUpper() == "ГРАФ")
				{
					result = ContControl.tBLOW_GRF;
				}
				else
				{
					if (double.TryParse(this.tbParam.Text, out value))
					{
						result = (int)(value * 128.0);
					}
					else
					{
						result = Utils.T_ERR;
					}
				}
			}
			return result;
		}

		private bool not_validate_tBhigh()
		{
			int value = this.value_from_text_tBhigh();
			// Follows the same rule as tBlow, using the upper-limit constants.
			return value != ContControl.tBHIGH_OFF && value != ContControl.tBHIGH_GRF && (ContControl.tBHIGH_MIN > value || value > ContControl.tBHIGH_MAX);
		}

		internal int value_from_text_tBhigh()
		{
			double value = 0;
			int result;
			if (this.tbParam.Text.ToUpper() == "ВЫКЛ")
			{
				result = ContControl.tBHIGH_OFF;
			}
			else
			{
				if (this.tbParam.Text.ToUpper() == "ГРАФ")
				{
					result = ContControl.tBHIGH_GRF;
				}
				else
				{
					if (double.TryParse(this.tbParam.Text, out value))
					{
						// Example: 95.5 °C gives 12224.
						result = (int)(value * 128.0);
					}
					else
					{
						result = Utils.T_ERR;
					}
				}
			}
			return result;
		}
	}
}
