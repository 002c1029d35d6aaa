// Stand-in for Aspose.Cells: a block of cells, handing on to ClosedXML.
using ClosedXML.Excel;

namespace Aspose.Cells
{
    public class Range
    {
        private readonly IXLRange _range;

        internal Range(IXLRange range)
        {
            _range = range;
        }

        /// <summary>
        /// Replaces the number format and font of every cell in the range.
        /// </summary>
        public void SetStyle(Style style)
        {
            if (style.Custom is null)
            {
                _range.Style.NumberFormat.NumberFormatId = 0;
            }
            else
            {
                _range.Style.NumberFormat.Format = style.Custom;
            }

            _range.Style.Font.FontName = style.Font.Name;
            _range.Style.Font.FontSize = style.Font.Size;
        }
    }
}
