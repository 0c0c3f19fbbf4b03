using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Platform.Core.Security
{
    /// <summary>
    /// Binds the types that a binary-serialized stream names only where they are the platform's own types,
    /// plain values, or lists and arrays of them. Any other type ends the read with a SerializationException,
    /// so that a stream from a client or a table cannot make the formatter create it.
    /// </summary>
    public sealed class PlatformTypeBinder : SerializationBinder
    {
        private static readonly Type[] m_arrValueTypes = { typeof(string), typeof(decimal), typeof(DateTime), typeof(TimeSpan), typeof(Guid), typeof(System.Drawing.Bitmap) };
        private static readonly Type[] m_arrGenericTypes = { typeof(List<>), typeof(KeyValuePair<,>) };

        public override Type BindToType(string assemblyName, string typeName)
        {
            Type objType = Type.GetType(typeName + ", " + assemblyName);
            if (objType == null || !IsAllowed(objType))
                throw new SerializationException("The type " + typeName + " may not be read from a stream.");
            return objType;
        }

        private static bool IsAllowed(Type objType)
        {
            if (objType.IsArray)
                return IsAllowed(objType.GetElementType());
            if (objType.IsGenericType)
                return Array.IndexOf(m_arrGenericTypes, objType.GetGenericTypeDefinition()) >= 0 && Array.TrueForAll(objType.GetGenericArguments(), IsAllowed);
            return objType.Assembly == typeof(PlatformTypeBinder).Assembly || objType.IsPrimitive || objType.IsEnum || Array.IndexOf(m_arrValueTypes, objType) >= 0;
        }
    }
}
