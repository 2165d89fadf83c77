// Excel stand-in: Excel is a host program that can't be had here. CreateObject("Excel.Application")
// finds this class by its ProgId when ExcelStub.dll lies beside the program. Only the members that
// the program's ExcelClass calls: a workbook made from a template file that exists, cells set,
// rows inserted, and SaveAs writing the cells as tab-separated lines to the name + ".txt".
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;

namespace ExcelStub
{
    [ComVisible(true)]
    [ProgId("Excel.Application")]
    public class Application
    {
        public bool DisplayAlerts { get; set; }

        public Workbooks Workbooks { get; } = new Workbooks();

        public void Quit()
        {
        }
    }

    public class Workbooks
    {
        public Workbook Add(object template)
        {
            if (!File.Exists((string)template))
                throw new FileNotFoundException("Template not found", (string)template);
            return new Workbook();
        }
    }

    public class Workbook
    {
        public Sheets Worksheets { get; } = new Sheets();

        public void SaveAs(object fileName)
        {
            Worksheet sheet = Worksheets[1];
            int rows = sheet.Cells.Keys.Select(k => k.Item1).DefaultIfEmpty(0).Max();
            int cols = sheet.Cells.Keys.Select(k => k.Item2).DefaultIfEmpty(0).Max();
            StringBuilder sb = new StringBuilder();
            for (int r = 1; r <= rows; r++)
            {
                string[] line = new string[cols];
                for (int c = 1; c <= cols; c++)
                {
                    object v;
                    sheet.Cells.TryGetValue(Tuple.Create(r, c), out v);
                    line[c - 1] = (v is DateTime) ? ((DateTime)v).ToString("yyyy-MM-dd HH:mm") : Convert.ToString(v);
                }
                sb.Append(string.Join("\t", line)).Append('\n');
            }
            File.WriteAllText((string)fileName + ".txt", sb.ToString());
        }

        public void Close(object saveChanges)
        {
        }
    }

    public class Sheets
    {
        private readonly Worksheet sheet = new Worksheet();

        public Worksheet this[object index]
        {
            get { return sheet; }
        }
    }

    public class Worksheet
    {
        /// <summary>
        /// Cell values by (row, column), both from 1.
        /// </summary>
        internal readonly Dictionary<Tuple<int, int>, object> Cells = new Dictionary<Tuple<int, int>, object>();

        public Range Range(object address)
        {
            return new Range(this, (string)address);
        }
    }

    public class Range
    {
        private readonly Worksheet sheet;
        private readonly int row, col, lastRow;

        internal Range(Worksheet sheet, string address)
        {
            this.sheet = sheet;
            string[] parts = address.Split(':');
            Parse(parts[0], out row, out col);
            int lastCol;
            Parse(parts[parts.Length - 1], out lastRow, out lastCol);
        }

        private static void Parse(string cell, out int row, out int col)
        {
            col = 0;
            int i = 0;
            for (; i < cell.Length && char.IsLetter(cell[i]); i++) col = col * 26 + (char.ToUpper(cell[i]) - 'A' + 1);
            row = int.Parse(cell.Substring(i));
        }

        public object Value
        {
            get { object v; sheet.Cells.TryGetValue(Tuple.Create(row, col), out v); return v; }
            set { sheet.Cells[Tuple.Create(row, col)] = value; }
        }

        public Range EntireRow
        {
            get { return new Range(sheet, "A" + row + ":A" + lastRow); }
        }

        /// <summary>
        /// Inserts as many rows as the range holds; the rows from it on move down.
        /// </summary>
        public void Insert()
        {
            int count = lastRow - row + 1;
            List<KeyValuePair<Tuple<int, int>, object>> moved = sheet.Cells.Where(c => c.Key.Item1 >= row).ToList();
            foreach (var c in moved) sheet.Cells.Remove(c.Key);
            foreach (var c in moved) sheet.Cells[Tuple.Create(c.Key.Item1 + count, c.Key.Item2)] = c.Value;
        }
    }
}
