/*
 * Each class here is an object pool built on AbstractObjectPool that fills itself by cloning a
 * prefab loaded from a Resources path. One cannonball pool uses a fixed path. Eight more build the
 * path from a hard-coded number 1 to 8, and eleven skill pools do the same with numbers 1 to 11.
 * createObject loads and clones the prefab: cannonball pools return its MyCannonball component,
 * and skill pools return the GameObject itself. resetObject hands the instance back untouched, so
 * a reused object keeps whatever state it had. ClearAndDestroy drains the inherited queue and
 * destroys every instance still in it.
 */
using UnityEngine;

/// <summary>
/// Cannonball pool whose instances all come from the single prefab at prefab/newCannonball,
/// independent of any skill number.
/// </summary>
public class CannonballPool : AbstractObjectPool<MyCannonball> {
    /// <summary>
    /// Resources.Load returns the prefab asset, and Instantiate clones it into the scene; the pool
    /// hands out the clone's MyCannonball component. A path with no asset makes Load return null,
    /// and Instantiate then fails. A prefab lacking MyCannonball yields a null component.
    /// </summary>
    public override MyCannonball createObject() {
        GameObject go = (GameObject)Object.Instantiate (Resources.Load ("prefab/newCannonball", typeof(GameObject)));
        return go.GetComponent<MyCannonball> ();
    }

    /// <summary>
    /// Identity reset: position, active state and script fields of a reused cannonball stay as they
    /// were when it went back into the pool.
    /// </summary>
    public override MyCannonball resetObject(MyCannonball t) {
        return t;
    }

    /// <summary>
    /// The queue holds MyCannonball components, so .gameObject is passed to reach the cloned object
    /// itself rather than only its component. Only instances sitting in the queue are destroyed, so
    /// a cannonball currently out of the pool survives.
    /// </summary>
    public  void ClearAndDestroy() {
        while (queue.Count > 0) {
            NGUITools.Destroy(queue.Dequeue().gameObject);
        }
        queue.Clear();
    }
}
/// <summary>
/// Cannonball pool tied to number 1, so the path becomes fight/skillAndLineup/paodan/PAODAN_1.
/// Classes 2 to 8 below differ only in this number.
/// </summary>
public class CannonballPool1 : AbstractObjectPool<MyCannonball> {
    public override MyCannonball createObject() {
        // skillId is a local constant, so each class is fixed to one prefab; using another number
        // means using another pool class.
        int skillId = 1;
        string loader = "fight/skillAndLineup/paodan/PAODAN_" + skillId;
        GameObject go = (GameObject)Object.Instantiate (Resources.Load (loader, typeof(GameObject)));
        return go.GetComponent<MyCannonball> ();
    }

    public override MyCannonball resetObject(MyCannonball t) {
        return t;
    }

    /// <summary>
    /// Same drain-and-destroy as CannonballPool; an empty queue skips the loop and nothing is
    /// destroyed.
    /// </summary>
    public  void ClearAndDestroy() {
        while (queue.Count > 0) {
            NGUITools.Destroy(queue.Dequeue().gameObject);
        }
        queue.Clear();
    }
}
/// <summary>
/// Number 2 variant; the int-to-string concatenation gives fight/skillAndLineup/paodan/PAODAN_2.
/// </summary>
public class CannonballPool2 : AbstractObjectPool<MyCannonball> {
    public override MyCannonball createObject() {
        int skillId = 2;
        string loader = "fight/skillAndLineup/paodan/PAODAN_" + skillId;
        GameObject go = (GameObject)Object.Instantiate (Resources.Load (loader, typeof(GameObject)));
        return go.GetComponent<MyCannonball> ();
    }

    public override MyCannonball resetObject(MyCannonball t) {
        return t;
    }

    public  void ClearAndDestroy() {
        while (queue.Count > 0) {
            NGUITools.Destroy(queue.Dequeue().gameObject);
        }
        queue.Clear();
    }
}
/// <summary>
/// Number 3 variant; each pool instance has its own inherited queue, so PAODAN_3 clones never mix
/// with other numbers.
/// </summary>
public class CannonballPool3 : AbstractObjectPool<MyCannonball> {
    public override MyCannonball createObject() {
        int skillId = 3;
        string loader = "fight/skillAndLineup/paodan/PAODAN_" + skillId;
        GameObject go = (GameObject)Object.Instantiate (Resources.Load (loader, typeof(GameObject)));
        return go.GetComponent<MyCannonball> ();
    }

    public override MyCannonball resetObject(MyCannonball t) {
        return t;
    }

    public  void ClearAndDestroy() {
        while (queue.Count > 0) {
            NGUITools.Destroy(queue.Dequeue().gameObject);
        }
        queue.Clear();
    }
}
/// <summary>
/// Number 4 variant, loading PAODAN_4; createObject calls Resources.Load on every call.
/// </summary>
public class CannonballPool4 : AbstractObjectPool<MyCannonball> {
    public override MyCannonball createObject() {
        int skillId = 4;
        string loader = "fight/skillAndLineup/paodan/PAODAN_" + skillId;
        GameObject go = (GameObject)Object.Instantiate (Resources.Load (loader, typeof(GameObject)));
        return go.GetComponent<MyCannonball> ();
    }

    public override MyCannonball resetObject(MyCannonball t) {
        return t;
    }

    public  void ClearAndDestroy() {
        while (queue.Count > 0) {
            NGUITools.Destroy(queue.Dequeue().gameObject);
        }
        queue.Clear();
    }
}
/// <summary>
/// Number 5 variant; like the rest, resetObject leaves returned cannonballs as they are.
/// </summary>
public class CannonballPool5 : AbstractObjectPool<MyCannonball> {
    public override MyCannonball createObject() {
        int skillId = 5;
        string loader = "fight/skillAndLineup/paodan/PAODAN_" + skillId;
        GameObject go = (GameObject)Object.Instantiate (Resources.Load (loader, typeof(GameObject)));
        return go.GetComponent<MyCannonball> ();
    }

    public override MyCannonball resetObject(MyCannonball t) {
        return t;
    }

    public  void ClearAndDestroy() {
        while (queue.Count > 0) {
            NGUITools.Destroy(queue.Dequeue().gameObject);
        }
        queue.Clear();
    }
}
/// <summary>
/// Number 6 variant with the PAODAN_6 prefab.
/// </summary>
public class CannonballPool6 : AbstractObjectPool<MyCannonball> {
    public override MyCannonball createObject() {
        int skillId = 6;
        string loader = "fight/skillAndLineup/paodan/PAODAN_" + skillId;
        GameObject go = (GameObject)Object.Instantiate (Resources.Load (loader, typeof(GameObject)));
        return go.GetComponent<MyCannonball> ();
    }

    public override MyCannonball resetObject(MyCannonball t) {
        return t;
    }

    public  void ClearAndDestroy() {
        while (queue.Count > 0) {
            NGUITools.Destroy(queue.Dequeue().gameObject);
        }
        queue.Clear();
    }
}
/// <summary>
/// Number 7 variant; ClearAndDestroy removes only its own queued PAODAN_7 instances.
/// </summary>
public class CannonballPool7 : AbstractObjectPool<MyCannonball> {
    public override MyCannonball createObject() {
        int skillId = 7;
        string loader = "fight/skillAndLineup/paodan/PAODAN_" + skillId;
        GameObject go = (GameObject)Object.Instantiate (Resources.Load (loader, typeof(GameObject)));
        return go.GetComponent<MyCannonball> ();
    }

    public override MyCannonball resetObject(MyCannonball t) {
        return t;
    }

    public  void ClearAndDestroy() {
        while (queue.Count > 0) {
            NGUITools.Destroy(queue.Dequeue().gameObject);
        }
        queue.Clear();
    }
}
/// <summary>
/// Number 8, the highest cannonball number defined here, loading PAODAN_8.
/// </summary>
public class CannonballPool8 : AbstractObjectPool<MyCannonball> {
    public override MyCannonball createObject() {
        int skillId = 8;
        string loader = "fight/skillAndLineup/paodan/PAODAN_" + skillId;
        GameObject go = (GameObject)Object.Instantiate (Resources.Load (loader, typeof(GameObject)));
        return go.GetComponent<MyCannonball> ();
    }

    public override MyCannonball resetObject(MyCannonball t) {
        return t;
    }

    public  void ClearAndDestroy() {
        while (queue.Count > 0) {
            NGUITools.Destroy(queue.Dequeue().gameObject);
        }
        queue.Clear();
    }
}

/// <summary>
/// Skill pool for number 1, loading fight/skillAndLineup/JINENG/skill_1. Unlike the cannonball
/// pools, it hands out the cloned GameObject itself rather than a component on it.
/// </summary>
public class SkillPool1 : AbstractObjectPool<GameObject> {
    public override GameObject createObject() {
        int skillId = 1;
        string loader = "fight/skillAndLineup/JINENG/skill_" + skillId;
        GameObject go = (GameObject)Object.Instantiate (Resources.Load (loader, typeof(GameObject)));
        return go;
    }

    /// <summary>
    /// No reset: active state, transform and children of a reused instance carry over to its next
    /// user.
    /// </summary>
    public override GameObject resetObject(GameObject t) {
        return t;
    }

    /// <summary>
    /// Here the queue holds GameObjects, so each one is destroyed directly without going through
    /// .gameObject.
    /// </summary>
    public  void ClearAndDestroy() {
        while (queue.Count > 0) {
            NGUITools.Destroy(queue.Dequeue());
        }
        queue.Clear();
    }
}
/// <summary>
/// Number 2 skill pool, loading skill_2 from the JINENG folder.
/// </summary>
public class SkillPool2 : AbstractObjectPool<GameObject> {
    public override GameObject createObject() {
        int skillId = 2;
        string loader = "fight/skillAndLineup/JINENG/skill_" + skillId;
        GameObject go = (GameObject)Object.Instantiate (Resources.Load (loader, typeof(GameObject)));
        return go;
    }

    public override GameObject resetObject(GameObject t) {
        return t;
    }

    public  void ClearAndDestroy() {
        while (queue.Count > 0) {
            NGUITools.Destroy(queue.Dequeue());
        }
        queue.Clear();
    }
}
/// <summary>
/// Number 3; the cast to GameObject matches the typeof(GameObject) passed to Load.
/// </summary>
public class SkillPool3 : AbstractObjectPool<GameObject> {
    public override GameObject createObject() {
        int skillId = 3;
        string loader = "fight/skillAndLineup/JINENG/skill_" + skillId;
        GameObject go = (GameObject)Object.Instantiate (Resources.Load (loader, typeof(GameObject)));
        return go;
    }

    public override GameObject resetObject(GameObject t) {
        return t;
    }

    public  void ClearAndDestroy() {
        while (queue.Count > 0) {
            NGUITools.Destroy(queue.Dequeue());
        }
        queue.Clear();
    }
}
/// <summary>
/// Number 4 skill pool; the instances it returns are scene clones, not the prefab asset.
/// </summary>
public class SkillPool4 : AbstractObjectPool<GameObject> {
    public override GameObject createObject() {
        int skillId = 4;
        string loader = "fight/skillAndLineup/JINENG/skill_" + skillId;
        GameObject go = (GameObject)Object.Instantiate (Resources.Load (loader, typeof(GameObject)));
        return go;
    }

    public override GameObject resetObject(GameObject t) {
        return t;
    }

    public  void ClearAndDestroy() {
        while (queue.Count > 0) {
            NGUITools.Destroy(queue.Dequeue());
        }
        queue.Clear();
    }
}
/// <summary>
/// Number 5; ClearAndDestroy here affects skill_5 clones only.
/// </summary>
public class SkillPool5 : AbstractObjectPool<GameObject> {
    public override GameObject createObject() {
        int skillId = 5;
        string loader = "fight/skillAndLineup/JINENG/skill_" + skillId;
        GameObject go = (GameObject)Object.Instantiate (Resources.Load (loader, typeof(GameObject)));
        return go;
    }

    public override GameObject resetObject(GameObject t) {
        return t;
    }

    public  void ClearAndDestroy() {
        while (queue.Count > 0) {
            NGUITools.Destroy(queue.Dequeue());
        }
        queue.Clear();
    }
}
/// <summary>
/// Number 6 skill pool for skill_6.
/// </summary>
public class SkillPool6 : AbstractObjectPool<GameObject> {
    public override GameObject createObject() {
        int skillId = 6;
        string loader = "fight/skillAndLineup/JINENG/skill_" + skillId;
        GameObject go = (GameObject)Object.Instantiate (Resources.Load (loader, typeof(GameObject)));
        return go;
    }

    public override GameObject resetObject(GameObject t) {
        return t;
    }

    public  void ClearAndDestroy() {
        while (queue.Count > 0) {
            NGUITools.Destroy(queue.Dequeue());
        }
        queue.Clear();
    }
}
/// <summary>
/// Number 7 skill pool for skill_7.
/// </summary>
public class SkillPool7 : AbstractObjectPool<GameObject> {
    public override GameObject createObject() {
        int skillId = 7;
        string loader = "fight/skillAndLineup/JINENG/skill_" + skillId;
        GameObject go = (GameObject)Object.Instantiate (Resources.Load (loader, typeof(GameObject)));
        return go;
    }

    public override GameObject resetObject(GameObject t) {
        return t;
    }

    public  void ClearAndDestroy() {
        while (queue.Count > 0) {
            NGUITools.Destroy(queue.Dequeue());
        }
        queue.Clear();
    }
}
/// <summary>
/// Number 8 skill pool for skill_8.
/// </summary>
public class SkillPool8 : AbstractObjectPool<GameObject> {
    public override GameObject createObject() {
        int skillId = 8;
        string loader = "fight/skillAndLineup/JINENG/skill_" + skillId;
        GameObject go = (GameObject)Object.Instantiate (Resources.Load (loader, typeof(GameObject)));
        return go;
    }

    public override GameObject resetObject(GameObject t) {
        return t;
    }

    public  void ClearAndDestroy() {
        while (queue.Count > 0) {
            NGUITools.Destroy(queue.Dequeue());
        }
        queue.Clear();
    }
}
/// <summary>
/// Number 9 skill pool for skill_9.
/// </summary>
public class SkillPool9 : AbstractObjectPool<GameObject> {
    public override GameObject createObject() {
        int skillId = 9;
        string loader = "fight/skillAndLineup/JINENG/skill_" + skillId;
        GameObject go = (GameObject)Object.Instantiate (Resources.Load (loader, typeof(GameObject)));
        return go;
    }

    public override GameObject resetObject(GameObject t) {
        return t;
    }

    public  void ClearAndDestroy() {
        while (queue.Count > 0) {
            NGUITools.Destroy(queue.Dequeue());
        }
        queue.Clear();
    }
}
/// <summary>
/// Number 10: concatenating the int gives skill_10 with no zero padding, so the prefab name must
/// have that form.
/// </summary>
public class SkillPool10 : AbstractObjectPool<GameObject> {
    public override GameObject createObject() {
        int skillId = 10;
        string loader = "fight/skillAndLineup/JINENG/skill_" + skillId;
        GameObject go = (GameObject)Object.Instantiate (Resources.Load (loader, typeof(GameObject)));
        return go;
    }

    public override GameObject resetObject(GameObject t) {
        return t;
    }

    public  void ClearAndDestroy() {
        while (queue.Count > 0) {
            NGUITools.Destroy(queue.Dequeue());
        }
        queue.Clear();
    }
}
/// <summary>
/// Number 11, the highest skill number defined here, loading skill_11.
/// </summary>
public class SkillPool11 : AbstractObjectPool<GameObject> {
    public override GameObject createObject() {
        int skillId = 11;
        string loader = "fight/skillAndLineup/JINENG/skill_" + skillId;
        GameObject go = (GameObject)Object.Instantiate (Resources.Load (loader, typeof(GameObject)));
        return go;
    }

    public override GameObject resetObject(GameObject t) {
        return t;
    }

    public  void ClearAndDestroy() {
        while (queue.Count > 0) {
            NGUITools.Destroy(queue.Dequeue());
        }
        queue.Clear();
    }
}
