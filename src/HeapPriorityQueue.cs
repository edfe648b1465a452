/*
 * Keeps a list-backed binary min-heap whose keys pack the priority into the high 32 bits and an
 * insertion counter into the low bits.
 */
using System.Collections.Generic;

public interface IPriorityQueue<T>
{
	int Count { get; }
	void Enqueue(T item, int priority);
	T Dequeue();
}

// Binary min-heap; equal priorities leave in the order they came.
public class HeapPriorityQueue<T> : IPriorityQueue<T>
{
	private readonly List<KeyValuePair<long, T>> heap = new List<KeyValuePair<long, T>>();
	private long lSeq = 0;

	public int Count { get { return heap.Count; } }

	public void Enqueue(T item, int priority)
	{
		// Priority 3 enqueued fifth gets key (3<<32)|4; negative priorities stay negative, so they
		// sort first.
		heap.Add(new KeyValuePair<long, T>(((long)priority << 32) | (lSeq++ & 0xffffffffL), item));
		int i = heap.Count - 1;
		while (i > 0) {
			int p = (i - 1) / 2;
			if (heap[p].Key <= heap[i].Key) break;
			Swap(i, p);
			i = p;
		}
	}

	public T Dequeue()
	{
		// An empty queue throws here; otherwise the last entry replaces the root and sinks toward
		// its smaller child.
		T top = heap[0].Value;
		heap[0] = heap[heap.Count - 1];
		heap.RemoveAt(heap.Count - 1);
		int i = 0;
		while (true) {
			int l = i * 2 + 1, r = l + 1, m = i;
			if (l < heap.Count && heap[l].Key < heap[m].Key) m = l;
			if (r < heap.Count && heap[r].Key < heap[m].Key) m = r;
			if (m == i) break;
			Swap(i, m);
			i = m;
		}
		return top;
	}

	private void Swap(int a, int b)
	{
		var t = heap[a];
		heap[a] = heap[b];
		heap[b] = t;
	}
}
