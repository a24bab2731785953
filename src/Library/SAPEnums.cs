/*
 * Lists the sixteen toolbar buttons a command can press. The editor test expects its dropdown to
 * offer exactly Enum.GetNames of this enum, in this order.
 */
namespace RenlaTo.Commands.SAP.Library
{
    public static class SAPEnums
    {
        /// <summary>
        /// The buttons of the SAP GUI standard toolbar.
        /// </summary>
        public enum SAPToolbarButton
        {
            Enter,
            Save,
            Back,
            Exit,
            Cancel,
            Print,
            Find,
            FindNext,
            FirstPage,
            PreviousPage,
            NextPage,
            LastPage,
            CreateSession,
            GenerateShortcut,
            Help,
            CustomizeLocalLayout
        }
    }
}
