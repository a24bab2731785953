// Stand-in for the automation studio (not on these machines): a workflow variable's hold on an application instance.
namespace RenlaTo.Core.Model.ApplicationModel
{
    public class OBAppInstance
    {
        public object Value { get; set; }
    }
}
