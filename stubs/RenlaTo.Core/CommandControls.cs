// Stand-in for the automation studio (not on these machines): a label and a box bound to the field, group by group.
using RenlaTo.Core.Command;
using RenlaTo.Core.Interfaces;
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace RenlaTo.Core.UI
{
    public class CommandControls : ICommandControls
    {
        public void CreateDefaultInputGroupFor(string parameterName, ScriptCommand parent, IfrmCommandEditor editor, Control[] additionalHelpers = null)
        {
            var input = new TextBox { Width = 320 };
            input.DataBindings.Add("Text", parent, parameterName, false, DataSourceUpdateMode.OnPropertyChanged);
            AddGroup(parameterName, parent, editor, input, additionalHelpers);
        }

        public void CreateDefaultDropdownGroupFor(string parameterName, ScriptCommand parent, IfrmCommandEditor editor, Array values)
        {
            var property = TypeDescriptor.GetProperties(parent)[parameterName];
            var dropdown = new ComboBox { Width = 320, DropDownStyle = ComboBoxStyle.DropDownList };
            dropdown.Items.AddRange(values.Cast<object>().Select(value => value.ToString()).ToArray());
            dropdown.SelectedItem = property.GetValue(parent);
            dropdown.SelectedIndexChanged += (sender, e) => property.SetValue(parent, dropdown.SelectedItem);
            AddGroup(parameterName, parent, editor, dropdown, null);
        }

        public void CreateDefaultOutputGroupFor(string parameterName, ScriptCommand parent, IfrmCommandEditor editor)
        {
            CreateDefaultInputGroupFor(parameterName, parent, editor);
        }

        private static void AddGroup(string parameterName, ScriptCommand parent, IfrmCommandEditor editor, Control input, Control[] additionalHelpers)
        {
            input.Name = parameterName;
            var row = new FlowLayoutPanel { AutoSize = true, WrapContents = false };
            row.Controls.Add(input);
            row.Controls.AddRange(additionalHelpers ?? new Control[0]);
            editor.InputControls.Add(new Label { AutoSize = true, Text = TypeDescriptor.GetProperties(parent)[parameterName].DisplayName });
            editor.InputControls.Add(row);
        }
    }
}
