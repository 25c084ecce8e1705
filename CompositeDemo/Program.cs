/*
 * Builds a small staff hierarchy of Pracownik records with the QuariLix composite types. It then
 * prints one count from the root node and one from a Composite wrapping that node, and lists each
 * enumerated item's Value. Both counts use the System.Linq Count extension over these enumerables.
 */
using QuariLix.Collections;
using System;
using System.Linq;

namespace CompositeDemo
{
    class Program
    {
        /// <summary>
        /// The interface exposes only getters, while Pracownik adds setters so that the object
        /// initializers in Main can fill both properties.
        /// </summary>
        interface IPracownik
        {
            string Personalia { get; }

            string Stanowisko { get; }
        }

        class Pracownik : IPracownik
        {
            public string Personalia { get; set; }

            public string Stanowisko { get; set; }

            public override string ToString()
            {
                // Gives the name followed by the position in parentheses, for example Piotr Kowal
                // (rektor).
                return Personalia + " (" + Stanowisko + ")";
            }
        }

        static void Main(string[] args)
        {
            var p1 = new Pracownik { Stanowisko = "rektor", Personalia = "Piotr Kowal" };
            var p2 = new Pracownik { Stanowisko = "prorektor", Personalia = "Anna Lis" };
            var p3 = new Pracownik { Stanowisko = "dziekan", Personalia = "Tomasz Wrona" };
            var p4 = new Pracownik { Stanowisko = "kierownik zakładu", Personalia = "Paweł Sowa" };
            var p5 = new Pracownik { Stanowisko = "adiunnkt", Personalia = "Marek Dąb" };
            var p6 = new Pracownik { Stanowisko = "asystent", Personalia = "Ewa Kruk" };
            var p7 = new Pracownik { Stanowisko = "profesor", Personalia = "Jan Bór" };

            // n1 is the root. Plain employees are added directly as sub-nodes, while n3 and n4 are
            // wrapped in nodes so that they can hold subordinates of their own.
            var n1 = new CompositeNode<Pracownik>(p1);
            n1.AddSubNode(p2);
            var n3 = new CompositeNode<Pracownik>(p3);
            n1.AddSubNode(n3);
            var n4 = new CompositeNode<Pracownik>(p4);
            n3.AddSubNode(n4);
            n4.AddSubNode(p5);
            n4.AddSubNode(p6);
            n4.AddSubNode(p7);
            n4.AddSubNode(n3);

            // The printed number depends on how CompositeNode enumerates itself and its sub-nodes.
            Console.WriteLine(n1.Count());

            var composite = new Composite<Pracownik>(n1);
            Console.WriteLine(composite.Count());

            // ToList runs the composite's enumeration once and stores the result, so the loop
            // below reads from that list.
            var tree = composite.ToList();

            foreach (var item in tree)
                Console.WriteLine(item.Value.ToString());
        }
    }
}
