// Stand-in for SAP GUI Scripting (SAP GUI runs only on Windows): a text field.
namespace sapfewse
{
    public class GuiTextField : GuiComponent
    {
        public string Text { get; set; }
    }
}
