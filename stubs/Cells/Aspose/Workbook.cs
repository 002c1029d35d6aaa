// Stand-in for Aspose.Cells (a paid library, not used here): the workbook, handing on to ClosedXML
// so that Save writes a real .xlsx.
using ClosedXML.Excel;

namespace Aspose.Cells
{
    public class Workbook
    {
        private readonly XLWorkbook _workbook = new XLWorkbook();

        public Workbook()
        {
            Worksheets = new WorksheetCollection(_workbook);
        }

        public WorksheetCollection Worksheets { get; }

        public void Save(string fileName)
        {
            _workbook.SaveAs(fileName);
        }
    }
}
