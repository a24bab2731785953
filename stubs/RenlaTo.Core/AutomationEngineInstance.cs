// Stand-in for the automation studio (not on these machines): the engine that runs a workflow.
using RenlaTo.Core.Interfaces;
using System.Collections.Generic;

namespace RenlaTo.Core.Engine
{
    public class AutomationEngineInstance : IAutomationEngineInstance
    {
        public Dictionary<string, object> VariableList { get; } = new Dictionary<string, object>();
    }
}
