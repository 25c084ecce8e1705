namespace QuariLix.Collections
{
    /// <summary>
    /// depth parameter has been added for future use.
    /// It may allow performance optimizations.
    /// Implemening class should be able to work correctly without using depth at all.
    /// </summary>
    /// <typeparam name="N">Node class. Should be CompositeNode<T> or some other class that implements the same interface and type</typeparam>
    public interface ICompositeVisitor<N>
    {
        /// <summary>
        /// Returning false skips the node and all its descendants.
        /// </summary>
        bool CanVisit(N node, N parentNode, uint depth);
        void Visit(N node, N parentNode, uint depth);
        /// <summary>
        /// Set to true when a node is reached a second time during one walk.
        /// </summary>
        bool IsCycleDetected { get; set; }
    }
}
