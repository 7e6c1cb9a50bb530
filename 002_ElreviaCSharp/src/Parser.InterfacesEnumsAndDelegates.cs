/*
 * Parses interface, enum and delegate declarations by recursive descent, and each rule returns a
 * node whose source span runs from offsets captured on entry. interface_declaration_ drives
 * interface_body_, which uses interface_member_declarations_ and interface_member_declaration_;
 * that in turn calls interface_accessors_ for properties and indexers. enum_declaration_ goes
 * through enum_body_, enum_member_declarations_ and enum_member_declaration_, while
 * delegate_declaration_ reads a single signature. Every rule follows one error protocol: a failed
 * sub-rule's nodes go to CollectFreeNodes, skip_tokens decides whether parsing goes on, and a
 * false result sets the caller's _error flag. A rule that ends without a node substitutes an Error
 * variant, registers it with RecordFreeNodes and returns it, so no rule here returns null.
 */
using Elrevia.SCI;
using Elrevia.Studio.ToolsAPI;
using Elrevia.Studio.Interop;

namespace Elrevia.CSharp
{
    internal partial class Parser
    {
        // Methods
        private static Accessors interface_accessors_(ref bool _error)
        {
            // Parses the accessor pair inside the braces of an interface property or indexer; the
            // callers consume both braces. Either accessor may come first, each may be preceded by
            // attribute sections, and the second one is optional. The result always passes the get
            // accessor first and the set accessor second, so a set accessor followed by a get
            // accessor still yields Accessors(get, set).
            Accessors accessors = null;
            // Offset and mark are captured before any token is consumed; SetLocation at the end
            // uses them so the returned node spans from here to Sources.LastOffset.
            int tokenOffset = Sources.TokenOffset;
            int lastMark = Sources.LastMark;
            NodeList list = null;
            bool stop = false;
            // Attribute sections before the first accessor are optional; list stays null when none
            // are present.
            if (token() == '[')
            {
                bool flag = false;
                list = attribute_sections_(ref flag);
                // A failed sub-rule does not abort at once. Its partial nodes go to
                // CollectFreeNodes and skip_tokens is tried, and only when skip_tokens returns
                // false is _error raised and the rest skipped through stop.
                if (flag)
                {
                    CollectFreeNodes(new object[] { list });
                    if (!skip_tokens(28, 57))
                    {
                        _error = true;
                        stop = true;
                    }
                }
            }
            if (!stop)
            {
                // The first accessor's attributes, or null, go to PushAttributes before
                // token_string classifies the current keyword.
                PushAttributes(list, 2);
                // sh14 is a static table built on the first call and reused by every later call;
                // token_string matches the current token against its entries.
                if (sh14 == null)
                {
                    sh14 = new StrHash[] { new StrHash("get"), new StrHash("set") };
                }
                // One branch reads a get accessor first and the other reads a set accessor first;
                // any other token reports an error and builds no Accessors.
                switch (token_string(sh14))
                {
                    case '\u00D0':
                    {
                        // Get-first branch: parse the get accessor, then look for an optional
                        // second accessor.
                        bool flag2 = false;
                        Accessor accessor = interface_get_accessor_(ref flag2);
                        if (flag2)
                        {
                            CollectFreeNodes(new object[] { list, accessor });
                            if (!skip_tokens(128, 57))
                            {
                                _error = true;
                                break;
                            }
                        }
                        // accessor2 takes the parsed set accessor when one follows, so the
                        // Accessors built below holds both accessors.
                        Accessor accessor2 = null;
                        // sh15 holds only "set", so this token_string call checks for the second
                        // accessor of the pair.
                        if (sh15 == null)
                        {
                            sh15 = new StrHash[] { new StrHash("set") };
                        }
                        char ch4 = token_string(sh15);
                        // A second accessor is parsed only when token_string yields '[' or the
                        // same code that selected this branch; otherwise accessor2 stays null and
                        // only the getter is stored.
                        if ((ch4 == '[') || (ch4 == '\u00D0'))
                        {
                            NodeList list2 = null;
                            if (token() == '[')
                            {
                                bool flag3 = false;
                                list2 = attribute_sections_(ref flag3);
                                if (flag3)
                                {
                                    CollectFreeNodes(new object[] { list, accessor, accessor2, list2 });
                                    if (!skip_tokens(0, 57))
                                    {
                                        _error = true;
                                        break;
                                    }
                                }
                            }
                            // The second accessor's attributes, or null, go through PushAttributes
                            // before it is parsed, as with the first accessor.
                            PushAttributes(list2, 2);
                            bool flag4 = false;
                            Accessor accessor3 = interface_set_accessor_(ref flag4);
                            if (flag4)
                            {
                                CollectFreeNodes(new object[] { list, accessor, accessor2, list2, accessor3 });
                                if (!skip_tokens(28, 57))
                                {
                                    _error = true;
                                    break;
                                }
                            }
                            // accessor3 is kept even after a recovered error, so a partly parsed
                            // set accessor still lands in the result.
                            accessor2 = accessor3;
                        }
                        // The constructor takes the get accessor, then the set accessor or null.
                        accessors = new Accessors(accessor, accessor2);
                        break;
                    }
                    // Set-first branch: the same steps as the branch above, with the get and set
                    // roles swapped.
                    case '\u00D1':
                    {
                        bool flag5 = false;
                        Accessor setAccessor = interface_set_accessor_(ref flag5);
                        if (flag5)
                        {
                            CollectFreeNodes(new object[] { list, setAccessor });
                            if (!skip_tokens(128, 57))
                            {
                                _error = true;
                                break;
                            }
                        }
                        // Despite its name, setAccessor2 receives the get accessor parsed below
                        // when one follows.
                        Accessor setAccessor2 = null;
                        if (sh16 == null)
                        {
                            sh16 = new StrHash[] { new StrHash("get") };
                        }
                        char ch5 = token_string(sh16);
                        // As above, a second accessor is parsed only for '[' or the code of the
                        // first branch, with sh16 now holding only "get".
                        if ((ch5 == '[') || (ch5 == '\u00D0'))
                        {
                            NodeList list3 = null;
                            if (token() == '[')
                            {
                                bool flag6 = false;
                                list3 = attribute_sections_(ref flag6);
                                if (flag6)
                                {
                                    CollectFreeNodes(new object[] { list, setAccessor, setAccessor2, list3 });
                                    if (!skip_tokens(0, 57))
                                    {
                                        _error = true;
                                        break;
                                    }
                                }
                            }
                            PushAttributes(list3, 2);
                            bool flag7 = false;
                            Accessor setAccessor3 = interface_get_accessor_(ref flag7);
                            if (flag7)
                            {
                                CollectFreeNodes(new object[] { list, setAccessor, setAccessor2, list3, setAccessor3 });
                                if (!skip_tokens(28, 57))
                                {
                                    _error = true;
                                    break;
                                }
                            }
                            setAccessor2 = setAccessor3;
                        }
                        // The arguments are reversed relative to parse order, so the get accessor
                        // (or null) is still passed first and the set accessor second.
                        accessors = new Accessors(setAccessor2, setAccessor);
                        break;
                    }
                    default:
                    {
                        // No accessor keyword was found: error() reports it, the attribute list is
                        // released, and accessors stays null so the ErrorAccessors fallback below
                        // applies.
                        error();
                        CollectFreeNodes(new object[] { list });
                        if (!skip_tokens(28, 57))
                        {
                            _error = true;
                        }
                        break;
                    }
                }
            }
            // Every failure path, including each break out of a branch, leaves accessors null, so
            // the caller always receives a node; RecordFreeNodes registers the placeholder.
            if (accessors == null)
            {
                accessors = new ErrorAccessors();
                RecordFreeNodes(accessors);
            }
            // The span covers the tokens consumed since entry, so even an ErrorAccessors
            // placeholder gets a real location.
            SetLocation(accessors, lastMark, tokenOffset, Sources.LastOffset);
            return accessors;
        }

        /// <summary>
        /// Parses one interface member: optional attribute sections, optional modifiers, then a
        /// type-led member or an EventNode member. After the type, an identifier and '(' give a
        /// MethodNode, an identifier and '{' give a PropertyNode, and the this_ branch gives an
        /// IndexerNode. A member written with no modifiers gets Modifier(Modifiers.Public).
        /// </summary>
        private static ScopedNode interface_member_declaration_(ref bool _error)
        {
            ScopedNode node = null;
            int tokenOffset = Sources.TokenOffset;
            int lastMark = Sources.LastMark;
            bool stop = false;
            NodeList list = null;
            // Leading attribute sections are optional; list is used only when recovery releases
            // it.
            if (token() == '[')
            {
                bool flag = false;
                list = attribute_sections_(ref flag);
                if (flag)
                {
                    CollectFreeNodes(new object[] { list });
                    if (!skip_tokens(153, 57))
                    {
                        _error = true;
                        stop = true;
                    }
                }
            }
            Modifier modifier = null;
            if (!stop)
            {
                // These labels are the tokens that can begin modifiers_. With none present,
                // modifier stays null and the public default is applied at the end.
                switch (token())
                {
                    case '\u0080':
                    case '\u0096':
                    case '\u00A3':
                    case '\u00A8':
                    case '\u00AD':
                    case '\u00AF':
                    case '\u00B0':
                    case '\u00B1':
                    case '\u00B2':
                    case '\u00B6':
                    case '\u00BA':
                    case '\u00C6':
                    case '\u00C9':
                    case '\u00CB':
                    {
                        bool flag2 = false;
                        modifier = modifiers_(ref flag2);
                        // After a recovered modifier error the partial modifier is kept and is
                        // still attached to the member later.
                        if (flag2)
                        {
                            CollectFreeNodes(new object[] { modifier });
                            if (!skip_tokens(153, 57))
                            {
                                _error = true;
                                stop = true;
                            }
                        }
                        break;
                    }
                }
            }
            if (!stop)
            {
                // The first group of labels starts a type and leads to a method, property or
                // indexer; the single label further down leads to the EventNode branch. Together
                // with '[' and the modifier labels, these make up the member start set repeated in
                // interface_member_declarations_ and interface_body_, so the lists must change
                // together.
                switch (token())
                {
                    case '\u0001':
                    case '\u0083':
                    case '\u0085':
                    case '\u0088':
                    case '\u008D':
                    case '\u0091':
                    case '\u009A':
                    case '\u00A1':
                    case '\u00A6':
                    case '\u00AA':
                    case '\u00B5':
                    case '\u00B7':
                    case '\u00BB':
                    case '\u00C3':
                    case '\u00C4':
                    case '\u00C7':
                    case '\u00CA':
                    {
                        bool flag = false;
                        Node node2 = type_(1000, ref flag);
                        if (flag)
                        {
                            CollectFreeNodes(new object[] { modifier, node2 });
                            if (!skip_tokens(154, 57))
                            {
                                _error = true;
                                break;
                            }
                        }
                        // After the type, an identifier leads to a method or property, and the
                        // this_ branch leads to an indexer.
                        switch (token())
                        {
                            case '\u0001':
                            {
                                bool flag3 = false;
                                Node node3 = identifier_(ref flag3);
                                if (flag3)
                                {
                                    CollectFreeNodes(new object[] { modifier, node2, node3 });
                                    if (!skip_tokens(155, 57))
                                    {
                                        _error = true;
                                        break;
                                    }
                                }
                                switch (token())
                                {
                                    // Method signature: a parameter list, then a mandatory ';';
                                    // the method body slot is filled with an Empty node.
                                    case '(':
                                    {
                                        bool flag2 = false;
                                        FormalParamList list2 = formal_parameter_list_(ref flag2);
                                        if (flag2)
                                        {
                                            CollectFreeNodes(new object[] { modifier, node2, node3, list2 });
                                            if (!skip_tokens(7, 57))
                                            {
                                                _error = true;
                                                break;
                                            }
                                        }
                                        // When expect returns false, the partial nodes are
                                        // released, _error is set and no MethodNode is created.
                                        if (!expect(';', 156, 57))
                                        {
                                            CollectFreeNodes(new object[] { modifier, node2, node3, list2 });
                                            _error = true;
                                            break;
                                        }
                                        node = new MethodNode(node2, node3, list2, new Empty());
                                        break;
                                    }
                                    // Property: next() consumes the '{' here, so
                                    // interface_accessors_ starts at the first accessor, and the
                                    // closing '}' is checked by expect afterwards.
                                    case '{':
                                    {
                                        next();
                                        bool flag5 = false;
                                        Accessors accessors = interface_accessors_(ref flag5);
                                        if (flag5)
                                        {
                                            CollectFreeNodes(new object[] { modifier, node2, node3, accessors });
                                            if (!skip_tokens(28, 57))
                                            {
                                                _error = true;
                                                break;
                                            }
                                        }
                                        if (!expect('}', 154, 57))
                                        {
                                            CollectFreeNodes(new object[] { modifier, node2, node3, accessors });
                                            _error = true;
                                            break;
                                        }
                                        node = new PropertyNode(node2, node3, accessors);
                                        break;
                                    }
                                    default:
                                        // Neither '(' nor '{' follows the name: error('{') reports
                                        // the expected token, and node stays null so ErrorScoped
                                        // is returned.
                                        error('{');
                                        CollectFreeNodes(new object[] { modifier, node2, node3 });
                                        if (!skip_tokens(154, 57))
                                        {
                                            _error = true;
                                        }
                                        break;
                                }
                                break;
                            }
                            // Indexer: this_ takes the current token, then
                            // formal_index_parameter_list_ and the braced accessors follow. Unlike
                            // the property branch, the '{' is taken through expect.
                            case '\u00BE':
                            {
                                bool flag4 = false;
                                Node node4 = this_(ref flag4);
                                if (flag4)
                                {
                                    CollectFreeNodes(new object[] { modifier, node2, node4 });
                                    if (!skip_tokens(157, 57))
                                    {
                                        _error = true;
                                        break;
                                    }
                                }
                                bool flag6 = false;
                                FormalParamList list3 = formal_index_parameter_list_(ref flag6);
                                if (flag6)
                                {
                                    CollectFreeNodes(new object[] { modifier, node2, node4, list3 });
                                    if (!skip_tokens(52, 57))
                                    {
                                        _error = true;
                                        break;
                                    }
                                }
                                if (!expect('{', 142, 57))
                                {
                                    CollectFreeNodes(new object[] { modifier, node2, node4, list3 });
                                    _error = true;
                                    break;
                                }
                                bool flag7 = false;
                                Accessors indexerAccessors = interface_accessors_(ref flag7);
                                if (flag7)
                                {
                                    CollectFreeNodes(new object[] { modifier, node2, node4, list3, indexerAccessors });
                                    if (!skip_tokens(28, 57))
                                    {
                                        _error = true;
                                        break;
                                    }
                                }
                                if (!expect('}', 153, 57))
                                {
                                    CollectFreeNodes(new object[] { modifier, node2, node4, list3, indexerAccessors });
                                    _error = true;
                                    break;
                                }
                                // The this_ node goes in the slot where PropertyNode takes the
                                // identifier.
                                node = new IndexerNode(node2, node4, list3, indexerAccessors);
                                break;
                            }
                            default:
                                // The type was not followed by a name or the this_ token; node
                                // stays null.
                                error('\u00BE');
                                CollectFreeNodes(new object[] { modifier, node2 });
                                if (!skip_tokens(153, 57))
                                {
                                    _error = true;
                                }
                                break;
                        }
                        break;
                    }
                    // EventNode branch: next() consumes the introducing token, then a type, a name
                    // and ';' follow. There is no accessor block, so Accessors(null, null, true)
                    // is supplied.
                    case '\u0094':
                    {
                        next();
                        bool flag8 = false;
                        Node node5 = type_(1000, ref flag8);
                        if (flag8)
                        {
                            CollectFreeNodes(new object[] { modifier, node5 });
                            if (!skip_tokens(47, 57))
                            {
                                _error = true;
                                break;
                            }
                        }
                        bool flag9 = false;
                        Node node6 = identifier_(ref flag9);
                        if (flag9)
                        {
                            CollectFreeNodes(new object[] { modifier, node5, node6 });
                            if (!skip_tokens(7, 57))
                            {
                                _error = true;
                                break;
                            }
                        }
                        if (!expect(';', 158, 57))
                        {
                            CollectFreeNodes(new object[] { modifier, node5, node6 });
                            _error = true;
                            break;
                        }
                        node = new EventNode(node5, node6, new Accessors(null, null, true));
                        break;
                    }
                    default:
                    {
                        error('\u00CA');
                        CollectFreeNodes(new object[] { modifier });
                        if (!skip_tokens(153, 57))
                        {
                            _error = true;
                        }
                        break;
                    }
                }
            }
            // Modifiers are attached only to a member that was actually built; a member written
            // without modifiers, such as a bare method signature, ends up with Modifiers.Public.
            if (node != null)
            {
                if (modifier == null)
                {
                    modifier = new Modifier(Modifiers.Public);
                }
                node.modifiers = modifier;
            }
            // Any failed path leaves node null, so an ErrorScoped placeholder is registered and
            // returned instead.
            if (node == null)
            {
                node = new ErrorScoped();
                RecordFreeNodes(node);
            }
            SetLocation(node, lastMark, tokenOffset, Sources.LastOffset);
            return node;
        }

        /// <summary>
        /// Parses one or more interface members into a NodeList. interface_member_declaration_ is
        /// called once unconditionally, then again while the current token is in the member start
        /// set. Each returned member is added before its error flag is checked, so ErrorScoped
        /// placeholders from failed members stay in the list, one entry per attempted member.
        /// </summary>
        private static NodeList interface_member_declarations_(ref bool _error)
        {
            NodeList nodes = null;
            int tokenOffset = Sources.TokenOffset;
            int lastMark = Sources.LastMark;
            nodes = new NodeList();
            bool flag = false;
            ScopedNode node = interface_member_declaration_(ref flag);
            nodes.Add(node);
            bool stop = false;
            if (flag)
            {
                CollectFreeNodes(new object[] { node });
                if (!skip_tokens(153, 57))
                {
                    _error = true;
                    stop = true;
                }
            }
            // The loop continues while the current token can start another member; any other token
            // ends it and is left for the caller.
            while (!stop)
            {
                switch (token())
                {
                    case '\u0001':
                    case '[':
                    case '\u0080':
                    case '\u0083':
                    case '\u0085':
                    case '\u0088':
                    case '\u008D':
                    case '\u0091':
                    case '\u0094':
                    case '\u0096':
                    case '\u009A':
                    case '\u00A1':
                    case '\u00A3':
                    case '\u00A6':
                    case '\u00A8':
                    case '\u00AA':
                    case '\u00AD':
                    case '\u00AF':
                    case '\u00B0':
                    case '\u00B1':
                    case '\u00B2':
                    case '\u00B5':
                    case '\u00B6':
                    case '\u00B7':
                    case '\u00BA':
                    case '\u00BB':
                    case '\u00C3':
                    case '\u00C4':
                    case '\u00C6':
                    case '\u00C7':
                    case '\u00C9':
                    case '\u00CA':
                    case '\u00CB':
                    {
                        bool flag2 = false;
                        ScopedNode node2 = interface_member_declaration_(ref flag2);
                        nodes.Add(node2);
                        if (flag2)
                        {
                            CollectFreeNodes(new object[] { node, node2 });
                            // If recovery fails, the loop stops with the members gathered so far
                            // and the caller sees _error.
                            if (!skip_tokens(153, 57))
                            {
                                _error = true;
                                stop = true;
                                break;
                            }
                        }
                        if (nodes == null)
                        {
                            nodes = new ErrorList();
                            RecordFreeNodes(nodes);
                        }
                        // The list's span is updated after each member, so it grows to cover the
                        // last member parsed.
                        SetLocation(nodes, lastMark, tokenOffset, Sources.LastOffset);
                        break;
                    }
                    default:
                        stop = true;
                        break;
                }
            }
            if (nodes == null)
            {
                nodes = new ErrorList();
                RecordFreeNodes(nodes);
            }
            SetLocation(nodes, lastMark, tokenOffset, Sources.LastOffset);
            return nodes;
        }

        /// <summary>
        /// Parses a braced interface body: expect '{', optional members when the current token is
        /// in the member start set, then expect '}'. A body with no members returns a fresh empty
        /// NodeList; a missing brace or failed recovery leaves list null, and an ErrorList is
        /// returned.
        /// </summary>
        private static NodeList interface_body_(ref bool _error)
        {
            NodeList list = null;
            int tokenOffset = Sources.TokenOffset;
            int lastMark = Sources.LastMark;
            if (!expect('{', 159, 57))
            {
                _error = true;
            }
            else
            {
                NodeList list2 = null;
                bool stop = false;
                // There is no default label: a token outside the start set skips member parsing
                // and goes straight to the closing-brace check.
                switch (token())
                {
                    case '\u0001':
                    case '[':
                    case '\u0080':
                    case '\u0083':
                    case '\u0085':
                    case '\u0088':
                    case '\u008D':
                    case '\u0091':
                    case '\u0094':
                    case '\u0096':
                    case '\u009A':
                    case '\u00A1':
                    case '\u00A3':
                    case '\u00A6':
                    case '\u00A8':
                    case '\u00AA':
                    case '\u00AD':
                    case '\u00AF':
                    case '\u00B0':
                    case '\u00B1':
                    case '\u00B2':
                    case '\u00B5':
                    case '\u00B6':
                    case '\u00B7':
                    case '\u00BA':
                    case '\u00BB':
                    case '\u00C3':
                    case '\u00C4':
                    case '\u00C6':
                    case '\u00C7':
                    case '\u00C9':
                    case '\u00CA':
                    case '\u00CB':
                    {
                        bool flag = false;
                        list2 = interface_member_declarations_(ref flag);
                        if (flag)
                        {
                            CollectFreeNodes(new object[] { list2 });
                            if (!skip_tokens(28, 57))
                            {
                                _error = true;
                                stop = true;
                            }
                        }
                        break;
                    }
                }
                if (!stop)
                {
                    // The body list is accepted only after the '}' is found; otherwise the parsed
                    // members are released.
                    if (!expect('}', 57, 57))
                    {
                        CollectFreeNodes(new object[] { list2 });
                        _error = true;
                    }
                    else
                    {
                        list = list2;
                        if (list == null)
                        {
                            list = new NodeList();
                        }
                    }
                }
            }
            if (list == null)
            {
                list = new ErrorList();
                RecordFreeNodes(list);
            }
            SetLocation(list, lastMark, tokenOffset, Sources.LastOffset);
            return list;
        }

        /// <summary>
        /// Parses an interface declaration: the expected leading token, a name, an optional ':'
        /// base list, the body, then an optional ';'.
        /// </summary>
        private static ScopedNode interface_declaration_(ref bool _error)
        {
            ScopedNode node = null;
            int tokenOffset = Sources.TokenOffset;
            int lastMark = Sources.LastMark;
            if (!expect('\u00A2', 160, 57))
            {
                _error = true;
            }
            else
            {
                bool flag = false;
                Node node2 = identifier_(ref flag);
                bool stop = false;
                if (flag)
                {
                    CollectFreeNodes(new object[] { node2 });
                    if (!skip_tokens(151, 57))
                    {
                        _error = true;
                        stop = true;
                    }
                }
                Node node3 = null;
                // type_list_decl_ is entered with the ':' still current, unlike enum_declaration_,
                // which consumes its ':' with next() first.
                if (!stop && (token() == ':'))
                {
                    bool flag2 = false;
                    node3 = type_list_decl_(ref flag2);
                    if (flag2)
                    {
                        CollectFreeNodes(new object[] { node2, node3 });
                        if (!skip_tokens(52, 57))
                        {
                            _error = true;
                            stop = true;
                        }
                    }
                }
                if (!stop)
                {
                    bool flag3 = false;
                    NodeList list = interface_body_(ref flag3);
                    if (flag3)
                    {
                        CollectFreeNodes(new object[] { node2, node3, list });
                        if (!skip_tokens(57, 57))
                        {
                            _error = true;
                            stop = true;
                        }
                    }
                    if (!stop)
                    {
                        // A ';' after the closing brace is consumed when present; its absence is
                        // not an error.
                        if (token() == ';')
                        {
                            next();
                        }
                        // node3 is null when no ':' base list was written.
                        node = new InterfaceNode(node2, node3, list);
                    }
                }
            }
            if (node == null)
            {
                node = new ErrorScoped();
                RecordFreeNodes(node);
            }
            SetLocation(node, lastMark, tokenOffset, Sources.LastOffset);
            return node;
        }

        /// <summary>
        /// Parses one enum member: optional attribute sections, an identifier, and an optional '='
        /// initializer. Without an initializer the identifier node itself is returned; with one,
        /// Assign(name, value) replaces it, so a member written as Red = 1 yields Assign(Red, 1).
        /// </summary>
        private static Node enum_member_declaration_(ref bool _error)
        {
            Node node = null;
            int tokenOffset = Sources.TokenOffset;
            int lastMark = Sources.LastMark;
            char ch = token();
            // A member must start with an identifier or '['. Any other token reports an error with
            // '[' as the expected token, and no node is built.
            if ((ch != '\u0001') && (ch != '['))
            {
                error('[');
                if (!skip_tokens(26, 161))
                {
                    _error = true;
                }
            }
            else
            {
                NodeList list = null;
                bool stop = false;
                if (token() == '[')
                {
                    bool flag2 = false;
                    list = attribute_sections_(ref flag2);
                    if (flag2)
                    {
                        CollectFreeNodes(new object[] { list });
                        if (!skip_tokens(47, 161))
                        {
                            _error = true;
                            stop = true;
                        }
                    }
                }
                if (!stop)
                {
                    bool flag = false;
                    // node is assigned directly, so after a recovered error the partly parsed
                    // identifier still forms the member.
                    node = identifier_(ref flag);
                    if (flag)
                    {
                        CollectFreeNodes(new object[0]);
                        if (!skip_tokens(162, 161))
                        {
                            _error = true;
                            stop = true;
                        }
                    }
                }
                if (!stop && (token() == '='))
                {
                    next();
                    bool flag3 = false;
                    Node node2 = expression_(1000, ref flag3);
                    if (flag3)
                    {
                        CollectFreeNodes(new object[] { node2 });
                        if (!skip_tokens(26, 161))
                        {
                            _error = true;
                            stop = true;
                        }
                    }
                    if (!stop)
                    {
                        // This is also reached after a recovered initializer error, so Assign can
                        // wrap a partial expression.
                        node = Assign(node, node2);
                    }
                }
            }
            if (node == null)
            {
                node = new ErrorNode();
                RecordFreeNodes(node);
            }
            SetLocation(node, lastMark, tokenOffset, Sources.LastOffset);
            return node;
        }

        /// <summary>
        /// Parses a comma-separated enum member list into a left-nested chain of Comma nodes:
        /// members A, B = 2, C give Comma(Comma(A, Assign(B, 2)), C). A single member is returned
        /// unwrapped.
        /// </summary>
        private static Node enum_member_declarations_(ref bool _error)
        {
            Node node = null;
            int tokenOffset = Sources.TokenOffset;
            int lastMark = Sources.LastMark;
            bool flag = false;
            Node node2 = enum_member_declaration_(ref flag);
            bool stop = false;
            if (flag)
            {
                CollectFreeNodes(new object[] { node2 });
                if (!skip_tokens(26, 57))
                {
                    _error = true;
                    stop = true;
                }
            }
            if (!stop)
            {
                node = node2;
                // A comma not followed by an identifier or '[' is consumed without adding a
                // member. A trailing comma before the closing brace is therefore accepted, and the
                // loop then ends on the next non-comma token.
                while (token() == ',')
                {
                    next();
                    char ch2 = token();
                    if ((ch2 == '\u0001') || (ch2 == '['))
                    {
                        bool flag2 = false;
                        Node node3 = enum_member_declaration_(ref flag2);
                        if (flag2)
                        {
                            CollectFreeNodes(new object[] { node2, node3 });
                            if (!skip_tokens(26, 57))
                            {
                                _error = true;
                                break;
                            }
                        }
                        // Each new member becomes the right operand, so the innermost Comma holds
                        // the first two members in source order.
                        node = Comma(node, node3);
                    }
                    if (node == null)
                    {
                        node = new ErrorNode();
                        RecordFreeNodes(node);
                    }
                    // The span is refreshed on each iteration so it reaches the last member or
                    // comma consumed.
                    SetLocation(node, lastMark, tokenOffset, Sources.LastOffset);
                }
            }
            if (node == null)
            {
                node = new ErrorNode();
                RecordFreeNodes(node);
            }
            SetLocation(node, lastMark, tokenOffset, Sources.LastOffset);
            return node;
        }

        /// <summary>
        /// Parses a braced enum body with an optional member list. Members are parsed only when the
        /// first token after '{' is an identifier or '['. Otherwise node stays null, so an empty
        /// body is returned as an ErrorNode even when both braces were found and _error was not
        /// set.
        /// </summary>
        private static Node enum_body_(ref bool _error)
        {
            Node node = null;
            int tokenOffset = Sources.TokenOffset;
            int lastMark = Sources.LastMark;
            if (!expect('{', 163, 57))
            {
                _error = true;
            }
            else
            {
                bool stop = false;
                char ch = token();
                if ((ch == '\u0001') || (ch == '['))
                {
                    bool flag = false;
                    node = enum_member_declarations_(ref flag);
                    if (flag)
                    {
                        CollectFreeNodes(new object[0]);
                        if (!skip_tokens(28, 57))
                        {
                            _error = true;
                            stop = true;
                        }
                    }
                }
                // The closing brace is still required after a recovered member-list error; expect
                // returning false sets _error.
                if (!stop && !expect('}', 57, 57))
                {
                    _error = true;
                }
            }
            if (node == null)
            {
                node = new ErrorNode();
                RecordFreeNodes(node);
            }
            SetLocation(node, lastMark, tokenOffset, Sources.LastOffset);
            return node;
        }

        /// <summary>
        /// Parses an enum declaration: the expected leading token, a name, an optional ':' with an
        /// integral base type, the body, then an optional trailing ';'.
        /// </summary>
        private static ScopedNode enum_declaration_(ref bool _error)
        {
            ScopedNode node = null;
            int tokenOffset = Sources.TokenOffset;
            int lastMark = Sources.LastMark;
            if (!expect('\u0093', 164, 57))
            {
                _error = true;
            }
            else
            {
                bool flag = false;
                Node node2 = identifier_(ref flag);
                bool stop = false;
                if (flag)
                {
                    CollectFreeNodes(new object[] { node2 });
                    if (!skip_tokens(151, 57))
                    {
                        _error = true;
                        stop = true;
                    }
                }
                Node node3 = null;
                if (!stop && (token() == ':'))
                {
                    // next() consumes the ':' so integral_type_ starts at the base type itself.
                    next();
                    bool flag2 = false;
                    node3 = integral_type_(ref flag2);
                    if (flag2)
                    {
                        CollectFreeNodes(new object[] { node2, node3 });
                        if (!skip_tokens(52, 57))
                        {
                            _error = true;
                            stop = true;
                        }
                    }
                }
                if (!stop)
                {
                    bool flag3 = false;
                    Node node4 = enum_body_(ref flag3);
                    if (flag3)
                    {
                        CollectFreeNodes(new object[] { node2, node3, node4 });
                        if (!skip_tokens(57, 57))
                        {
                            _error = true;
                            stop = true;
                        }
                    }
                    if (!stop)
                    {
                        // As in interface_declaration_, a trailing ';' is consumed when present
                        // and is not required.
                        if (token() == ';')
                        {
                            next();
                        }
                        // node3 is null when no ':' base type was written.
                        node = new EnumNode(node2, node3, node4);
                    }
                }
            }
            if (node == null)
            {
                node = new ErrorScoped();
                RecordFreeNodes(node);
            }
            SetLocation(node, lastMark, tokenOffset, Sources.LastOffset);
            return node;
        }

        /// <summary>
        /// Parses a delegate declaration: after the expected leading token come a return type, a
        /// name, a formal parameter list and a mandatory ';'. Each step runs only if every earlier
        /// step succeeded or recovered. When the final ';' is missing, the parsed parts are
        /// released and ErrorScoped is returned.
        /// </summary>
        private static ScopedNode delegate_declaration_(ref bool _error)
        {
            ScopedNode node = null;
            int tokenOffset = Sources.TokenOffset;
            int lastMark = Sources.LastMark;
            if (!expect('\u008F', 165, 57))
            {
                _error = true;
            }
            else
            {
                bool flag = false;
                Node node2 = type_(1000, ref flag);
                bool stop = false;
                if (flag)
                {
                    CollectFreeNodes(new object[] { node2 });
                    if (!skip_tokens(47, 57))
                    {
                        _error = true;
                        stop = true;
                    }
                }
                Node node3 = null;
                if (!stop)
                {
                    bool flag2 = false;
                    node3 = identifier_(ref flag2);
                    if (flag2)
                    {
                        CollectFreeNodes(new object[] { node2, node3 });
                        if (!skip_tokens(136, 57))
                        {
                            _error = true;
                            stop = true;
                        }
                    }
                }
                FormalParamList list = null;
                if (!stop)
                {
                    bool flag3 = false;
                    list = formal_parameter_list_(ref flag3);
                    if (flag3)
                    {
                        CollectFreeNodes(new object[] { node2, node3, list });
                        if (!skip_tokens(7, 57))
                        {
                            _error = true;
                            stop = true;
                        }
                    }
                }
                if (!stop)
                {
                    // Unlike interface and enum declarations, the ';' here is required, and the
                    // DelegateNode is built only after expect finds it.
                    if (expect(';', 57, 57))
                    {
                        node = new DelegateNode(node2, node3, list);
                    }
                    else
                    {
                        CollectFreeNodes(new object[] { node2, node3, list });
                        _error = true;
                    }
                }
            }
            if (node == null)
            {
                node = new ErrorScoped();
                RecordFreeNodes(node);
            }
            SetLocation(node, lastMark, tokenOffset, Sources.LastOffset);
            return node;
        }
    }
}
