// Stand-in for MyBox (MyBox.ConditionalFieldAttribute): an inspector hint, kept as a plain attribute.
using System;

namespace MyBox
{
    /// <summary>Shows a field in the inspector only when another field has one of the given values.</summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class ConditionalFieldAttribute : Attribute
    {
        public ConditionalFieldAttribute(string fieldToCheck, bool inverse = false, params object[] compareValues)
        {
        }
    }
}
