// Stand-in for SAP GUI Scripting (SAP GUI runs only on Windows): one entry of a combo box.
namespace sapfewse
{
    public class GuiComboBoxEntry
    {
        public string Key { get; set; }

        public string Value { get; set; }
    }
}
