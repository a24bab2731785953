// Stand-in for SAP GUI Scripting (SAP GUI runs only on Windows): the running SAP GUI's entry in the running object table.
namespace sapfewse
{
    public class SapGuiAuto
    {
        private readonly GuiApplication application;

        public SapGuiAuto(GuiApplication application)
        {
            this.application = application;
        }

        public GuiApplication GetScriptingEngine()
        {
            return application;
        }
    }
}
