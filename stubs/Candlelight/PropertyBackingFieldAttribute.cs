// Stand-in for Candlelight's PropertyBackingFieldAttribute, an editor attribute that shows a
// serialized backing field through its property in the inspector. Nothing reads it at run time.
using System;

namespace Candlelight
{
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class PropertyBackingFieldAttribute : Attribute
    {
    }
}
