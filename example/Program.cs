/*
 * Runs one SAP command by hand against a made-up screen and prints what it did. Main builds a
 * session with a toolbar button, a language combo box, a two-row grid and a one-row table control,
 * and registers it two ways: in the running object table for the editor's recorder, and in the
 * engine's variables for the command. The command's string fields come from the arguments. The
 * screen lambda turns the live components into text lines, and it is read before and after the
 * run. Lines that are new after the run are printed as the command's visible effect, after any
 * output variable it stored.
 */
using RenlaTo.Commands.SAP.Library;
using RenlaTo.Core.Command;
using RenlaTo.Core.Engine;
using RenlaTo.Core.Model.ApplicationModel;
using RenlaTo.Core.UI;
using SapROTWr;
using sapfewse;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace RenlaTo.Commands.SAP.Example
{
    /// <summary>
    /// Does the studio's part: shows one screen in the SAP GUI stand-in, puts its session into the workflow
    /// variable vSAPInstance, and runs the command named on the command line with its fields set from
    /// field=expression arguments; --edit first opens the command's editor.
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static int Main(string[] args)
        {
            // Add sets each component's Session, which SetFocus needs, and stores it by Id with
            // Dictionary.Add, so two components with the same Id would throw.
            var session = new GuiSession();
            var enter = session.Add(new GuiButton { Id = "wnd[0]/tbar[0]/btn[0]" });
            var language = session.Add(new GuiComboBox { Id = "wnd[0]/usr/cmbLANGUAGE", Value = "English" });
            language.Entries.Add(new GuiComboBoxEntry { Key = "EN", Value = "English" });
            language.Entries.Add(new GuiComboBoxEntry { Key = "DE", Value = "German" });
            language.Entries.Add(new GuiComboBoxEntry { Key = "FR", Value = "French" });
            var grid = session.Add(new GuiGridView { Id = "wnd[0]/usr/cntlGRID/shellcont/shell" });
            grid.Rows.Add(new Dictionary<string, string> { ["MATNR"] = "100-100", ["MAKTX"] = "Pump" });
            grid.Rows.Add(new Dictionary<string, string> { ["MATNR"] = "100-200", ["MAKTX"] = "Valve" });
            var table = session.Add(new GuiTableControl { Id = "wnd[0]/usr/tblORDERS" });
            // The table has one row of four cells. CellValue reads the text field's Text, the
            // check box's and the radio button's Selected, and the combo box's Value.
            table.Cells = new GuiComponent[,] { { new GuiTextField { Text = "Order 4711" }, new GuiCheckBox { Selected = true }, new GuiRadioButton(), new GuiComboBox { Value = "EN" } } };
            // The focus must be set, because screen dereferences GuiFocus.Id and would throw on a
            // null focus.
            enter.SetFocus();
            // The recorder's click looks up "SAPGUI" here and calls GetScriptingEngine to reach
            // this session.
            CSapROTWrapper.RunningObjects["SAPGUI"] = new SapGuiAuto(new GuiApplication { ActiveSession = session });

            var engine = new AutomationEngineInstance();
            // Commands find the session through this variable name, wrapped as OBAppInstance then
            // SAPInstance.
            engine.VariableList["vSAPInstance"] = new OBAppInstance { Value = new SAPInstance { SapSession = session } };

            // args[0] is a bare class name: "SAPClickToolbarButtonCommand" loads
            // RenlaTo.Commands.SAP.Element.SAPClickToolbarButtonCommand. An unknown name throws,
            // because throwOnError is true.
            var command = (ScriptCommand)Activator.CreateInstance(typeof(ISAPCommand).Assembly.GetType("RenlaTo.Commands.SAP.Element." + args[0], true));
            foreach (string field in args.Skip(1).Where(arg => arg != "--edit"))
            {
                // The split is at the first '=', so the value may hold more '='. For example,
                // v_Row=1 sets v_Row to "1". An argument without '=' gives -1 and Substring
                // throws. Values are set as strings, so each named property must be a string.
                int split = field.IndexOf('=');
                command.GetType().GetProperty(field.Substring(0, split)).SetValue(command, field.Substring(split + 1));
            }
            // A cancelled editor ends with 1 before anything runs.
            if (args.Contains("--edit") && new frmCommandEditor(command).ShowDialog() != DialogResult.OK)
                return 1;

            Func<string[]> screen = () => new[] { "focus on " + session.ActiveWindow.GuiFocus.Id, enter.Id + " pressed " + enter.Presses + " time(s)", language.Id + " = " + language.Value }
                .Concat(grid.Rows.SelectMany((row, index) => row.Select(cell => grid.Id + " row " + index + " " + cell.Key + " = " + cell.Value)))
                .Concat(Enumerable.Range(0, table.Cells.GetLength(1)).Select(column => table.Id + " cell [0," + column + "] = " + CellValue(table.GetCell(0, column))))
                .ToArray();
            string[] before = screen();
            Console.WriteLine(command.GetDisplayValue());
            try
            {
                // The run is blocked on synchronously. GetResult rethrows the command's own
                // exception rather than an AggregateException, so its message is printed as is.
                command.RunCommand(engine).GetAwaiter().GetResult();
            }
            catch (Exception error)
            {
                Console.WriteLine("Error: " + error.Message);
                return 1;
            }

            // This is null for commands without an output field. A named variable that was never
            // stored throws KeyNotFoundException at the indexer.
            var output = (string)command.GetType().GetProperty("v_OutputUserVariableName")?.GetValue(command);
            if (output != null && engine.VariableList[output] is Dictionary<string, string> dictionary)
                foreach (var entry in dictionary)
                    Console.WriteLine(output + "[" + entry.Key + "] = " + entry.Value);
            else if (output != null)
                Console.WriteLine(output + " = " + engine.VariableList[output]);
            // Except keeps the distinct lines absent before the run. After a press, "… pressed 1
            // time(s)" is new and printed, and the old "0 time(s)" line is dropped.
            foreach (string change in screen().Except(before))
                Console.WriteLine("Changed: " + change);
            return 0;
        }

        private static object CellValue(GuiComponent cell)
        {
            if (cell is GuiTextField text)
                return text.Text;
            if (cell is GuiComboBox combo)
                return combo.Value;
            // Check boxes and radio buttons share no type with Selected, so it is read through
            // dynamic. Any other cell type throws RuntimeBinderException.
            return ((dynamic)cell).Selected;
        }
    }
}
