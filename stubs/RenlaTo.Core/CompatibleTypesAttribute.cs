// Stand-in for the automation studio (not on these machines): the types that a field's value may have.
using System;

namespace RenlaTo.Core.Attributes.PropertyAttributes
{
    [AttributeUsage(AttributeTargets.Property)]
    public class CompatibleTypesAttribute : Attribute
    {
        public Type[] CompTypes { get; }

        public CompatibleTypesAttribute(Type[] compTypes)
        {
            CompTypes = compTypes;
        }
    }
}
