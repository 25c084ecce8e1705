using System.Collections.Generic;

namespace QuariLix.Collections
{
    /// <summary>
    /// CompositeNode<T>
    /// Represents an element in composite collection
    /// </summary>
    public class CompositeNode<T>
    {

        /// <summary>
        /// Accessor for stored data.
        /// </summary>
        public T Value { get; set; }

        /// <summary>
        /// Gets parent node or null if parent has not been set.
        /// </summary>
        public CompositeNode<T> ParentNode { get; private set; }

        /// <summary>
        /// List of subnode. Can be empty but never null! 
        /// </summary>
        public List<CompositeNode<T>> SubNodes { get; private set; }

        /// <summary>
        /// Creates a single node.
        /// ParentNode is null and SubNodes is empty.
        /// </summary>
        /// <param name="value">Data value for the node.</param>
        public CompositeNode(T value)
        {
            ParentNode = null;
            SubNodes = new List<CompositeNode<T>>();
            Value = value;
        }

        /// <summary>
        /// Marks a node already reached in the current walk; a second arrival while still set is
        /// reported as a cycle instead of recursing forever.
        /// </summary>
        protected bool visited = false;

        public bool HasSubNodes
        {
            get
            {
                return SubNodes.Count != 0;
            }
        }

        /// <summary>
        /// Adds subnode to current node
        /// Current node becomes a parent node for passed node.
        /// </summary>
        /// <param name="node">Child node.</param>
        public void AddSubNode(CompositeNode<T> node)
        {
            // ParentNode is overwritten without removing the node from any earlier parent's
            // SubNodes, so the node can end up listed under two parents.
            node.ParentNode = this;
            SubNodes.Add(node);
        }

        /// <summary>
        /// Adds subnode to current node.
        /// Current node becomes a parent node for passed node.
        /// </summary>
        /// <param name="value">Value th nested in subnode.</param>
        public void AddSubNode(T value)
        {
            AddSubNode(new CompositeNode<T>(value));
        }
         
        /// <summary>
        /// Returns number of subnodes in current node.
        /// </summary>
        /// <returns>Number of direct subnodes.</returns>
        public int Count()
        {
            return SubNodes.Count;
        }


        public void AcceptVisit(ICompositeVisitor<CompositeNode<T>> visitor, uint depth = 0)
        {

                
            // A node refused by CanVisit is neither visited nor marked, and its whole subtree is
            // skipped.
            if (visitor.CanVisit(this, ParentNode, depth))
            {
                if (!visited)
                {
                    visitor.Visit(this, ParentNode, depth);
                    // Set after Visit but before recursing, so a path leading back to this node
                    // stops here.
                    visited = true;


                    foreach (var node in SubNodes)
                        node.AcceptVisit(visitor,depth+1);
                }
                else
                {
                    // cycle detected
                    visitor.IsCycleDetected = true;
                }
            }

            // Only the outermost call, at depth zero, clears the flags so the next walk starts
            // fresh; calling with a nonzero starting depth leaves them set.
            if (depth == 0)
                Reset();


        }



        /// <summary>
        /// Clears only through children that were marked, so skipped subtrees are not walked; a
        /// node already cleared stops the descent, which keeps a cycle from recursing.
        /// </summary>
        protected void Reset()
        {
            visited = false;

            foreach (var node in SubNodes)
                if (node.visited)
                    node.Reset();
        }


    }


}
