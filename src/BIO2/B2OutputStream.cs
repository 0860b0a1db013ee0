/*
 * Serializes values into the B2 tagged binary format that B2InputStream reads back. writeObject
 * matches the runtime type and hands each kind to a helper: integers go through writeInt or
 * writeLong, which choose the shortest tag whose range holds the value. Strings, lists and maps
 * first write a head through writeHead, then their bytes or elements, calling writeObject again
 * for each element. toBytes runs the same path into a MemoryStream, and every multi-byte number
 * goes out through writeBE, so all are big-endian.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;

namespace BIO2
{
    /// <summary>
    /// Writer of the B2 binary object format (tag table in B2InputStream). Picks the smallest
    /// encoding for each value. Accepts null, bool, byte[], int (and byte, sbyte, short, ushort,
    /// char as int), long (and uint, ulong as long), float, double, string, IDictionary (map) and
    /// any other IEnumerable (list). Anything else throws ArgumentException.
    /// </summary>
    public class B2OutputStream
    {
        /// <summary>
        /// These tag values are the ones B2InputStream switches on, so both sides read and write by
        /// this one table.
        /// </summary>
        public const int NULL = 0x00, TRUE = 0x01, FALSE = 0x02, BYTES = 0x03;
        public const int INT0 = 0x08, INT8 = 0x09, INT16 = 0x0A, INT32 = 0x0B;
        public const int INT_M1 = 0x0C, SMALL_INT_MAX = 31;           // 0x0C = -1, 0x0C+n = n (1..31)
        public const int LONG0 = 0x2C, LONG8 = 0x2D, LONG16 = 0x2E, LONG32 = 0x2F, LONG64 = 0x30;
        public const int FLOAT = 0x31, DOUBLE0 = 0x32, DOUBLE = 0x36;
        public const int STR = 0x38, SHORT_STR_MAX = 29;              // 0x38+n = n bytes
        public const int LIST = 0x56, SHORT_LIST_MAX = 25;            // 0x56+n = n values
        public const int MAP = 0x70, SHORT_MAP_MAX = 15;              // 0x70+n = n entries

        public static void writeObject(Stream s, object o)
        {
            // Case order matters: string, byte[] and IDictionary all implement IEnumerable, so
            // they must be matched before the IEnumerable case or they would be written as lists.
            switch (o)
            {
                case null: s.WriteByte(NULL); return;
                case bool b: s.WriteByte((byte)(b ? TRUE : FALSE)); return;
                case int i: writeInt(s, i); return;
                case string str: writeString(s, str); return;
                case double d: writeDouble(s, d); return;
                case long l: writeLong(s, l); return;
                case float f: s.WriteByte(FLOAT); writeBE(s, BitConverter.SingleToInt32Bits(f), 4); return;
                case byte[] bytes: s.WriteByte(BYTES); writeInt(s, bytes.Length); s.Write(bytes, 0, bytes.Length); return;
                case byte v: writeInt(s, v); return;
                case sbyte v: writeInt(s, v); return;
                case short v: writeInt(s, v); return;
                case ushort v: writeInt(s, v); return;
                case char v: writeInt(s, v); return;
                case uint v: writeLong(s, v); return;
                // A ulong above long.MaxValue wraps negative: ulong.MaxValue becomes -1 and goes
                // out as LONG8 0xFF, reading back as the long -1.
                case ulong v: writeLong(s, unchecked((long)v)); return;
                case IDictionary map: writeMap(s, map); return;
                case IEnumerable list: writeList(s, list); return;
            }
            // o cannot be null here, because null is matched first.
            throw new ArgumentException("B2: cannot write " + o.GetType());
        }

        public static byte[] toBytes(object o)
        {
            MemoryStream m = new MemoryStream();
            writeObject(m, o);
            return m.ToArray();
        }

        static void writeInt(Stream s, int v)
        {
            // For example, 5 becomes the single byte 0x0C+5 = 0x11, -1 becomes 0x0C, -2 becomes
            // INT8 0xFE, and 200 is too big for sbyte, so it becomes INT16 0x00 0xC8.
            if (v == 0) s.WriteByte(INT0);
            else if (v >= -1 && v <= SMALL_INT_MAX) s.WriteByte((byte)(INT_M1 + (v < 0 ? 0 : v)));
            else if (v >= sbyte.MinValue && v <= sbyte.MaxValue) { s.WriteByte(INT8); writeBE(s, v, 1); }
            else if (v >= short.MinValue && v <= short.MaxValue) { s.WriteByte(INT16); writeBE(s, v, 2); }
            else { s.WriteByte(INT32); writeBE(s, v, 4); }
        }

        static void writeLong(Stream s, long v)
        {
            // There are no one-byte small forms for longs, so a long keeps its type when read: 5L
            // becomes 0x2D 0x05.
            if (v == 0) s.WriteByte(LONG0);
            else if (v >= sbyte.MinValue && v <= sbyte.MaxValue) { s.WriteByte(LONG8); writeBE(s, v, 1); }
            else if (v >= short.MinValue && v <= short.MaxValue) { s.WriteByte(LONG16); writeBE(s, v, 2); }
            else if (v >= int.MinValue && v <= int.MaxValue) { s.WriteByte(LONG32); writeBE(s, v, 4); }
            else { s.WriteByte(LONG64); writeBE(s, v, 8); }
        }

        // Only +0.0 uses the short tag, so -0.0 keeps its sign.
        static void writeDouble(Stream s, double d)
        {
            long bits = BitConverter.DoubleToInt64Bits(d);
            if (bits == 0) { s.WriteByte(DOUBLE0); return; }
            s.WriteByte(DOUBLE);
            writeBE(s, bits, 8);
        }

        static void writeString(Stream s, string str)
        {
            // The head counts UTF-8 bytes, not chars: "é" is two bytes, so its tag is 0x3A.
            byte[] b = Encoding.UTF8.GetBytes(str);
            writeHead(s, STR, SHORT_STR_MAX, b.Length);
            s.Write(b, 0, b.Length);
        }

        static void writeList(Stream s, IEnumerable list)
        {
            // The elements are gathered first, because the head needs the count before any element
            // and IEnumerable gives no count.
            ArrayList items = new ArrayList();
            foreach (object o in list) items.Add(o);
            writeHead(s, LIST, SHORT_LIST_MAX, items.Count);
            foreach (object o in items) writeObject(s, o);
        }

        // Entries go out in enumeration order.
        static void writeMap(Stream s, IDictionary map)
        {
            ArrayList entries = new ArrayList(map.Count);
            foreach (DictionaryEntry e in map) entries.Add(e);
            writeHead(s, MAP, SHORT_MAP_MAX, entries.Count);
            foreach (DictionaryEntry e in entries)
            {
                writeObject(s, e.Key);
                writeObject(s, e.Value);
            }
        }

        // Short form: base+n for 1..max; otherwise the base tag followed by n as an int value.
        static void writeHead(Stream s, int tag, int max, int n)
        {
            // An empty value takes the long form: an empty string is 0x38 0x08, and a 30-byte
            // string is 0x38 0x2A.
            if (n >= 1 && n <= max) s.WriteByte((byte)(tag + n));
            else { s.WriteByte((byte)tag); writeInt(s, n); }
        }

        static void writeBE(Stream s, long v, int n)
        {
            // Writes the low n bytes, the most significant first; the narrowing cast keeps two's
            // complement, so -200 with n=2 gives 0xFF 0x38.
            for (int i = n - 1; i >= 0; i--) s.WriteByte((byte)(v >> (8 * i)));
        }
    }
}
