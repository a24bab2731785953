/*
 * Opens real command editors to check how they are built and bound. One test checks the order of
 * field labels, that the recorder sits beside the element ID box, and that both the dropdown and a
 * text box write back to the command. The other registers a session whose grid has the focus,
 * clicks the recorder, and expects the grid's quoted ID in both the command and its box.
 */
using RenlaTo.Commands.SAP.Element;
using RenlaTo.Commands.SAP.Library;
using RenlaTo.Core.UI;
using SapROTWr;
using sapfewse;
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace RenlaTo.Commands.SAP.Tests
{
    // Opens windows: run under Xvfb.
    public class EditorTests
    {
        [Fact]
        public void Editor_ShowsFieldsWithRecorderAndToolbarDropdown()
        {
            var command = new SAPClickToolbarButtonCommand();
            using (var editor = new frmCommandEditor(command))
            {
                editor.Show();

                // Labels come one per field, in the order the command renders them.
                Assert.Equal(new[] { "SAP Instance Name", "Button Element ID", "SAP Toolbar Button" }, editor.InputControls.OfType<Label>().Select(label => label.Text));
                // The recorder shares its row panel, the Parent, with the element ID box.
                Assert.NotNull(editor.InputControls.Find("v_ElementID", true)[0].Parent.Controls["SAPRecorder"]);
                var dropdown = (ComboBox)editor.InputControls.Find("v_SAPToolbarButton", true)[0];
                Assert.Equal(Enum.GetNames(typeof(SAPEnums.SAPToolbarButton)), dropdown.Items.Cast<string>());
                // Setting SelectedItem raises SelectedIndexChanged, which writes the name back
                // into the command.
                dropdown.SelectedItem = "Save";
                Assert.Equal("Save", command.v_SAPToolbarButton);
                // The text box is bound with OnPropertyChanged, so each edit reaches the command
                // at once.
                editor.InputControls.Find("v_InstanceName", true)[0].Text = "vSAP";
                Assert.Equal("vSAP", command.v_InstanceName);
            }
        }

        [Fact]
        public void Recorder_WritesTheFocusedElementsID()
        {
            var session = new GuiSession();
            session.Add(new GuiGridView { Id = "wnd[0]/usr/grid" }).SetFocus();
            // RunningObjects is static, so this entry stays for any later test in the process.
            CSapROTWrapper.RunningObjects["SAPGUI"] = new SapGuiAuto(new GuiApplication { ActiveSession = session });
            var command = new SAPGetTableCellValueCommand();
            using (var editor = new frmCommandEditor(command))
            {
                editor.Show();

                ((Button)editor.InputControls.Find("SAPRecorder", true)[0]).PerformClick();
                // The recorder wraps the focused element's ID in quotes, making it a string
                // expression.
                Assert.Equal("\"wnd[0]/usr/grid\"", command.v_ElementID);
                Assert.Equal("\"wnd[0]/usr/grid\"", editor.InputControls.Find("v_ElementID", true)[0].Text);
            }
        }
    }
}
