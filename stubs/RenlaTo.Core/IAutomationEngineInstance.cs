// Stand-in for the automation studio (not on these machines): the engine that runs a workflow.
using System.Collections.Generic;

namespace RenlaTo.Core.Interfaces
{
    public interface IAutomationEngineInstance
    {
        // The workflow's variables, by name.
        Dictionary<string, object> VariableList { get; }
    }
}
