using sapfewse;

namespace RenlaTo.Commands.SAP.Library
{
    /// <summary>
    /// The SAP GUI session that a workflow works on, held in a workflow variable through an OBAppInstance.
    /// </summary>
    public class SAPInstance
    {
        public GuiSession SapSession { get; set; }
    }
}
