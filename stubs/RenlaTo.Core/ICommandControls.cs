// Stand-in for the automation studio (not on these machines): builds a command's fields in its editor.
using RenlaTo.Core.Command;
using System;
using System.Windows.Forms;

namespace RenlaTo.Core.Interfaces
{
    public interface ICommandControls
    {
        void CreateDefaultInputGroupFor(string parameterName, ScriptCommand parent, IfrmCommandEditor editor, Control[] additionalHelpers = null);

        void CreateDefaultDropdownGroupFor(string parameterName, ScriptCommand parent, IfrmCommandEditor editor, Array values);

        void CreateDefaultOutputGroupFor(string parameterName, ScriptCommand parent, IfrmCommandEditor editor);
    }
}
