/*
 * Holds one grid column's index, which defaults to -1, and its width, which defaults to 100.
 */
namespace ReliabilityWorkbench
{
    public class GridLayoutColumn
    {
        public int index;
        public int width;

        public GridLayoutColumn()
        {
            index = -1;
            width = 100;
        }

        public void Set(GridLayoutColumn source)
        {
            index = source.index;
            width = source.width;
        }

    }
}
