/*
 * Presses a button in an SAP GUI session as a script command. RunCommand resolves the instance
 * variable to the SAP instance it holds and evaluates the element ID. It then looks that element
 * up in the instance's session, moves focus to it and presses it. Render builds the editor inputs,
 * and GetDisplayValue summarises the unevaluated settings for the script view.
 */
using RenlaTo.Commands.SAP.Library;
using RenlaTo.Commands.SAP.Properties;
using RenlaTo.Core.Attributes.PropertyAttributes;
using RenlaTo.Core.Command;
using RenlaTo.Core.Enums;
using RenlaTo.Core.Interfaces;
using RenlaTo.Core.Model.ApplicationModel;
using RenlaTo.Core.Utilities.CommonUtilities;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Threading.Tasks;

namespace RenlaTo.Commands.SAP.Element
{
    [Serializable]
    [Category("SAP Commands\\Element")]
    [Description("This command performs a click on a specified element in SAP.")]

    public class SAPClickToolbarButtonCommand : ScriptCommand, ISAPCommand
    {
        [Required]
        [DisplayName("SAP Instance Name")]
        [Description("Enter the unique instance that was specified in the **Create Session** command.")]
        [SampleUsage("MySAPInstance")]
        [Remarks("Failure to enter the correct instance name or failure to first call the **Create Session** command will cause an error.")]
        [Editor("VariableHelper", typeof(UIHelperType))]
        [CompatibleTypes(new Type[] { typeof(OBAppInstance) })]
        public string v_InstanceName { get; set; }

        [Required]
        [DisplayName("Button Element ID")]
        [Description("Enter the ID of the element to find in the SAP Session.")]
        [SampleUsage("\"wnd[0]\" || vElementID")]
        [Remarks("")]
        [Editor("VariableHelper", typeof(UIHelperType))]
        [CompatibleTypes(new Type[] { typeof(string) })]
        public string v_ElementID { get; set; }

        [Required]
        [DisplayName("SAP Toolbar Button")]
        [Description("Select the toolbar button to click in the SAP window.")]
        [SampleUsage("")]
        [Remarks("")]
        public string v_SAPToolbarButton { get; set; }

        public SAPClickToolbarButtonCommand()
        {
            CommandName = "SAPClickToolbarButtonCommand";
            SelectionName = "SAP Toolbar Click Button";
            // Sets CommandEnabled to false, whereas the other three commands in this document set
            // it to true.
            CommandEnabled = false;
            CommandIcon = Resources.command_sap;
        }

        public override async Task RunCommand(object sender)
        {
            var engine = (IAutomationEngineInstance)sender;
            var vInstanceName = (OBAppInstance)await VariableMethods.EvaluateCode(v_InstanceName, engine);
            // The instance variable's Value must hold an SAPInstance or this cast throws. Keeping
            // it as dynamic means SapSession and FindById are bound at run time rather than
            // checked at compile time.
            dynamic sapInstance = (SAPInstance)vInstanceName.Value;
            string vElementID = (string)await VariableMethods.EvaluateCode(v_ElementID, engine);
            // The found element must be a GuiButton; any other element type makes this cast throw
            // before anything is focused or pressed.
            sapfewse.GuiButton oButton = (sapfewse.GuiButton)sapInstance.SapSession.FindById(vElementID);
            // Focus is moved to the button first, and only then is Press called on it.
            oButton.SetFocus();
            oButton.Press();
        }

        public override void Render(IfrmCommandEditor editor, ICommandControls commandControls)
        {
            commandControls.CreateDefaultInputGroupFor("v_InstanceName", this, editor);
            // Only the element ID field gets the extra control built by
            // SAPHelper.SAPRecorderControl, passed alongside the input.
            commandControls.CreateDefaultInputGroupFor("v_ElementID", this, editor, new[] { SAPHelper.SAPRecorderControl(editor, commandControls, this) });
            commandControls.CreateDefaultDropdownGroupFor("v_SAPToolbarButton", this, editor, Enum.GetValues(typeof(SAPEnums.SAPToolbarButton)));
        }

        public override string GetDisplayValue()
        {
            // Uses the raw property text, so a variable name appears exactly as typed rather than
            // as its evaluated value.
            return base.GetDisplayValue() + " [ID '" + v_ElementID + "' - Instance Name '" + v_InstanceName + "']";
        }
    }
}
