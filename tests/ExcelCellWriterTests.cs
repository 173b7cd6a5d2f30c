/*
 * Runs the non-public static Main of ExcelReader.ExcelCellWriter through reflection against
 * test.xls next to the test binaries and checks the result. The first test writes a two-sheet
 * workbook with the second sheet active, runs Main and reloads the file. The second deletes the
 * file and captures console output, expecting Main to print FileNotFoundException rather than
 * throw.
 */
using System;
using System.IO;
using System.Reflection;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using Xunit;

public class ExcelCellWriterTests
{
    static string PathToFile = Path.Combine(AppContext.BaseDirectory, "test.xls");

    /// <summary>
    /// Main gets null as its single argument.
    /// </summary>
    static void RunMain() => Assembly.Load("ExcelReader").GetType("ExcelReader.ExcelCellWriter")
        .GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { null });

    [Fact]
    public void FormatsAndWritesA1OfActiveSheetOnly()
    {
        IWorkbook wb = new HSSFWorkbook();
        wb.CreateSheet().CreateRow(0).CreateCell(0).SetCellValue("x");
        IRow row = wb.CreateSheet().CreateRow(0);
        IFont font = wb.CreateFont();
        font.IsBold = true;
        ICellStyle bold = wb.CreateCellStyle();
        bold.SetFont(font);
        // A1 and B1 share one bold style, so B1 still being bold afterwards shows that restyling
        // A1 did not alter the shared style.
        row.CreateCell(0).CellStyle = row.CreateCell(1).CellStyle = bold;
        wb.SetActiveSheet(1);
        using (FileStream fs = File.Create(PathToFile))
            wb.Write(fs);

        RunMain();

        using (FileStream fs = File.OpenRead(PathToFile))
            wb = WorkbookFactory.Create(fs);
        row = wb.GetSheetAt(1).GetRow(0);
        font = row.GetCell(0).CellStyle.GetFont(wb);
        Assert.Equal(("новое значение", "Tahoma", 8.0, false),
            (row.GetCell(0).StringCellValue, font.FontName, font.FontHeightInPoints, font.IsBold));
        Assert.True(row.GetCell(1).CellStyle.GetFont(wb).IsBold);
        Assert.Equal("x", wb.GetSheetAt(0).GetRow(0).GetCell(0).StringCellValue);
    }

    [Fact]
    public void PrintsErrorWhenWorkbookIsMissing()
    {
        File.Delete(PathToFile);
        StringWriter output = new StringWriter();
        TextWriter console = Console.Out;
        Console.SetOut(output);
        RunMain();
        Console.SetOut(console);
        Assert.Contains("FileNotFoundException", output.ToString());
    }
}
