/*
 * Writes one value into a cell of an SAP table element. RunCommand evaluates the instance, element
 * ID, row, column and value, then finds the element and branches on its kind. A grid view is
 * changed through ModifyCell by column name. A table control yields a cell object, and the code
 * assigns the property that fits that cell's kind. No script variable is written, and an
 * unsupported element type throws. Render adds one input group per property, and GetDisplayValue
 * lists the raw settings.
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
    [Description("This command sets the value of a cell in a specified table in SAP.")]

    public class SAPSetTableCellValueCommand : ScriptCommand, ISAPCommand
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
        [Description("Enter the row number of the cell value to set.")]
        [SampleUsage("0 || vRowPosition")]
        [Remarks("")]
        [Editor("VariableHelper", typeof(UIHelperType))]
        [CompatibleTypes(new Type[] { typeof(int) })]
        public string v_Row { get; set; }

        [Required]
        [DisplayName("Column Name/Index")]
        [Description("Enter the column name/index of the cell value to set.")]
        [SampleUsage("\"Client\" || 0 || vColPosition")]
        [Remarks("")]
        [Editor("VariableHelper", typeof(UIHelperType))]
        [CompatibleTypes(new Type[] { typeof(string), typeof(int) })]
        public string v_Column { get; set; }

        /// <summary>
        /// Must evaluate to a bool for check box or radio button cells and to a string for every
        /// other target, because RunCommand casts it without any conversion.
        /// </summary>
        [Required]
        [DisplayName("Cell Value")]
        [Description("Enter the text value that will be set in the selected cell.")]
        [SampleUsage("\"Hello World\" || true || vValue")]
        [Remarks("")]
        [Editor("VariableHelper", typeof(UIHelperType))]
        [CompatibleTypes(new Type[] { typeof(string), typeof(bool) })]
        public string v_CellValue { get; set; }

        public SAPSetTableCellValueCommand()
        {
            CommandName = "SAPSetTableCellValueCommand";
            SelectionName = "SAP Set Table Cell Value";
            CommandEnabled = true;
            CommandIcon = Resources.command_sap;
        }

        public override async Task RunCommand(object sender)
        {
            var engine = (IAutomationEngineInstance)sender;
            var vInstanceName = (OBAppInstance)await VariableMethods.EvaluateCode(v_InstanceName, engine);
            dynamic sapInstance = (SAPInstance)vInstanceName.Value;
            var vElementID = (string)await VariableMethods.EvaluateCode(v_ElementID, engine);
            // The evaluated row must be an int; (int) unboxing does not convert strings or other
            // numeric types.
            var vRow = (int)await VariableMethods.EvaluateCode(v_Row, engine);
            var vColumn = await VariableMethods.EvaluateCode(v_Column, engine);
            // Kept as an object because whether it is cast to bool or to string depends on the
            // cell found below.
            var vCellValue = await VariableMethods.EvaluateCode(v_CellValue, engine);

            dynamic oSheet = sapInstance.SapSession.FindById(vElementID);

            if (oSheet is sapfewse.GuiGridView)
            {
                // A grid view takes the column by name and the value as text, so vColumn and
                // vCellValue must both be strings here. Example: row 1, column "Client", value
                // "Hello World".
                oSheet.ModifyCell(vRow, (string)vColumn, (string)vCellValue);
            }
            else if (oSheet is sapfewse.GuiTableControl)
            {
                // A table control takes the column as an int index, and the kind of cell returned
                // decides which property receives the value.
                var oCell = oSheet.GetCell(vRow, (int)vColumn);
                // Check boxes and radio buttons take a bool in Selected, combo boxes a string in
                // Value, and other cells a string in Text. Example: passing true to a text cell
                // makes the string cast throw, and nothing is written.
                if (oCell is sapfewse.GuiCheckBox)
                    oCell.Selected = (bool)vCellValue;
                else if (oCell is sapfewse.GuiRadioButton)
                    oCell.Selected = (bool)vCellValue;
                else if (oCell is sapfewse.GuiComboBox)
                    oCell.Value = (string)vCellValue;
                else
                    oCell.Text = (string)vCellValue;
            }
            else
            {
                // Elements that are neither grid views nor table controls stop the command with
                // their Type in the message, and no cell is changed.
                throw new Exception("Component Type '" + oSheet.Type + "' not supported.");
            }
        }

        public override void Render(IfrmCommandEditor editor, ICommandControls commandControls)
        {
            commandControls.CreateDefaultInputGroupFor("v_InstanceName", this, editor);
            commandControls.CreateDefaultInputGroupFor("v_ElementID", this, editor, new[] { SAPHelper.SAPRecorderControl(editor, commandControls, this) });
            commandControls.CreateDefaultInputGroupFor("v_Row", this, editor);
            commandControls.CreateDefaultInputGroupFor("v_Column", this, editor);
            commandControls.CreateDefaultInputGroupFor("v_CellValue", this, editor);
        }

        public override string GetDisplayValue()
        {
            return base.GetDisplayValue() + " [Row '" + v_Row + "' - Col '" + v_Column + "' - Value '" + v_CellValue + "' - ID '" + v_ElementID + "' - Instance Name '" + v_InstanceName + "']";
        }
    }
}
