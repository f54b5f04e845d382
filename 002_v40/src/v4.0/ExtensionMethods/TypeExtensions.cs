using System;

namespace TORDALOR.Core.ExtensionMethods
{
    public static class TypeExtensions
    {
        /// <summary>
        /// The attribute of that type on the type or its base types, or null
        /// </summary>
        public static T GetTORDALORCustomAttribute<T>(this Type type) where T : Attribute
        {
            return (T)Attribute.GetCustomAttribute(type, typeof(T), true);
        }
    }
}
