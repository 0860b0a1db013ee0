/*
 * Graph a path planner searches: node count, neighbours written into a caller's array, blocked
 * nodes, and heuristic and step costs.
 */
namespace SimpleAI.Navigation
{
    public interface IPlanningWorld
    {
        int GetNeighbors(int index, ref int[] neighbors);

        int GetNumNodes();

        float GetHCost(int startNodeIndex, int destNodeIndex);

        float GetGCost(int startNodeIndex, int destNodeIndex);

        bool IsNodeBlocked(int index);
    }
}
