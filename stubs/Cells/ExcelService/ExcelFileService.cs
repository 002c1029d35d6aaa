// Stand-in for the ESFA.DC Excel service: looks a sheet up by name, null when missing.
using Aspose.Cells;
using ESFA.DC.ExcelService.Interface;

namespace ESFA.DC.ExcelService
{
    public class ExcelFileService : IExcelFileService
    {
        public Worksheet GetWorksheetFromWorkbook(Workbook workbook, string sheetName)
        {
            return workbook.Worksheets[sheetName];
        }
    }
}
