// Stand-in for the automation studio (not on these machines): a field's remarks.
using System;

namespace RenlaTo.Core.Attributes.PropertyAttributes
{
    [AttributeUsage(AttributeTargets.Property)]
    public class RemarksAttribute : Attribute
    {
        public string Remarks { get; }

        public RemarksAttribute(string remarks)
        {
            Remarks = remarks;
        }
    }
}
