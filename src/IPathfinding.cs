/*
 * A* search over an edge dictionary of neighbour costs, returning a path from the destination back
 * toward the origin. Search state lives in static fields of AStarPath<T>, shared per node type, so
 * each call overwrites the previous call's results.
 */
using System.Collections.Generic;

internal class AStarPathfinding : IPathfinding {
	public override List<T> FindPath<T>(Dictionary<T, Dictionary<T, int>> edges, T originNode, T destinationNode) {
		IPriorityQueue<T> frontier = new HeapPriorityQueue<T>();
		frontier.Enqueue(originNode, 0);
		AStarPath<T>.cameFrom = new Dictionary<T, T>();
		AStarPath<T>.cameFrom.Add(originNode, default(T));
		AStarPath<T>.costSoFar = new Dictionary<T, int>();
		AStarPath<T>.costSoFar.Add(originNode, 0);
		while (frontier.Count != 0) {
			var current = frontier.Dequeue();
			if (current.Equals(destinationNode)) {
				break;
			}
			var neighbours = GetNeigbours(edges, current);
			foreach (var next in neighbours) {
				var newCost = AStarPath<T>.costSoFar[current] + edges[current][next];
				if (!AStarPath<T>.costSoFar.ContainsKey(next) || newCost < AStarPath<T>.costSoFar[next]) {
					AStarPath<T>.costSoFar[next] = newCost;
					AStarPath<T>.cameFrom[next] = current;
					// Priority adds the GetDistance estimate to the cost so far.
					var priority = newCost + Heuristic(destinationNode, next);
					frontier.Enqueue(next, priority);
				}
			}
		}
		AStarPath<T>.path = new List<T>();
		// An unreachable destination yields an empty list.
		if (!AStarPath<T>.cameFrom.ContainsKey(destinationNode)) {
			return AStarPath<T>.path;
		}
		AStarPath<T>.path.Add(destinationNode);
		var tmp = destinationNode;
		// Walks cameFrom backwards and stops before the origin: for origin A, A→B→C gives [C, B],
		// and an origin equal to the destination gives just [destination].
		while (!tmp.Equals(originNode) && !AStarPath<T>.cameFrom[tmp].Equals(originNode)) {
			var next = AStarPath<T>.cameFrom[tmp];
			AStarPath<T>.path.Add(next);
			tmp = next;
		}
		return AStarPath<T>.path;
	}
	int Heuristic<T>(T a, T b) where T : IGraphNode {
		return a.GetDistance(b);
	}
}
internal class AStarPath<T> where T : IGraphNode {
	public static Dictionary<T, T> cameFrom = null;
	public static Dictionary<T, int> costSoFar;
	public static List<T> path;
}
