// Stand-in for SAP GUI Scripting (SAP GUI runs only on Windows): a check box.
namespace sapfewse
{
    public class GuiCheckBox : GuiComponent
    {
        public bool Selected { get; set; }
    }
}
