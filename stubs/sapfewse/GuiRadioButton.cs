// Stand-in for SAP GUI Scripting (SAP GUI runs only on Windows): a radio button.
namespace sapfewse
{
    public class GuiRadioButton : GuiComponent
    {
        public bool Selected { get; set; }
    }
}
