/*
 * Opens test.xls from the program's folder through Excel COM automation, with Excel hidden and
 * alerts turned off. It styles and fills the top-left cell of the active sheet, then saves the
 * workbook in place. Any exception is printed to the console, and the finally block quits Excel if
 * it was started.
 */
using System;
using System.Reflection;
using Excel;

namespace ExcelReader
{
    class ExcelCellWriter
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // The path is resolved against the application's base directory, not the current
            // working directory.
            string PathToFile = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "test.xls");
            Object misValue = System.Reflection.Missing.Value;
            //обработка в Excel
            Excel.ApplicationClass exApp = null;

            try
            {
                exApp = new Excel.ApplicationClass();
                exApp.Visible = false;//скрываем Excel
                exApp.DisplayAlerts = false;//выключаем все сообщения

                // Missing.Value fills each optional COM parameter, so Excel uses its defaults for
                // them.
                Excel.Workbook exWB = exApp.Workbooks.Open(PathToFile, misValue, misValue, misValue,
                    misValue, misValue, misValue, misValue, misValue, misValue, misValue, misValue, misValue);
                Excel.Worksheet ws;
                object b = exWB.ActiveSheet;
                if (b != null)
                {
                    ws = (Excel.Worksheet)b;
                    //собственно что меняем

                    //форматируем шрифт ячейки
                    b = ws.Cells[1, 1];
                    
                    if (b != null)
                    {
                        // Excel cell indexes start at 1, so Cells[1, 1] is cell A1.
                        Excel.Range r = (Excel.Range)b;
                        r.Font.Name = "Tahoma";
                        r.Font.Size = 8;
                        r.Font.Bold = false;
                        r.Value = "новое значение";
                        r = null;
                    }
                    b = null;
                    ws = null;
                }
                b = null;
                exWB.Save();//сохраняем изменения                
                exWB = null;
            }
            catch (Exception e)
            {
                Console.WriteLine(e.ToString());
            }
            finally
            {
                // exApp stays null if creating Excel threw, so Quit is skipped in that case.
                if (exApp != null)
                    exApp.Quit();
                exApp = null;
            }
        }
    }
}
