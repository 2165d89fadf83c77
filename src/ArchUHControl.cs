/*
 * Decodes the hourly archive records of a TTR-01D device into a DataTable bound to a read-only
 * grid, and prints or exports them. Raw 32-byte records arrive one at a time through Add_Record.
 * Each one is checked by CRC and its packed time, mode, temperatures, input, pump and event bits
 * are turned into display strings. The table can also be copied, replaced, saved to and read from
 * XML, or written into an Excel template. Two PrintingPage overloads print it as a table across
 * several pages, using the shared IndexPrintRow cursor, and PrintChart draws the five temperatures
 * as a plot over hours.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Collections.Generic;

namespace TTR01D_U01
{
	/// <summary>
	/// Hourly archive
	/// 
	/// each archive record is 32 bytes
	/// 
	/// hourly archive has 5 values of temperature: 
	///		tzd - set point 'zadanoj temperature'
	///		tup - set point 'upravljajushhij'
	///		tnv - thermo-couple 'naruzhnogo vozdukha'
	///		tkn - thermo-couple 'control'
	///		tav - thermo-couple 'avar'
	/// next is some info about:
	///		modes
	///		inputs
	///		pumps
	///		events
	/// </summary>
	public class ArchUHControl : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Byte length of the header block that Get_Addr checks; its CRC covers all 20 bytes.
		/// </summary>
		public static readonly int SIZEAHDR = 20;
		/// <summary>
		/// Byte length of one archive record; Add_Record's CRC check covers all 32 bytes, and the
		/// fields sit at offsets 0 to 19.
		/// </summary>
		public static readonly int SIZEAREC = 32;

		/// <summary>
		/// Number of temperature series (tzd, tup, tnv, tkn, tav); chart entries hold this many
		/// values plus one packed time at index N_CHARTS.
		/// </summary>
		private const int N_CHARTS = 5;
		/// <summary>
		/// Raw temperatures are in 1/128 °C, so -8192 is -64 °C; any value at or below it is
		/// treated as missing, both when decoding and when charting.
		/// </summary>
		private const int T_ERR = -8192;

		//
		private System.Data.DataSet dataSetUH;
		/// <summary>
		/// Backing table for the grid; its Addr column carries a unique constraint, so a second row
		/// with the same address is refused on add.
		/// </summary>
		private System.Data.DataTable dataTableUH;
		private System.Windows.Forms.DataGridView dataGridView;
		private System.Windows.Forms.DataGridViewTextBoxColumn DT;
		private System.Windows.Forms.DataGridViewTextBoxColumn modeDataGridViewTextBoxColumn;
		private System.Windows.Forms.DataGridViewTextBoxColumn tzdDataGridViewTextBoxColumn;
		private System.Windows.Forms.DataGridViewTextBoxColumn tupDataGridViewTextBoxColumn;
		private System.Windows.Forms.DataGridViewTextBoxColumn tnvDataGridViewTextBoxColumn;
		private System.Windows.Forms.DataGridViewTextBoxColumn tknDataGridViewTextBoxColumn;
		private System.Windows.Forms.DataGridViewTextBoxColumn tavDataGridViewTextBoxColumn;
		private System.Windows.Forms.DataGridViewTextBoxColumn Inputs;
		private System.Windows.Forms.DataGridViewTextBoxColumn pumpsDataGridViewTextBoxColumn;
		private System.Windows.Forms.DataGridViewTextBoxColumn eventsDataGridViewTextBoxColumn;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		//------------ печать ------------
		private int IndexPrintRow;
		/// <summary>
		/// Chart points, one int[N_CHARTS+1] per hour, filled by createPrintListsData and read by
		/// updatePrintLimits, printChart and printXTick.
		/// </summary>
		private List<int[]> PrintListData = new List<int[]>();
		/// <summary>
		/// Vertical chart range in raw 1/128 °C units, padded by half a grid step on each side in
		/// updatePrintLimits.
		/// </summary>
		private int PrintLimitMax;
		private int PrintLimitMin;
		/// <summary>
		/// Number of hourly segments on the X axis, which is one less than the number of chart
		/// points; point2D divides by it.
		/// </summary>
		private int PrintSectCount;
		/// <summary>
		/// Plot area of the chart on the page, set by PrintChart before any of the plotting helpers
		/// that map points into it run.
		/// </summary>
		private RectangleF PrintPA = new RectangleF();
		//
		//------------ печать ------------
		//
		/// <summary>
		/// Конструктор
		/// </summary>
		public ArchUHControl()
		{
			// Builds the table columns, the Addr constraint and the grid binding, all of which
			// every other method relies on.
			InitializeComponent();
		}

		//
		// Get address of record from the header block
		//
		internal uint Get_Addr(byte[] bbb)
		{
			// The header is accepted only when Utils.generate_Crc32 over its SIZEAHDR bytes
			// returns 0.
			if (0 == Utils.generate_Crc32(bbb, SIZEAHDR))
			{
				// Only the low 16 bits of the first little-endian word are the address.
				return ((Utils.u32_from_bytes_le(bbb, 0)) & 0xFFFF);
			}
			// 0x10000 lies just above any 16-bit address, so it marks a header that failed the CRC
			// check.
			return 0x10000;
		}
		// 
		internal bool Add_Record(int addr, byte[] bbb)
		{
			// A record counts only if the CRC over all 32 bytes returns 0 and the year field is
			// nonzero.
			bool rv = (0 == Utils.generate_Crc32(bbb, SIZEAREC));
			// Mask 0xFC on byte 3 selects bits 26 to 31 of the time word, which is the year field
			// in get_DTStart; an all-zero year rejects the record.
			if (rv) rv = (0 != (bbb[3] & 0xFC));
			if (rv)
			{
				DataRow dr = dataTableUH.NewRow();
				// Addr is unique in the table, so adding a record whose address is already loaded
				// throws; that case is handled below.
				dr["Addr"] = addr;
				dr["DateTime"] = get_DTStart(bbb);
				dr["Mode"] = get_Mode(bbb);
				// Temperatures sit as five little-endian Int16 values at offsets 6, 8, 10, 12 and
				// 14, in the column order tzd, tup, tnv, tkn, tav.
				dr["tzd"] = get_t(Utils.i16_from_bytes_le(bbb, 6));
				dr["tup"] = get_t(Utils.i16_from_bytes_le(bbb, 8));
				dr["tnv"] = get_t(Utils.i16_from_bytes_le(bbb, 10));
				dr["tkn"] = get_t(Utils.i16_from_bytes_le(bbb, 12));
				dr["tav"] = get_t(Utils.i16_from_bytes_le(bbb, 14));
				dr["Pumps"] = get_Pumps(bbb);
				dr["Events"] = get_Events(bbb);
				dr["Inputs"] = get_Inputs(bbb);

				// A duplicate address or another constraint failure shows a message and returns
				// false instead of propagating.
				try
				{
					//    строка вставляется (или добавляется, или возникнет исключение)
					dataTableUH.Rows.Add(dr);
					// The row has been added, so rv is true here.
					rv = true;
				}
				catch (System.Exception err)
				{
					System.Windows.Forms.MessageBox.Show(err.Message, "ошибка загрузки данных");
					rv = false;
				}
				// следим за обновлением окна
				dataGridView.CurrentCell = dataGridView.Rows[dataGridView.Rows.Count - 1].Cells[0];
			}
			// True only when the CRC and year checks passed and the row was added to the table.
			return rv;
		}
		//
		// delete the all records
		//
		internal void Clear()
		{
			// Removes the rows but keeps the columns and the Addr constraint.
			dataTableUH.Rows.Clear();
		}
		//
		// make a copy
		//
		internal DataTable GetTable()
		{
			// DataTable.Copy duplicates both schema and rows, so the caller can change the result
			// without touching the grid.
			return dataTableUH.Copy();
		}
		//
		// SET the all records
		//
		internal void SetTable(DataTable dt)
		{
			// The old rows are dropped first, so rows from dt replace them instead of adding to
			// them.
			dataTableUH.Clear();
			foreach(DataRow dr in dt.Rows)
			{
				DataRow r = dataTableUH.NewRow();
				//
				r["Addr"] = dr["Addr"];
				r["DateTime"] = dr["DateTime"];
				r["Mode"] = dr["Mode"];
				r["tzd"] = dr["tzd"];
				r["tup"] = dr["tup"];
				r["tnv"] = dr["tnv"];
				r["tkn"] = dr["tkn"];
				r["tav"] = dr["tav"];
				r["Pumps"] = dr["Pumps"];
				r["Events"] = dr["Events"];
				// For a source table that has no Inputs column, the cell is filled with a
				// placeholder text so that every row still has a value.
				r["Inputs"] = dt.Columns.Contains("Inputs") ? dr["Inputs"] : "нет данных";

				try
				{
					//    строка вставляется (или добавляется, или возникнет исключение)
					dataTableUH.Rows.Add(r);
				}
				catch (System.Exception err)
				{
					// A failing row, for example one with a duplicate Addr, is reported and
					// skipped, and the loop goes on with the next row.
					System.Windows.Forms.MessageBox.Show(err.Message, "ошибка загрузки данных");
				}
			}
		}
		//
		// Начало часа
		//
		private string get_DTStart(byte[] bbb)
		{
			// Packed time word: bits 26-31 year after 2000, 22-25 month, 17-21 day, 12-16 hour,
			// 0-2 weekday 1 to 7.
			uint dt = Utils.u32_from_bytes_le(bbb, 0);
			StringBuilder sb = new StringBuilder(32);
			// Example: year 23, month 5, day 14, hour 9 and weekday 3 give "2023-05-14:09 (Ср)".
			// The 6-bit year can only reach 2063.
			sb.AppendFormat("20{0:D2}-{1:D2}-{2:D2}:{3:D2} ",
				dt >> 26,
				(dt >> 22) & 0xF,
				(dt >> 17) & 0x1F,
				(dt >> 12) & 0x1F);
			sb.Append('(');
			switch (dt & 7)
			{
				case 1 : sb.Append("Пн");  break;
				case 2 : sb.Append("Вт");  break;
				case 3 : sb.Append("Ср");  break;
				case 4 : sb.Append("Чт");  break;
				case 5 : sb.Append("Пт");  break;
				case 6 : sb.Append("Сб");  break;
				case 7 : sb.Append("Вс");  break;
				// Weekday 0 is outside the 1 to 7 range and gets the error mark.
				default: sb.Append("Ош");  break;
			}
			sb.Append(')');
			return sb.ToString();
		}
		//
		// Режимы в очередной час
		//
		private string get_Mode(byte[] bbb)
		{
			// Mode byte: bit 7 picks one of two circuit labels, bits 6 and 2 add flags, bits 0-1
			// hold a four-way state, and bits 3-5 hold a pump selector.
			byte bm = bbb[4];
			StringBuilder sb = new StringBuilder();
			//		этот бит выставляется ТОЛЬКО на момент включения
			//		действительное состояние ВКЛ/РАБ/ДЕЖ фиксируется в регистре журнала событий
			sb.Append("K>");
			sb.Append((bm & 0x80) != 0 ? "ГВ: " : "СО: ");
			if ((bm & 0x40) != 0)
				sb.Append("Hиже,");
			if ((bm & 0x04) != 0)
				sb.Append("AвтоН, ");
			// Example: bm = 0x8A has bit 7 set and k = 2, and (0x8A >> 3) & 7 = 1, so the result
			// is "K>ГВ: Норм; Н>H1; ".
			int k = bm & 3;
			switch (k)
			{
				case 0: sb.Append("Стоп");  break;
				case 1: sb.Append("Прог");  break;
				case 2: sb.Append("Норм");  break;
				case 3: sb.Append("Hиже");  break;
			}		
			sb.Append("; ");
			sb.Append("Н>");
			switch ((bm >> 3) & 7)
			{
				case 0: sb.Append("Выкл");  break;
				case 1: sb.Append("H1");  break;
				case 2: sb.Append("H2");  break;
				case 3: sb.Append("H1/2");  break;
				case 4: sb.Append("HT");  break;
				// Selector values 5 to 7 have no name and are shown as "???".
				default: sb.Append("???");  break;
			}
			sb.Append("; ");
			return sb.ToString();
		}
		//
		// Аварии в очередной час
		//
		private string get_Errors(byte[] bbb)
		{
			// Alarm flags are the 16-bit word at offset 16; a zero word prints "--", otherwise one
			// word is printed per set bit in a fixed order.
			int e = Utils.u16_from_bytes_le(bbb, 16);
			StringBuilder sb = new StringBuilder();
			if (e == 0)
			{
				sb.Append("--");
			}
			else
			{
				//	###########################################
				if ((e & 0x0001) != 0) sb.Append("ЧАСЫ ");
				if ((e & 0x0002) != 0) sb.Append("ИДЕНТ ");
				if ((e & 0x0004) != 0) sb.Append("СВЯЗЬ ");
				if ((e & 0x0008) != 0) sb.Append("ТЕРМ ");
				if ((e & 0x0010) != 0) sb.Append("КОНТ ");
				if ((e & 0x0020) != 0) sb.Append("НАСОС ");
				if ((e & 0x0040) != 0) sb.Append("НЕДЕЛЯ ");
				if ((e & 0x0080) != 0) sb.Append("ГРАФИК ");
				if ((e & 0x0100) != 0) sb.Append("АРХИВ ");
				if ((e & 0x8000) != 0) sb.Append("ОШИБКА ");
				//	###########################################
			}
			return sb.ToString();
		}
		//
		// Events
		//
		private string get_Events(byte[] bbb)
		{
			// Event flags are the 16-bit word at offset 18; bits 0 to 13 each map to a label, and
			// bits 14 and 15 are not shown.
			ushort e = Utils.u16_from_bytes_le(bbb, 18);
			StringBuilder sb = new StringBuilder();
			if (e == 0)
			{
				sb.Append("--");
			}
			else
			{
				if ((e & 0x0001) != 0) sb.Append("СБРС ");
				if ((e & 0x0002) != 0) sb.Append("ЧАСЫ ");
				if ((e & 0x0004) != 0) sb.Append("НИЖЕ ");
				if ((e & 0x0008) != 0) sb.Append("КНПК ");
				if ((e & 0x0010) != 0) sb.Append("ТРМ1 ");
				if ((e & 0x0020) != 0) sb.Append("ТРМ2 ");
				if ((e & 0x0040) != 0) sb.Append("ТРМ3 ");
				if ((e & 0x0080) != 0) sb.Append("ТРМ4 ");
				//
				if ((e & 0x0100) != 0) sb.Append("ОШБЧ ");
				if ((e & 0x0200) != 0) sb.Append("ОШБП ");
				if ((e & 0x0400) != 0) sb.Append("СУХ ");
				if ((e & 0x0800) != 0) sb.Append("АВР ");
				if ((e & 0x1000) != 0) sb.Append("АВАР ");
				if ((e & 0x2000) != 0) sb.Append("ОГР ");
			}
			return sb.ToString();
		}
		//
		// Выходы КОНтроллера в очередной час -- ЭТО ПО ФАКТУ, а НЕ в условных обозначениях!!!
		//
		private string get_Outputs(byte[] bbb)
		{
			// The high nibble of byte 5 holds the four output bits; the low nibble is read by
			// get_Inputs.
			byte bb = bbb[5];
			StringBuilder	sb = new StringBuilder();
			sb.Append(' ');
			if ((bb & 0x10)!= 0) sb.Append("К1 ");		
			if ((bb & 0x20)!= 0) sb.Append("К2 ");		
			if ((bb & 0x40)!= 0) sb.Append("Н1 ");		
			if ((bb & 0x80)!= 0) sb.Append("Н2 ");		
			return sb.ToString();
		}

		//
		// Насосы в очередной час
		//
		private string get_Pumps(byte[] bbb)
		{
			// Only bits 6 and 7 of byte 5 count as pump states, and they are the same bits that
			// get_Outputs labels as outputs 3 and 4.
			int iv = (bbb[5] & 0xC0);
			StringBuilder sb = new StringBuilder();
			if (iv == 0)
			{
				sb.Append("--");
			}
			else
			{
				if ((iv & 0x40) != 0) sb.Append("Н1 ");
				if ((iv & 0x80) != 0) sb.Append("Н2 ");
			}
			return sb.ToString();
		}
		//
		// Входы в очередной час
		//
		private string get_Inputs(byte[] bbb)
		{
			// The low nibble of byte 5, one bit per input. The string always starts with a space,
			// so an empty set gives " " instead of "--".
			byte bb = bbb[5];
			StringBuilder	sb = new StringBuilder();
			sb.Append(' ');
			if ((bb & 0x01) != 0) sb.Append("Д1 ");		
			if ((bb & 0x02) != 0) sb.Append("Д2 ");
			if ((bb & 0x04) != 0) sb.Append("Д3 ");		
			if ((bb & 0x08) != 0) sb.Append("Д4 ");
			return sb.ToString();
		}
		//
		// ИЗВЛЕЧЬ ТЕМПЕРАТУРУ
		//
		private string get_t(Int16 t)
		{
			StringBuilder sb = new StringBuilder();
			// Example: 2752 / 128 gives "21.5", and -8192 or lower gives "----". The decimal
			// separator follows the current culture.
			if (t <= T_ERR)
			{
				sb.Append("----");
			}
			else
			{
				sb.AppendFormat("{0:F1}", (float)t/128);
			}
			return sb.ToString();
		}
		//
		// ############################# ФАЙЛЫ ############################
		//
		internal void WriteXml(string FileName)
		{
			// Rows are written without a schema, so ReadXml depends on the table's columns already
			// matching.
			dataTableUH.WriteXml(FileName, XmlWriteMode.IgnoreSchema);
		}
		internal void ReadXml(string FileName)
		{
			// Clearing first makes the file replace the current rows; a duplicate Addr inside the
			// file would make ReadXml throw.
			this.dataTableUH.Clear();
			this.dataTableUH.ReadXml(FileName);
		}
		public bool ToExcelTemplate(string sNumber, string sType, string sMode)
		{
			bool rv = true;
			//
			ExcelClass excelTTR = new ExcelClass();
			// Excel must be open before the template can be loaded on it.
			excelTTR.OpenExcel();
			//
			object obj = excelTTR.OpenOnTemplate(Application.StartupPath + @"\шаблон.xls");
			// A template that cannot be opened returns false with no cells written.
			if (obj == null)
			{
				return false;
			}
			try
			{
				excelTTR.SetValue(obj, "D4", sNumber);
				excelTTR.SetValue(obj, "D5", sType);
				excelTTR.SetValue(obj, "D6", sMode);
				//
				// пробег по записям
				//
				int row = 10;
				foreach(DataRow dr in this.dataTableUH.Rows)
				{
					// Columns B to J receive the time, the five temperatures, inputs, pumps and
					// events; the Mode column is not exported.
					excelTTR.SetValue(obj, "B" + row.ToString("D2"), Utils.DateTimeFromArchRec((string)dr["DateTime"]));
					excelTTR.SetValue(obj, "C" + row.ToString("D2"), (string)dr["tzd"]);
					excelTTR.SetValue(obj, "D" + row.ToString("D2"), (string)dr["tup"]);
					excelTTR.SetValue(obj, "E" + row.ToString("D2"), (string)dr["tnv"]);
					excelTTR.SetValue(obj, "F" + row.ToString("D2"), (string)dr["tkn"]);
					excelTTR.SetValue(obj, "G" + row.ToString("D2"), (string)dr["tav"]);
					excelTTR.SetValue(obj, "H" + row.ToString("D2"), (string)dr["Inputs"]);
					excelTTR.SetValue(obj, "I" + row.ToString("D2"), (string)dr["Pumps"]);
					excelTTR.SetValue(obj, "J" + row.ToString("D2"), (string)dr["Events"]);
					row++;
					// After each record a blank row is inserted at the next position, which pushes
					// the template content below row 10 down.
					excelTTR.InsertRow(obj, "B" + row.ToString("D2") + ":I" + row.ToString("D2"));
				}
				// 
				excelTTR.SaveAsWorkBook(Application.StartupPath + @"\TTR-01D_" + sNumber);
			}
			catch
			{
				// Any failure while filling the sheet closes Excel and makes the method return
				// false.
				excelTTR.CloseExcel();
				rv = false;
			}
			finally
			{
				excelTTR.CloseExcel();
			}
			return rv;
		}

		//
		// ############################# PRINT ############################
		// 
		public bool PrintingPage(Graphics g, int page, string sNumber)
		{
			bool rv = false;
			// All coordinates below are millimetres: the table runs from x = 20 to 200, and rows
			// stop at y = 276.
			g.PageUnit = GraphicsUnit.Millimeter;
			StringFormat sf = new StringFormat();
			sf.Alignment = StringAlignment.Center;
			sf.LineAlignment = StringAlignment.Center;
			Pen p = new Pen(System.Drawing.Color.Black, 0.2f);
			//
			int yline = 10;
			int hline = 0;
			RectangleF rc = new RectangleF(0, 0, 0, 0);
			Font fntTitle = new Font("Arial", 10, GraphicsUnit.Point);
			Font fntText = new Font("Arial", 8, GraphicsUnit.Point);
			
			// Page 0 gets the title and an organisation line; later pages only get the page
			// number, shown one-based.
			if (page == 0)
			{
				hline = 15;
				rc = new RectangleF(40, yline, 130, hline);
				g.DrawString("ПОЧАСОВОЙ АРХИВ ПРИБОРА TTR-01D зав. номер " + sNumber, fntTitle, Brushes.Black, rc, sf);
				yline += hline;
				rc = new RectangleF(110, yline, 90, hline);
				g.DrawString("Организация _________________________________________", fntText, Brushes.Black, rc, sf);
			}
			else
			{
				hline = 10;
				rc = new RectangleF(40, yline, 130, hline);
				g.DrawString(String.Format("-- стр.{0} --", (page+1)), fntTitle, Brushes.Black, rc, sf);
			}
			yline += hline;

			// -------------------
			// linked surface
			// -------------------
			hline = 10;
			// Header widths 30 + 6×15 + 60 = 180 mm fill the span from 20 to 200 mm; the Inputs
			// and Mode columns are not printed in this layout.
			g.DrawLine(p, 20, yline, 200, yline);
			g.DrawLine(p, 20, yline + hline, 200, yline + hline);
			g.DrawLine(p, 20, yline, 20, yline + hline);
			//
			rc.X = 20;
			rc.Y = yline;
			rc.Width = 30;
			rc.Height = hline;
			g.DrawString("Время, гг-мм-дд:чч", fntText, Brushes.Black, rc, sf);
			rc.X += rc.Width;
			rc.Width = 15;
			g.DrawLine(p, rc.X, yline, rc.X, rc.Y + rc.Height);
			g.DrawString("tзд, °C", fntText, Brushes.Black, rc, sf);
			rc.X += rc.Width;
			rc.Width = 15;
			g.DrawLine(p, rc.X, yline, rc.X, rc.Y + rc.Height);
			g.DrawString("tуп, °C", fntText, Brushes.Black, rc, sf);
			rc.X += rc.Width;
			rc.Width = 15;
			g.DrawLine(p, rc.X, yline, rc.X, rc.Y + rc.Height);
			g.DrawString("tнв, °C", fntText, Brushes.Black, rc, sf);
			rc.X += rc.Width;
			rc.Width = 15;
			g.DrawLine(p, rc.X, yline, rc.X, rc.Y + rc.Height);
			g.DrawString("tкн, °C", fntText, Brushes.Black, rc, sf);
			rc.X += rc.Width;
			rc.Width = 15;
			g.DrawLine(p, rc.X, yline, rc.X, rc.Y + rc.Height);
			g.DrawString("tав, °C", fntText, Brushes.Black, rc, sf);
			rc.X += rc.Width;
			rc.Width = 15;
			g.DrawLine(p, rc.X, yline, rc.X, rc.Y + rc.Height);
			g.DrawString("Насосы", fntText, Brushes.Black, rc, sf);
			rc.X += rc.Width;
			rc.Width = 60;
			g.DrawLine(p, rc.X, yline, rc.X, rc.Y + rc.Height);
			g.DrawString("События", fntText, Brushes.Black, rc, sf);
			rc.X += rc.Width;
			g.DrawLine(p, rc.X, yline, rc.X, rc.Y + rc.Height);
			
			//
			if (page == 0) IndexPrintRow = 0;
			while (IndexPrintRow < this.dataTableUH.Rows.Count)
			{
				// Returning true means that rows remain and the caller should print another page.
				if ((yline + hline) > 276)
				{
					rv = true;
					break;
				}
				// On the first pass this moves past the 10 mm header, then each data row takes 5
				// mm.
				yline += hline;
				hline = 5;
				DataRow dr = this.dataTableUH.Rows[IndexPrintRow];
				g.DrawLine(p, 20, yline, 20, yline + hline);
				//
				rc.X = 20;
				rc.Y = yline;
				rc.Width = 30;
				rc.Height = hline;
				g.DrawString((string)dr["DateTime"], fntText, Brushes.Black, rc, sf);
				rc.X += rc.Width;
				rc.Width = 15;
				g.DrawLine(p, rc.X, yline, rc.X, rc.Y + rc.Height);
				g.DrawString((string)dr["tzd"], fntText, Brushes.Black, rc, sf);
				rc.X += rc.Width;
				rc.Width = 15;
				g.DrawLine(p, rc.X, yline, rc.X, rc.Y + rc.Height);
				g.DrawString((string)dr["tup"], fntText, Brushes.Black, rc, sf);
				rc.X += rc.Width;
				rc.Width = 15;
				g.DrawLine(p, rc.X, yline, rc.X, rc.Y + rc.Height);
				g.DrawString((string)dr["tnv"], fntText, Brushes.Black, rc, sf);
				rc.X += rc.Width;
				rc.Width = 15;
				g.DrawLine(p, rc.X, yline, rc.X, rc.Y + rc.Height);
				g.DrawString((string)dr["tkn"], fntText, Brushes.Black, rc, sf);
				rc.X += rc.Width;
				rc.Width = 15;
				g.DrawLine(p, rc.X, yline, rc.X, rc.Y + rc.Height);
				g.DrawString((string)dr["tav"], fntText, Brushes.Black, rc, sf);
				rc.X += rc.Width;
				rc.Width = 15;
				g.DrawLine(p, rc.X, yline, rc.X, rc.Y + rc.Height);
				g.DrawString((string)dr["Pumps"], fntText, Brushes.Black, rc, sf);
				rc.X += rc.Width;
				rc.Width = 60;
				g.DrawLine(p, rc.X, yline, rc.X, rc.Y + rc.Height);
				g.DrawString((string)dr["Events"], fntText, Brushes.Black, rc, sf);
				rc.X += rc.Width;
				g.DrawLine(p, rc.X, yline, rc.X, rc.Y + rc.Height);
				IndexPrintRow++;
			}							
			g.DrawLine(p, 20, yline + hline, 200, yline + hline);
			//
			if (rv == false)
			{
				// The print-date footer needs 20 mm plus the text height; if it does not fit, true
				// is returned so that the next page holds only the header and the footer.
				yline += hline;
				hline = 20;
				string s = string.Format("Дата печати   {0}", DateTime.Now);
				if ((yline + hline + g.MeasureString(s, fntText).Height) > 276)
				{
					rv = true;
				}
				else
				{
					rc.X = 00;
					rc.Y = yline;
					rc.Width = 105;
					rc.Height = hline;
					g.DrawString(s, fntText, Brushes.Black, rc, sf);
				}
			}
			// dispose
			if (p != null) p.Dispose();
			if (fntTitle != null) fntTitle.Dispose();
			if (fntText != null) fntText.Dispose();
			//
			return rv;
		}
		//
		//
		//
		public bool PrintingPage(Graphics g, Rectangle rect, int page, string[] head)
		{
			// Same paging contract as the millimetre overload, but in page units where 39.37 equal
			// 1 cm: 78.74 is 2 cm, 59.055 is 1.5 cm, 118.11 is 3 cm and 47.244 is 1.2 cm.
			bool rv = false;
			//
			StringFormat sf = new StringFormat();
			sf.Alignment = StringAlignment.Center;
			sf.LineAlignment = StringAlignment.Center;
			//
			Pen dark = Pens.Black;
			Brush brus = Brushes.Black;
			//
			Font fntTitle = new Font("Arial", 10, GraphicsUnit.Point);
			Font fntText = new Font("Arial", 8, GraphicsUnit.Point);
			RectangleF rc = new RectangleF();
			// Measuring a short sample only supplies the line height used for all row spacing.
			SizeF m_size = g.MeasureString("Arial", fntText);
			//
			if (page == 0)
			{
				//
				// отступ 2 см от левого края и 1 см от правого края (39.37 точек на см)
				//
				rc.X = 78.74f;
				// The title box is 1.5 cm high, placed one text line below the top.
				rc.Y = m_size.Height;
				rc.Width = rect.Width - 78.74f - 39.37f;
				rc.Height = 59.055f;
				g.DrawString("ТАБЛИЦА ДАННЫХ ПОЧАСОВОГО АРХИВА", fntTitle, Brushes.Black, rc, sf);
				// 
				//
				rc.Y += 59.055f;
				// From here on, m_size.Width is the width of the organisation line, which is used
				// to place the right-hand block.
				m_size = g.MeasureString("Организация _________________________________________", fntText);
				rc.Height = m_size.Height;
				sf.Alignment = StringAlignment.Near;
				g.DrawString("Прибор TTR-01D № " + head[0], fntText, Brushes.Black, rc, sf);
				rc.Y += m_size.Height;
				g.DrawString("Тип контура:  " + "\"" + head[1] + "\"", fntText, Brushes.Black, rc, sf);
				rc.Y += m_size.Height;
				g.DrawString("Дата печати:  " + DateTime.Now.ToString(), fntText, Brushes.Black, rc, sf);
				// The pointer goes back up two lines so that the organisation, address and person
				// lines sit beside the three lines on the left.
				rc.Y -= 2 * m_size.Height;
				// The right-hand block starts one measured string width to the left of the right
				// margin.
				rc.X = rc.Right - m_size.Width;
				g.DrawString("Организация  _______________________________________", fntText, Brushes.Black, rc, sf);
				rc.Y += m_size.Height;
				g.DrawString("Адрес  _____________________________________________", fntText, Brushes.Black, rc, sf);
				rc.Y += m_size.Height;
				g.DrawString("Ответственное лицо  ________________________________", fntText, Brushes.Black, rc, sf);
				//
				rc.X = rect.X + 78.74f;
				rc.Y += m_size.Height;
				rc.Width = rect.Width - 78.74f - 39.37f;
			}
			else
			{
				//
				rc.X = 78.74f;
				rc.Y = m_size.Height;
				rc.Width = rect.Width - 78.74f - 39.37f;
				rc.Height = m_size.Height;
				sf.Alignment = StringAlignment.Far;
				g.DrawString("TTR-01D №" + head[0] + "  стр." + (page + 1), fntText, Brushes.Black, rc, sf);
				rc.Y += m_size.Height;
				rc.Width = rect.Width - 78.74f - 39.37f;
			}
			// The column header is two text lines high, framed by the two horizontal lines below.
			rc.Y += m_size.Height;
			g.DrawLine(dark, rc.X, rc.Y, rc.Right, rc.Y);
			g.DrawLine(dark, rc.X, rc.Y + m_size.Height * 2, rc.Right, rc.Y + m_size.Height * 2);
			sf.Alignment = StringAlignment.Center;
			//
			float offset = 0;
			g.DrawLine(dark, rc.X + offset, rc.Y, rc.X + offset, rc.Y + m_size.Height * 2);
			g.DrawString("Архивный час", fntText, brus,
				new RectangleF(rc.X + offset, rc.Y, 118.11f, m_size.Height * 2),
				sf);
			offset += 118.11f;
			g.DrawLine(dark, rc.X + offset, rc.Y, rc.X + offset, rc.Y + m_size.Height * 2);
			g.DrawString("tзд, °C", fntText, brus,
				new RectangleF(rc.X + offset, rc.Y, 47.244f, m_size.Height * 2),
				sf);
			offset += 47.244f;
			g.DrawLine(dark, rc.X + offset, rc.Y, rc.X + offset, rc.Y + m_size.Height * 2);
			g.DrawString("tуп, °C", fntText, brus,
				new RectangleF(rc.X + offset, rc.Y, 47.244f, m_size.Height * 2),
				sf);
			offset += 47.244f;
			g.DrawLine(dark, rc.X + offset, rc.Y, rc.X + offset, rc.Y + m_size.Height * 2);
			g.DrawString("tнв, °C", fntText, brus,
				new RectangleF(rc.X + offset, rc.Y, 47.244f, m_size.Height * 2),
				sf);
			offset += 47.244f;
			g.DrawLine(dark, rc.X + offset, rc.Y, rc.X + offset, rc.Y + m_size.Height * 2);
			g.DrawString("tкн, °C", fntText, brus,
				new RectangleF(rc.X + offset, rc.Y, 47.244f, m_size.Height * 2),
				sf);
			offset += 47.244f;
			g.DrawLine(dark, rc.X + offset, rc.Y, rc.X + offset, rc.Y + m_size.Height * 2);
			g.DrawString("tав, °C", fntText, brus,
				new RectangleF(rc.X + offset, rc.Y, 47.244f, m_size.Height * 2),
				sf);
			offset += 47.244f;
			g.DrawLine(dark, rc.X + offset, rc.Y, rc.X + offset, rc.Y + m_size.Height * 2);
			g.DrawString("Входы", fntText, brus,
				new RectangleF(rc.X + offset, rc.Y, 59.055f, m_size.Height * 2),
				sf);
			offset += 59.055f;
			g.DrawLine(dark, rc.X + offset, rc.Y, rc.X + offset, rc.Y + m_size.Height * 2);
			g.DrawString("Насос", fntText, brus,
				new RectangleF(rc.X + offset, rc.Y, 47.244f, m_size.Height * 2),
				sf);
			offset += 47.244f;
			g.DrawLine(dark, rc.X + offset, rc.Y, rc.X + offset, rc.Y + m_size.Height * 2);
			g.DrawString("События", fntText, brus,
				new RectangleF(rc.X + offset, rc.Y, rc.Right - rc.X - offset, m_size.Height * 2),
				sf);
			g.DrawLine(dark, rc.Right, rc.Y, rc.Right, rc.Y + m_size.Height * 2);
			//
			rc.Y += m_size.Height * 2.25f;
			//
			// Rows
			//
			if (page == 0) IndexPrintRow = 0;
			while (IndexPrintRow < this.dataTableUH.Rows.Count)
			{
				// Stops when the next row would enter a bottom margin of two text lines, and
				// returns true so that another page is printed.
				if ((rc.Y + m_size.Height) > (rect.Bottom - m_size.Height * 2.0f))
				{
					rv = true;
					break;
				}
				DataRow dr = this.dataTableUH.Rows[IndexPrintRow++];
				sf.Alignment = StringAlignment.Center;
				//
				offset = 0;
				g.DrawString((string)dr["DateTime"], fntText, brus,
					new RectangleF(rc.X + offset, rc.Y, 118.11f, m_size.Height),
					sf);
				offset += 118.11f;
				g.DrawString((string)dr["tzd"], fntText, brus,
					new RectangleF(rc.X + offset, rc.Y, 47.244f, m_size.Height),
					sf);
				offset += 47.244f;
				g.DrawString((string)dr["tup"], fntText, brus,
					new RectangleF(rc.X + offset, rc.Y, 47.244f, m_size.Height),
					sf);
				offset += 47.244f;
				g.DrawString((string)dr["tnv"], fntText, brus,
					new RectangleF(rc.X + offset, rc.Y, 47.244f, m_size.Height),
					sf);
				offset += 47.244f;
				g.DrawString((string)dr["tkn"], fntText, brus,
					new RectangleF(rc.X + offset, rc.Y, 47.244f, m_size.Height),
					sf);
				offset += 47.244f;
				g.DrawString((string)dr["tav"], fntText, brus,
					new RectangleF(rc.X + offset, rc.Y, 47.244f, m_size.Height),
					sf);
				offset += 47.244f;
				g.DrawString((string)dr["Inputs"], fntText, brus,
					new RectangleF(rc.X + offset, rc.Y, 59.055f, m_size.Height),
					sf);
				offset += 59.055f;
				g.DrawString((string)dr["Pumps"], fntText, brus,
					new RectangleF(rc.X + offset, rc.Y, 59.055f, m_size.Height),
					sf);
				offset += 47.244f;
				// Events are right-aligned within the space left up to the right margin.
				sf.Alignment = StringAlignment.Far; // !!!
				g.DrawString((string)dr["Events"], fntText, brus,
					new RectangleF(rc.X + offset, rc.Y, rc.Right - rc.X - offset, m_size.Height),
					sf);
				//
				rc.Y += m_size.Height;
			}
			//
			// finslizing
			//
			if (rv == false)
			{
				// The closing rule is drawn only after the last row, not on pages that break
				// mid-table.
				g.DrawLine(dark, rc.X, rc.Y, rc.Right, rc.Y);
			}
			// Dispose
			if (fntTitle != null) fntTitle.Dispose();
			if (fntText != null) fntText.Dispose();
			//
			return rv;
		}

		private void createPrintListsData()
		{
			// Rebuilt on each PrintChart call from the current table contents.
			PrintListData.Clear();
			uint dt = 0;
			// Rows are read from the last row to the first, and the list follows that order.
			for (int irow = dataTableUH.Rows.Count; irow > 0; irow--)
			{
				DataRow dr = dataTableUH.Rows[irow - 1];
				uint xdt = Utils.TimeFromString((string)dr["DateTime"]);
				// A value of 0 marks that no row has been read yet, so the first row starts the
				// series without any gap check.
				if (dt == 0)
				{
					dt = xdt;
					int[] first = new int[N_CHARTS+1];
					first[0] = Utils.tempr_from_text((string)dr["tzd"]);
					first[1] = Utils.tempr_from_text((string)dr["tup"]);
					first[2] = Utils.tempr_from_text((string)dr["tnv"]);
					first[3] = Utils.tempr_from_text((string)dr["tkn"]);
					first[4] = Utils.tempr_from_text((string)dr["tav"]);
					first[N_CHARTS] = (int)dt;
					PrintListData.Add(first);
					// The expected time becomes the hour after this row.
					dt = (uint)Utils.IncrementHour((int)dt);
					continue;
				}
				// Each missing hour gets an entry where all temperatures are T_ERR, so the X axis
				// keeps one slot per hour. Rows at hours 10 and 13 give 10, 11 (gap), 12 (gap),
				// 13.
				while (dt < xdt)
				{ // 
					int[] gap = new int[N_CHARTS+1];
					for (int x = 0; x < N_CHARTS; /* */) gap[x++] = T_ERR;
					gap[N_CHARTS] = (int)dt;
					PrintListData.Add(gap);
					dt = (uint)Utils.IncrementHour((int)dt);
				}
				// A row that is not later than the expected hour adds no gap, and the series
				// continues from its own time.
				dt = xdt;
				int[] entry = new int[N_CHARTS+1];
				entry[0] = Utils.tempr_from_text((string)dr["tzd"]);
				entry[1] = Utils.tempr_from_text((string)dr["tup"]);
				entry[2] = Utils.tempr_from_text((string)dr["tnv"]);
				entry[3] = Utils.tempr_from_text((string)dr["tkn"]);
				entry[4] = Utils.tempr_from_text((string)dr["tav"]);
				entry[N_CHARTS] = (int)dt;
				PrintListData.Add(entry);
				dt = (uint)Utils.IncrementHour((int)dt);
			}
		}
		//
		// compute the limit value & step
		//
		private void updatePrintLimits(bool[] plotEnable)
		{
			// Starting values that any real reading replaces; only enabled series with valid
			// values are taken into account.
			PrintLimitMax = T_ERR;
			PrintLimitMin = 32000;
			foreach (int[] entry in PrintListData)
			{
				for (int i = 0; i < N_CHARTS; i++)
				{
					if (plotEnable[i] && (entry[i] > T_ERR))
					{
						if (entry[i] > PrintLimitMax) PrintLimitMax = entry[i];
						if (entry[i] < PrintLimitMin) PrintLimitMin = entry[i];
					}
				}
			}
			// Number of segments between consecutive hourly points.
			PrintSectCount = PrintListData.Count - 1;

			int step = 128;	// 1 deg Cel
			int deltaT = PrintLimitMax - PrintLimitMin;
			//
			// compute the step
			//
			if (deltaT <= (80 * 8))
			{
				step = (1 * 128);
			}
			else if (deltaT <= (80 * 16))
			{
				step = (2 * 128);
			}
			else if (deltaT <= (80 * 32))
			{
				step = (5 * 128);
			}
			else if (deltaT <= (80 * 80))
			{
				step = (10 * 128);
			}
			else
			{
				step = (20 * 128);
			}
			//
			// line up the max and min
			//
			PrintLimitMax += step/2;
			PrintLimitMin -= step/2;

		}
		//
		// chart point in print coordinates
		//
		private PointF point2D(int x, int y)
		{
			PointF pf = new PointF();
			//
			pf.X = PrintPA.X + ((float)x * PrintPA.Width)/PrintSectCount;
			// Y is inverted so that PrintLimitMin lands on the bottom edge and PrintLimitMax on
			// the top edge of PrintPA.
			pf.Y = PrintPA.Bottom - ((float)(y - PrintLimitMin) * PrintPA.Height)/(PrintLimitMax - PrintLimitMin);
			//
			return pf;
		}
		//
		//
		//
		private void printZnak(Graphics g, Pen pen, int znak, PointF pf)
		{
			// Half the marker size, 0.05 cm at 39.37 units per cm.
			const float fp = 1.9685f;
			// Marker shape per series index: 0 is a cross, 1 a circle, 2 a square, 3 a downward
			// triangle and 4 an upward triangle; any other value draws nothing.
			switch (znak)
			{
				case 0:
					g.DrawLine(pen, pf.X - fp, pf.Y - fp, pf.X + fp, pf.Y + fp);
					g.DrawLine(pen, pf.X + fp, pf.Y - fp, pf.X - fp, pf.Y + fp);
					break;
				case 1:
					g.DrawEllipse(pen, pf.X - fp, pf.Y - fp, fp * 2, fp * 2);
					break;
				case 2:
					g.DrawRectangle(pen, pf.X - fp, pf.Y - fp, fp * 2, fp * 2);
					break;
				case 3:
					g.DrawLine(pen, pf.X - fp, pf.Y - fp, pf.X + fp, pf.Y - fp);
					g.DrawLine(pen, pf.X - fp, pf.Y - fp, 0 + pf.X, pf.Y + fp);
					g.DrawLine(pen, pf.X + fp, pf.Y - fp, 0 + pf.X, pf.Y + fp);
					break;
				case 4:
					g.DrawLine(pen, pf.X - fp, pf.Y + fp, pf.X + fp, pf.Y + fp);
					g.DrawLine(pen, pf.X - fp, pf.Y + fp, 0 + pf.X, pf.Y - fp);
					g.DrawLine(pen, pf.X + fp, pf.Y + fp, 0 + pf.X, pf.Y - fp);
					break;
			}
		}
		//
		private void printChart(Graphics g, bool[] plotEnable)
		{
			//
			// OBJECTs (pens, brush, str-format .. etc) 
			//
			using(Pen schwarz = new Pen(Color.Black, 1f))
			{
				using(Pen blau = new Pen(Color.Blue, 1f))
				{
					using(Pen grun = new Pen(Color.Green, 1f))
					{
						using(Pen grau = new Pen(Color.Gray, 1f))
						{
							using(Pen rot = new Pen(Color.Red, 1f))
							{
								// Pen order and colours match the series index, and printLegend
								// uses the same colours.
								schwarz.StartCap = schwarz.EndCap = System.Drawing.Drawing2D.LineCap.NoAnchor;
								blau.StartCap = blau.EndCap = System.Drawing.Drawing2D.LineCap.Square;
								grun.StartCap = grun.EndCap = System.Drawing.Drawing2D.LineCap.Round;
								grau.StartCap = grau.EndCap = System.Drawing.Drawing2D.LineCap.DiamondAnchor;
								rot.StartCap = rot.EndCap = System.Drawing.Drawing2D.LineCap.Triangle;
								//
								//
								IEnumerator<int[]> pld = PrintListData.GetEnumerator();
								pld.Reset();
								//
								int xaxis = 0;
								// The first point becomes the left end of the first segment.
								// PrintChart calls this only when there are at least two points.
								pld.MoveNext();
								int[] prew = pld.Current;
								int[] exis = null;

								while (pld.MoveNext())
								{
									exis = pld.Current;
									for (int iyaxis = 0; iyaxis < N_CHARTS; iyaxis++)
									{
										//
										// if valid data (not err) .. draw in chart
										//
										System.Drawing.Pen cpen = System.Drawing.Pens.Black;
										// A segment is drawn only when its series is enabled and
										// both ends hold valid values, so a gap hour breaks the
										// line on both sides.
										if (plotEnable[iyaxis] && (prew[iyaxis] > T_ERR) && (exis[iyaxis] > T_ERR))
										{
											switch (iyaxis)
											{
												case 0: cpen = schwarz; break;
												case 1: cpen = blau; break;
												case 2: cpen = grun; break;
												case 3: cpen = grau; break;
												case 4: cpen = rot; break;
											}
											// draw lines
											g.DrawLine(cpen, point2D(xaxis, prew[iyaxis]), point2D(xaxis + 1, exis[iyaxis]));
											// enhance the current znaks
											printZnak(g, cpen, iyaxis, point2D(xaxis, prew[iyaxis]));
											printZnak(g, cpen, iyaxis, point2D(xaxis + 1, exis[iyaxis]));
										}
									}
									// The current point becomes the left end of the next segment,
									// one hour further along.
									prew = exis;
									xaxis++;
								}
							}
						}
					}
				}
			}
		}
		//
		//
		//
		private void printLegend(Graphics g, bool[] plotEnable)
		{
			// - - - - - - - подготовка - - - - - - - - -
			StringFormat lfntlegend = new StringFormat();
			lfntlegend.LineAlignment = StringAlignment.Center;
			lfntlegend.Alignment = StringAlignment.Near;
			StringBuilder lsb = new StringBuilder();

			// сдвиг начальной точки справа-снизу от основной других
			float x = PrintPA.Left;			// локальная коорд по OX
			float y = PrintPA.Top;			// локальная коорд по OY
			//
			// - - - - - - - - fonts - - - - - - - - -
			//
			using (Font fntlegend = new Font("Arial", 8, GraphicsUnit.Point))
			{
				SizeF lfsmeasure = g.MeasureString("tзд_", fntlegend);
				// The legend row sits 1.5 text lines above the top of the plot area.
				y -= lfsmeasure.Height * 1.5f;
				for (int i = 0; i < N_CHARTS; i++)
				{
					if (plotEnable[i])
					{
						System.Drawing.Pen cpen = System.Drawing.Pens.Black;
						System.Drawing.Brush cbrus = System.Drawing.Brushes.Black;
						lsb.Length = 0;
						switch (i)
						{
							case 0: lsb.Append("tзд"); cpen = Pens.Black; cbrus = Brushes.Black; break;
							case 1: lsb.Append("tуп"); cpen = Pens.Blue; cbrus = Brushes.Blue; break;
							case 2: lsb.Append("tнв"); cpen = Pens.Green; cbrus = Brushes.Green; break;
							case 3: lsb.Append("tкн"); cpen = Pens.Gray; cbrus = Brushes.Gray; break;
							case 4: lsb.Append("tав"); cpen = Pens.Red; cbrus = Brushes.Red; break;
						}
						g.DrawString(lsb.ToString(), fntlegend, cbrus, x, y);
						// Each enabled series gets its label, then a line two label widths long
						// with three markers, and the next entry starts 4.75 widths further right.
						g.DrawLine(cpen, x + lfsmeasure.Width, y + lfsmeasure.Height / 2,
							x + lfsmeasure.Width * 3, y + lfsmeasure.Height / 2);
						printZnak(g, cpen, i, new PointF(x + lfsmeasure.Width * 1, y + lfsmeasure.Height / 2));
						printZnak(g, cpen, i, new PointF(x + lfsmeasure.Width * 2, y + lfsmeasure.Height / 2));
						printZnak(g, cpen, i, new PointF(x + lfsmeasure.Width * 3, y + lfsmeasure.Height / 2));
						x += lfsmeasure.Width * 4.75f;
					}
				}
			}
		}
		//
		//
		//
		private void printYTick(Graphics g)
		{
			using (Font fnt = new Font("Arial", 8, GraphicsUnit.Point))
			{
				Pen pyline = new Pen(Color.Black, 0.125f);
				pyline.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
				System.Drawing.StringFormat fyLeft = new System.Drawing.StringFormat();
				fyLeft.Alignment = StringAlignment.Near;
				SizeF sf;
				string ss;

				// The step is chosen from the padded range, so it can be one bracket coarser than
				// in updatePrintLimits: a raw range of 600 uses 128 there, but its padded range of
				// 728 uses 256 here.
				int step = 128;	// 1 deg Cel
				int deltaT = PrintLimitMax - PrintLimitMin;
				//
				// compute the step
				//
				if (deltaT <= (80 * 8))
				{
					step = (1 * 128);
				}
				else if (deltaT <= (80 * 16))
				{
					step = (2 * 128);
				}
				else if (deltaT <= (80 * 32))
				{
					step = (5 * 128);
				}
				else if (deltaT <= (80 * 80))
				{
					step = (10 * 128);
				}
				else
				{
					step = (20 * 128);
				}
				//
				// above xAxis
				//
				for (int i = 0; i < PrintLimitMax; i += step)
				{
					if (i > PrintLimitMin)
					{
						g.DrawLine(pyline, point2D(0, i), point2D(PrintSectCount, i));
						float f = (float)i/128;
						ss = f.ToString("F1");
						sf = g.MeasureString(ss, fnt);
						// Subtracting the measured size puts the label's text to the upper left of
						// the line start, outside the plot frame.
						g.DrawString(ss, fnt, Brushes.Black, point2D(0, i) - sf, fyLeft);
					}
				}
				//
				// below xAxis
				//
				for (int i = -step; i > PrintLimitMin; i -= step)
				{
					if (i < PrintLimitMax)
					{
						g.DrawLine(pyline, point2D(0, i), point2D(PrintSectCount, i));
						ss = ((float)i/128).ToString("F1");
						sf = g.MeasureString(ss, fnt);
						g.DrawString(ss, fnt, Brushes.Black, point2D(0, i) - sf, fyLeft);
					}
				}
				
				if (pyline != null) pyline.Dispose();
			}
		}
		//
		//
		//
		private void printXTick(Graphics g)
		{
			using (Font fnt = new Font("Arial", 8, GraphicsUnit.Point))
			{
				Pen pxline = new Pen(Color.Black, 0.125f);
				pxline.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
				System.Drawing.StringFormat fxCenter = new System.Drawing.StringFormat();
				fxCenter.Alignment = StringAlignment.Center;
				int iNstep = 0;

				// Label spacing in hours: every hour below 8 segments, every 2 below 13, every 4
				// below 21, otherwise PrintSectCount / 8; for example 48 segments give a label
				// every 6 hours.
				if (PrintSectCount < 8) iNstep = 1;
				else if (PrintSectCount < 13) iNstep = 2;
				else if (PrintSectCount < 21) iNstep = 4;
				else iNstep = PrintSectCount / 8;
				
				int n = 0;
				foreach (int[] entry in PrintListData)
				{
					if (n % iNstep == 0)
					{
						g.DrawLine(pxline, point2D(n, PrintLimitMin), point2D(n, PrintLimitMax));
						// Each label shows the day (bits 17-21), the month text and the hour (bits
						// 12-16) of the packed time.
						g.DrawString(string.Format("{0:D2} {1} {2:D2}ч",
							(entry[N_CHARTS] >> 17) & 0x1F, Utils.MonthTextFromTime(entry[N_CHARTS]), (entry[N_CHARTS] >> 12) & 0x1F
							), fnt, Brushes.Black, point2D(n, PrintLimitMin), fxCenter);
					}
					n++;
				}
				
				if (pxline != null) pxline.Dispose();
			}
		}
		//
		//
		//
		internal void PrintChart(Graphics g, Rectangle rect, bool[] plotEnable, string[] head)
		{
			RectangleF prect = new RectangleF(rect.Left, rect.Top, rect.Width, rect.Height);
			g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
			StringFormat sf = new StringFormat();
			sf.LineAlignment = StringAlignment.Center;
			// The plot area leaves 1.5 cm on the left, 1 cm on the right, 3.5 cm on top for the
			// heading and legend, and 1.5 cm at the bottom for the X labels.
			PrintPA = new RectangleF(
				59.055f, 137.795f,
				prect.Width - 39.37f - 59.055f,
				prect.Height - 59.055f - 137.795f
				);
			//
			using (Font fntTitle = new Font("Arial", 10, GraphicsUnit.Point))
			{
				using (Font fntText = new Font("Arial", 8, GraphicsUnit.Point))
				{
					SizeF m_size = g.MeasureString("Arial", fntText);
					float y = 59.055f;
					sf.Alignment = StringAlignment.Center;
					g.DrawString("ГРАФИК ТЕМПЕРАТУР ПОЧАСОВОГО АРХИВА", fntTitle, Brushes.Black,
						new RectangleF(0, 0, prect.Width, y), sf);
					sf.Alignment = StringAlignment.Near;
					g.DrawString("Прибор TTR-01D № " + head[0], fntText, Brushes.Black,
						new RectangleF(59.055f, y, prect.Width / 2, m_size.Height), sf);
					y += m_size.Height;
					g.DrawString("Тип контура:  " + "\"" + head[1] + "\"", fntText, Brushes.Black,
						new RectangleF(59.055f, y, prect.Width / 2, m_size.Height), sf);
					y += m_size.Height;
					g.DrawString("Дата печати:  " + DateTime.Now.ToString(), fntText, Brushes.Black,
						new RectangleF(59.055f, y, prect.Width / 2, m_size.Height), sf);
					y = 59.055f;
					// The right-hand block starts at two thirds of the page width.
					g.DrawString("Организация  _______________________________________",
						fntText, Brushes.Black, new RectangleF(prect.Width / 1.5f,
							y, prect.Width / 1.5f, m_size.Height), sf);
					y += m_size.Height;
					g.DrawString("Адрес  _____________________________________________", fntText, Brushes.Black, new RectangleF(prect.Width / 1.5f,
							y, prect.Width / 1.5f, m_size.Height), sf);
					y += m_size.Height;
					g.DrawString("Ответственное лицо  ________________________________", fntText, Brushes.Black, new RectangleF(prect.Width / 1.5f,
							y, prect.Width / 1.5f, m_size.Height), sf);
				}
			}
			Pen frpen = new Pen(Color.Black, 1.25f);
			g.DrawRectangle(frpen, PrintPA.X, PrintPA.Y, PrintPA.Width, PrintPA.Height);
			frpen.Dispose();
			
			// Order matters: point2D needs the list and the limits, so the data and the limits are
			// built before any plotting.
			createPrintListsData();
			updatePrintLimits(plotEnable);
			//
			if (PrintSectCount > 0)
			{
				printChart(g, plotEnable);
				printXTick(g);
				printYTick(g);
				printLegend(g, plotEnable);
			}
		}
		//
		//
		//

		#region Component Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Components are released only on explicit disposal, not when called from a finalizer.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code		
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Data.DataColumn dataColumn1;
			System.Data.DataColumn dataColumn2;
			System.Data.DataColumn dataColumn3;
			System.Data.DataColumn dataColumn4;
			System.Data.DataColumn dataColumn5;
			System.Data.DataColumn dataColumn6;
			System.Data.DataColumn dataColumn7;
			System.Data.DataColumn dataColumn8;
			System.Data.DataColumn dataColumn9;
			System.Data.DataColumn dataColumn10;
			System.Data.DataColumn dataColumn11;
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
			this.dataSetUH = new System.Data.DataSet();
			this.dataTableUH = new System.Data.DataTable();
			this.dataGridView = new System.Windows.Forms.DataGridView();
			this.DT = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.modeDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.tzdDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.tupDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.tnvDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.tknDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.tavDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Inputs = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.pumpsDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.eventsDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			dataColumn1 = new System.Data.DataColumn();
			dataColumn2 = new System.Data.DataColumn();
			dataColumn3 = new System.Data.DataColumn();
			dataColumn4 = new System.Data.DataColumn();
			dataColumn5 = new System.Data.DataColumn();
			dataColumn6 = new System.Data.DataColumn();
			dataColumn7 = new System.Data.DataColumn();
			dataColumn8 = new System.Data.DataColumn();
			dataColumn9 = new System.Data.DataColumn();
			dataColumn10 = new System.Data.DataColumn();
			dataColumn11 = new System.Data.DataColumn();
			((System.ComponentModel.ISupportInitialize)(this.dataSetUH)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataTableUH)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
			this.SuspendLayout();
			// 
			// dataColumn1
			// 
			dataColumn1.AllowDBNull = false;
			dataColumn1.Caption = "адрес";
			dataColumn1.ColumnName = "Addr";
			dataColumn1.DataType = typeof(int);
			dataColumn1.DefaultValue = 0;
			// 
			// dataColumn2
			// 
			dataColumn2.Caption = "Время, гг-мм-дд:чч";
			dataColumn2.ColumnName = "DateTime";
			// 
			// dataColumn3
			// 
			dataColumn3.Caption = "Режим";
			dataColumn3.ColumnName = "Mode";
			// 
			// dataColumn4
			// 
			dataColumn4.Caption = "tзд, °С";
			dataColumn4.ColumnName = "tzd";
			// 
			// dataColumn5
			// 
			dataColumn5.Caption = "tуп, °С";
			dataColumn5.ColumnName = "tup";
			// 
			// dataColumn6
			// 
			dataColumn6.Caption = "tнв, °С";
			dataColumn6.ColumnName = "tnv";
			// 
			// dataColumn7
			// 
			dataColumn7.Caption = "tкн, °С";
			dataColumn7.ColumnName = "tkn";
			// 
			// dataColumn8
			// 
			dataColumn8.Caption = "tав, °С";
			dataColumn8.ColumnName = "tav";
			// 
			// dataColumn9
			// 
			dataColumn9.Caption = "насосы";
			dataColumn9.ColumnName = "Pumps";
			// 
			// dataColumn10
			// 
			dataColumn10.Caption = "события";
			dataColumn10.ColumnName = "Events";
			// 
			// dataColumn11
			// 
			dataColumn11.Caption = "входы";
			dataColumn11.ColumnName = "Inputs";
			// 
			// dataSetUH
			// 
			this.dataSetUH.DataSetName = "DataSetUH";
			this.dataSetUH.Tables.AddRange(new System.Data.DataTable[] {
																		   this.dataTableUH});
			// 
			// dataTableUH
			// 
			this.dataTableUH.Columns.AddRange(new System.Data.DataColumn[] {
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
																			   dataColumn11});
			this.dataTableUH.Constraints.AddRange(new System.Data.Constraint[] {
																				   new System.Data.UniqueConstraint("Constraint1", new string[] {
																																					"Addr"}, false)});
			this.dataTableUH.TableName = "UserHourTable";
			// 
			// dataGridView
			// 
			this.dataGridView.AllowUserToAddRows = false;
			this.dataGridView.AllowUserToResizeRows = false;
			this.dataGridView.AutoGenerateColumns = false;
			this.dataGridView.BackgroundColor = System.Drawing.Color.FromArgb(((System.Byte)(224)), ((System.Byte)(224)), ((System.Byte)(224)));
			dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
			this.dataGridView.ColumnHeadersHeight = 41;
			this.dataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
																								 this.DT,
																								 this.modeDataGridViewTextBoxColumn,
																								 this.tzdDataGridViewTextBoxColumn,
																								 this.tupDataGridViewTextBoxColumn,
																								 this.tnvDataGridViewTextBoxColumn,
																								 this.tknDataGridViewTextBoxColumn,
																								 this.tavDataGridViewTextBoxColumn,
																								 this.Inputs,
																								 this.pumpsDataGridViewTextBoxColumn,
																								 this.eventsDataGridViewTextBoxColumn});
			this.dataGridView.DataMember = "UserHourTable";
			this.dataGridView.DataSource = this.dataSetUH;
			this.dataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dataGridView.GridColor = System.Drawing.Color.LightGray;
			this.dataGridView.Location = new System.Drawing.Point(0, 0);
			this.dataGridView.Name = "dataGridView";
			this.dataGridView.ReadOnly = true;
			this.dataGridView.RowHeadersWidth = 21;
			this.dataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dataGridView.ShowEditingIcon = false;
			this.dataGridView.Size = new System.Drawing.Size(698, 286);
			this.dataGridView.TabIndex = 0;
			// 
			// DT
			// 
			this.DT.DataPropertyName = "DateTime";
			this.DT.DividerWidth = 3;
			this.DT.Frozen = true;
			this.DT.HeaderText = "Архивный час";
			this.DT.MaxInputLength = 32;
			this.DT.Name = "DT";
			this.DT.ReadOnly = true;
			this.DT.Width = 120;
			// 
			// modeDataGridViewTextBoxColumn
			// 
			this.modeDataGridViewTextBoxColumn.DataPropertyName = "Mode";
			dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			this.modeDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle2;
			this.modeDataGridViewTextBoxColumn.Frozen = true;
			this.modeDataGridViewTextBoxColumn.HeaderText = "Режимы";
			this.modeDataGridViewTextBoxColumn.MaxInputLength = 32;
			this.modeDataGridViewTextBoxColumn.Name = "modeDataGridViewTextBoxColumn";
			this.modeDataGridViewTextBoxColumn.ReadOnly = true;
			this.modeDataGridViewTextBoxColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.modeDataGridViewTextBoxColumn.ToolTipText = "Установленные режимы работы ";
			this.modeDataGridViewTextBoxColumn.Width = 130;
			// 
			// tzdDataGridViewTextBoxColumn
			// 
			this.tzdDataGridViewTextBoxColumn.DataPropertyName = "tzd";
			dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			this.tzdDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle3;
			this.tzdDataGridViewTextBoxColumn.HeaderText = "tзд, °С";
			this.tzdDataGridViewTextBoxColumn.MaxInputLength = 32;
			this.tzdDataGridViewTextBoxColumn.Name = "tzdDataGridViewTextBoxColumn";
			this.tzdDataGridViewTextBoxColumn.ReadOnly = true;
			this.tzdDataGridViewTextBoxColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.tzdDataGridViewTextBoxColumn.ToolTipText = "Задающая температура";
			this.tzdDataGridViewTextBoxColumn.Width = 60;
			// 
			// tupDataGridViewTextBoxColumn
			// 
			this.tupDataGridViewTextBoxColumn.DataPropertyName = "tup";
			dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			this.tupDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle4;
			this.tupDataGridViewTextBoxColumn.HeaderText = "tуп, °С";
			this.tupDataGridViewTextBoxColumn.MaxInputLength = 32;
			this.tupDataGridViewTextBoxColumn.Name = "tupDataGridViewTextBoxColumn";
			this.tupDataGridViewTextBoxColumn.ReadOnly = true;
			this.tupDataGridViewTextBoxColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.tupDataGridViewTextBoxColumn.ToolTipText = "Управляющая температура";
			this.tupDataGridViewTextBoxColumn.Width = 60;
			// 
			// tnvDataGridViewTextBoxColumn
			// 
			this.tnvDataGridViewTextBoxColumn.DataPropertyName = "tnv";
			dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			this.tnvDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle5;
			this.tnvDataGridViewTextBoxColumn.HeaderText = "tнв, °С";
			this.tnvDataGridViewTextBoxColumn.MaxInputLength = 32;
			this.tnvDataGridViewTextBoxColumn.Name = "tnvDataGridViewTextBoxColumn";
			this.tnvDataGridViewTextBoxColumn.ReadOnly = true;
			this.tnvDataGridViewTextBoxColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.tnvDataGridViewTextBoxColumn.ToolTipText = "Температура наружного воздуха";
			this.tnvDataGridViewTextBoxColumn.Width = 60;
			// 
			// tknDataGridViewTextBoxColumn
			// 
			this.tknDataGridViewTextBoxColumn.DataPropertyName = "tkn";
			dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			this.tknDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle6;
			this.tknDataGridViewTextBoxColumn.HeaderText = "tкн, °С";
			this.tknDataGridViewTextBoxColumn.MaxInputLength = 32;
			this.tknDataGridViewTextBoxColumn.Name = "tknDataGridViewTextBoxColumn";
			this.tknDataGridViewTextBoxColumn.ReadOnly = true;
			this.tknDataGridViewTextBoxColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.tknDataGridViewTextBoxColumn.ToolTipText = "Контрольная температура";
			this.tknDataGridViewTextBoxColumn.Width = 60;
			// 
			// tavDataGridViewTextBoxColumn
			// 
			this.tavDataGridViewTextBoxColumn.DataPropertyName = "tav";
			dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			this.tavDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle7;
			this.tavDataGridViewTextBoxColumn.HeaderText = "tав, °С";
			this.tavDataGridViewTextBoxColumn.MaxInputLength = 32;
			this.tavDataGridViewTextBoxColumn.Name = "tavDataGridViewTextBoxColumn";
			this.tavDataGridViewTextBoxColumn.ReadOnly = true;
			this.tavDataGridViewTextBoxColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.tavDataGridViewTextBoxColumn.ToolTipText = "Аварийная температура";
			this.tavDataGridViewTextBoxColumn.Width = 60;
			// 
			// Inputs
			// 
			this.Inputs.DataPropertyName = "Inputs";
			dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			this.Inputs.DefaultCellStyle = dataGridViewCellStyle8;
			this.Inputs.HeaderText = "Входы";
			this.Inputs.MaxInputLength = 16;
			this.Inputs.Name = "Inputs";
			this.Inputs.ReadOnly = true;
			this.Inputs.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.Inputs.ToolTipText = "Включение входных датчиков в течении часа";
			this.Inputs.Width = 80;
			// 
			// pumpsDataGridViewTextBoxColumn
			// 
			this.pumpsDataGridViewTextBoxColumn.DataPropertyName = "Pumps";
			dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			this.pumpsDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle9;
			this.pumpsDataGridViewTextBoxColumn.HeaderText = "Насосы";
			this.pumpsDataGridViewTextBoxColumn.MaxInputLength = 32;
			this.pumpsDataGridViewTextBoxColumn.Name = "pumpsDataGridViewTextBoxColumn";
			this.pumpsDataGridViewTextBoxColumn.ReadOnly = true;
			this.pumpsDataGridViewTextBoxColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.pumpsDataGridViewTextBoxColumn.ToolTipText = "Состояние насосов на начало часа";
			this.pumpsDataGridViewTextBoxColumn.Width = 50;
			// 
			// eventsDataGridViewTextBoxColumn
			// 
			this.eventsDataGridViewTextBoxColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.eventsDataGridViewTextBoxColumn.DataPropertyName = "Events";
			dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			this.eventsDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle10;
			this.eventsDataGridViewTextBoxColumn.HeaderText = "События";
			this.eventsDataGridViewTextBoxColumn.MaxInputLength = 128;
			this.eventsDataGridViewTextBoxColumn.Name = "eventsDataGridViewTextBoxColumn";
			this.eventsDataGridViewTextBoxColumn.ReadOnly = true;
			this.eventsDataGridViewTextBoxColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.eventsDataGridViewTextBoxColumn.ToolTipText = "Произошедшие в течении часа события";
			// 
			// ArchUHControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.dataGridView);
			this.Name = "ArchUHControl";
			this.Size = new System.Drawing.Size(698, 286);
			((System.ComponentModel.ISupportInitialize)(this.dataSetUH)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataTableUH)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
		#endregion
	}
}
