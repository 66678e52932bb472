using System;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;

namespace ELVOVIO
{
    public static class Support
    {
        public static uint BIT(int n) => 1u << n;

        public static byte BcdToByte(byte bcd) => (byte)((bcd >> 4) * 10 + (bcd & 0x0F));

        /// <summary>
        /// Returns the text that follows key in line, or an empty string when key is not there.
        /// </summary>
        public static string GetAfterString(string line, string key)
        {
            int pos = line?.IndexOf(key) ?? -1;
            return pos < 0 ? string.Empty : line.Substring(pos + key.Length);
        }

        /// <summary>
        /// Builds an object of type t from its binary layout at the start of data. A buffer shorter
        /// than the layout is read as if padded with zeros. Returns null when t is null.
        /// </summary>
        public static object RawDataToObject(ref byte[] data, Type t)
        {
            if (t == null)
                return null;
            byte[] raw = data;
            int size = Marshal.SizeOf(t);
            if (raw.Length < size)
            {
                raw = new byte[size];
                Array.Copy(data, raw, data.Length);
            }
            GCHandle handle = GCHandle.Alloc(raw, GCHandleType.Pinned);
            try
            {
                return Marshal.PtrToStructure(handle.AddrOfPinnedObject(), t);
            }
            finally
            {
                handle.Free();
            }
        }

        public static byte[] StructureToByteArray(object obj)
        {
            int size = Marshal.SizeOf(obj);
            byte[] data = new byte[size];
            IntPtr ptr = Marshal.AllocHGlobal(size);
            try
            {
                Marshal.StructureToPtr(obj, ptr, false);
                Marshal.Copy(ptr, data, 0, size);
            }
            finally
            {
                Marshal.FreeHGlobal(ptr);
            }
            return data;
        }

        /// <summary>
        /// 16-bit sum of count bytes from offset. Bytes past the end of data count as zero.
        /// </summary>
        public static ushort GetChecksum(ref byte[] data, int offset, int count)
        {
            ushort sum = 0;
            for (int i = offset; i < offset + count && i < data.Length; i++)
                sum += data[i];
            return sum;
        }

        /// <summary>
        /// Copies every public field or property of src to the same-named one of dst, converting
        /// numbers (out-of-range values throw) and copying arrays element by element. Returns dst,
        /// which for a struct is the boxed copy that was written.
        /// </summary>
        public static object CopyObjects(object src, object dst) => Copy(src, dst, false);

        /// <summary>
        /// As CopyObjects, but numbers are converted like a C# cast: out-of-range values are
        /// truncated instead of throwing.
        /// </summary>
        public static object CopyCastObjects(object src, object dst) => Copy(src, dst, true);

        // Returned by Convert for a member that has no sensible conversion; the member is left as it is.
        private static readonly object Skip = new object();

        private static object Copy(object src, object dst, bool cast)
        {
            if (src == null || dst == null)
                return dst;
            foreach (MemberInfo dm in dst.GetType().GetMembers(BindingFlags.Public | BindingFlags.Instance))
            {
                Type dtype = WritableType(dm);
                if (dtype == null)
                    continue;
                MemberInfo sm = src.GetType().GetMember(dm.Name, MemberTypes.Field | MemberTypes.Property,
                    BindingFlags.Public | BindingFlags.Instance).FirstOrDefault(m => ReadableType(m) != null);
                if (sm == null)
                    continue;
                object value = Convert(GetValue(sm, src), dtype, GetValue(dm, dst), cast);
                if (value != Skip)
                    SetValue(dm, dst, value);
            }
            return dst;
        }

        private static object Convert(object value, Type type, object old, bool cast)
        {
            if (value == null)
                return null;
            if (value is Array sa)
            {
                if (!type.IsArray)
                    return Skip;
                // An existing array (e.g. a fixed-size marshalled one) keeps its length.
                Type et = type.GetElementType();
                Array da = old as Array ?? Array.CreateInstance(et, sa.Length);
                for (int i = 0; i < Math.Min(sa.Length, da.Length); i++)
                {
                    object v = Convert(sa.GetValue(i), et, da.GetValue(i), cast);
                    if (v != Skip)
                        da.SetValue(v, i);
                }
                return da;
            }
            if (type.IsInstanceOfType(value))
                return value;
            bool srcNumber = IsNumber(value.GetType()), dstNumber = IsNumber(type);
            if (srcNumber && dstNumber)
                return ConvertNumber(value, type, cast);
            if (srcNumber || dstNumber || value is string || type == typeof(string) || type.IsArray || type.IsAbstract ||
                (!type.IsValueType && type.GetConstructor(Type.EmptyTypes) == null))
                return Skip;
            // A member of another composite type is copied by name into the existing value or a
            // new one.
            return Copy(value, old ?? Activator.CreateInstance(type), cast);
        }

        private static bool IsNumber(Type t)
        {
            if (t.IsEnum)
                return true;
            switch (Type.GetTypeCode(t))
            {
                case TypeCode.Boolean:
                case TypeCode.Char:
                case TypeCode.SByte:
                case TypeCode.Byte:
                case TypeCode.Int16:
                case TypeCode.UInt16:
                case TypeCode.Int32:
                case TypeCode.UInt32:
                case TypeCode.Int64:
                case TypeCode.UInt64:
                case TypeCode.Single:
                case TypeCode.Double:
                case TypeCode.Decimal:
                    return true;
            }
            return false;
        }

        private static object ConvertNumber(object value, Type type, bool cast)
        {
            Type target = type.IsEnum ? Enum.GetUnderlyingType(type) : type;
            if (value is Enum)
                value = System.Convert.ChangeType(value, Enum.GetUnderlyingType(value.GetType()));
            object result;
            if (cast && Type.GetTypeCode(target) != TypeCode.Boolean && !(value is bool))
            {
                // Through 64 bits, then narrowed as an unchecked cast does.
                bool real = value is float || value is double || value is decimal;
                long l = real ? (long)System.Convert.ToDouble(value) :
                    value is ulong ul ? unchecked((long)ul) : System.Convert.ToInt64(value);
                switch (Type.GetTypeCode(target))
                {
                    case TypeCode.Char: result = unchecked((char)l); break;
                    case TypeCode.SByte: result = unchecked((sbyte)l); break;
                    case TypeCode.Byte: result = unchecked((byte)l); break;
                    case TypeCode.Int16: result = unchecked((short)l); break;
                    case TypeCode.UInt16: result = unchecked((ushort)l); break;
                    case TypeCode.Int32: result = unchecked((int)l); break;
                    case TypeCode.UInt32: result = unchecked((uint)l); break;
                    case TypeCode.Int64: result = l; break;
                    case TypeCode.UInt64: result = unchecked((ulong)l); break;
                    default: result = System.Convert.ChangeType(value, target); break;
                }
            }
            else
            {
                result = System.Convert.ChangeType(value, target);
            }
            return type.IsEnum ? Enum.ToObject(type, result) : result;
        }

        private static Type ReadableType(MemberInfo m)
        {
            if (m is FieldInfo f)
                return f.FieldType;
            if (m is PropertyInfo p && p.CanRead && p.GetIndexParameters().Length == 0)
                return p.PropertyType;
            return null;
        }

        private static Type WritableType(MemberInfo m)
        {
            if (m is FieldInfo f && !f.IsInitOnly && !f.IsLiteral)
                return f.FieldType;
            if (m is PropertyInfo p && p.CanWrite && p.CanRead && p.GetIndexParameters().Length == 0)
                return p.PropertyType;
            return null;
        }

        private static object GetValue(MemberInfo m, object obj) =>
            m is FieldInfo f ? f.GetValue(obj) : ((PropertyInfo)m).GetValue(obj);

        private static void SetValue(MemberInfo m, object obj, object value)
        {
            if (m is FieldInfo f)
                f.SetValue(obj, value);
            else
                ((PropertyInfo)m).SetValue(obj, value);
        }
    }
}
