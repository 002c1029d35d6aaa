// Stand-in for Aspose.Cells: the sheets of a workbook, handing on to ClosedXML.
using ClosedXML.Excel;

namespace Aspose.Cells
{
    public class WorksheetCollection
    {
        private readonly XLWorkbook _workbook;

        internal WorksheetCollection(XLWorkbook workbook)
        {
            _workbook = workbook;
        }

        /// <summary>
        /// Null when the workbook has no sheet of that name.
        /// </summary>
        public Worksheet this[string sheetName] => _workbook.TryGetWorksheet(sheetName, out var sheet) ? new Worksheet(sheet) : null;

        public Worksheet Add(string sheetName)
        {
            return new Worksheet(_workbook.AddWorksheet(sheetName));
        }
    }
}
