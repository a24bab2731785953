// Stand-in for the automation studio (not on these machines): the window in which a command's fields are edited.
using RenlaTo.Core.Command;
using RenlaTo.Core.Interfaces;
using System.Windows.Forms;

namespace RenlaTo.Core.UI
{
    /// <summary>
    /// Render fills a scrolling top-down panel with the command's fields; an OK button below
    /// confirms.
    /// </summary>
    public class frmCommandEditor : Form, IfrmCommandEditor
    {
        private readonly FlowLayoutPanel flw_InputVariables = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, AutoScroll = true, WrapContents = false };

        public Control.ControlCollection InputControls => flw_InputVariables.Controls;

        public frmCommandEditor(ScriptCommand command)
        {
            Text = command.SelectionName;
            Width = 420;
            Height = 420;
            Controls.Add(flw_InputVariables);
            command.Render(this, new CommandControls());
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            Controls.Add(ok);
            AcceptButton = ok;
        }
    }
}
