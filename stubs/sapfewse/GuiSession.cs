// Stand-in for SAP GUI Scripting (SAP GUI runs only on Windows): a session with one window, whose components are found by ID.
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace sapfewse
{
    public class GuiSession
    {
        private readonly Dictionary<string, GuiComponent> components = new Dictionary<string, GuiComponent>();

        public GuiFrameWindow ActiveWindow { get; }

        public GuiSession()
        {
            ActiveWindow = Add(new GuiFrameWindow { Id = "wnd[0]" });
        }

        public T Add<T>(T component) where T : GuiComponent
        {
            component.Session = this;
            components.Add(component.Id, component);
            return component;
        }

        public GuiComponent FindById(string id)
        {
            if (components.TryGetValue(id, out GuiComponent component))
                return component;
            throw new COMException("The control could not be found by id.");
        }
    }
}
