// Stand-in for the automation studio (not on these machines): the helpers that the editor offers beside a field.
namespace RenlaTo.Core.Enums
{
    public enum UIHelperType
    {
        VariableHelper
    }
}
