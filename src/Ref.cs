/// <summary>
/// Boxes one T in a class so every holder of this Ref sees changes to val.
/// </summary>
public class Ref<T> {
    public T val;

    public Ref(T v) { val = v; }
}
