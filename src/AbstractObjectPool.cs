using System.Collections.Generic;

/// <summary>
/// Keeps objects for reuse: borrowObject hands out a waiting one, or a new one from createObject;
/// returnObject passes it through resetObject and queues it for the next borrower.
/// </summary>
public abstract class AbstractObjectPool<T> {
    protected Queue<T> queue = new Queue<T> ();

    public abstract T createObject ();

    public abstract T resetObject (T t);

    public T borrowObject () {
        lock (queue) {
            if (queue.Count > 0) {
                return queue.Dequeue ();
            }
        }
        return createObject ();
    }

    public void returnObject (T t) {
        T reset = resetObject (t);
        lock (queue) {
            queue.Enqueue (reset);
        }
    }
}
