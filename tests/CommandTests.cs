/*
 * Runs each SAP command against one stub session and checks both its effect on the components and
 * what it stores in the workflow variables. The constructor builds a fresh fixture for each test:
 * a button, a two-entry combo box, a two-row grid, a one-row table control, the session under
 * "vSAP", and "vOut" holding "before". Failing cases check that nothing was written, both to
 * "vOut" and to the components. Element IDs, rows, columns and values are passed as expressions,
 * so strings carry their own quotes.
 */
using Microsoft.CSharp.RuntimeBinder;
using RenlaTo.Commands.SAP.Element;
using RenlaTo.Commands.SAP.Library;
using RenlaTo.Core.Engine;
using RenlaTo.Core.Model.ApplicationModel;
using sapfewse;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xunit;

namespace RenlaTo.Commands.SAP.Tests
{
    public class CommandTests
    {
        private readonly GuiSession session = new GuiSession();
        private readonly AutomationEngineInstance engine = new AutomationEngineInstance();
        private readonly GuiButton button;
        private readonly GuiComboBox dropdown;
        private readonly GuiGridView grid;
        private readonly GuiTableControl table;

        public CommandTests()
        {
            button = session.Add(new GuiButton { Id = "wnd[0]/tbar[0]/btn[0]" });
            dropdown = session.Add(new GuiComboBox { Id = "wnd[0]/usr/cmbLANG", Value = "English" });
            dropdown.Entries.Add(new GuiComboBoxEntry { Key = "EN", Value = "English" });
            dropdown.Entries.Add(new GuiComboBoxEntry { Key = "DE", Value = "German" });
            grid = session.Add(new GuiGridView { Id = "wnd[0]/usr/grid" });
            grid.Rows.Add(new Dictionary<string, string> { ["MATNR"] = "100", ["MAKTX"] = "Pump" });
            grid.Rows.Add(new Dictionary<string, string> { ["MATNR"] = "200", ["MAKTX"] = "Valve" });
            table = session.Add(new GuiTableControl { Id = "wnd[0]/usr/tbl" });
            table.Cells = new GuiComponent[,] { { new GuiTextField { Text = "Pump" }, new GuiCheckBox { Selected = true }, new GuiRadioButton(), new GuiComboBox { Value = "EN" } } };
            // Commands resolve v_InstanceName through this wrapper chain to reach the session.
            engine.VariableList["vSAP"] = new OBAppInstance { Value = new SAPInstance { SapSession = session } };
            // This sentinel lets failing tests show that the output variable was left unchanged.
            engine.VariableList["vOut"] = "before";
        }

        [Fact]
        public async Task ClickToolbarButton_FocusesAndPressesTheButton()
        {
            // v_ElementID is evaluated as an expression, so the ID is a quoted string literal.
            await new SAPClickToolbarButtonCommand { v_InstanceName = "vSAP", v_ElementID = "\"wnd[0]/tbar[0]/btn[0]\"" }.RunCommand(engine);

            Assert.Equal(1, button.Presses);
            Assert.Same(button, session.ActiveWindow.GuiFocus);
        }

        [Fact]
        public async Task ClickToolbarButton_OnAnotherControl_FailsBeforeFocusOrPress()
        {
            var command = new SAPClickToolbarButtonCommand { v_InstanceName = "vSAP", v_ElementID = "\"wnd[0]/usr/cmbLANG\"" };

            // A combo box has no Press, so the dynamic call fails at bind time. The focus still
            // being null shows the press is bound before SetFocus runs.
            await Assert.ThrowsAsync<RuntimeBinderException>(() => command.RunCommand(engine));
            Assert.Null(session.ActiveWindow.GuiFocus);
        }

        [Fact]
        public async Task GetDropdownOptions_StoresEntriesByKey()
        {
            await new SAPGetDropdownOptionsCommand { v_InstanceName = "vSAP", v_ElementID = "\"wnd[0]/usr/cmbLANG\"", v_OutputUserVariableName = "vOut" }.RunCommand(engine);

            Assert.Equal(new Dictionary<string, string> { ["EN"] = "English", ["DE"] = "German" }, engine.VariableList["vOut"]);
        }

        [Fact]
        public async Task GetDropdownOptions_WithARepeatedKey_FailsAndLeavesTheOutput()
        {
            // The repeated key "EN" makes the dictionary throw ArgumentException. "vOut" staying
            // "before" shows the whole dictionary is built before it is stored.
            dropdown.Entries.Add(new GuiComboBoxEntry { Key = "EN", Value = "Englisch" });
            var command = new SAPGetDropdownOptionsCommand { v_InstanceName = "vSAP", v_ElementID = "\"wnd[0]/usr/cmbLANG\"", v_OutputUserVariableName = "vOut" };

            await Assert.ThrowsAsync<ArgumentException>(() => command.RunCommand(engine));
            Assert.Equal("before", engine.VariableList["vOut"]);
        }

        /// <summary>
        /// A grid cell is addressed by row 1 and column name, giving "Valve". Table control row 0,
        /// columns 0–3, give the text field's "Pump", the check box's true, the untouched radio
        /// button's false and the combo box's "EN".
        /// </summary>
        [Theory]
        [InlineData("\"wnd[0]/usr/grid\"", "\"MAKTX\"", "Valve")]
        [InlineData("\"wnd[0]/usr/tbl\"", "0", "Pump")]
        [InlineData("\"wnd[0]/usr/tbl\"", "1", true)]
        [InlineData("\"wnd[0]/usr/tbl\"", "2", false)]
        [InlineData("\"wnd[0]/usr/tbl\"", "3", "EN")]
        public async Task GetTableCellValue_ReadsGridByNameAndTableControlByIndex(string elementID, string column, object expected)
        {
            // Row 1 is only chosen for the grid, whose second row holds "Valve". The table control
            // has a single row 0.
            int row = elementID.Contains("grid") ? 1 : 0;
            await new SAPGetTableCellValueCommand { v_InstanceName = "vSAP", v_ElementID = elementID, v_Row = row.ToString(), v_Column = column, v_OutputUserVariableName = "vOut" }.RunCommand(engine);

            Assert.Equal(expected, engine.VariableList["vOut"]);
        }

        [Theory]
        [InlineData("\"wnd[0]/usr/grid\"", "1")]
        [InlineData("\"wnd[0]/usr/tbl\"", "\"MAKTX\"")]
        public async Task GetTableCellValue_WithTheOtherColumnForm_FailsTheCast(string elementID, string column)
        {
            // An int column on the grid and a string column on the table control each fail with
            // InvalidCastException, before any output is stored.
            var command = new SAPGetTableCellValueCommand { v_InstanceName = "vSAP", v_ElementID = elementID, v_Row = "0", v_Column = column, v_OutputUserVariableName = "vOut" };

            await Assert.ThrowsAsync<InvalidCastException>(() => command.RunCommand(engine));
            Assert.Equal("before", engine.VariableList["vOut"]);
        }

        [Fact]
        public async Task GetTableCellValue_OnAnUnsupportedControl_FailsAndLeavesTheOutput()
        {
            var command = new SAPGetTableCellValueCommand { v_InstanceName = "vSAP", v_ElementID = "\"wnd[0]/tbar[0]/btn[0]\"", v_Row = "0", v_Column = "0", v_OutputUserVariableName = "vOut" };

            // xUnit's ThrowsAsync matches the exact type, so the command must throw a plain
            // Exception with this message.
            var error = await Assert.ThrowsAsync<Exception>(() => command.RunCommand(engine));
            Assert.Equal("Component Type 'GuiButton' not supported.", error.Message);
            Assert.Equal("before", engine.VariableList["vOut"]);
        }

        [Fact]
        public async Task SetTableCellValue_WritesGridCellByName()
        {
            await new SAPSetTableCellValueCommand { v_InstanceName = "vSAP", v_ElementID = "\"wnd[0]/usr/grid\"", v_Row = "1", v_Column = "\"MAKTX\"", v_CellValue = "\"Hose\"" }.RunCommand(engine);

            Assert.Equal("Hose", grid.GetCellValue(1, "MAKTX"));
        }

        [Theory]
        [InlineData(0, "\"Valve\"", "Text", "Valve")]
        [InlineData(1, "false", "Selected", false)]
        [InlineData(2, "true", "Selected", true)]
        [InlineData(3, "\"DE\"", "Value", "DE")]
        public async Task SetTableCellValue_WritesTableControlCellByIndex(int column, string cellValue, string cellProperty, object expected)
        {
            // "false" and "true" evaluate to bool, reaching Selected. Quoted values reach Text or
            // Value, depending on the cell's type.
            await new SAPSetTableCellValueCommand { v_InstanceName = "vSAP", v_ElementID = "\"wnd[0]/usr/tbl\"", v_Row = "0", v_Column = column.ToString(), v_CellValue = cellValue }.RunCommand(engine);

            var cell = table.GetCell(0, column);
            Assert.Equal(expected, cell.GetType().GetProperty(cellProperty).GetValue(cell));
        }

        [Fact]
        public async Task SetTableCellValue_OnAnUnsupportedControl_FailsAndWritesNothing()
        {
            var command = new SAPSetTableCellValueCommand { v_InstanceName = "vSAP", v_ElementID = "\"wnd[0]/usr/cmbLANG\"", v_Row = "0", v_Column = "0", v_CellValue = "\"German\"" };

            var error = await Assert.ThrowsAsync<Exception>(() => command.RunCommand(engine));
            Assert.Equal("Component Type 'GuiComboBox' not supported.", error.Message);
            // The combo box is not a table, so its Value stays "English".
            Assert.Equal("English", dropdown.Value);
        }

        [Fact]
        public void GetDisplayValue_GivesSelectionNameThenFields()
        {
            // Each line is the selection name, then the fields in brackets, joined by " - ". The
            // ID keeps its expression quotes.
            Assert.Equal("SAP Toolbar Click Button [ID '\"b\"' - Instance Name 'vSAP']",
                new SAPClickToolbarButtonCommand { v_InstanceName = "vSAP", v_ElementID = "\"b\"" }.GetDisplayValue());
            Assert.Equal("SAP Get Dropdown Options [ID '\"c\"' - Store Options in 'vOut' - Instance Name 'vSAP']",
                new SAPGetDropdownOptionsCommand { v_InstanceName = "vSAP", v_ElementID = "\"c\"", v_OutputUserVariableName = "vOut" }.GetDisplayValue());
            Assert.Equal("SAP Get Table Cell Value [Row '0' - Col '1' - ID '\"t\"' - Store Cell Value in 'vOut' - Instance Name 'vSAP']",
                new SAPGetTableCellValueCommand { v_InstanceName = "vSAP", v_ElementID = "\"t\"", v_Row = "0", v_Column = "1", v_OutputUserVariableName = "vOut" }.GetDisplayValue());
            Assert.Equal("SAP Set Table Cell Value [Row '0' - Col '1' - Value 'true' - ID '\"t\"' - Instance Name 'vSAP']",
                new SAPSetTableCellValueCommand { v_InstanceName = "vSAP", v_ElementID = "\"t\"", v_Row = "0", v_Column = "1", v_CellValue = "true" }.GetDisplayValue());
        }
    }
}
