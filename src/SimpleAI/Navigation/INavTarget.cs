/*
 * Anything that can report a world position to navigate toward.
 */
using UnityEngine;

namespace SimpleAI.Navigation
{
    public interface INavTarget
    {
        Vector3 GetNavTargetPosition();
    }
}
