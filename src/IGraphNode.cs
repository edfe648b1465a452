// A node of the graph that the pathfinder searches; the distance is its heuristic.
public interface IGraphNode
{
	int GetDistance(IGraphNode other);
}
