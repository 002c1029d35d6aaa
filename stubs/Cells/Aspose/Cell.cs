// Stand-in for Aspose.Cells: one cell, handing on to ClosedXML.
using System;
using ClosedXML.Excel;

namespace Aspose.Cells
{
    public class Cell
    {
        private readonly IXLCell _cell;

        internal Cell(IXLCell cell)
        {
            _cell = cell;
        }

        /// <summary>
        /// Null for an empty cell, a double for a number.
        /// </summary>
        public object Value
        {
            get
            {
                var value = _cell.Value;
                return value.IsBlank ? null
                    : value.IsNumber ? value.GetNumber()
                    : value.IsBoolean ? value.GetBoolean()
                    : value.IsDateTime ? value.GetDateTime()
                    : value.ToString();
            }
        }

        public void PutValue(object value)
        {
            _cell.Value = value switch
            {
                null => Blank.Value,
                string text => text,
                bool flag => flag,
                DateTime date => date,
                _ => Convert.ToDouble(value),
            };
        }

        /// <summary>
        /// Aspose's GetStyle returns the cell's full style; this stub copies only the number format
        /// and the font name and size.
        /// </summary>
        public Style GetStyle()
        {
            var style = new Style();
            style.Custom = string.IsNullOrEmpty(_cell.Style.NumberFormat.Format) ? null : _cell.Style.NumberFormat.Format;
            style.Font.Name = _cell.Style.Font.FontName;
            style.Font.Size = _cell.Style.Font.FontSize;
            return style;
        }
    }
}
