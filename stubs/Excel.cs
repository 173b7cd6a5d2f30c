// Stand-in for Excel's automation objects: no Excel or COM runs here, so NPOI does the work.
using System;
using System.IO;
using NPOI.SS.UserModel;
using NPOI.SS.Util;

namespace Excel
{
    public class ApplicationClass
    {
        public bool Visible { get; set; }
        public bool DisplayAlerts { get; set; }
        public Workbooks Workbooks { get; } = new();
        /// <summary>
        /// Quit does nothing here, whereas Excel's Quit shuts down the Excel application.
        /// </summary>
        public void Quit() { }
    }

    public class Workbooks
    {
        public Workbook Open(string path, params object[] defaults)
        {
            using (FileStream fs = File.OpenRead(path))
                return new Workbook(path, WorkbookFactory.Create(fs));
        }
    }

    public class Workbook(string path, IWorkbook wb)
    {
        public object ActiveSheet => new Worksheet(wb.GetSheetAt(wb.ActiveSheetIndex));

        public void Save()
        {
            using (FileStream fs = File.Create(path))
                wb.Write(fs);
        }
    }

    public class Worksheet(ISheet sheet)
    {
        public Range Cells { get; } = new Range(sheet, null);
    }

    public class Range(ISheet sheet, ICell cell)
    {
        public Range this[int row, int column] =>
            new Range(sheet, CellUtil.GetCell(CellUtil.GetRow(row - 1, sheet), column - 1));

        public Font Font => new Font(cell);
        /// <summary>
        /// Any value is stored as text through ToString here, whereas Excel keeps numbers and dates
        /// as their own types.
        /// </summary>
        public object Value { set => cell.SetCellValue(value.ToString()); }
    }

    public class Font(ICell cell)
    {
        public string Name { set => Change(f => f.FontName = value); }
        public double Size { set => Change(f => f.FontHeightInPoints = value); }
        public bool Bold { set => Change(f => f.IsBold = value); }

        // The cell gets its own copy of its font and style, so the workbook's shared ones stay.
        void Change(Action<IFont> apply)
        {
            IWorkbook wb = cell.Sheet.Workbook;
            IFont old = cell.CellStyle.GetFont(wb), font = wb.CreateFont();
            foreach (var p in typeof(IFont).GetProperties())
                if (p.CanWrite)
                    p.SetValue(font, p.GetValue(old));
            apply(font);
            ICellStyle style = wb.CreateCellStyle();
            style.CloneStyleFrom(cell.CellStyle);
            style.SetFont(font);
            cell.CellStyle = style;
        }
    }
}
