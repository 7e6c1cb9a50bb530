// Stand-in for the Kent OCL 2.0 library's parser (uk.ac.kent.cs.ocl20.syntax.parser) and its
// syntax tree (syntax.ast): reads "context" declarations with their constraints, and OCL
// expressions, reporting each error at its token.
using System.Collections.Generic;
using System.Text;
using java_cup.runtime;
using uk.ac.kent.cs.ocl20.logging;
using uk.ac.kent.cs.ocl20.syntax.ast.contexts;

namespace uk.ac.kent.cs.ocl20.syntax.ast.contexts
{
    /// <summary>
    /// One node of an expression as written: Kind says what it is ("literal", "name", "self",
    /// "property" a.b, "call" a.b(..), "arrow" a->b(..), "iterator" a->b(x | ..), "binary",
    /// "unary", "if", "let", "collection", "range"); Location is its token.
    /// </summary>
    public class OclExpressionAS
    {
        public string Kind;
        public string Name;
        public object Value;
        public Symbol Location;
        public OclExpressionAS Source;
        public List<OclExpressionAS> Arguments = new List<OclExpressionAS>();
        public List<string> Variables = new List<string>();
        public string TypeName;
    }

    public class ConstraintAS
    {
        public string Kind;
        public string Name;
        public OclExpressionAS Body;
    }

    /// <summary>context A::B [:: feature] followed by its constraints.</summary>
    public class ContextDeclarationAS
    {
        public List<string> PathName = new List<string>();
        public Symbol Location;
        public List<ConstraintAS> Constraints = new List<ConstraintAS>();
    }

    public class PackageDeclarationAS
    {
        public List<string> PathName = new List<string>();
        public List<ContextDeclarationAS> Contexts = new List<ContextDeclarationAS>();
    }
}

namespace uk.ac.kent.cs.ocl20.syntax.parser
{
    public interface OclParser
    {
        PackageDeclarationAS parse(java.io.Reader input, OclLog log);
    }

    public class OclParserImpl : OclParser
    {
        const int EOF = 0, NAME = 1, INT = 2, REAL = 3, STRING = 4, OP = 5;

        static readonly HashSet<string> Kinds = new HashSet<string> { "inv", "pre", "post", "body", "init", "derive", "def" };
        /// <summary>
        /// Only these names get bound variables. OCL 2.0 also writes collectNested, sortedBy and
        /// iterate with bound variables, but here they go through Arguments as plain arrow calls.
        /// So x-&gt;sortedBy(e | e.a) fails at '|' with "')' expected", and iterate(i; acc : T = v
        /// | ...) fails at ';'.
        /// </summary>
        static readonly HashSet<string> Iterators = new HashSet<string> { "forAll", "exists", "select", "reject", "collect", "any", "one", "isUnique" };
        static readonly HashSet<string> Collections = new HashSet<string> { "Set", "Bag", "Sequence", "OrderedSet" };

        private List<Symbol> tokens;
        private int pos;
        private OclLog log;

        private class ParseError : System.Exception
        {
        }

        public virtual PackageDeclarationAS parse(java.io.Reader input, OclLog log)
        {
            this.log = log;
            StringBuilder text = new StringBuilder();
            for (int c = input.read(); c != -1; c = input.read())
                text.Append((char)c);
            try
            {
                tokens = Scan(text.ToString());
                pos = 0;
                return Package();
            }
            catch (ParseError)
            {
                return null;
            }
        }

        private List<Symbol> Scan(string s)
        {
            List<Symbol> r = new List<Symbol>();
            int row = 0, col = 0, i = 0;
            while (i < s.Length)
            {
                char c = s[i];
                if (c == '\n') { row++; col = 0; i++; continue; }
                if (char.IsWhiteSpace(c)) { col++; i++; continue; }
                if (c == '-' && i + 1 < s.Length && s[i + 1] == '-')
                {
                    while (i < s.Length && s[i] != '\n') i++;
                    continue;
                }
                int start = i;
                int kind;
                object value;
                if (char.IsLetter(c) || c == '_')
                {
                    while (i < s.Length && (char.IsLetterOrDigit(s[i]) || s[i] == '_')) i++;
                    kind = NAME;
                    value = s.Substring(start, i - start);
                }
                else if (char.IsDigit(c))
                {
                    while (i < s.Length && char.IsDigit(s[i])) i++;
                    if (i + 1 < s.Length && s[i] == '.' && char.IsDigit(s[i + 1]))
                    {
                        i++;
                        while (i < s.Length && char.IsDigit(s[i])) i++;
                        kind = REAL;
                        value = double.Parse(s.Substring(start, i - start), System.Globalization.CultureInfo.InvariantCulture);
                    }
                    else
                    {
                        kind = INT;
                        value = int.Parse(s.Substring(start, i - start));
                    }
                }
                else if (c == '\'')
                {
                    i++;
                    while (i < s.Length && s[i] != '\'' && s[i] != '\n') i++;
                    if (i >= s.Length || s[i] != '\'')
                        Fail("String literal not closed", new Symbol(STRING, row, col, null));
                    i++;
                    kind = STRING;
                    value = s.Substring(start + 1, i - start - 2);
                }
                else
                {
                    // '@' and '^' become tokens, but no rule of this parser reads them. In an OCL
                    // 2.0 postcondition, x@pre ends the constraint at '@', and the parse then
                    // fails there expecting 'context', or 'endpackage' inside a package.
                    string two = i + 1 < s.Length ? s.Substring(i, 2) : "";
                    if (two == "->" || two == "<>" || two == "<=" || two == ">=" || two == "::" || two == "..")
                        i += 2;
                    else if ("()[]{}.,:;|=<>+-*/@^".IndexOf(c) >= 0)
                        i++;
                    else
                        Fail("Unexpected character '" + c + "'", new Symbol(OP, row, col, c.ToString()));
                    kind = OP;
                    value = s.Substring(start, i - start);
                }
                r.Add(new Symbol(kind, row, col, value));
                col += i - start;
            }
            r.Add(new Symbol(EOF, row, col, null));
            return r;
        }

        private void Fail(string message, Symbol at)
        {
            log.reportError(message, at, End(at));
            throw new ParseError();
        }

        /// <summary>Where a token ends (at least one column on), as the end of an error's span.</summary>
        public static Symbol End(Symbol at)
        {
            int length = at.value == null ? 1 : System.Math.Max(1, (at.sym == STRING ? ((string)at.value).Length + 2 : at.value.ToString().Length));
            return new Symbol(at.sym, at.left, at.right + length, at.value);
        }

        private Symbol Peek { get { return tokens[pos]; } }

        private bool Is(string text) { return Peek.sym != STRING && Equals(Peek.value, text); }

        private Symbol Next() { return tokens[pos++]; }

        private Symbol Expect(string text)
        {
            if (!Is(text))
                Fail("'" + text + "' expected", Peek);
            return Next();
        }

        private string Name()
        {
            if (Peek.sym != NAME)
                Fail("Name expected", Peek);
            return (string)Next().value;
        }

        private PackageDeclarationAS Package()
        {
            PackageDeclarationAS p = new PackageDeclarationAS();
            bool inPackage = Is("package");
            if (inPackage)
            {
                Next();
                p.PathName = PathName();
            }
            if (!Is("context"))
                Fail("'context' expected", Peek);
            while (Is("context"))
                p.Contexts.Add(Context());
            if (inPackage)
                Expect("endpackage");
            if (Peek.sym != EOF)
                Fail("'context' expected", Peek);
            return p;
        }

        private List<string> PathName()
        {
            List<string> r = new List<string> { Name() };
            while (Is("::"))
            {
                Next();
                r.Add(Name());
            }
            return r;
        }

        private ContextDeclarationAS Context()
        {
            ContextDeclarationAS c = new ContextDeclarationAS();
            Next();
            c.Location = Peek;
            // PathName stops at '(' or ':'. So an OCL 2.0 operation context such as context A::f(n
            // : Integer) : Boolean fails at '(' with the constraint-expected error. A context that
            // declares its self variable, as in context x : A, fails at ':' the same way.
            c.PathName = PathName();
            if (!Kinds.Contains(Peek.value as string ?? ""))
                Fail("A constraint (inv, pre, post, body, init, derive, def) expected", Peek);
            while (Peek.sym == NAME && Kinds.Contains((string)Peek.value))
            {
                ConstraintAS k = new ConstraintAS { Kind = (string)Next().value };
                if (Peek.sym == NAME)
                    k.Name = Name();
                // A constraint here is an optional name, one ':' and an expression. So OCL 2.0's
                // def: size : Integer = 3 takes size as the whole body and fails at the second ':'
                // expecting 'context'.
                Expect(":");
                k.Body = Expression();
                c.Constraints.Add(k);
            }
            return c;
        }

        // expression := implies; each level binds tighter than the one before it.
        private static readonly string[][] Levels =
        {
            new[] { "implies" }, new[] { "or", "xor" }, new[] { "and" },
            new[] { "=", "<>" }, new[] { "<", ">", "<=", ">=" }, new[] { "+", "-" }, new[] { "*", "/", "div", "mod" },
        };

        private OclExpressionAS Expression() { return Binary(0); }

        private OclExpressionAS Binary(int level)
        {
            if (level == Levels.Length)
                return Unary();
            OclExpressionAS left = Binary(level + 1);
            while (Peek.sym != STRING && System.Array.IndexOf(Levels[level], Peek.value as string) >= 0)
            {
                Symbol op = Next();
                OclExpressionAS right = Binary(level + 1);
                OclExpressionAS b = new OclExpressionAS { Kind = "binary", Name = (string)op.value, Location = op, Source = left };
                b.Arguments.Add(right);
                left = b;
            }
            return left;
        }

        private OclExpressionAS Unary()
        {
            if (Is("not") || Is("-"))
            {
                Symbol op = Next();
                return new OclExpressionAS { Kind = "unary", Name = (string)op.value, Location = op, Source = Unary() };
            }
            return Postfix(Primary());
        }

        private OclExpressionAS Postfix(OclExpressionAS e)
        {
            while (Is(".") || Is("->"))
            {
                bool arrow = (string)Next().value == "->";
                Symbol at = Peek;
                string name = Name();
                OclExpressionAS call = new OclExpressionAS { Name = name, Location = at, Source = e, Kind = arrow ? "arrow" : "property" };
                if (Is("("))
                {
                    Next();
                    if (arrow && Iterators.Contains(name))
                    {
                        call.Kind = "iterator";
                        if (Peek.sym == NAME && (tokens[pos + 1].value as string == "|" || tokens[pos + 1].value as string == ","))
                        {
                            call.Variables.Add(Name());
                            while (Is(","))
                            {
                                Next();
                                call.Variables.Add(Name());
                            }
                            Expect("|");
                        }
                        call.Arguments.Add(Expression());
                    }
                    else
                    {
                        if (!arrow)
                            call.Kind = "call";
                        Arguments(call, ")");
                    }
                    Expect(")");
                }
                else if (arrow)
                    Fail("'(' expected", Peek);
                e = call;
            }
            return e;
        }

        private void Arguments(OclExpressionAS call, string end)
        {
            if (Is(end))
                return;
            call.Arguments.Add(Expression());
            while (Is(","))
            {
                Next();
                call.Arguments.Add(Expression());
            }
        }

        private OclExpressionAS Primary()
        {
            Symbol t = Peek;
            if (t.sym == INT || t.sym == REAL || t.sym == STRING)
                return new OclExpressionAS { Kind = "literal", Value = Next().value, Location = t };
            if (Is("true") || Is("false"))
                return new OclExpressionAS { Kind = "literal", Value = (string)Next().value == "true", Location = t };
            if (Is("("))
            {
                Next();
                OclExpressionAS e = Expression();
                Expect(")");
                return e;
            }
            if (Is("if"))
            {
                Next();
                OclExpressionAS e = new OclExpressionAS { Kind = "if", Location = t };
                e.Arguments.Add(Expression());
                Expect("then");
                e.Arguments.Add(Expression());
                Expect("else");
                e.Arguments.Add(Expression());
                Expect("endif");
                return e;
            }
            if (Is("let"))
            {
                Next();
                OclExpressionAS e = new OclExpressionAS { Kind = "let", Location = Peek, Name = Name() };
                if (Is(":"))
                {
                    Next();
                    e.TypeName = string.Join("::", PathName().ToArray());
                }
                Expect("=");
                e.Arguments.Add(Expression());
                Expect("in");
                e.Arguments.Add(Expression());
                return e;
            }
            // Tuple is not among the collection names. So an OCL 2.0 literal such as Tuple{a = 1}
            // reads as the plain name Tuple, and the parse fails at '{' expecting 'context'.
            if (t.sym == NAME && Collections.Contains((string)t.value) && tokens[pos + 1].value as string == "{")
            {
                Next();
                Next();
                OclExpressionAS e = new OclExpressionAS { Kind = "collection", Name = (string)t.value, Location = t };
                while (!Is("}"))
                {
                    OclExpressionAS item = Expression();
                    if (Is(".."))
                    {
                        Symbol r = Next();
                        OclExpressionAS range = new OclExpressionAS { Kind = "range", Location = r, Source = item };
                        range.Arguments.Add(Expression());
                        item = range;
                    }
                    e.Arguments.Add(item);
                    if (!Is("}"))
                        Expect(",");
                }
                Next();
                return e;
            }
            if (t.sym == NAME && !Kinds.Contains((string)t.value))
            {
                List<string> path = PathName();
                if (path.Count == 1 && Is("("))
                {
                    // op(args) on self
                    Next();
                    OclExpressionAS call = new OclExpressionAS { Kind = "call", Name = path[0], Location = t };
                    Arguments(call, ")");
                    Expect(")");
                    return call;
                }
                return new OclExpressionAS { Kind = (string)t.value == "self" && path.Count == 1 ? "self" : "name", Name = string.Join("::", path.ToArray()), Location = t };
            }
            Fail("Expression expected", t);
            return null;
        }
    }
}
