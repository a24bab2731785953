// Stand-in for SAP GUI Scripting (SAP GUI runs only on Windows): the running object table, where the running
// SAP GUI stands under "SAPGUI".
using System.Collections.Generic;

namespace SapROTWr
{
    public class CSapROTWrapper
    {
        public static Dictionary<string, object> RunningObjects { get; } = new Dictionary<string, object>();

        public object GetROTEntry(string name)
        {
            RunningObjects.TryGetValue(name, out object entry);
            return entry;
        }
    }
}
