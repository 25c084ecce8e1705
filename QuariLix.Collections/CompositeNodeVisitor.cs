/*
 * Adapts two delegates to ICompositeVisitor so a traversal can be written as lambdas.
 * CompositeNode.AcceptVisit asks CanVisit before each node and calls Visit only for accepted nodes
 * not yet visited in the current walk. It sets IsCycleDetected when an accepted node turns up
 * again.
 */
using System;

namespace QuariLix.Collections
{
    public class CompositeNodeVisitor<T> : ICompositeVisitor<CompositeNode<T>>
    {
        private Action<CompositeNode<T>, CompositeNode<T>, uint> visit;
        private Func<CompositeNode<T>, CompositeNode<T>, uint, bool> canVisit;
            

        public bool IsCycleDetected
        {
            get;
            set;
        }

        public CompositeNodeVisitor(Action<CompositeNode<T>, CompositeNode<T>, uint> visit, Func<CompositeNode<T>, CompositeNode<T>, uint, bool> canVisit = null)
        {
            if (visit == null)
                throw new ArgumentNullException("visit");
            this.visit = visit;
            this.canVisit = canVisit;
        }

        public bool  CanVisit(CompositeNode<T> node, CompositeNode<T> parentNode, uint depth)
        {
            // A false result skips both the node and its whole subtree.
            if (canVisit == null)
                return true;

            return canVisit(node, parentNode, depth);
        }

        public void Visit(CompositeNode<T> node, CompositeNode<T> parentNode, uint depth)
        {
            visit(node, parentNode, depth);
        }
    }
}
