// Stand-in for the automation studio (not on these machines): the base class of every command.
using RenlaTo.Core.Interfaces;
using System.Drawing;
using System.Threading.Tasks;

namespace RenlaTo.Core.Command
{
    public abstract class ScriptCommand
    {
        public string CommandName { get; set; }
        public string SelectionName { get; set; }
        public bool CommandEnabled { get; set; }
        public Image CommandIcon { get; set; }

        public abstract Task RunCommand(object sender);

        public abstract void Render(IfrmCommandEditor editor, ICommandControls commandControls);

        // A command's line in a workflow starts with its selection name; each command adds its fields.
        public virtual string GetDisplayValue()
        {
            return SelectionName;
        }
    }
}
