/// <summary>
/// Pool of NewSet tables; resetObject drops every member via Clear.
/// </summary>
public class SetPool : AbstractObjectPool<NewSet> {
    public override NewSet createObject() {
        return new NewSet ();
    }

    public override NewSet resetObject(NewSet t) {
        t.Clear ();
        return t;
    }
}
