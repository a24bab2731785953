// Stand-in for the automation studio (not on these machines): the command editor window.
using System.Windows.Forms;

namespace RenlaTo.Core.Interfaces
{
    public interface IfrmCommandEditor
    {
        // The controls of the command's fields, group after group.
        Control.ControlCollection InputControls { get; }
    }
}
