/*
 * Topological sort driven by a comparer: each ordered pair for which Compare returns exactly -1
 * becomes an edge saying the first item must precede the second, then a depth-first walk emits
 * each node after its prerequisites. Building the edges takes n² comparisons, and reaching a
 * visited node ends that branch, so a cycle cannot recurse forever.
 */
using System.Collections.Generic;

namespace Weltetra.WSFramework.Transaction
{
    public class PartialOrdering<T> where T : class
    {
        private IComparer<T> _comparer;

        public PartialOrdering(IComparer<T> comparer)
        {
            _comparer = comparer;
        }

        private static void Visit(Node<T> n, List<Node<T>> list)
        {
            // Marking before recursing stops cycles: a node reached again returns at once, so
            // inside a cycle the order depends on where the walk entered it.
            if (n.Visited)
            {
                return;
            }

            n.Visited = true;

            if (n.Dependencies != null)
            {
                foreach (var subN in n.Dependencies)
                {
                    Visit(subN, list);
                }
            }

            // Post-order add: prerequisites are appended before the node itself.
            list.Add(n);
        }

        private static List<Node<T>> PerformTopoSort(List<Node<T>> nodes)
        {
            List<Node<T>> list = new List<Node<T>>();

            // Walks start in input order, so nodes with no edges at all keep their relative input
            // order.
            nodes.ForEach(n =>
            {
                Visit(n, list);
            });


            return list;
        }

        public class Node<TNode>
        {
            public TNode Item { get; private set; }
            public bool Visited { get; set; }
            public List<Node<TNode>> Dependencies { get; set; }

            public Node(TNode Item)
            {
                this.Item = Item;
            }
        }

        /// <summary>
        /// Returns a new list with every source item once; the source is enumerated one time, and
        /// Visited flags live on fresh nodes, so Sort can be called repeatedly.
        /// </summary>
        public IList<T> Sort(IEnumerable<T> source)
        {
            List<T> list = new List<T>();
            List<Node<T>> nodes = new List<Node<T>>();


            foreach (var item in source)
            {
                nodes.Add(new Node<T>(item));
            }

            foreach (var n1 in nodes)
            {
                foreach (var n2 in nodes)
                {
                    // Compare(a, b) == -1 makes a a prerequisite of b; any other result, including
                    // 1, adds no edge.
                    if (n1 != n2 && _comparer.Compare(n1.Item, n2.Item) == -1)
                    {
                        if (n2.Dependencies == null) { n2.Dependencies = new List<Node<T>>(); }
                        n2.Dependencies.Add(n1);
                    }
                }
            }

            var newNodes = PerformTopoSort(nodes);

            foreach (var nn in newNodes)
            {
                list.Add(nn.Item);
            }

            return list;
        }

    }
}
