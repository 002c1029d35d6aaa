// Stand-in for ESFA.DC.ExcelService.Interface: only the call this code base makes.
using Aspose.Cells;

namespace ESFA.DC.ExcelService.Interface
{
    public interface IExcelFileService
    {
        Worksheet GetWorksheetFromWorkbook(Workbook workbook, string sheetName);
    }
}
