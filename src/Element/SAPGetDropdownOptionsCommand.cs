/*
 * Reads every entry of an SAP combo box into a key-to-value dictionary and stores it in a script
 * variable. RunCommand resolves the instance variable and element ID, then looks the element up in
 * the session. It copies each entry into the dictionary and writes the finished dictionary to the
 * output variable in one call. Render lays out the two inputs and the output selector, and
 * GetDisplayValue echoes the unevaluated settings.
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
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Threading.Tasks;

namespace RenlaTo.Commands.SAP.Element
{
    [Serializable]
    [Category("SAP Commands\\Element")]
    [Description("This command gets a dictionary of options from a specified dropdown in SAP.")]

    public class SAPGetDropdownOptionsCommand : ScriptCommand, ISAPCommand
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
        [DisplayName("Dropdown Element ID")]
        [Description("Enter the ID of the element to find in the SAP Session.")]
        [SampleUsage("\"wnd[0]\" || vElementID")]
        [Remarks("")]
        [Editor("VariableHelper", typeof(UIHelperType))]
        [CompatibleTypes(new Type[] { typeof(string) })]
        public string v_ElementID { get; set; }

        /// <summary>
        /// Names the variable that receives the Dictionary&lt;string, string&gt;. It is marked
        /// Editable(false), and Render shows it as an output group rather than a plain input.
        /// </summary>
        [Required]
        [Editable(false)]
        [DisplayName("Output Dictionary Variable")]
        [Description("Create a new variable or select a variable from the list.")]
        [SampleUsage("vUserVariable")]
        [Remarks("New variables/arguments may be instantiated by utilizing the Ctrl+K/Ctrl+J shortcuts.")]
        [CompatibleTypes(new Type[] { typeof(Dictionary<string, string>) })]
        public string v_OutputUserVariableName { get; set; }

        public SAPGetDropdownOptionsCommand()
        {
            CommandName = "SAPGetDropdownOptionsCommand";
            SelectionName = "SAP Get Dropdown Options";
            CommandEnabled = true;
            CommandIcon = Resources.command_sap;
        }

        public override async Task RunCommand(object sender)
        {
            var engine = (IAutomationEngineInstance)sender;
            var vInstanceName = (OBAppInstance)await VariableMethods.EvaluateCode(v_InstanceName, engine);
            // The instance variable must hold an SAPInstance in its Value or this cast throws. The
            // dynamic declaration defers the SapSession lookup to run time.
            dynamic sapInstance = (SAPInstance)vInstanceName.Value;
            var vElementID = (string)await VariableMethods.EvaluateCode(v_ElementID, engine);

            // Starts empty, so a combo box with no entries still stores an empty dictionary in the
            // output variable.
            var dropdownOptions = new Dictionary<string, string>();
            // The element must be a GuiComboBox or this cast throws before any variable is
            // written.
            sapfewse.GuiComboBox control = (sapfewse.GuiComboBox)sapInstance.SapSession.FindById(vElementID);
            foreach (sapfewse.GuiComboBoxEntry entry in control.Entries)
            {
                // Dictionary.Add throws ArgumentException on a repeated key, so two entries
                // sharing a Key stop the command and leave the output variable unset. Example:
                // entries ("01","A") and ("02","B") give {"01":"A","02":"B"}.
                dropdownOptions.Add(entry.Key, entry.Value);
            }

            // Runs only after the loop has finished, so the variable never receives a partly
            // filled dictionary.
            await VariableMethods.SetVariableValue(dropdownOptions, engine, v_OutputUserVariableName);
        }

        public override void Render(IfrmCommandEditor editor, ICommandControls commandControls)
        {
            commandControls.CreateDefaultInputGroupFor("v_InstanceName", this, editor);
            commandControls.CreateDefaultInputGroupFor("v_ElementID", this, editor, new[] { SAPHelper.SAPRecorderControl(editor, commandControls, this) });
            commandControls.CreateDefaultOutputGroupFor("v_OutputUserVariableName", this, editor);
        }

        public override string GetDisplayValue()
        {
            // Shows the raw setting text, not evaluated values.
            return base.GetDisplayValue() + " [ID '" + v_ElementID + "' - Store Options in '" + v_OutputUserVariableName + "' - Instance Name '" + v_InstanceName + "']";
        }
    }
}
