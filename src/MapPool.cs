/*
 * Pool of NewMap tables built with new; resetObject removes all entries via Clear.
 */
using UnityEngine;

public class MapPool : AbstractObjectPool<NewMap> {
    public override NewMap createObject() {
        return new NewMap ();
    }

    public override NewMap resetObject(NewMap t) {
        t.Clear ();
        return t;
    }
}
