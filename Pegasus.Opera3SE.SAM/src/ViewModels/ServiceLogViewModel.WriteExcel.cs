using System;
using System.Data;
using System.Runtime.InteropServices;

namespace Pegasus.Opera3SE.SAM.ViewModels
{
    public partial class ServiceLogViewModel
    {
        /// <summary>
        /// Writes the log rows to an Excel workbook through the Excel installed on this machine
        /// (offered only when Excel is registered, see DoSaveLog): a header row of the column
        /// names, then one row per entry, saved under filename.
        /// </summary>
        private void WriteExcel(DataTable data, string filename)
        {
            Type officeType = Type.GetTypeFromProgID("Excel.Application");
            dynamic excel = Activator.CreateInstance(officeType);
            try
            {
                excel.DisplayAlerts = false;
                dynamic workbook = excel.Workbooks.Add();
                dynamic sheet = workbook.Worksheets[1];

                for (int column = 0; column < data.Columns.Count; column++)
                {
                    sheet.Cells[1, column + 1] = data.Columns[column].ColumnName;
                }

                for (int row = 0; row < data.Rows.Count; row++)
                {
                    for (int column = 0; column < data.Columns.Count; column++)
                    {
                        sheet.Cells[row + 2, column + 1] = data.Rows[row][column].ToString();
                    }
                }

                workbook.SaveAs(filename);
                workbook.Close(false);
            }
            finally
            {
                excel.Quit();
                Marshal.ReleaseComObject(excel);
            }
        }
    }
}
