// Stand-in for the automation studio (not on these machines): a field's sample expression.
using System;

namespace RenlaTo.Core.Attributes.PropertyAttributes
{
    [AttributeUsage(AttributeTargets.Property)]
    public class SampleUsageAttribute : Attribute
    {
        public string Usage { get; }

        public SampleUsageAttribute(string usage)
        {
            Usage = usage;
        }
    }
}
