/// <summary>
/// Pool of fresh NewList instances; resetObject empties each one with Clear.
/// </summary>
public class ListPool : AbstractObjectPool<NewList> {
    public override NewList createObject() {
        return new NewList ();
    }

    public override NewList resetObject(NewList t) {
        t.Clear ();
        return t;
    }
}
