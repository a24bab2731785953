// Stand-in for SAP GUI Scripting (SAP GUI runs only on Windows): a combo box.
using System.Collections.Generic;

namespace sapfewse
{
    public class GuiComboBox : GuiComponent
    {
        public List<GuiComboBoxEntry> Entries { get; } = new List<GuiComboBoxEntry>();

        public string Value { get; set; }
    }
}
