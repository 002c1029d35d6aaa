// Stand-in for Aspose.Cells: the part of a cell style that the report render services set.
namespace Aspose.Cells
{
    public class Style
    {
        /// <summary>
        /// Custom number format, null for the general format.
        /// </summary>
        public string Custom { get; set; }

        public Font Font { get; } = new Font();
    }
}
