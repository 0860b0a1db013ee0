using System;
using System.Collections;
using System.IO;
using System.Text;

namespace BIO2
{
    /// <summary>
    /// Reader of the B2 binary object format. Every value starts with a one-byte tag; numbers are
    /// big-endian, strings are UTF-8. Tag table (see B2OutputStream for the writer side):
    ///   0x00 null, 0x01 true, 0x02 false, 0x03 byte[] (length follows as an int value)
    ///   0x08 int 0, 0x09 int8, 0x0A int16, 0x0B int32, 0x0C int -1, 0x0D..0x2B int 1..31
    ///   0x2C long 0, 0x2D long8, 0x2E long16, 0x2F long32, 0x30 long64
    ///   0x31 float32, 0x32 double 0.0, 0x36 double64
    ///   0x38 string, byte length follows; 0x39..0x55 string of 1..29 bytes
    ///   0x56 list, count follows; 0x57..0x6F list of 1..25 values
    ///   0x70 map, count follows; 0x71..0x7F map of 1..15 entries (key, value, key, value ...)
    /// Lists are read as NewList and maps as NewMap, the game's own types, so that NewMap's getters
    /// (getNewMap, getNewList) take the nested values.
    /// </summary>
    public class B2InputStream
    {
        public static object readObject(Stream s)
        {
            int t = s.ReadByte();
            if (t < 0) throw new EndOfStreamException("B2: end of stream");
            switch (t)
            {
                case B2OutputStream.NULL: return null;
                case B2OutputStream.TRUE: return true;
                case B2OutputStream.FALSE: return false;
                case B2OutputStream.BYTES: return readBytes(s, readCount(s));
                case B2OutputStream.INT0: return 0;
                case B2OutputStream.INT8: return (int)(sbyte)readBytes(s, 1)[0];
                case B2OutputStream.INT16: return (int)(short)readBE(s, 2);
                case B2OutputStream.INT32: return (int)readBE(s, 4);
                case B2OutputStream.LONG0: return 0L;
                case B2OutputStream.LONG8: return (long)(sbyte)readBytes(s, 1)[0];
                case B2OutputStream.LONG16: return (long)(short)readBE(s, 2);
                case B2OutputStream.LONG32: return (long)(int)readBE(s, 4);
                case B2OutputStream.LONG64: return readBE(s, 8);
                case B2OutputStream.FLOAT: return BitConverter.Int32BitsToSingle((int)readBE(s, 4));
                case B2OutputStream.DOUBLE0: return 0.0;
                case B2OutputStream.DOUBLE: return BitConverter.Int64BitsToDouble(readBE(s, 8));
                case B2OutputStream.STR: return readString(s, readCount(s));
                case B2OutputStream.LIST: return readList(s, readCount(s));
                case B2OutputStream.MAP: return readMap(s, readCount(s));
            }
            if (t >= B2OutputStream.INT_M1 && t <= B2OutputStream.INT_M1 + B2OutputStream.SMALL_INT_MAX)
                return t == B2OutputStream.INT_M1 ? -1 : t - B2OutputStream.INT_M1;
            if (t > B2OutputStream.STR && t <= B2OutputStream.STR + B2OutputStream.SHORT_STR_MAX)
                return readString(s, t - B2OutputStream.STR);
            if (t > B2OutputStream.LIST && t <= B2OutputStream.LIST + B2OutputStream.SHORT_LIST_MAX)
                return readList(s, t - B2OutputStream.LIST);
            if (t > B2OutputStream.MAP && t <= B2OutputStream.MAP + B2OutputStream.SHORT_MAP_MAX)
                return readMap(s, t - B2OutputStream.MAP);
            throw new IOException("B2: unknown tag 0x" + t.ToString("X2"));
        }

        public static object readObject(byte[] data)
        {
            return readObject(new MemoryStream(data, false));
        }

        // A length or count is itself an encoded int value.
        static int readCount(Stream s)
        {
            object o = readObject(s);
            int n = o is int i ? i : o is long l ? checked((int)l) : -1;
            if (n < 0) throw new IOException("B2: bad length " + o);
            return n;
        }

        static long readBE(Stream s, int n)
        {
            byte[] b = readBytes(s, n);
            long v = 0;
            for (int i = 0; i < n; i++) v = (v << 8) | b[i];
            return v;
        }

        static byte[] readBytes(Stream s, int n)
        {
            byte[] b = new byte[n];
            int off = 0;
            while (off < n)
            {
                int r = s.Read(b, off, n - off);
                if (r <= 0) throw new EndOfStreamException("B2: end of stream");
                off += r;
            }
            return b;
        }

        static string readString(Stream s, int n)
        {
            return Encoding.UTF8.GetString(readBytes(s, n));
        }

        static ArrayList readList(Stream s, int n)
        {
            ArrayList list = new NewList();
            for (int i = 0; i < n; i++) list.Add(readObject(s));
            return list;
        }

        // A repeated key keeps the last value.
        static Hashtable readMap(Stream s, int n)
        {
            Hashtable map = new NewMap();
            for (int i = 0; i < n; i++)
            {
                object k = readObject(s);
                object v = readObject(s);
                if (k == null) throw new IOException("B2: null map key");
                map[k] = v;
            }
            return map;
        }
    }
}
