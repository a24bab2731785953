// Stand-in for the automation studio (not on these machines): evaluates a field's C# expression and stores
// values in the workflow's variables. Only the forms that the commands' fields take are evaluated.
using RenlaTo.Core.Interfaces;
using System;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace RenlaTo.Core.Utilities.CommonUtilities
{
    public static class VariableMethods
    {
        public static Task<object> EvaluateCode(string code, IAutomationEngineInstance engine)
        {
            code = (code ?? "").Trim();
            object value;
            if (code.Length >= 2 && code.StartsWith("\"") && code.EndsWith("\""))
                value = Regex.Unescape(code.Substring(1, code.Length - 2));
            else if (int.TryParse(code, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out int number))
                value = number;
            else if (code == "true" || code == "false")
                value = code == "true";
            else if (!engine.VariableList.TryGetValue(code, out value))
                throw new Exception("'" + code + "' is neither a string, an int, true, false nor a variable.");
            return Task.FromResult(value);
        }

        public static Task SetVariableValue(object value, IAutomationEngineInstance engine, string variableName)
        {
            engine.VariableList[variableName] = value;
            return Task.CompletedTask;
        }
    }
}
