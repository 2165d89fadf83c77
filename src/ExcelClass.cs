using System;
using Microsoft.VisualBasic;

namespace TTR01D_U01
{
    /// <summary>
    /// Excel automation, late-bound: a workbook made from a template, cells set, rows inserted,
    /// saved under a new name. Without Excel, OpenOnTemplate returns null.
    /// </summary>
    internal class ExcelClass
    {
        private object excelApp;
        private object workBook;

        internal void OpenExcel()
        {
            try
            {
                excelApp = Interaction.CreateObject("Excel.Application");
                Interaction.CallByName(excelApp, "DisplayAlerts", CallType.Let, false);
            }
            catch (Exception)
            {
                excelApp = null;
            }
        }

        /// <summary>
        /// A new workbook from the template; its first worksheet, or null when Excel or the
        /// template is missing.
        /// </summary>
        internal object OpenOnTemplate(string path)
        {
            if (excelApp == null) return null;
            try
            {
                object workBooks = Interaction.CallByName(excelApp, "Workbooks", CallType.Get);
                workBook = Interaction.CallByName(workBooks, "Add", CallType.Method, path);
                object sheets = Interaction.CallByName(workBook, "Worksheets", CallType.Get);
                return Interaction.CallByName(sheets, "Item", CallType.Get, 1);
            }
            catch (Exception)
            {
                CloseExcel();
                return null;
            }
        }

        internal void SetValue(object sheet, string cell, object value)
        {
            object range = Interaction.CallByName(sheet, "Range", CallType.Get, cell);
            Interaction.CallByName(range, "Value", CallType.Let, value);
        }

        /// <summary>
        /// Inserts a row at the range, the rows below move down.
        /// </summary>
        internal void InsertRow(object sheet, string range)
        {
            object rows = Interaction.CallByName(Interaction.CallByName(sheet, "Range", CallType.Get, range), "EntireRow", CallType.Get);
            Interaction.CallByName(rows, "Insert", CallType.Method);
        }

        internal void SaveAsWorkBook(string name)
        {
            Interaction.CallByName(workBook, "SaveAs", CallType.Method, name);
        }

        /// <summary>
        /// Closes the workbook unsaved and quits Excel; a second call does nothing.
        /// </summary>
        internal void CloseExcel()
        {
            if (workBook != null) Interaction.CallByName(workBook, "Close", CallType.Method, false);
            workBook = null;
            if (excelApp != null) Interaction.CallByName(excelApp, "Quit", CallType.Method);
            excelApp = null;
        }
    }
}
