/*
 * Declares one pool class per prefab: two skill effects and twelve formations. Each overrides
 * createObject to load a fixed path from Resources and instantiate a new copy, has resetObject
 * hand objects back unchanged, and adds ClearAndDestroy to destroy every object waiting in the
 * inherited queue. The classes differ only in the folder and the number appended to the path, so
 * another prefab needs another class with its own number. ClearAndDestroy only reaches objects
 * that are in the queue when it runs.
 */
using System;
using UnityEngine;

public class SkillPool12 : AbstractObjectPool<GameObject>
{
    public override GameObject createObject()
    {
        int i = 12;
        // The int is concatenated after the prefix, giving fight/skillAndLineup/JINENG/skill_12, a
        // path relative to a Resources folder without extension.
        string strFilePath = "fight/skillAndLineup/JINENG/skill_" + i;
        // Resources.Load returns the prefab asset; Instantiate makes a scene copy, so the asset
        // itself is never changed. The as cast gives null if the copy is not a GameObject.
        GameObject UIObject =
            UnityEngine.Object.Instantiate(Resources.Load(strFilePath, typeof (GameObject))) as GameObject;
        return UIObject;
    }

    public override GameObject resetObject(GameObject t)
    {
        // Nothing is reset: a reused object keeps the position, parent and active state it had
        // when it came back.
        return t;
    }

    public void ClearAndDestroy()
    {
        // Dequeuing until Count reaches zero destroys each queued instance exactly once.
        while (queue.Count > 0)
        {
            NGUITools.Destroy(queue.Dequeue());
        }
        queue.Clear();
    }
}

public class SkillPool13 : AbstractObjectPool<GameObject>
{
    public override GameObject createObject()
    {
        int i = 13;
        // Same loading as SkillPool12 with 13 appended, giving
        // fight/skillAndLineup/JINENG/skill_13.
        string strFilePath = "fight/skillAndLineup/JINENG/skill_" + i;
        GameObject UIObject =
            UnityEngine.Object.Instantiate(Resources.Load(strFilePath, typeof (GameObject))) as GameObject;
        return UIObject;
    }

    public override GameObject resetObject(GameObject t)
    {
        // Objects come back exactly as they were handed in.
        return t;
    }

    public void ClearAndDestroy()
    {
        // Drains the queue, destroying each skill_13 copy held there.
        while (queue.Count > 0)
        {
            NGUITools.Destroy(queue.Dequeue());
        }
        queue.Clear();
    }
}



public class LineupPool1 : AbstractObjectPool<GameObject>
{
    public override GameObject createObject()
    {
        int i = 1;
        // Formation prefabs sit under ZHENXING; this class loads zhenxing_1.
        string strFilePath = "fight/skillAndLineup/ZHENXING/zhenxing_" + i;
        GameObject UIObject =
            UnityEngine.Object.Instantiate(Resources.Load(strFilePath, typeof (GameObject))) as GameObject;
        return UIObject;
    }

    public override GameObject resetObject(GameObject t)
    {
        // No reset step, so callers that change a formation object must restore it themselves
        // before reuse.
        return t;
    }

    public void ClearAndDestroy()
    {
        // Only queued formation copies are destroyed; ones still in use stay in the scene.
        while (queue.Count > 0)
        {
            NGUITools.Destroy(queue.Dequeue());
        }
        queue.Clear();
    }
}

public class LineupPool2 : AbstractObjectPool<GameObject>
{
    public override GameObject createObject()
    {
        int i = 2;
        // Loads zhenxing_2.
        string strFilePath = "fight/skillAndLineup/ZHENXING/zhenxing_" + i;
        GameObject UIObject =
            UnityEngine.Object.Instantiate(Resources.Load(strFilePath, typeof (GameObject))) as GameObject;
        return UIObject;
    }

    public override GameObject resetObject(GameObject t)
    {
        return t;
    }

    public void ClearAndDestroy()
    {
        while (queue.Count > 0)
        {
            NGUITools.Destroy(queue.Dequeue());
        }
        queue.Clear();
    }
}

public class LineupPool3 : AbstractObjectPool<GameObject>
{
    public override GameObject createObject()
    {
        int i = 3;
        // Loads zhenxing_3.
        string strFilePath = "fight/skillAndLineup/ZHENXING/zhenxing_" + i;
        GameObject UIObject =
            UnityEngine.Object.Instantiate(Resources.Load(strFilePath, typeof (GameObject))) as GameObject;
        return UIObject;
    }

    public override GameObject resetObject(GameObject t)
    {
        return t;
    }

    public void ClearAndDestroy()
    {
        while (queue.Count > 0)
        {
            NGUITools.Destroy(queue.Dequeue());
        }
        queue.Clear();
    }
}

public class LineupPool4 : AbstractObjectPool<GameObject>
{
    public override GameObject createObject()
    {
        int i = 4;
        // Loads zhenxing_4.
        string strFilePath = "fight/skillAndLineup/ZHENXING/zhenxing_" + i;
        GameObject UIObject =
            UnityEngine.Object.Instantiate(Resources.Load(strFilePath, typeof (GameObject))) as GameObject;
        return UIObject;
    }

    public override GameObject resetObject(GameObject t)
    {
        return t;
    }

    public void ClearAndDestroy()
    {
        while (queue.Count > 0)
        {
            NGUITools.Destroy(queue.Dequeue());
        }
        queue.Clear();
    }
}

public class LineupPool5 : AbstractObjectPool<GameObject>
{
    public override GameObject createObject()
    {
        int i = 5;
        // Loads zhenxing_5.
        string strFilePath = "fight/skillAndLineup/ZHENXING/zhenxing_" + i;
        GameObject UIObject =
            UnityEngine.Object.Instantiate(Resources.Load(strFilePath, typeof (GameObject))) as GameObject;
        return UIObject;
    }

    public override GameObject resetObject(GameObject t)
    {
        return t;
    }

    public void ClearAndDestroy()
    {
        while (queue.Count > 0)
        {
            NGUITools.Destroy(queue.Dequeue());
        }
        queue.Clear();
    }
}

public class LineupPool6 : AbstractObjectPool<GameObject>
{
    public override GameObject createObject()
    {
        int i = 6;
        // Loads zhenxing_6.
        string strFilePath = "fight/skillAndLineup/ZHENXING/zhenxing_" + i;
        GameObject UIObject =
            UnityEngine.Object.Instantiate(Resources.Load(strFilePath, typeof (GameObject))) as GameObject;
        return UIObject;
    }

    public override GameObject resetObject(GameObject t)
    {
        return t;
    }

    public void ClearAndDestroy()
    {
        while (queue.Count > 0)
        {
            NGUITools.Destroy(queue.Dequeue());
        }
        queue.Clear();
    }
}

public class LineupPool7 : AbstractObjectPool<GameObject>
{
    public override GameObject createObject()
    {
        int i = 7;
        // Loads zhenxing_7.
        string strFilePath = "fight/skillAndLineup/ZHENXING/zhenxing_" + i;
        GameObject UIObject =
            UnityEngine.Object.Instantiate(Resources.Load(strFilePath, typeof (GameObject))) as GameObject;
        return UIObject;
    }

    public override GameObject resetObject(GameObject t)
    {
        return t;
    }

    public void ClearAndDestroy()
    {
        while (queue.Count > 0)
        {
            NGUITools.Destroy(queue.Dequeue());
        }
        queue.Clear();
    }
}

public class LineupPool8 : AbstractObjectPool<GameObject>
{
    public override GameObject createObject()
    {
        int i = 8;
        // Loads zhenxing_8.
        string strFilePath = "fight/skillAndLineup/ZHENXING/zhenxing_" + i;
        GameObject UIObject =
            UnityEngine.Object.Instantiate(Resources.Load(strFilePath, typeof (GameObject))) as GameObject;
        return UIObject;
    }

    public override GameObject resetObject(GameObject t)
    {
        return t;
    }

    public void ClearAndDestroy()
    {
        while (queue.Count > 0)
        {
            NGUITools.Destroy(queue.Dequeue());
        }
        queue.Clear();
    }
}

public class LineupPool9 : AbstractObjectPool<GameObject>
{
    public override GameObject createObject()
    {
        int i = 9;
        // Loads zhenxing_9.
        string strFilePath = "fight/skillAndLineup/ZHENXING/zhenxing_" + i;
        GameObject UIObject =
            UnityEngine.Object.Instantiate(Resources.Load(strFilePath, typeof (GameObject))) as GameObject;
        return UIObject;
    }

    public override GameObject resetObject(GameObject t)
    {
        return t;
    }

    public void ClearAndDestroy()
    {
        while (queue.Count > 0)
        {
            NGUITools.Destroy(queue.Dequeue());
        }
        queue.Clear();
    }
}

public class LineupPool10 : AbstractObjectPool<GameObject>
{
    public override GameObject createObject()
    {
        int i = 10;
        // Loads zhenxing_10; the number is concatenated as decimal text, so no zero padding is
        // added.
        string strFilePath = "fight/skillAndLineup/ZHENXING/zhenxing_" + i;
        GameObject UIObject =
            UnityEngine.Object.Instantiate(Resources.Load(strFilePath, typeof (GameObject))) as GameObject;
        return UIObject;
    }

    public override GameObject resetObject(GameObject t)
    {
        return t;
    }

    public void ClearAndDestroy()
    {
        while (queue.Count > 0)
        {
            NGUITools.Destroy(queue.Dequeue());
        }
        queue.Clear();
    }
}

public class LineupPool11 : AbstractObjectPool<GameObject>
{
    public override GameObject createObject()
    {
        int i = 11;
        // Loads zhenxing_11.
        string strFilePath = "fight/skillAndLineup/ZHENXING/zhenxing_" + i;
        GameObject UIObject =
            UnityEngine.Object.Instantiate(Resources.Load(strFilePath, typeof (GameObject))) as GameObject;
        return UIObject;
    }

    public override GameObject resetObject(GameObject t)
    {
        return t;
    }

    public void ClearAndDestroy()
    {
        while (queue.Count > 0)
        {
            NGUITools.Destroy(queue.Dequeue());
        }
        queue.Clear();
    }
}

public class LineupPool12 : AbstractObjectPool<GameObject>
{
    public override GameObject createObject()
    {
        int i = 12;
        // Loads zhenxing_12, the highest formation number defined here.
        string strFilePath = "fight/skillAndLineup/ZHENXING/zhenxing_" + i;
        GameObject UIObject =
            UnityEngine.Object.Instantiate(Resources.Load(strFilePath, typeof (GameObject))) as GameObject;
        return UIObject;
    }

    public override GameObject resetObject(GameObject t)
    {
        // Returns the same object with its state untouched.
        return t;
    }

    public void ClearAndDestroy()
    {
        // Empties this pool by destroying each queued zhenxing_12 copy.
        while (queue.Count > 0)
        {
            NGUITools.Destroy(queue.Dequeue());
        }
        queue.Clear();
    }
}
