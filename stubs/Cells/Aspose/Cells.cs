// Stand-in for Aspose.Cells: the cells of a sheet, zero-based rows and columns, handing on to
// ClosedXML's one-based cells.
using ClosedXML.Excel;

namespace Aspose.Cells
{
    public class Cells
    {
        private readonly IXLWorksheet _sheet;

        internal Cells(IXLWorksheet sheet)
        {
            _sheet = sheet;
        }

        public Cell this[int row, int column] => new Cell(_sheet.Cell(row + 1, column + 1));

        /// <summary>
        /// Writes the values from the given cell across the row, or down the column when isVertical.
        /// </summary>
        public void ImportObjectArray(object[] objArray, int firstRow, int firstColumn, bool isVertical)
        {
            for (var i = 0; i < objArray.Length; i++)
            {
                this[isVertical ? firstRow + i : firstRow, isVertical ? firstColumn : firstColumn + i].PutValue(objArray[i]);
            }
        }

        public Range CreateRange(int firstRow, int firstColumn, int totalRows, int totalColumns)
        {
            return new Range(_sheet.Range(firstRow + 1, firstColumn + 1, firstRow + totalRows, firstColumn + totalColumns));
        }
    }
}
