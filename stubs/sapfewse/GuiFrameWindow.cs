// Stand-in for SAP GUI Scripting (SAP GUI runs only on Windows): a window, with the element that has the focus.
namespace sapfewse
{
    public class GuiFrameWindow : GuiComponent
    {
        public GuiComponent GuiFocus { get; set; }
    }
}
