// Stand-in for SAP GUI Scripting (SAP GUI runs only on Windows): a grid view, whose cells are addressed by row and column name.
using System.Collections.Generic;

namespace sapfewse
{
    public class GuiGridView : GuiComponent
    {
        public List<Dictionary<string, string>> Rows { get; } = new List<Dictionary<string, string>>();

        public string GetCellValue(int row, string column)
        {
            return Rows[row][column];
        }

        public void ModifyCell(int row, string column, string value)
        {
            Rows[row][column] = value;
        }
    }
}
