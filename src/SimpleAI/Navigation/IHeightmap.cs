/*
 * Terrain height lookup for a given world position.
 */
using UnityEngine;

namespace SimpleAI.Navigation
{
    public interface IHeightmap
    {
        float SampleHeight(Vector3 position);
    }
}
