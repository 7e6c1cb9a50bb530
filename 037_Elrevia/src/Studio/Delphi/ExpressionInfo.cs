/*
 * Gathers the argument nodes that follow a reference node, then renders them as source-style text
 * along with the span they cover. VisitNode is used as a Node.Visitor callback, and each node that
 * starts after the reference ends is kept if it is a literal or an unresolved name with a symbol.
 * Comma nodes are descended, so comma-separated lists are flattened in visit order. The parameters
 * property turns the kept nodes into strings, and firstParamStart and lastParamEnd give their
 * span.
 */
namespace Elrevia.Studio.Delphi
{
    using Elrevia.Delphi;
    using System;
    using System.Collections;
    using System.Globalization;

    internal class ExpressionInfo
    {
        private Node reference;
        private ArrayList paramList;

        public ExpressionInfo(Node reference)
        {
            this.reference = reference;
            this.paramList = new ArrayList();
        }

        public void VisitNode(Node n)
        {
            // Nodes that start at or before the reference's end are ignored, so the reference
            // itself and anything ahead of it never become parameters.
            if (n.startLoc > this.reference.endLoc)
            {
                // An Unresolved node without a symbol is dropped, and other node kinds are neither
                // kept nor descended.
                if (((n is Unresolved) && (n.symbol != null)) || (n is Literal))
                {
                    this.paramList.Add(n);
                }
                else if (n is CommaNode)
                {
                    n.VisitChildren(new Node.Visitor(this.VisitNode));
                }
            }
        }

        public string[] parameters
        {
            get
            {
                string[] result = new string[this.paramList.Count];
                for (int n = 0; n < this.paramList.Count; n++)
                {
                    Node node = (Node) this.paramList[n];
                    if (this.paramList[n] is Unresolved)
                    {
                        result[n] = ((Unresolved) this.paramList[n]).name;
                    }
                    else if (this.paramList[n] is Literal)
                    {
                        string val = "";
                        if (((Literal) this.paramList[n]).value != null)
                        {
                            val = Convert.ToString(((Literal) this.paramList[n]).value, CultureInfo.InvariantCulture);
                        }
                        else
                        {
                            // A literal whose value is null is emitted as nil.
                            result[n] = "nil";
                            continue;
                        }
                        try
                        {
                            // A string or char is quoted; anything else is parsed only as a numeric
                            // test with the invariant culture: "3.5" stays bare, text that throws
                            // gets single quotes.
                            if (((Literal) this.paramList[n]).value is string || ((Literal) this.paramList[n]).value is char)
                            {
                                // Embedded single quotes are doubled, so a value it's becomes
                                // 'it''s'.
                                result[n] = "'" + val.Replace("'", "''") + "'";
                                continue;
                            }
                            Convert.ToDecimal(val, NumberFormatInfo.InvariantInfo);
                            result[n] = val;
                        }
                        catch (Exception)
                        {
                            result[n] = "'" + val.Replace("'", "''") + "'";
                        }
                    }
                    else
                    {
                        // Leaves a null entry so positions still line up with the collected nodes.
                        result[n] = null;
                    }
                }
                return result;
            }
        }

        public int firstParamStart
        {
            get
            {
                // With nothing collected, both span properties return the reference's end, so the
                // span is empty at that point.
                if (this.paramList.Count > 0)
                {
                    return (this.paramList[0] as Node).startLoc;
                }
                return this.reference.endLoc;
            }
        }

        public int lastParamEnd
        {
            get
            {
                if (this.paramList.Count > 0)
                {
                    return (this.paramList[this.paramList.Count - 1] as Node).endLoc;
                }
                return this.reference.endLoc;
            }
        }
    }
}
