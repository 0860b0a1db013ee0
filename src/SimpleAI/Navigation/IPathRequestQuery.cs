/*
 * Pathfinding request: gives its solution as planner nodes or as world positions on a terrain,
 * gives its start, goal and agent, and reports whether it completed, succeeded or failed.
 */
using System.Collections.Generic;
using UnityEngine;

namespace SimpleAI.Navigation
{
    public interface IPathRequestQuery
    {
        LinkedList<SimpleAI.Planning.Node> GetSolutionPath();

        Vector3[] GetSolutionPath(IPathTerrain world);

        Vector3 GetStartPos();

        Vector3 GetGoalPos();

        IPathAgent GetPathAgent();

        bool HasCompleted();

        bool HasSuccessfullyCompleted();

        bool HasFailed();
    }
}
