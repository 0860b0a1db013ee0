namespace SimpleAI.Planning
{
    /// <summary>
    /// One step of a planned path, as IPathRequestQuery.GetSolutionPath hands them out.
    /// </summary>
    public class Node
    {
    }
}
