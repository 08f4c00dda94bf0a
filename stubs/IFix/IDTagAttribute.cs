// Stand-in for InjectFix's IFix.Core.IDTagAttribute: a marker for hot-fixable methods, with no behaviour.
using System;

namespace IFix.Core
{
    [AttributeUsage(AttributeTargets.Method)]
    public class IDTagAttribute : Attribute
    {
        public IDTagAttribute(int id)
        {
        }
    }
}
