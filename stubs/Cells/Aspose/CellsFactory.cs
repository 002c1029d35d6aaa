// Stand-in for Aspose.Cells: makes styles.
namespace Aspose.Cells
{
    public class CellsFactory
    {
        public Style CreateStyle()
        {
            return new Style();
        }
    }
}
