/*
 * Shares a set of static object pools and builds strings with PStr, a chainable wrapper around one
 * StringBuilder borrowed from ObjPool.strs. Every PStr append call writes into that same builder
 * and returns the same instance, so PStr.begin(..).a(..).end(..) produces a single string. end is
 * the only place the builder goes back to the pool, so each chain must finish with it.
 */
using System;
using System.Collections.Generic;
using System.Text;

/**
 * 对象池,暂时放到一起算了
 *  - StringBuilder StringPool
 *  - List 
 *  - Set
 *  - Map
 */
public static class ObjPool {
    /// <summary>
    /// Each pool is one static instance used by the whole program; PStr and its map template
    /// overload borrow and return their builders through strs.
    /// </summary>
    public static StringPool strs = new StringPool();

    public static MapPool maps = new MapPool();

    public static ListPool lists = new ListPool();

    public static SetPool sets = new SetPool();

    public static GoPool gos = new GoPool();

    public static void test()
    {
        // Shows the borrow-then-return pairing these pools are used with.
        var m = maps.borrowObject();

        maps.returnObject(m);
    }
}

/// <summary>
/// 不想用ToString()了! p = pst 和..
/// </summary>

public class PStr {

    /// <summary>
    /// PROP String
    /// </summary>
    public StringBuilder sb;

    private PStr() {
        // The constructor is private, so begin is the only way to get a PStr; the borrowed builder
        // belongs to this instance until end.
        sb = ObjPool.strs.borrowObject();
    }

    public static PStr begin(string s) {
        var ret = new PStr();
        ret.sb.Append(s);
        return ret;
    }

    public PStr a(string value) {
        sb.Append(value);
        return this;
    }

    public PStr a(char[] value) {
        sb.Append(value);
        return this;
    }

    public PStr a(bool value) {
        sb.Append(value);
        return this;
    }

    public PStr a(byte value) {
        sb.Append(value);
        return this;
    }

    public PStr a(decimal value) {
        sb.Append(value);
        return this;
    }

    public PStr a(double value) {
        sb.Append(value);
        return this;
    }

    public PStr a(short value) {
        sb.Append(value);
        return this;
    }

    public PStr a(int value) {
        sb.Append(value);
        return this;
    }

    public PStr a(long value) {
        sb.Append(value);
        return this;
    }

    public PStr a(object value) {
        sb.Append(value);
        return this;
    }

    public PStr a(sbyte value) {
        sb.Append(value);
        return this;
    }

    public PStr a(float value) {
        sb.Append(value);
        return this;
    }

    public PStr a(ushort value) {
        sb.Append(value);
        return this;
    }

    public PStr a(uint value) {
        sb.Append(value);
        return this;
    }

    public PStr a(ulong value) {
        sb.Append(value);
        return this;
    }

    public PStr a(char value) {
        sb.Append(value);
        return this;
    }

    public PStr a(char value, int repeatCount) {
        sb.Append(value, repeatCount);
        return this;
    }

    public PStr a(char[] value, int startIndex, int charCount) {
        sb.Append(value, startIndex, charCount);
        return this;
    }

    /// <summary>
    /// A string followed by exactly two ints binds to this substring overload, not to the template
    /// overload, so a("x${0}", 1, 2) appends two characters starting at index 1 and fills no
    /// placeholders.
    /// </summary>
    public PStr a(string value, int startIndex, int count) {
        sb.Append(value, startIndex, count);
        return this;
    }

    /// <summary>
    /// 不要用非constant的string作为format,因为会含有'{'和'}'的部分将触发异常,改用 a(string s, params object[] args)
    /// </summary>
    /// <param name="fmt"></param>
    /// <param name="args"></param>
    /// <returns></returns>
    public PStr fmt(string fmt, params object[] args) {
        // AppendFormat throws FormatException on unbalanced braces or an index past args, which is
        // why text that may contain '{' or '}' must not be passed as fmt.
        sb.AppendFormat(fmt, args);
        return this;
    }

    /// <summary>
    /// Template String 模板字符串, 使用${i}表示args[i]的位置,将其替换掉
    /// 如果是$[i],则是给name加了以引号,以Js脚本字符串的形式展示出来
    /// </summary>
    public PStr a(string s, params object[] args) {
        // Replace runs over the whole builder, not only s, so placeholders left in text appended
        // earlier in the chain are filled too. Example: a("hp=${0} name=$[1]", 5, "bob") appends
        // hp=5 name="bob". Each arg goes through ToString, so a null arg throws
        // NullReferenceException.
        this.sb.Append(s);

        var i = 0;
        foreach (var arg in args) {
            var val = "${" + i + "}";
            var repVal = arg.ToString();
            this.sb.Replace(val, repVal);

            var val2 = "$[" + i + "]";
            var repVal2 = "\"" + arg.ToString() + "\"";
            this.sb.Replace(val2, repVal2);
            i++;
        }
        return this;
    }

    /// <summary>
    /// 再试试ColderStr(CtxStr):使用一种key-val的方法解决冗余之类的问题 (okay, 很有用)
    /// </summary>
    public PStr a(string fmt, NewMap map) {

        // Unlike the params overload, the substitutions happen in a separate pooled builder, so
        // only fmt's own placeholders are replaced before the result is appended; that builder is
        // returned to the pool straight after.
        var key = ObjPool.strs.borrowObject();
        key.Append(fmt);
        var keys = map.Keys;
        // Keys are cast to string by the foreach, and each ${k} or $[k] in fmt is replaced with
        // the value's text, plain or in double quotes.
        foreach (string k in keys) {
            var name = map[k];

            var val = "${" + k + "}";
            var repVal = name.ToString();
            key.Replace(val, repVal);

            var val2 = "$[" + k + "]";
            var repVal2 = "\"" + name.ToString() + "\"";
            key.Replace(val2, repVal2);
        }
        sb.Append(key);
        ObjPool.strs.returnObject(key);
        return this;
    }


    public PStr an(string s) {
        sb.AppendLine(s);
        return this;
    }

    /// <summary>
    /// The string is taken before the builder goes back to the pool; sb is then null, so any later
    /// call on this PStr throws NullReferenceException.
    /// </summary>
    public string end(string s) {
        sb.Append(s);
        string ret = sb.ToString();

        ObjPool.strs.returnObject(sb);
        sb = null;
        return ret;
    }
}
