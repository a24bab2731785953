namespace RenlaTo.Commands.SAP.Library
{
    /// <summary>
    /// What the element recorder needs of an SAP command: the field that holds its element ID.
    /// </summary>
    public interface ISAPCommand
    {
        string v_ElementID { get; set; }
    }
}
