/*
 * Unit tests for a generic tree of value-holding nodes: building it, walking it with a visitor
 * that reports each node's parent and depth, skipping refused subtrees, stopping at cycles, and a
 * wrapper that counts, lists and enumerates the nodes. Tree() gives each test a fresh four-node
 * tree, and Walk() turns a visit into strings so that order, parents and depths can be compared
 * directly. The last test runs a separate demo program and checks its console output.
 */
using QuariLix.Collections;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Xunit;

public class CompositeTests
{
    // a -> [b -> [d], c]
    static CompositeNode<string> Tree()
    {
        var a = new CompositeNode<string>("a");
        var b = new CompositeNode<string>("b");
        a.AddSubNode(b);
        // AddSubNode takes either an existing node or a bare value; both end up as child nodes.
        a.AddSubNode("c");
        b.AddSubNode("d");
        return a;
    }

    static List<string> Walk(CompositeNode<string> root, Func<CompositeNode<string>, CompositeNode<string>, uint, bool> canVisit = null)
    {
        var seen = new List<string>();
        // Each visited node is recorded as "value:parent:depth", with "-" for the root's missing
        // parent, so "d:b:2" means d was reached under b at depth 2.
        root.AcceptVisit(new CompositeNodeVisitor<string>((n, p, d) => seen.Add(n.Value + ":" + (p == null ? "-" : p.Value) + ":" + d), canVisit));
        return seen;
    }

    [Fact]
    public void AddSubNodeBuildsTheTree()
    {
        var a = Tree();
        var b = a.SubNodes[0];
        Assert.Equal(new[] { "b", "c" }, a.SubNodes.Select(n => n.Value));
        Assert.Same(a, b.ParentNode);
        Assert.Same(a, a.SubNodes[1].ParentNode);
        Assert.Null(a.ParentNode);
        Assert.True(b.HasSubNodes);
        Assert.False(a.SubNodes[1].HasSubNodes);
        // Count() here comes from enumerating the node itself, which the test expects to yield
        // only the two direct children, not d.
        Assert.Equal(2, a.Count());
    }

    [Fact]
    public void VisitorWalksInPreOrderSkipsRefusedSubtreesAndWalksAgain()
    {
        var a = Tree();
        Assert.Equal(new[] { "a:-:0", "b:a:1", "d:b:2", "c:a:1" }, Walk(a));
        // Refusing b drops b and its whole subtree, so d never appears either.
        Assert.Equal(new[] { "a:-:0", "c:a:1" }, Walk(a, (n, p, d) => n.Value != "b"));
        // A fresh walk still finds all four nodes, so the earlier refusal did not change the tree.
        Assert.Equal(4, Walk(a).Count);
        Assert.Throws<ArgumentNullException>(() => new CompositeNodeVisitor<string>(null));
    }

    [Fact]
    public void VisitorStopsAtACycleAndReportsIt()
    {
        var a = Tree();
        var b = a.SubNodes[0];
        // Making b a child of d forms the cycle b, d, b.
        b.SubNodes[0].AddSubNode(b);
        var visitor = new CompositeNodeVisitor<string>((n, p, d) => { });
        a.AcceptVisit(visitor);
        Assert.True(visitor.IsCycleDetected);
        // Even with the cycle, each node is reported once, in the same pre-order as before.
        Assert.Equal(new[] { "a", "b", "d", "c" }, Walk(a).Select(s => s.Substring(0, 1)));
    }

    [Fact]
    public void CompositeCountsListsAndEnumeratesEveryNodeOnce()
    {
        var a = Tree();
        // This cycle leads back to the root itself.
        a.SubNodes[0].SubNodes[0].AddSubNode(a);
        var composite = new Composite<string>(a);
        Assert.Equal(4, composite.Count());
        Assert.Equal(new[] { "a", "b", "d", "c" }, composite.ToList().Select(n => n.Value));
        Assert.Equal(new[] { "a", "b", "d", "c" }, composite.ToValueList());
        var values = new List<string>();
        foreach (var value in composite)
            values.Add(value);
        Assert.Equal(new[] { "a", "b", "d", "c" }, values);
        Assert.Equal(composite.ToList(), ((IEnumerable<CompositeNode<string>>)composite).ToList());

        // SetRootNodeValue changes the existing root's value in place rather than replacing the
        // node.
        composite.SetRootNodeValue("x");
        Assert.Same(a, composite.RootNode);
        Assert.Equal("x", a.Value);
        composite.SetRootNode(new CompositeNode<string>("y"));
        Assert.Equal(new[] { "y" }, composite.ToValueList());

        // Starting with a null root, SetRootNodeValue has to create a root node to hold the value.
        var created = new Composite<string>((CompositeNode<string>)null);
        created.SetRootNodeValue("z");
        Assert.Equal(new[] { "z" }, created.ToValueList());
    }

    [Fact]
    public void DemoPrintsCountsAndStaff()
    {
        var output = new StringWriter();
        var console = Console.Out;
        // The console is redirected to capture the demo's output and is restored in finally, so
        // later tests still write to the real console even if the demo throws.
        Console.SetOut(output);
        try
        {
            Assembly.Load("CompositeDemo").EntryPoint.Invoke(null, new object[] { new string[0] });
        }
        finally
        {
            Console.SetOut(console);
        }
        // Blank lines are dropped before comparing, so only the two counts and the staff lines
        // matter.
        Assert.Equal(new[] { "2", "7", "Piotr Kowal (rektor)", "Anna Lis (prorektor)", "Tomasz Wrona (dziekan)",
            "Paweł Sowa (kierownik zakładu)", "Marek Dąb (adiunnkt)", "Ewa Kruk (asystent)", "Jan Bór (profesor)" },
            output.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries));
    }
}
