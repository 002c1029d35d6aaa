// Stand-in for Aspose.Cells: one sheet, handing on to ClosedXML.
using ClosedXML.Excel;

namespace Aspose.Cells
{
    public class Worksheet
    {
        private readonly IXLWorksheet _sheet;

        internal Worksheet(IXLWorksheet sheet)
        {
            _sheet = sheet;
            Cells = new Cells(sheet);
        }

        public string Name => _sheet.Name;

        public Cells Cells { get; }
    }
}
