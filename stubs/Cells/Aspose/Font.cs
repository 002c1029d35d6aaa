// Stand-in for Aspose.Cells: a style's font.
namespace Aspose.Cells
{
    public class Font
    {
        public string Name { get; set; } = "Calibri";

        public double Size { get; set; } = 11;
    }
}
