/*
 * Reads one cell from an SAP table element and stores it in a script variable. RunCommand
 * evaluates the instance, element ID, row and column, then finds the element. A grid view is read
 * by row and column name. For a table control, the code fetches the cell object and picks the
 * property that fits its kind. The result, a string or a bool, is written to the output variable;
 * other element types throw. Render and GetDisplayValue handle the editor layout and the script
 * line text.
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
    [Description("This command gets the value of a cell from a specified table in SAP.")]

    public class SAPGetTableCellValueCommand : ScriptCommand, ISAPCommand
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
        [DisplayName("Table Element ID")]
        [Description("Enter the ID of the element to find in the SAP Session.")]
        [SampleUsage("\"wnd[0]\" || vElementID")]
        [Remarks("")]
        [Editor("VariableHelper", typeof(UIHelperType))]
        [CompatibleTypes(new Type[] { typeof(string) })]
        public string v_ElementID { get; set; }

        [Required]
        [DisplayName("Row Index")]
        [Description("Enter the row index of the cell value to extract.")]
        [SampleUsage("0 || vRowPosition")]
        [Remarks("")]
        [Editor("VariableHelper", typeof(UIHelperType))]
        [CompatibleTypes(new Type[] { typeof(int) })]
        public string v_Row { get; set; }

        /// <summary>
        /// The evaluated type decides which table kind can use this value: a grid view needs a
        /// string, a table control needs an int.
        /// </summary>
        [Required]
        [DisplayName("Column Name/Index")]
        [Description("Enter the column name/index of the cell value to extract.")]
        [SampleUsage("\"Client\" || 0 || vColPosition")]
        [Remarks("")]
        [Editor("VariableHelper", typeof(UIHelperType))]
        [CompatibleTypes(new Type[] { typeof(string), typeof(int) })]
        public string v_Column { get; set; }

        [Required]
        [Editable(false)]
        [DisplayName("Output Cell Value Variable")]
        [Description("Create a new variable or select a variable from the list.")]
        [SampleUsage("vUserVariable")]
        [Remarks("New variables/arguments may be instantiated by utilizing the Ctrl+K/Ctrl+J shortcuts.")]
        [CompatibleTypes(new Type[] { typeof(string), typeof(bool) })]
        public string v_OutputUserVariableName { get; set; }

        public SAPGetTableCellValueCommand()
        {
            CommandName = "SAPGetTableCellValueCommand";
            SelectionName = "SAP Get Table Cell Value";
            CommandEnabled = true;
            CommandIcon = Resources.command_sap;
        }

        public override async Task RunCommand(object sender)
        {
            var engine = (IAutomationEngineInstance)sender;
            var vInstanceName = (OBAppInstance)await VariableMethods.EvaluateCode(v_InstanceName, engine);
            dynamic sapInstance = (SAPInstance)vInstanceName.Value;
            var vElementID = (string)await VariableMethods.EvaluateCode(v_ElementID, engine);
            // Unboxing with (int) needs the evaluated row to already be an int; a string such as
            // "0" makes this cast throw.
            var vRow = (int)await VariableMethods.EvaluateCode(v_Row, engine);
            // Left uncast because the type it needs depends on which kind of table is found below.
            var vColumn = await VariableMethods.EvaluateCode(v_Column, engine);

            dynamic oSheet = sapInstance.SapSession.FindById(vElementID);

            dynamic valueOfCell;
            if (oSheet is sapfewse.GuiGridView)
            {
                // Grid views address columns by name, so vColumn must evaluate to a string.
                // Example: row 0 with column "Client" reads that column of the first row, while
                // column 0 makes the string cast throw.
                valueOfCell = oSheet.GetCellValue(vRow, (string)vColumn);
            }
            else if (oSheet is sapfewse.GuiTableControl)
            {
                // Table controls address columns by position, so vColumn must be an int here, for
                // example row 2, column 0.
                var oCell = oSheet.GetCell(vRow, (int)vColumn);
                // Check boxes and radio buttons yield their Selected bool, combo boxes their
                // Value, and any other cell its Text. These match the string and bool types the
                // output variable accepts.
                if (oCell is sapfewse.GuiCheckBox)
                    valueOfCell = oCell.Selected;
                else if (oCell is sapfewse.GuiRadioButton)
                    valueOfCell = oCell.Selected;
                else if (oCell is sapfewse.GuiComboBox)
                    valueOfCell = oCell.Value;
                else
                    valueOfCell = oCell.Text;
            }
            else
            {
                // Any element that is neither a grid view nor a table control ends the command
                // here, naming its Type, and the output variable is not set.
                throw new Exception("Component Type '" + oSheet.Type + "' not supported.");
            }

            // valueOfCell is dynamic, so SetVariableValue receives whichever bool or string the
            // chosen branch produced.
            await VariableMethods.SetVariableValue(valueOfCell, engine, v_OutputUserVariableName);
        }

        public override void Render(IfrmCommandEditor editor, ICommandControls commandControls)
        {
            commandControls.CreateDefaultInputGroupFor("v_InstanceName", this, editor);
            commandControls.CreateDefaultInputGroupFor("v_ElementID", this, editor, new[] { SAPHelper.SAPRecorderControl(editor, commandControls, this) });
            commandControls.CreateDefaultInputGroupFor("v_Row", this, editor);
            commandControls.CreateDefaultInputGroupFor("v_Column", this, editor);
            commandControls.CreateDefaultOutputGroupFor("v_OutputUserVariableName", this, editor);
        }

        public override string GetDisplayValue()
        {
            return base.GetDisplayValue() + " [Row '" + v_Row + "' - Col '" + v_Column + "' - ID '" + v_ElementID + "' - Store Cell Value in '" + v_OutputUserVariableName + "' - Instance Name '" + v_InstanceName + "']";
        }
    }
}
