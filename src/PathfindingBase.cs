using System.Collections.Generic;

// Base of the pathfinders: edges map each node to its neighbours and the cost of entering them.
public abstract class IPathfinding
{
	public abstract List<T> FindPath<T>(Dictionary<T, Dictionary<T, int>> edges, T originNode, T destinationNode) where T : IGraphNode;

	protected List<T> GetNeigbours<T>(Dictionary<T, Dictionary<T, int>> edges, T node) where T : IGraphNode
	{
		if (!edges.ContainsKey(node)) {
			return new List<T>();
		}
		return new List<T>(edges[node].Keys);
	}
}
