/*
 * Wraps a root CompositeNode and answers counting, flattening and enumeration by walking the tree
 * with a CompositeNodeVisitor through RootNode.AcceptVisit. That walk is depth-first and visits
 * each node before its subnodes. Each call starts a fresh walk, and the walk clears the visited
 * flags when it finishes. Count and ToList need RootNode to be set.
 */
using System.Collections.Generic;
using System.Linq;

namespace QuariLix.Collections
{
    /// <summary>
    /// Composite<T>
    /// Collection that holds nodes in tree structure instead od line/list structure.
    /// </summary>
    public  class Composite<T> : IEnumerable<T>, IEnumerable<CompositeNode<T>>
    {
        /// <summary>
        /// First element of the collection and root for entier tree structure.
        /// </summary>
        public CompositeNode<T> RootNode { get; private set; }


        public void SetRootNode(CompositeNode<T> rootNode)
        {
            RootNode = rootNode;
        }

        public void SetRootNodeValue(T value)
        {
            // A root is created only when none exists; an existing root keeps its subnodes and
            // only has its value replaced.
            if (RootNode == null)
                RootNode = new CompositeNode<T>(value);

            RootNode.Value = value;
        }

        public Composite(CompositeNode<T> rootNode)
        {
            SetRootNode(rootNode);
        }

        public Composite(T rootNodeValue)
        {
            SetRootNodeValue(rootNodeValue);
        }


        public int Count()
        {
            int counter = 0;
            // With no filter every reachable node is accepted, and a node met a second time is not
            // counted again.
            CompositeNodeVisitor<T> visitor = new CompositeNodeVisitor<T>((node, parentNode, depth) =>
                {
                    counter++;
                }, null);
            RootNode.AcceptVisit(visitor);

            return counter;

        }

        public List<CompositeNode<T>> ToList()
        {
            List<CompositeNode<T>> nodeList = new List<CompositeNode<T>>();
            CompositeNodeVisitor<T> visitor = new CompositeNodeVisitor<T>((node, parentNode, depth) =>
                {
                    nodeList.Add(node);
                }, null);
            RootNode.AcceptVisit(visitor);

            return nodeList;
        }

        public List<T> ToValueList()
        {
            // Values keep the walk order, so root A with subnodes B then C gives A, B, C.
            return ToList().Select(node => node.Value).ToList();
        }


        public IEnumerator<T> GetEnumerator()
        {
            // Enumerators run over a list built at this call, so tree changes made later are not
            // seen.
            return ToValueList().GetEnumerator();
        }

        IEnumerator<CompositeNode<T>> IEnumerable<CompositeNode<T>>.GetEnumerator()
        {
            return ToList().GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
