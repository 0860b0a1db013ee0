/*
 * Pools StringBuilders; resetObject empties each one by removing Length characters from index 0.
 */
using System.Text;

public class StringPool : AbstractObjectPool<StringBuilder> {
    public override StringBuilder createObject() {
        return new StringBuilder ();
    }

    public override StringBuilder resetObject(StringBuilder t) {
        t.Remove (0, t.Length);
        return t;
    }
}
