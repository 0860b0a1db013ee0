/*
 * Path agent that gives its foot position and is told whether its path request succeeded or
 * failed.
 */
using UnityEngine;

namespace SimpleAI.Navigation
{
    public interface IPathAgent
    {
        Vector3 GetPathAgentFootPos();

        void OnPathAgentRequestSucceeded(IPathRequestQuery request);

        void OnPathAgentRequestFailed();
    }
}
