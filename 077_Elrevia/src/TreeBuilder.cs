/*
 * Turns the token array that SourceLoader holds into a tree of SyntaxNode objects by recursive
 * descent over one shared cursor. Build resets that cursor. ReadScope then loops over using
 * directives and members, and ReadMember dispatches on the leading keyword to the readers for
 * types, members, parameters and bodies. Bodies go through ReadStatement, and expressions run down
 * a precedence chain: ReadExpression, ReadConditional, ReadBinary level by level, ReadUnary, then
 * ReadPrimary and ReadPostfix. Every reader moves the static fields tokens and p, and Next mirrors
 * p into SourceLoader.Current; the lookahead probes (IsDeclaration, ReadCastType,
 * LooksLikeTypeArguments) save and restore both. Span stamps a node's positions only after its
 * last token is consumed, and syntax errors surface as ParseException, which the statement and
 * probe readers catch to step over or back out.
 */
using System.Collections;
using Token = SourceLoader.Token;
using TokenKind = SourceLoader.TokenKind;

/// <summary>
/// The C# parser: builds the syntax tree of the source SourceLoader holds (Build), a compilation
/// unit of using directives, namespaces and types, their members, and the members' bodies as
/// statements and expressions. A member or statement it does not read is stepped over to its end.
/// Each node spans its first token to the end of its last (StartPosition, EndPosition). Written
/// from its caller (ClsFile) and the tree's node classes.
/// </summary>
internal static class TreeBuilder
{
    /// <summary>
    /// The token array of the current parse, refreshed from SourceLoader.Tokens by each Build.
    /// Being static, it and p are shared by every reader, so two parses running at once would
    /// overwrite each other's state.
    /// </summary>
    private static Token[] tokens;
    /// <summary>
    /// Index of the current token. Next never moves it past the last index, so once the final token
    /// is reached it stays current however often Next is called.
    /// </summary>
    private static int p;

    /// <summary>
    /// Reads the whole token array as one compilation unit. The unit spans from the first token's
    /// start to the end of the last token consumed.
    /// </summary>
    internal static SyntaxNode Build()
    {
        // Both fields must be reset here because they are static and would otherwise carry over
        // from a previous parse.
        tokens = SourceLoader.Tokens;
        p = 0;
        int start = Pos();
        NodeList usings = new NodeList();
        NodeList members = new NodeList();
        // Passing braced as false means the top level ends only at the End token, never at a '}'.
        ReadScope(usings, members, false);
        return Span(new CompilationUnit(usings, members), start);
    }

    /// <summary>
    /// Clamping to the last index means reading past the end yields the final token rather than an
    /// IndexOutOfRangeException.
    /// </summary>
    private static Token Tok { get { return tokens[p < tokens.Length ? p : tokens.Length - 1]; } }
    /// <summary>
    /// Clamps like Tok does. With 5 tokens and p at 3, Peek(4) would be index 7, so it returns
    /// tokens[4].
    /// </summary>
    private static Token Peek(int ahead) { return tokens[p + ahead < tokens.Length ? p + ahead : tokens.Length - 1]; }
    // a verbatim identifier (@ref) is no keyword
    private static bool Is(string text) { return Tok.Kind != TokenKind.End && Tok.Kind != TokenKind.String && Tok.Kind != TokenKind.Char && Tok.Text == text && !(Tok.Kind == TokenKind.Identifier && SourceLoader.IsKeyword(text)); }
    /// <summary>
    /// The start offset of the current token, taken as a node's start before any of its tokens are
    /// consumed.
    /// </summary>
    private static int Pos() { return Tok.Start; }
    /// <summary>
    /// The end offset of the token just consumed, or 0 before any is consumed. Span uses it so that
    /// a node ends at its own last token, not at the next one.
    /// </summary>
    private static int LastEnd() { return p > 0 ? tokens[p - 1].End : 0; }

    /// <summary>
    /// Returns the current token and advances past it, except at the last index.
    /// SourceLoader.Current is updated after every call so it always mirrors p.
    /// </summary>
    private static Token Next()
    {
        Token token = Tok;
        if (p < tokens.Length - 1)
            p++;
        SourceLoader.Current = p;
        return token;
    }

    private static bool Accept(string text)
    {
        if (!Is(text))
            return false;
        Next();
        return true;
    }

    /// <summary>
    /// A missing token raises ParseException with the offset of the token found instead.
    /// ReadStatement, IsDeclaration and ReadCastType catch it; everything else lets it propagate.
    /// </summary>
    private static void Expect(string text)
    {
        if (!Accept(text))
            throw new ParseException("syntax error at " + Pos());
    }

    /// <summary>
    /// Must be called after the node's last token is consumed, because the end comes from LastEnd.
    /// For "a + b" with tokens at offsets 10–11, 12–13 and 14–15, start is 10, and after b is read
    /// the end is 15.
    /// </summary>
    private static T Span<T>(T node, int start) where T : SyntaxNode
    {
        node.StartPosition = start;
        node.EndPosition = LastEnd();
        return node;
    }

    /// <summary>
    /// Steps over tokens up to the end of the construct: a ';' or a balanced block at this level,
    /// or before a closing bracket of the level around it.
    /// </summary>
    private static void Skip()
    {
        // Counts open brackets so that a ';' or a closer nested inside them does not end the
        // construct. For "{ a; } rest", '{' raises depth to 1, the inner ';' is passed over, and
        // the '}' drops depth to 0, is consumed, and scanning stops before "rest".
        int depth = 0;
        while (Tok.Kind != TokenKind.End)
        {
            if (Is("{") || Is("(") || Is("[")) depth++;
            else if (Is("}") || Is(")") || Is("]"))
            {
                // A closer at depth 0 belongs to the enclosing construct, so it is left unconsumed
                // for that construct's reader.
                if (depth == 0) return;
                depth--;
                // Only a '}' that returns depth to 0 ends the construct, as for a body with no
                // trailing ';'. A ')' or ']' that does so keeps the scan going on to the ';', as
                // in "f(a);".
                if (depth == 0 && Is("}")) { Next(); return; }
            }
            else if (Is(";") && depth == 0) { Next(); return; }
            Next();
        }
    }

    /// <summary>
    /// Fills the two lists with the using directives and members of one scope: the file, a
    /// namespace, or a type body.
    /// </summary>
    private static void ReadScope(NodeList usings, NodeList members, bool braced)
    {
        // A braced scope stops at its '}' and leaves that token for the caller's Expect; an
        // unbraced scope runs to End.
        while (Tok.Kind != TokenKind.End && !(braced && Is("}")))
        {
            // A 'using' followed by '(' is a statement, so it falls through to ReadMember, which
            // steps over it with Skip.
            if (Is("using") && !Peek(1).Text.Equals("("))
            {
                usings.AddItem(ReadUsing());
                continue;
            }
            // ReadMember can return null without consuming anything, for instance when Skip stops
            // at a stray ')'. In that case the token is stepped over here so the loop cannot spin
            // on it forever.
            int before = p;
            SyntaxNode member = ReadMember();
            if (member != null)
                members.AddItem(member);
            else if (p == before)
                Next();
        }
    }

    private static SyntaxNode ReadUsing()
    {
        int start = Pos();
        Expect("using");
        // "using X = A.B;" is told apart from "using A.B;" by an '=' directly after the first
        // identifier.
        if (Tok.Kind == TokenKind.Identifier && Peek(1).Text == "=")
        {
            SyntaxNode alias = ReadName();
            Expect("=");
            SyntaxNode target = ReadType();
            // The ';' is optional here, so a missing one is not an error.
            Accept(";");
            return Span(new UsingAlias(alias, target), start);
        }
        // "using static A.B;" reads as a plain namespace reference; no node records the static.
        Accept("static");
        SyntaxNode name = ReadType();
        Accept(";");
        return Span(new NamespaceReference(name), start);
    }

    /// <summary>
    /// Consumes one token of any kind as an identifier, so keywords such as this, get or base are
    /// read as names with their text unchanged.
    /// </summary>
    private static SyntaxNode ReadName()
    {
        int start = Pos();
        Token token = Next();
        return Span(new IdentifierNode(token.Text), start);
    }

    /// <summary>
    /// A type's name: qualified, with type arguments (kept in its text), pointer and array
    /// suffixes, as SyntaxNode.ParseQualifiedName shapes them.
    /// </summary>
    private static SyntaxNode ReadType()
    {
        int start = Pos();
        // Type arguments are consumed but built into no node.
        SyntaxNode result = ReadName();
        SkipTypeArguments();
        // Qualification is left-nested, and the dot only continues when an identifier or keyword
        // follows. "System.Collections.List" becomes N_dot(N_dot(System, Collections), List).
        while ((Is(".") || Is("::")) && (Peek(1).Kind == TokenKind.Identifier || Peek(1).Kind == TokenKind.Keyword))
        {
            Next();
            result = Span(new BinaryNode(SyntaxNode.NodeKind.N_dot, result, ReadName()), start);
            SkipTypeArguments();
        }
        // a nullable type's '?', not a conditional's
        if (Is("?") && (System.Array.IndexOf(new string[] { ")", ",", ">", "]", ";", "=" }, Peek(1).Text) >= 0
            || Peek(1).Kind == TokenKind.Identifier && System.Array.IndexOf(new string[] { "=", ";", ",", ")", "in" }, Peek(2).Text) >= 0))
        {
            // The nullable '?' gets no node; Span only stretches the end to cover it. In "int? x =
            // 0", Peek(1) is the identifier x and Peek(2) is '=', so the '?' is taken. In "a ? b :
            // c", Peek(2) is ':', so the '?' is left for ReadConditional.
            Next();
            result = Span(result, start);
        }
        // Each '*' adds one N_star level with a null right side, so "int**" nests two levels.
        while (Is("*"))
        {
            Next();
            result = Span(new BinaryNode(SyntaxNode.NodeKind.N_star, result, null), start);
        }
        // Only "[]" or "[" followed by commas is a rank suffix. A '[' followed by an expression is
        // an index and is left to the caller.
        while (Is("[") && (Peek(1).Text == "]" || Peek(1).Text == ","))
        {
            Next();
            SyntaxNode dimension = null;
            // Each comma adds an N_dimension level, so "[,,]" gives two nested levels and "[]"
            // gives a null dimension.
            while (Accept(","))
                dimension = new BinaryNode(SyntaxNode.NodeKind.N_dimension, dimension, null);
            Expect("]");
            // The N_parameters node pairs the element type with its rank chain. "int[][]" nests it
            // twice.
            result = Span(new BinaryNode(SyntaxNode.NodeKind.N_parameters, result, dimension), start);
        }
        return result;
    }

    /// <summary>
    /// Consumes a balanced type-argument list. "&gt;&gt;" counts as two closers, so for
    /// "List&lt;List&lt;int&gt;&gt;" depth goes 1, 2, then 0 at "&gt;&gt;", and the loop stops. The
    /// End check stops a '&lt;' that is never closed.
    /// </summary>
    private static void SkipTypeArguments()
    {
        if (!Is("<"))
            return;
        int depth = 0;
        do
        {
            if (Is("<")) depth++;
            else if (Is(">")) depth--;
            else if (Is(">>")) depth -= 2;
            Next();
        } while (depth > 0 && Tok.Kind != TokenKind.End);
    }

    /// <summary>
    /// Whether a type's name starts here and a name follows it (a declaration), the position left
    /// as it was.
    /// </summary>
    private static bool IsDeclaration()
    {
        // The probe actually reads the type. The finally block restores p and SourceLoader.Current
        // on every path, and a ParseException from ReadType counts as "not a declaration".
        int saved = p;
        try
        {
            // Only an identifier, a built-in type keyword or "var" can start a local's type.
            if (Tok.Kind != TokenKind.Identifier && !(Tok.Kind == TokenKind.Keyword && IsBuiltInType(Tok.Text)) && !Is("var"))
                return false;
            ReadType();
            // The name after the type must be followed by '=', ';', ',', "in" or ')'. So "int x =
            // 1" and "var x in" qualify, but "f(x)" does not, because after f is read as a type
            // the next token is '(', not an identifier.
            return Tok.Kind == TokenKind.Identifier && (Peek(1).Text == "=" || Peek(1).Text == ";" || Peek(1).Text == "," || Peek(1).Text == "in" || Peek(1).Text == ")");
        }
        catch (ParseException)
        {
            return false;
        }
        finally
        {
            p = saved;
            SourceLoader.Current = p;
        }
    }

    private static bool IsBuiltInType(string word)
    {
        return System.Array.IndexOf(new string[] { "bool", "byte", "char", "decimal", "double", "float", "int", "long", "object", "sbyte", "short", "string", "uint", "ulong", "ushort", "void" }, word) >= 0;
    }

    /// <summary>
    /// Steps over groups such as "[A] [B(1)]". Brackets nested in an attribute's arguments are
    /// counted so each group ends at its own ']'. No node keeps the attributes.
    /// </summary>
    private static void SkipAttributes()
    {
        while (Is("["))
        {
            int depth = 0;
            do
            {
                if (Is("[")) depth++;
                else if (Is("]")) depth--;
                Next();
            } while (depth > 0 && Tok.Kind != TokenKind.End);
        }
    }

    /// <summary>
    /// The words that ReadModifiers accepts in any order and any number before a declaration;
    /// 'const' among them also lets a constant field reach the type-led member path.
    /// </summary>
    private static readonly string[] modifierWords = { "public", "private", "protected", "internal", "static", "abstract", "sealed", "virtual", "override", "readonly", "const", "new", "extern", "unsafe", "volatile", "partial", "async", "implicit", "explicit" };

    private static ModifierList ReadModifiers()
    {
        ModifierList first = null, last = null;
        // A string literal whose text equals a modifier word is not taken. Each modifier becomes a
        // ModifierList built with ModifierFlags.None, so its node records only its span, not which
        // word it was.
        while (System.Array.IndexOf(modifierWords, Tok.Text) >= 0 && Tok.Kind != TokenKind.String)
        {
            int start = Pos();
            Next();
            ModifierList modifier = Span(new ModifierList(ModifierFlags.None), start);
            // Modifiers are chained through NextModifier in source order, and the result is null
            // when there are none.
            if (first == null) first = modifier; else last.NextModifier = modifier;
            last = modifier;
        }
        return first;
    }

    /// <summary>
    /// A namespace, a type or a member of a type; null for what is stepped over.
    /// </summary>
    private static SyntaxNode ReadMember()
    {
        SkipAttributes();
        // Start is taken after the attributes, so a member's span begins at its first modifier or
        // keyword.
        int start = Pos();
        ModifierList modifiers = ReadModifiers();
        MemberDeclaration member = null;
        if (Is("namespace"))
        {
            Next();
            SyntaxNode name = ReadType();
            NodeList usings = new NodeList(), members = new NodeList();
            // a file-scoped namespace holds the rest of the file
            bool fileScoped = Accept(";");
            if (!fileScoped)
                Expect("{");
            // A file-scoped namespace reads unbraced, so its members run to End.
            ReadScope(usings, members, !fileScoped);
            if (!fileScoped)
                Expect("}");
            // A ';' after the closing brace is optional.
            Accept(";");
            member = new NamespaceDeclaration(name, usings, members);
        }
        else if (Is("class") || Is("struct") || Is("interface"))
        {
            string keyword = Next().Text;
            SyntaxNode name = ReadName();
            // Type parameters such as "<T>" are consumed and dropped.
            SkipTypeArguments();
            SyntaxNode bases = null;
            if (Is(":"))
            {
                Next();
                int basesStart = Pos();
                NodeList list = new NodeList();
                // Base types are read one per comma, and the list's span starts at the first base,
                // after the ':'.
                do { list.AddItem(ReadType()); } while (Accept(","));
                bases = Span(list, basesStart);
            }
            // The inner loop consumes every constraint clause up to the '{'; the outer while then
            // finds no "where" and ends.
            while (Is("where")) { while (!Is("{") && Tok.Kind != TokenKind.End) Next(); }
            NodeList members = new NodeList();
            Expect("{");
            // Using directives inside a type body go into a list that is then dropped.
            ReadScope(new NodeList(), members, true);
            Expect("}");
            Accept(";");
            member = keyword == "class" ? (MemberDeclaration)new ClassDeclaration(name, bases, members)
                : keyword == "struct" ? (MemberDeclaration)new StructDeclaration(name, bases, members)
                : new InterfaceDeclaration(name, bases, members);
        }
        else if (Is("enum"))
        {
            Next();
            SyntaxNode name = ReadName();
            SyntaxNode underlying = Accept(":") ? ReadType() : null;
            NodeList values = new NodeList();
            Expect("{");
            // A trailing comma is allowed. For "A, B,", the comma after B is accepted and the loop
            // ends at the '}'.
            while (!Is("}") && Tok.Kind != TokenKind.End)
            {
                SkipAttributes();
                int valueStart = Pos();
                SyntaxNode valueName = ReadName();
                SyntaxNode value = Accept("=") ? ReadExpression() : null;
                // A value without an initializer is stored as its bare name. "Red = 1" becomes
                // N_define_enum_variable(Red, 1), spanning from Red to 1.
                values.AddItem(Span(value == null ? valueName : new BinaryNode(SyntaxNode.NodeKind.N_define_enum_variable, valueName, value), valueStart));
                if (!Accept(","))
                    break;
            }
            Expect("}");
            Accept(";");
            member = new EnumDeclaration(name, underlying, values);
        }
        else if (Is("delegate"))
        {
            Next();
            SyntaxNode returnType = ReadType();
            SyntaxNode name = ReadName();
            SkipTypeArguments();
            ParameterList2 parameters = ReadParameters("(", ")");
            // Whatever follows the parameters, such as constraint clauses, is stepped over up to
            // and including the ';'.
            Skip();
            member = new DelegateDeclaration(returnType, name, parameters);
        }
        else if (Is("event"))
        {
            Next();
            SyntaxNode type = ReadType();
            SyntaxNode name = ReadName();
            // A '{' starts add/remove accessors. Otherwise this is a field-like event, and the
            // rest, including any initializer, is stepped over by Skip.
            if (Is("{"))
                member = new EventDeclaration(type, name, ReadAccessors(true));
            else
            {
                Skip();
                member = new EventFieldDeclaration(type, name);
            }
        }
        else if (Is("~"))
        {
            Next();
            SyntaxNode name = ReadName();
            ParameterList2 parameters = ReadParameters("(", ")");
            member = new DestructorDeclaration(name, parameters, ReadBody());
        }
        else if (Tok.Kind == TokenKind.Identifier && Peek(1).Text == "(")
        {
            SyntaxNode name = ReadName();
            ParameterList2 parameters = ReadParameters("(", ")");
            ConstructorInitializer initializer = null;
            if (Accept(":"))
            {
                int initStart = Pos();
                // The word after ':' decides the kind, and any word other than "base" gives This.
                InitializerKind kind = Next().Text == "base" ? InitializerKind.Base : InitializerKind.This;
                initializer = Span(new ConstructorInitializer(kind, ReadArguments("(", ")")), initStart);
            }
            member = new ConstructorDeclaration(name, parameters, initializer, ReadBody());
        }
        else if (Tok.Kind == TokenKind.Identifier || Tok.Kind == TokenKind.Keyword && IsBuiltInType(Tok.Text))
        {
            // A member led by a type: an operator, an indexer, a method, a property or a field,
            // told apart by what follows the type.
            SyntaxNode type = ReadType();
            if (Is("operator"))
            {
                Next();
                // Only the first character of the operator token is kept, so "operator ==" is
                // stored with '='.
                char token = Next().Text[0];
                ParameterList2 parameters = ReadParameters("(", ")");
                member = new OperatorDeclaration(type, token, parameters, ReadBody());
            }
            else if (Is("this"))
            {
                SyntaxNode name = ReadName();
                ParameterList2 parameters = ReadParameters("[", "]");
                member = new IndexerDeclaration(type, name, parameters, ReadAccessors(false));
            }
            else
            {
                // The name is read as a type, so an explicit interface implementation such as
                // "IFoo.Bar" becomes an N_dot node.
                SyntaxNode name = ReadType();
                if (Is("("))
                {
                    ParameterList2 parameters = ReadParameters("(", ")");
                    // Constraint clauses are stepped over up to the body's '{', an expression
                    // body's "=>" or a ';'.
                    while (Is("where")) { while (!Is("{") && !Is(";") && !Is("=>") && Tok.Kind != TokenKind.End) Next(); }
                    member = new MethodDeclaration(type, name, parameters, ReadBody());
                }
                else if (Is("{") || Is("=>"))
                {
                    AccessorList accessors;
                    if (Is("=>"))
                    {
                        int getStart = Pos();
                        // An expression-bodied property becomes a getter alone, whose body
                        // ReadBody wraps as a ReturnStatement.
                        AccessorDeclaration getter = Span(new AccessorDeclaration(null, ReadBody()), getStart);
                        accessors = new AccessorList(getter, null);
                    }
                    else
                        accessors = ReadAccessors(false);
                    member = new PropertyDeclaration(type, name, accessors);
                    // A property initializer such as "{ get; } = 5;" is read and dropped.
                    if (Accept("=")) { ReadExpression(); Accept(";"); }
                }
                else
                {
                    // A field's first name was already read as a type, and ReadDeclarators
                    // continues from it: "int a = 1, b;".
                    member = new FieldDeclaration(type, ReadDeclarators(name));
                    Accept(";");
                }
            }
        }
        else
        {
            // Anything else, such as a using statement at scope level, is stepped over. The null
            // tells ReadScope that no member was made.
            Skip();
            return null;
        }
        // Modifiers are attached after construction, and the span runs from the first modifier to
        // the last token consumed.
        member.Modifiers = modifiers;
        return Span(member, start);
    }

    /// <summary>
    /// Reads an accessor block such as "{ get; private set; }" or "{ add {...} remove {...} }". The
    /// events flag is passed on to the AccessorList.
    /// </summary>
    private static AccessorList ReadAccessors(bool events)
    {
        int start = Pos();
        AccessorDeclaration getter = null, setter = null;
        Expect("{");
        while (!Is("}") && Tok.Kind != TokenKind.End)
        {
            SkipAttributes();
            // Accessor modifiers such as "private" are consumed and dropped.
            ReadModifiers();
            int accessorStart = Pos();
            // The accessor word is taken without checking it.
            string word = Next().Text;
            AccessorDeclaration accessor = Span(new AccessorDeclaration(null, ReadBody()), accessorStart);
            // "get" and "add" fill the getter slot, and any other word, such as set, init or
            // remove, fills the setter. An auto accessor's ';' gives a null body through ReadBody.
            if (word == "get" || word == "add") getter = accessor; else setter = accessor;
        }
        Expect("}");
        return Span(new AccessorList(getter, setter, events), start);
    }

    private static ParameterList2 ReadParameters(string open, string close)
    {
        int start = Pos();
        ParameterList2 list = new ParameterList2();
        Expect(open);
        while (!Is(close) && Tok.Kind != TokenKind.End)
        {
            SkipAttributes();
            int parameterStart = Pos();
            while (Is("ref") || Is("out") || Is("params") || Is("this") || Is("in")) Next();
            SyntaxNode type = ReadType();
            // The name is optional and stays null when no identifier follows the type.
            SyntaxNode name = Tok.Kind == TokenKind.Identifier ? ReadName() : null;
            // A default value such as "= 0" is read and dropped.
            if (Accept("=")) ReadExpression();
            list.AddParameter(Span(new ParameterDeclaration(null, ModifierSet.None, type, name), parameterStart));
            // A missing ',' ends the list, and Expect(close) then requires the closer.
            if (!Accept(",")) break;
        }
        Expect(close);
        return Span(list, start);
    }

    /// <summary>
    /// A declaration's declarators after its first name: the name alone, or name and initializer;
    /// a list where there are several.
    /// </summary>
    private static SyntaxNode ReadDeclarators(SyntaxNode firstName)
    {
        NodeList list = new NodeList();
        SyntaxNode name = firstName;
        while (true)
        {
            // Each declarator's span starts at its name, so "x = 1" covers both the name and the
            // initializer.
            int start = name.StartPosition;
            SyntaxNode declarator = name;
            if (Accept("="))
                declarator = Span(new BinaryNode(SyntaxNode.NodeKind.N_define_variable, name, Is("{") ? ReadArrayInitializer() : ReadExpression()), start);
            list.AddItem(declarator);
            if (!Accept(","))
                break;
            name = ReadName();
        }
        return list.CountItems == 1 ? list.IsInRange(0) : list;
    }

    /// <summary>
    /// A ';' gives a null body, as for abstract or interface members. "=&gt; expr;" becomes a
    /// ReturnStatement even for a void method. Anything else must be a block.
    /// </summary>
    private static Statement ReadBody()
    {
        if (Accept(";"))
            return null;
        if (Is("=>"))
        {
            int start = Pos();
            Next();
            SyntaxNode expression = ReadExpression();
            Accept(";");
            return Span(new ReturnStatement(expression), start);
        }
        return ReadBlock();
    }

    private static BlockStatement ReadBlock()
    {
        int start = Pos();
        Expect("{");
        Statement first = ReadStatements();
        Expect("}");
        return Span(new BlockStatement(first), start);
    }

    /// <summary>
    /// Statements up to a closing brace or a case label, chained through NextStatement.
    /// </summary>
    private static Statement ReadStatements()
    {
        Statement first = null, last = null;
        // Besides '}', the loop stops at a case label so a switch section ends there. "default"
        // counts only when ':' follows, so "default(T)" stays a statement.
        while (!Is("}") && !Is("case") && !(Is("default") && Peek(1).Text == ":") && Tok.Kind != TokenKind.End)
        {
            int before = p;
            Statement statement = ReadStatement();
            if (statement == null)
            {
                // a stray closing bracket the statement stopped at is stepped over
                if (p == before)
                    Next();
                continue;
            }
            // Statements are chained through NextStatement in source order; null means the body is
            // empty.
            if (first == null) first = statement; else last.NextStatement = statement;
            last = statement;
        }
        return first;
    }

    /// <summary>
    /// Reads an embedded statement the same way as any statement, so a declaration directly after
    /// "if" is accepted too.
    /// </summary>
    private static Statement ReadEmbedded()
    {
        return ReadStatement();
    }

    private static Statement ReadStatement()
    {
        int start = Pos();
        if (Is("{"))
            return ReadBlock();
        if (Accept(";"))
            return Span(new EmptyStatement(), start);
        // "name:" is taken as a label before keywords are tried, but only an identifier can be a
        // label.
        if (Tok.Kind == TokenKind.Identifier && Peek(1).Text == ":" )
        {
            SyntaxNode label = ReadName();
            Next();
            return Span(new LabeledStatement(label, ReadStatement()), start);
        }
        // Only keyword tokens select a case. Identifiers map to "" and fall through to the
        // declaration and expression paths below.
        switch (Tok.Kind == TokenKind.Keyword ? Tok.Text : "")
        {
            case "if":
            {
                Next();
                Expect("(");
                SyntaxNode condition = ReadExpression();
                Expect(")");
                Statement then = ReadEmbedded();
                // An inner if reads its own else first, so a dangling else binds to the nearest
                // if.
                Statement otherwise = Accept("else") ? ReadEmbedded() : null;
                return Span(new IfStatement(condition, then, otherwise), start);
            }
            case "while":
            {
                Next();
                Expect("(");
                SyntaxNode condition = ReadExpression();
                Expect(")");
                return Span(new WhileStatement(condition, ReadEmbedded()), start);
            }
            case "do":
            {
                Next();
                Statement body = ReadEmbedded();
                Expect("while");
                Expect("(");
                SyntaxNode condition = ReadExpression();
                Expect(")");
                Accept(";");
                return Span(new DoStatement(condition, body), start);
            }
            case "for":
            {
                Next();
                Expect("(");
                SyntaxNode init = null;
                // A for initializer is either one declaration, "int i = 0", or a comma list of
                // expressions, "i = 0, j = 1".
                if (!Is(";"))
                    init = IsDeclaration() ? ReadLocalDeclaration() : ReadExpressionList();
                Expect(";");
                // An empty condition or an empty increment is stored as null.
                SyntaxNode condition = Is(";") ? null : ReadExpression();
                Expect(";");
                SyntaxNode increment = Is(")") ? null : ReadExpressionList();
                Expect(")");
                return Span(new ForStatement2(init, condition, increment, ReadEmbedded()), start);
            }
            case "foreach":
            {
                Next();
                Expect("(");
                int iteratorStart = Pos();
                // The loop variable's type is read like any type, so "var" is kept as a name.
                SyntaxNode type = ReadType();
                SyntaxNode name = ReadName();
                VariableDeclaration iterator = Span(new VariableDeclaration(type, name), iteratorStart);
                Expect("in");
                SyntaxNode collection = ReadExpression();
                Expect(")");
                return Span(new ForEachStatement(iterator, collection, ReadEmbedded()), start);
            }
            case "switch":
            {
                Next();
                Expect("(");
                SyntaxNode selector = ReadExpression();
                Expect(")");
                Expect("{");
                SwitchSection first = null, last = null;
                while (!Is("}") && Tok.Kind != TokenKind.End)
                {
                    int sectionStart = Pos();
                    CaseLabel labels = null, lastLabel = null;
                    // Consecutive labels share one section. "case 1: case 2: f(); break;" is one
                    // section with two labels, and a default label has a null expression.
                    while (Is("case") || Is("default"))
                    {
                        CaseLabel label = new CaseLabel(Next().Text == "case" ? ReadExpression() : null);
                        Expect(":");
                        if (labels == null) labels = label; else lastLabel.NextLabel = label;
                        lastLabel = label;
                    }
                    // ReadStatements stops at the next case label or the '}', which ends this
                    // section.
                    SwitchSection section = Span(new SwitchSection(labels, ReadStatements()), sectionStart);
                    if (first == null) first = section; else last.NextStatement = section;
                    last = section;
                }
                Expect("}");
                return Span(new SwitchStatement(selector, first), start);
            }
            case "return":
            {
                Next();
                SyntaxNode value = Is(";") ? null : ReadExpression();
                Accept(";");
                return Span(new ReturnStatement(value), start);
            }
            case "break":
                Next();
                Accept(";");
                return Span(new BreakStatement(), start);
            case "continue":
                Next();
                Accept(";");
                return Span(new ContinueStatement(), start);
            case "goto":
            {
                Next();
                GotoStatement statement;
                // "goto case e", "goto default" and "goto label" are told apart by the word after
                // "goto".
                if (Accept("case"))
                    statement = new GotoStatement(null, ReadExpression());
                else if (Accept("default"))
                    statement = new GotoStatement(null);
                else
                    statement = new GotoStatement(ReadName());
                Accept(";");
                return Span(statement, start);
            }
            case "throw":
            {
                Next();
                SyntaxNode exception = Is(";") ? null : ReadExpression();
                Accept(";");
                return Span(new ThrowStatement(exception), start);
            }
            case "try":
            {
                Next();
                BlockStatement block = ReadBlock();
                CatchClause first = null, last = null;
                while (Is("catch") || Is("finally"))
                {
                    CatchClause clause;
                    // Next both tests and consumes "catch" or "finally", and clauses are chained
                    // through NextClause in source order.
                    if (Next().Text == "catch")
                    {
                        SyntaxNode exception = null;
                        // "catch" without parentheses stores a null exception, and "catch
                        // (Exception)" stores a declaration with a null name.
                        if (Accept("("))
                        {
                            int declarationStart = Pos();
                            SyntaxNode type = ReadType();
                            SyntaxNode name = Tok.Kind == TokenKind.Identifier ? ReadName() : null;
                            exception = Span(new VariableDeclaration(type, name), declarationStart);
                            Expect(")");
                        }
                        clause = new CatchClause(CatchClauseKind.Catch, exception, ReadBlock());
                    }
                    else
                        clause = new CatchClause(CatchClauseKind.Finally, null, ReadBlock());
                    if (first == null) first = clause; else last.NextClause = clause;
                    last = clause;
                }
                return Span(new TryStatement(block, first), start);
            }
            case "lock":
            case "using":
            case "fixed":
            {
                // The three guarded forms share one node class and differ only by kind.
                SyntaxNode.NodeKind kind = Tok.Text == "lock" ? SyntaxNode.NodeKind.N_lock_statement : Tok.Text == "using" ? SyntaxNode.NodeKind.N_using_statement : SyntaxNode.NodeKind.N_fixed_statement;
                Next();
                Expect("(");
                // A declaration guard such as "using (var s = Open())" is tried first; otherwise
                // the guard is an expression.
                SyntaxNode guard = IsDeclaration() ? ReadLocalDeclaration() : ReadExpression();
                Expect(")");
                return Span(new GuardedStatement(kind, guard, ReadEmbedded()), start);
            }
            case "checked":
            case "unchecked":
            case "unsafe":
                // Only "checked {" and similar forms are blocks. Their keyword is consumed and the
                // plain block is returned, while "checked(x)" breaks out to the expression path
                // and ReadPrimary.
                if (Peek(1).Text == "{")
                {
                    Next();
                    return ReadBlock();
                }
                break;
        }
        // A leading "const" is consumed here so ReadLocalDeclaration starts at the type.
        if (IsDeclaration() || (Is("const") && Next().Text != null))
        {
            VariableDeclaration declaration = ReadLocalDeclaration();
            Accept(";");
            // a local declaration stands in the statement chain as the statement of its declaration
            return Span(new ExpressionStatement(declaration), start);
        }
        // Only a failed expression is recovered here: it is stepped over to its ';', and the null
        // is dropped by ReadStatements. A ParseException raised in the keyword cases or a
        // declaration is not caught here.
        try
        {
            SyntaxNode expression = ReadExpression();
            Accept(";");
            return Span(new ExpressionStatement(expression), start);
        }
        catch (ParseException)
        {
            Skip();
            return null;
        }
    }

    private static VariableDeclaration ReadLocalDeclaration()
    {
        int start = Pos();
        SyntaxNode type = ReadType();
        SyntaxNode names = ReadDeclarators(ReadName());
        return Span(new VariableDeclaration(type, names), start);
    }

    /// <summary>
    /// Reads comma-separated expressions such as "i++, j--" into one list spanning all of them.
    /// </summary>
    private static SyntaxNode ReadExpressionList()
    {
        int start = Pos();
        NodeList list = new NodeList();
        do { list.AddItem(ReadExpression()); } while (Accept(","));
        return Span(list, start);
    }

    /// <summary>
    /// Nested braces recurse, so "{ {1, 2}, {3} }" yields lists inside a list. A trailing comma
    /// before '}' is allowed.
    /// </summary>
    private static SyntaxNode ReadArrayInitializer()
    {
        int start = Pos();
        Expect("{");
        NodeList list = new NodeList();
        while (!Is("}") && Tok.Kind != TokenKind.End)
        {
            list.AddItem(Is("{") ? ReadArrayInitializer() : ReadExpression());
            if (!Accept(",")) break;
        }
        Expect("}");
        return Span(list, start);
    }

    /// <summary>
    /// The binary operators by precedence, lowest first. ReadBinary(0) recurses to higher indices
    /// first, so later levels bind tighter: in "a + b * c", b * c is grouped before the '+' is
    /// applied. The operators ?: and assignment sit above this table.
    /// </summary>
    private static readonly string[][] binaryLevels = {
        new string[] { "??" }, new string[] { "||" }, new string[] { "&&" }, new string[] { "|" }, new string[] { "^" }, new string[] { "&" },
        new string[] { "==", "!=" }, new string[] { "<", ">", "<=", ">=", "is", "as" }, new string[] { "<<", ">>" },
        new string[] { "+", "-" }, new string[] { "*", "/", "%" } };

    /// <summary>
    /// Assignment operators, which ReadExpression takes only from Operator tokens.
    /// </summary>
    private static readonly string[] assignments = { "=", "+=", "-=", "*=", "/=", "%=", "&=", "|=", "^=", "<<=", ">>=" };

    internal static SyntaxNode ReadExpression()
    {
        int start = Pos();
        SyntaxNode left = ReadConditional();
        // Assignment recurses on its right side, so it is right-associative: "a = b = c" gives
        // N_assign(a, N_assign(b, c)).
        if (System.Array.IndexOf(assignments, Tok.Text) >= 0 && Tok.Kind == TokenKind.Operator)
        {
            Next();
            return Span(new BinaryNode(SyntaxNode.NodeKind.N_assign, left, ReadExpression()), start);
        }
        // For a lambda, the already-read left side holds the parameter, as in "x => x + 1". The
        // body is a block when '{' follows, and the lambda is stored as N_binary.
        if (Is("=>"))
        {
            Next();
            SyntaxNode body = Is("{") ? (SyntaxNode)ReadBlock() : ReadExpression();
            return Span(new BinaryNode(SyntaxNode.NodeKind.N_binary, left, body), start);
        }
        return left;
    }

    private static SyntaxNode ReadConditional()
    {
        int start = Pos();
        SyntaxNode condition = ReadBinary(0);
        if (!Is("?"))
            return condition;
        Next();
        // Each branch reads a full expression, so an assignment or a nested conditional is allowed
        // in either one.
        SyntaxNode then = ReadExpression();
        Expect(":");
        // The conditional reuses IfStatement and is marked by setting Kind to N_conditional.
        IfStatement conditional = new IfStatement(condition, then, ReadExpression());
        conditional.Kind = SyntaxNode.NodeKind.N_conditional;
        return Span(conditional, start);
    }

    /// <summary>
    /// Each level reads a left operand one level tighter, then folds further operators to the left:
    /// "a - b - c" gives ((a - b) - c). The node is built from the kind and the two operands only.
    /// </summary>
    private static SyntaxNode ReadBinary(int level)
    {
        if (level == binaryLevels.Length)
            return ReadUnary();
        int start = Pos();
        SyntaxNode left = ReadBinary(level + 1);
        while (System.Array.IndexOf(binaryLevels[level], Tok.Text) >= 0 && Tok.Kind != TokenKind.String && Tok.Kind != TokenKind.Char)
        {
            // "is" and "as" take a type on the right, so "x as List<int>" reads its type arguments
            // instead of a comparison.
            bool typeTest = Is("is") || Is("as");
            Next();
            SyntaxNode right = typeTest ? ReadType() : ReadBinary(level + 1);
            left = Span(new BinaryNode(SyntaxNode.NodeKind.N_binary, left, right), start);
        }
        return left;
    }

    /// <summary>
    /// Prefix operators recurse, so "!-x" nests two N_unary nodes. '*' and '&amp;' here are
    /// dereference and address-of.
    /// </summary>
    private static SyntaxNode ReadUnary()
    {
        int start = Pos();
        if (Is("!") || Is("-") || Is("+") || Is("~") || Is("++") || Is("--") || Is("*") || Is("&"))
        {
            Next();
            return Span(new BinaryNode(SyntaxNode.NodeKind.N_unary, ReadUnary(), null), start);
        }
        return ReadPostfix(ReadPrimary());
    }

    private static SyntaxNode ReadPrimary()
    {
        int start = Pos();
        Token token = Tok;
        switch (token.Kind)
        {
            case TokenKind.Number:
                Next();
                // A numeric literal's value comes from NumberValue, so its type depends on its
                // suffix and size.
                return Span(new LiteralNode(NumberValue(token.Text)), start);
            case TokenKind.String:
                Next();
                return Span(new LiteralNode(token.Text), start);
            case TokenKind.Char:
                Next();
                // The character sits between the quotes: "'a'" has length 3, so the value is 'a'.
                return Span(new LiteralNode(token.Text.Length > 2 ? token.Text[1] : '\0'), start);
        }
        if (Is("true") || Is("false"))
            return Span(new LiteralNode(Next().Text == "true"), start);
        if (Is("null"))
        {
            Next();
            return Span(new LiteralNode(null), start);
        }
        if (Is("("))
        {
            // A cast is tried first. If ReadCastType returns null, the '(' opens a parenthesized
            // expression.
            SyntaxNode castType = ReadCastType();
            if (castType != null)
                return Span(new BinaryNode(SyntaxNode.NodeKind.N_cast, castType, ReadUnary()), start);
            Next();
            SyntaxNode inner = ReadExpression();
            Expect(")");
            return Span(new ParenthesizedExpression(inner), start);
        }
        if (Is("new"))
        {
            Next();
            // "new[] { ... }" and "new { ... }" have no type, so type is null.
            SyntaxNode type = Is("[") || Is("{") ? null : ReadType();
            SyntaxNode arguments = null;
            if (Is("("))
                arguments = ReadArguments("(", ")");
            else if (Is("["))
                arguments = ReadArguments("[", "]");
            // An initializer after the type or arguments is consumed but not stored in the node.
            if (Is("{"))
                ReadArrayInitializer();
            return Span(new BinaryNode(SyntaxNode.NodeKind.N_new, type, arguments), start);
        }
        if (Is("delegate"))
        {
            Next();
            SyntaxNode parameters = Is("(") ? ReadParameters("(", ")") : null;
            // An anonymous delegate is stored like a lambda, as N_binary of its parameters (or
            // null) and its block.
            return Span(new BinaryNode(SyntaxNode.NodeKind.N_binary, parameters, ReadBlock()), start);
        }
        if (Is("typeof") || Is("sizeof") || Is("default") || Is("checked") || Is("unchecked"))
        {
            SyntaxNode name = ReadName();
            if (Is("("))
            {
                Next();
                // token was captured before ReadName, so its text is the keyword: checked and
                // unchecked take an expression, while typeof, sizeof and default take a type.
                SyntaxNode argument = token.Text == "checked" || token.Text == "unchecked" ? ReadExpression() : ReadType();
                Expect(")");
                return Span(new BinaryNode(SyntaxNode.NodeKind.N_call, name, new ArgumentNode(ArgumentKind.Value, argument)), start);
            }
            // A bare "default" with no parentheses is returned as the name alone.
            return name;
        }
        if (Tok.Kind == TokenKind.Identifier || Tok.Kind == TokenKind.Keyword && (IsBuiltInType(Tok.Text) || Is("this") || Is("base")))
        {
            SyntaxNode name = ReadName();
            // Type arguments are skipped only when a call or member access follows, so "F<int>(x)"
            // reads as a call while "a < b" stays a comparison.
            if (Is("<") && LooksLikeTypeArguments())
                SkipTypeArguments();
            return Span(name, start);
        }
        // Any other token cannot start an operand; ReadStatement catches this and steps over the
        // statement.
        throw new ParseException("syntax error at " + Pos());
    }

    /// <summary>
    /// A cast's type, where '(' opens one: a type's name closed by ')' and followed by what starts
    /// an operand (a name, a literal, '(' ...; after a built-in type, any unary operator too);
    /// else null, the position left as it was.
    /// </summary>
    private static SyntaxNode ReadCastType()
    {
        int saved = p;
        SyntaxNode type = null;
        try
        {
            Next();
            // A built-in type may be followed by a sign: "(int)-x" is a cast, while "(a)-b" stays
            // a subtraction because a is not built in.
            bool builtIn = Tok.Kind == TokenKind.Keyword && IsBuiltInType(Tok.Text);
            if (Tok.Kind == TokenKind.Identifier || builtIn)
            {
                SyntaxNode read = ReadType();
                if (Accept(")"))
                {
                    Token next = Tok;
                    bool operand = next.Kind == TokenKind.Identifier || next.Kind == TokenKind.Number || next.Kind == TokenKind.String || next.Kind == TokenKind.Char
                        || Is("(") || Is("!") || Is("~") || Is("this") || Is("base") || Is("new") || Is("typeof") || Is("null") || Is("true") || Is("false") || Is("default")
                        || next.Kind == TokenKind.Keyword && IsBuiltInType(next.Text)
                        || builtIn && (Is("-") || Is("+") || Is("++") || Is("--"));
                    if (operand)
                        type = read;
                }
            }
        }
        catch (ParseException)
        {
        }
        // On any failure, including a ParseException inside, the cursor returns to the '('.
        if (type == null)
        {
            p = saved;
            SourceLoader.Current = p;
        }
        return type;
    }

    /// <summary>
    /// Whether a '<' after a name opens its type arguments (a call or member access follows the
    /// closing '>'), not a comparison.
    /// </summary>
    private static bool LooksLikeTypeArguments()
    {
        // Probes by skipping ahead, then restores p and SourceLoader.Current whatever the result.
        // For "F<T>(x)", '(' follows the '>', so the result is true.
        int saved = p;
        SkipTypeArguments();
        bool result = Is("(") || Is(".");
        p = saved;
        SourceLoader.Current = p;
        return result;
    }

    /// <summary>
    /// Postfix operations fold leftward from the operand's start: "a.b(c)[d]" gives
    /// N_index(N_call(N_dot(a, b), c), d). The operators '-&gt;' and '?.' build the same N_dot node
    /// as '.'.
    /// </summary>
    private static SyntaxNode ReadPostfix(SyntaxNode expression)
    {
        int start = expression.StartPosition;
        while (true)
        {
            if (Is(".") || Is("->") || Is("?."))
            {
                Next();
                SyntaxNode name = ReadName();
                if (Is("<") && LooksLikeTypeArguments())
                    SkipTypeArguments();
                expression = Span(new BinaryNode(SyntaxNode.NodeKind.N_dot, expression, name), start);
            }
            else if (Is("("))
                expression = Span(new BinaryNode(SyntaxNode.NodeKind.N_call, expression, ReadArguments("(", ")")), start);
            else if (Is("["))
                expression = Span(new BinaryNode(SyntaxNode.NodeKind.N_index, expression, ReadArguments("[", "]")), start);
            else if (Is("++") || Is("--"))
            {
                Next();
                expression = Span(new BinaryNode(SyntaxNode.NodeKind.N_unary, expression, null), start);
            }
            else
                return expression;
        }
    }

    /// <summary>
    /// A call's or an index's arguments, chained through NextArgument; null for none.
    /// </summary>
    private static ArgumentNode ReadArguments(string open, string close)
    {
        Expect(open);
        ArgumentNode first = null, last = null;
        while (!Is(close) && Tok.Kind != TokenKind.End)
        {
            int start = Pos();
            // A named argument's "name:" is consumed and dropped.
            if (Tok.Kind == TokenKind.Identifier && Peek(1).Text == ":") { Next(); Next(); }
            while (Is("ref") || Is("out") || Is("in")) Next();
            ArgumentNode argument = Span(new ArgumentNode(ArgumentKind.Value, ReadExpression()), start);
            if (first == null) first = argument; else last.NextArgument = argument;
            last = argument;
            if (!Accept(",")) break;
        }
        Expect(close);
        return first;
    }

    /// <summary>
    /// Returns an int when there is no suffix and the digits fit, otherwise a long, then a double,
    /// and finally the raw text. "5" gives int 5, "5L" gives long 5, "3000000000" gives a long, and
    /// "1.5f" gives the double 1.5.
    /// </summary>
    private static object NumberValue(string text)
    {
        // Trailing suffix letters are removed: "10UL" gives "10".
        string digits = text.TrimEnd('u', 'U', 'l', 'L', 'f', 'F', 'd', 'D', 'm', 'M');
        int intValue;
        long longValue;
        double doubleValue;
        // Hexadecimal literals are converted from base 16 to a long, whatever their size: "0x10"
        // gives 16.
        if (text.StartsWith("0x") || text.StartsWith("0X"))
            return System.Convert.ToInt64(digits.Substring(2), 16);
        if (digits == text && int.TryParse(digits, out intValue))
            return intValue;
        if (long.TryParse(digits, out longValue))
            return longValue;
        if (double.TryParse(digits, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out doubleValue))
            return doubleValue;
        return text;
    }
}
