// Stand-in for the JCE (TARS) codec that every part uses: no registry serves it, so this is
// written from its callers in the real JCE wire format (tag/type heads, compact big-endian
// integers, UTF-8 strings, lists, maps, nested structs, byte lists as a simple list).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Wup.Jce
{
    public abstract class JceStruct
    {
        public abstract void WriteTo(JceOutputStream _os);

        public abstract void ReadFrom(JceInputStream _is);

        public virtual void Display(StringBuilder _os, int _level)
        {
        }
    }

    public class JceDecodeException : Exception
    {
        public JceDecodeException(string message) : base(message)
        {
        }
    }

    internal static class JceType
    {
        public const byte BYTE = 0, SHORT = 1, INT = 2, LONG = 3, FLOAT = 4, DOUBLE = 5, STRING1 = 6, STRING4 = 7,
            MAP = 8, LIST = 9, STRUCT_BEGIN = 10, STRUCT_END = 11, ZERO_TAG = 12, SIMPLE_LIST = 13;
    }

    public class JceOutputStream
    {
        private readonly MemoryStream _ms = new MemoryStream();

        public byte[] toByteArray()
        {
            return _ms.ToArray();
        }

        private void WriteHead(byte type, int tag)
        {
            if (tag < 15)
            {
                _ms.WriteByte((byte)((tag << 4) | type));
            }
            else
            {
                _ms.WriteByte((byte)(0xF0 | type));
                _ms.WriteByte((byte)tag);
            }
        }

        private void WriteBigEndian(long v, int size)
        {
            for (int i = size - 1; i >= 0; i--)
            {
                _ms.WriteByte((byte)(v >> (8 * i)));
            }
        }

        public void Write(bool b, int tag)
        {
            Write(b ? 1L : 0L, tag);
        }

        public void Write(int n, int tag)
        {
            Write((long)n, tag);
        }

        public void Write(long n, int tag)
        {
            if (n == 0)
            {
                WriteHead(JceType.ZERO_TAG, tag);
            }
            else if (n >= sbyte.MinValue && n <= sbyte.MaxValue)
            {
                WriteHead(JceType.BYTE, tag);
                WriteBigEndian(n, 1);
            }
            else if (n >= short.MinValue && n <= short.MaxValue)
            {
                WriteHead(JceType.SHORT, tag);
                WriteBigEndian(n, 2);
            }
            else if (n >= int.MinValue && n <= int.MaxValue)
            {
                WriteHead(JceType.INT, tag);
                WriteBigEndian(n, 4);
            }
            else
            {
                WriteHead(JceType.LONG, tag);
                WriteBigEndian(n, 8);
            }
        }

        public void Write(ulong n, int tag)
        {
            Write(unchecked((long)n), tag);
        }

        public void Write(float f, int tag)
        {
            WriteHead(JceType.FLOAT, tag);
            WriteBigEndian(BitConverter.SingleToInt32Bits(f), 4);
        }

        public void Write(double d, int tag)
        {
            WriteHead(JceType.DOUBLE, tag);
            WriteBigEndian(BitConverter.DoubleToInt64Bits(d), 8);
        }

        public void Write(string s, int tag)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(s ?? "");
            if (bytes.Length > 255)
            {
                WriteHead(JceType.STRING4, tag);
                WriteBigEndian(bytes.Length, 4);
            }
            else
            {
                WriteHead(JceType.STRING1, tag);
                _ms.WriteByte((byte)bytes.Length);
            }
            _ms.Write(bytes, 0, bytes.Length);
        }

        /// <summary>The flag is kept for the callers' signature; strings are always UTF-8.</summary>
        public void Write(string s, int tag, bool bFlag)
        {
            Write(s, tag);
        }

        public void Write(byte[] bytes, int tag)
        {
            if (bytes == null)
            {
                return;
            }
            WriteHead(JceType.SIMPLE_LIST, tag);
            WriteHead(JceType.BYTE, 0);
            Write(bytes.Length, 0);
            _ms.Write(bytes, 0, bytes.Length);
        }

        public void Write(JceStruct o, int tag)
        {
            if (o == null)
            {
                return;
            }
            WriteHead(JceType.STRUCT_BEGIN, tag);
            o.WriteTo(this);
            WriteHead(JceType.STRUCT_END, 0);
        }

        /// <summary>Writes by the runtime type; null writes nothing.</summary>
        public void Write(object o, int tag)
        {
            switch (o)
            {
                case null: return;
                case bool b: Write(b, tag); return;
                case byte n: Write((long)n, tag); return;
                case sbyte n: Write((long)n, tag); return;
                case short n: Write((long)n, tag); return;
                case ushort n: Write((long)n, tag); return;
                case int n: Write((long)n, tag); return;
                case uint n: Write((long)n, tag); return;
                case long n: Write(n, tag); return;
                case Enum e: Write(Convert.ToInt64(e), tag); return;
                case float f: Write(f, tag); return;
                case double d: Write(d, tag); return;
                case string s: Write(s, tag); return;
                case byte[] bytes: Write(bytes, tag); return;
                case List<byte> lb: Write(lb.ToArray(), tag); return;
                case JceStruct st: Write(st, tag); return;
                case IDictionary map:
                    WriteHead(JceType.MAP, tag);
                    Write(map.Count, 0);
                    foreach (DictionaryEntry e in map)
                    {
                        WriteElement(e.Key, 0);
                        WriteElement(e.Value, 1);
                    }
                    return;
                case IList list:
                    WriteHead(JceType.LIST, tag);
                    Write(list.Count, 0);
                    foreach (object e in list)
                    {
                        WriteElement(e, 0);
                    }
                    return;
                default:
                    throw new ArgumentException("jce: cannot write " + o.GetType());
            }
        }

        // An element inside a list or map must be present to keep the count true.
        private void WriteElement(object o, int tag)
        {
            if (o == null)
            {
                Write("", tag);
            }
            else
            {
                Write(o, tag);
            }
        }
    }

    public class JceInputStream
    {
        private readonly byte[] _buf;
        private int _pos;

        public JceInputStream(byte[] bs) : this(bs, 0)
        {
        }

        public JceInputStream(byte[] bs, int pos)
        {
            _buf = bs ?? new byte[0];
            _pos = pos;
        }

        private int PeekHead(out byte type, out int tag)
        {
            if (_pos >= _buf.Length)
            {
                throw new JceDecodeException("jce: end of buffer");
            }
            byte b = _buf[_pos];
            type = (byte)(b & 0x0F);
            tag = b >> 4;
            if (tag == 15)
            {
                tag = ReadBytes(_pos + 1, 1)[0];
                return 2;
            }
            return 1;
        }

        private void ReadHead(out byte type, out int tag)
        {
            _pos += PeekHead(out type, out tag);
        }

        private byte[] ReadBytes(int at, int len)
        {
            if (len < 0 || at + len > _buf.Length)
            {
                throw new JceDecodeException("jce: end of buffer");
            }
            byte[] r = new byte[len];
            Array.Copy(_buf, at, r, 0, len);
            return r;
        }

        private byte[] Take(int len)
        {
            byte[] r = ReadBytes(_pos, len);
            _pos += len;
            return r;
        }

        private long TakeBigEndian(int size)
        {
            byte[] b = Take(size);
            long v = size == 1 ? (sbyte)b[0] : 0;
            if (size > 1)
            {
                for (int i = 0; i < size; i++)
                {
                    v = (v << 8) | b[i];
                }
                // sign-extend short and int
                if (size == 2) v = (short)v;
                if (size == 4) v = (int)v;
            }
            return v;
        }

        /// <summary>Moves to the field with this tag in the current struct; false when it is absent.</summary>
        private bool SkipToTag(int tag)
        {
            while (_pos < _buf.Length)
            {
                int len = PeekHead(out byte type, out int t);
                if (type == JceType.STRUCT_END || t > tag)
                {
                    return false;
                }
                if (t == tag)
                {
                    return true;
                }
                _pos += len;
                SkipField(type);
            }
            return false;
        }

        private void SkipField(byte type)
        {
            switch (type)
            {
                case JceType.BYTE: _pos += 1; break;
                case JceType.SHORT: _pos += 2; break;
                case JceType.INT: _pos += 4; break;
                case JceType.LONG: _pos += 8; break;
                case JceType.FLOAT: _pos += 4; break;
                case JceType.DOUBLE: _pos += 8; break;
                case JceType.STRING1: Take(Take(1)[0]); break;
                case JceType.STRING4: Take((int)TakeBigEndian(4)); break;
                case JceType.MAP:
                    {
                        int n = ReadCount();
                        for (int i = 0; i < n * 2; i++)
                        {
                            SkipAny();
                        }
                        break;
                    }
                case JceType.LIST:
                    {
                        int n = ReadCount();
                        for (int i = 0; i < n; i++)
                        {
                            SkipAny();
                        }
                        break;
                    }
                case JceType.SIMPLE_LIST:
                    {
                        ReadHead(out _, out _);
                        Take(ReadCount());
                        break;
                    }
                case JceType.STRUCT_BEGIN: SkipToStructEnd(); break;
                case JceType.STRUCT_END:
                case JceType.ZERO_TAG: break;
                default: throw new JceDecodeException("jce: bad type " + type);
            }
            if (_pos > _buf.Length)
            {
                throw new JceDecodeException("jce: end of buffer");
            }
        }

        private void SkipAny()
        {
            ReadHead(out byte type, out _);
            SkipField(type);
        }

        private void SkipToStructEnd()
        {
            while (true)
            {
                ReadHead(out byte type, out _);
                if (type == JceType.STRUCT_END)
                {
                    return;
                }
                SkipField(type);
            }
        }

        private int ReadCount()
        {
            int n = Read(0, 0, true);
            if (n < 0)
            {
                throw new JceDecodeException("jce: negative size");
            }
            return n;
        }

        private long NumberOfType(byte type)
        {
            switch (type)
            {
                case JceType.ZERO_TAG: return 0;
                case JceType.BYTE: return TakeBigEndian(1);
                case JceType.SHORT: return TakeBigEndian(2);
                case JceType.INT: return TakeBigEndian(4);
                case JceType.LONG: return TakeBigEndian(8);
                default: throw new JceDecodeException("jce: type mismatch, number expected but got " + type);
            }
        }

        /// <summary>
        /// Reads the field with this tag as the type of <paramref name="o"/>. An absent optional
        /// field gives <paramref name="o"/> back; a null <paramref name="o"/> is created from T.
        /// </summary>
        public T Read<T>(T o, int tag, bool isRequire)
        {
            Type t = typeof(T) == typeof(object) && o != null ? o.GetType() : typeof(T);
            return (T)ReadObject(o, t, tag, isRequire);
        }

        private object ReadObject(object o, Type t, int tag, bool isRequire)
        {
            if (!SkipToTag(tag))
            {
                if (isRequire)
                {
                    throw new JceDecodeException("jce: require field not exist, tag=" + tag);
                }
                return o;
            }
            ReadHead(out byte type, out _);
            return ReadValue(o, t, type);
        }

        private object ReadValue(object o, Type t, byte type)
        {
            Type u = Nullable.GetUnderlyingType(t) ?? t;
            if (u == typeof(bool)) return NumberOfType(type) != 0;
            if (u.IsEnum) return Enum.ToObject(u, NumberOfType(type));
            if (u == typeof(float) || u == typeof(double))
            {
                double d;
                if (type == JceType.FLOAT) d = BitConverter.Int32BitsToSingle((int)TakeBigEndian(4));
                else if (type == JceType.DOUBLE) d = BitConverter.Int64BitsToDouble(TakeBigEndian(8));
                else d = NumberOfType(type);
                return u == typeof(float) ? (object)(float)d : d;
            }
            if (u.IsPrimitive) return NumberOfTypeFor(u, type);
            if (u == typeof(string))
            {
                int len;
                if (type == JceType.STRING1) len = Take(1)[0];
                else if (type == JceType.STRING4) len = (int)TakeBigEndian(4);
                else throw new JceDecodeException("jce: type mismatch, string expected but got " + type);
                return Encoding.UTF8.GetString(Take(len));
            }
            if (u == typeof(byte[]) || u == typeof(List<byte>))
            {
                byte[] bytes;
                if (type == JceType.SIMPLE_LIST)
                {
                    ReadHead(out _, out _);
                    bytes = Take(ReadCount());
                }
                else if (type == JceType.LIST)
                {
                    int n = ReadCount();
                    bytes = new byte[n];
                    for (int i = 0; i < n; i++)
                    {
                        bytes[i] = Read((byte)0, 0, true);
                    }
                }
                else throw new JceDecodeException("jce: type mismatch, bytes expected but got " + type);
                return u == typeof(byte[]) ? (object)bytes : new List<byte>(bytes);
            }
            if (typeof(JceStruct).IsAssignableFrom(u))
            {
                if (type != JceType.STRUCT_BEGIN)
                {
                    throw new JceDecodeException("jce: type mismatch, struct expected but got " + type);
                }
                var st = (JceStruct)Activator.CreateInstance(o?.GetType() ?? u);
                st.ReadFrom(this);
                SkipToStructEnd();
                return st;
            }
            if (u.IsGenericType && u.GetGenericTypeDefinition() == typeof(Dictionary<,>))
            {
                if (type != JceType.MAP)
                {
                    throw new JceDecodeException("jce: type mismatch, map expected but got " + type);
                }
                Type[] kv = u.GetGenericArguments();
                var map = (IDictionary)Activator.CreateInstance(u);
                int n = ReadCount();
                for (int i = 0; i < n; i++)
                {
                    object k = ReadObject(null, kv[0], 0, true);
                    object v = ReadObject(null, kv[1], 1, true);
                    map[k] = v;
                }
                return map;
            }
            if (u.IsGenericType && typeof(IList).IsAssignableFrom(u))
            {
                if (type != JceType.LIST)
                {
                    throw new JceDecodeException("jce: type mismatch, list expected but got " + type);
                }
                Type e = u.GetGenericArguments()[0];
                var list = (IList)Activator.CreateInstance(u);
                int n = ReadCount();
                for (int i = 0; i < n; i++)
                {
                    list.Add(ReadObject(null, e, 0, true));
                }
                return list;
            }
            throw new JceDecodeException("jce: cannot read " + t);
        }

        private object NumberOfTypeFor(Type u, byte type)
        {
            long v = NumberOfType(type);
            if (u == typeof(ulong)) return unchecked((ulong)v);
            if (u == typeof(uint)) return unchecked((uint)v);
            if (u == typeof(ushort)) return unchecked((ushort)v);
            if (u == typeof(byte)) return unchecked((byte)v);
            if (u == typeof(sbyte)) return unchecked((sbyte)v);
            if (u == typeof(short)) return unchecked((short)v);
            if (u == typeof(int)) return unchecked((int)v);
            return v;
        }
    }

    public class JceDisplayer
    {
        private readonly StringBuilder _sb;
        private readonly int _level;

        public JceDisplayer(StringBuilder sb, int level)
        {
            _sb = sb;
            _level = level;
        }

        private void Line(string name, object value)
        {
            _sb.Append(' ', _level * 2);
            if (name != null)
            {
                _sb.Append(name).Append(": ");
            }
            _sb.Append(value).Append('\n');
        }

        public JceDisplayer Display(bool b, string name) { Line(name, b ? "T" : "F"); return this; }
        public JceDisplayer Display(int n, string name) { Line(name, n); return this; }
        public JceDisplayer Display(long n, string name) { Line(name, n); return this; }
        public JceDisplayer Display(float n, string name) { Line(name, n); return this; }
        public JceDisplayer Display(double n, string name) { Line(name, n); return this; }
        public JceDisplayer Display(string s, string name) { Line(name, s ?? "null"); return this; }
        public JceDisplayer Display(byte[] bytes, string name) { Line(name, bytes == null ? "null" : Convert.ToHexString(bytes)); return this; }

        public JceDisplayer Display<T>(T o, string name) where T : JceStruct
        {
            Line(name, o == null ? "null" : "{");
            if (o != null)
            {
                o.Display(_sb, _level + 1);
                Line(null, "}");
            }
            return this;
        }

        public JceDisplayer Display<T>(List<T> list, string name)
        {
            Line(name, list == null ? "null" : list.Count + ", [");
            if (list != null)
            {
                foreach (T e in list)
                {
                    new JceDisplayer(_sb, _level + 1).DisplayObject(e);
                }
                Line(null, "]");
            }
            return this;
        }

        public JceDisplayer Display<K, V>(Dictionary<K, V> map, string name)
        {
            Line(name, map == null ? "null" : map.Count + ", {");
            if (map != null)
            {
                foreach (var kv in map)
                {
                    var inner = new JceDisplayer(_sb, _level + 1);
                    inner.DisplayObject(kv.Key);
                    inner.DisplayObject(kv.Value);
                }
                Line(null, "}");
            }
            return this;
        }

        private void DisplayObject(object o)
        {
            if (o is JceStruct st)
            {
                Display(st, null);
            }
            else
            {
                Line(null, o);
            }
        }
    }
}
