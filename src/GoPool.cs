/*
 * Pools plain GameObjects; createObject makes each new one empty and unparented.
 */
using UnityEngine;

public class GoPool : AbstractObjectPool<GameObject> {
    public override GameObject createObject() {
        return new GameObject ();
    }

    public override GameObject resetObject(GameObject go) {
        return null;
    }
}
