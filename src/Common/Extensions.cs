/*
 * Reads, writes and invokes non-public instance members by name through reflection on the object's
 * runtime type. Because private members of base classes are not found through a derived type, the
 * lookup works only on members declared on that type.
 */
using System.Reflection;

namespace AddinExpress.AddIns.Common
{
    [System.Runtime.InteropServices.ComVisible(false)]
    static class Extensions
    {
        /// <summary>
        /// If no such field exists, GetField returns null and the SetValue call throws.
        /// </summary>
        public static void SetField(this object obj, string fieldName, object value)
        {
            obj.GetType().GetField(fieldName, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(obj, value);
        }

        public static object GetField(this object obj, string fieldName)
        {
            return obj.GetType().GetField(fieldName, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(obj);
        }

        /// <summary>
        /// Unlike the other helpers, this returns null for a missing property, which cannot be told
        /// apart from a property whose value is null.
        /// </summary>
        public static object GetProperty(this object obj, string propertyName)
        {
            var prop = obj.GetType().GetProperty(propertyName, BindingFlags.NonPublic | BindingFlags.Instance);
            if (prop != null)
                return prop.GetValue(obj, null);
            else
                return null;
        }

        public static void SetProperty(this object obj, string propertyName, object value)
        {
            obj.GetType().GetProperty(propertyName, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(obj, value, null);
        }

        /// <summary>
        /// InvokeMember throws MissingMethodException when no non-public method matches the name
        /// and the arguments.
        /// </summary>
        public static object InvokeMethod(this object obj, string methodName, params object[] args)
        {
            return obj.GetType().InvokeMember(methodName, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.InvokeMethod, null, obj, args);
        }
    }
}
