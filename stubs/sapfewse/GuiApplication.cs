// Stand-in for SAP GUI Scripting (SAP GUI runs only on Windows): the scripting engine of the running SAP GUI.
namespace sapfewse
{
    public class GuiApplication
    {
        public GuiSession ActiveSession { get; set; }
    }
}
