// Stand-in for SAP GUI Scripting (SAP GUI runs only on Windows): an element of a session's screen.
namespace sapfewse
{
    public class GuiComponent
    {
        public string Id { get; set; }

        // The component's type name, as SAP GUI gives it.
        public string Type => GetType().Name;

        public GuiSession Session { get; internal set; }

        public void SetFocus()
        {
            Session.ActiveWindow.GuiFocus = this;
        }
    }
}
