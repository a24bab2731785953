// Stand-in for SAP GUI Scripting (SAP GUI runs only on Windows): a table control, whose cells are addressed by row and column index.
namespace sapfewse
{
    public class GuiTableControl : GuiComponent
    {
        public GuiComponent[,] Cells { get; set; }

        public GuiComponent GetCell(int row, int column)
        {
            return Cells[row, column];
        }
    }
}
