/******************************************************************************/
/****                     --- Recursive Descent ---                        ****/
using static Elrevia.CSharp.Tokens;
namespace Elrevia.CSharp
{
    internal partial class Parser
    {// class Parser
        #region Methods

        //---------------------------------------------------class_member_declarations_
        private static NodeList class_member_declarations_(ref bool _error)
        {
            // Parses one or more class members into a list. The first member is parsed without
            // checking the token; then the loop keeps parsing while the current token is one that
            // can begin a member. After the first member, a VOID token passes the test and a
            // second member is parsed, while a '}' fails it and ends the list with two entries.
            NodeList node = null;
            // The first token's offset and the current mark are taken before anything is consumed,
            // so SetLocation can span the node from its first token to the last one taken
            // (Sources.LastOffset); every rule below starts the same way.
            int offset = Sources.TokenOffset;
            int mark = Sources.LastMark;
            // Created before the first member, so members read before a failure are still returned
            // in it.
            node = new NodeList();

            {
                bool _local_error = false;
                ScopedNode _loop0 =
                    class_member_declaration_(ref _local_error);
                node.Add(_loop0);
                // A failed member stays in the list as the node its rule returned. Its partial
                // nodes go to CollectFreeNodes and skip_tokens tries to move past the bad input;
                // only when skipping fails is the error passed up and the list ended.
                if (_local_error)
                {

                    CollectFreeNodes(_loop0);
                    if (!skip_tokens(56, 57))
                    {
                        _error = true;
                        goto done;
                    }
                }
                while (true)
                {
                    // This first switch is the loop's exit test: any token outside the set, such
                    // as '}' or the end of input, ends the list and leaves that token to the
                    // caller. The set matches the one class_body_ checks, and a starting token
                    // missing here would end the list before its member.
                    switch (token())
                    {
                        case '[':
                        case '~':
                        case IDENTIFIER:
                        case BOOL:
                        case BYTE:
                        case CHAR:
                        case CLASS:
                        case DECIMAL:
                        case DELEGATE:
                        case DOUBLE:
                        case ENUM:
                        case EXPLICIT:
                        case FLOAT:
                        case IMPLICIT:
                        case INT:
                        case INTERFACE:
                        case LONG:
                        case NEW:
                        case OBJECT:
                        case PRIVATE:
                        case PROTECTED:
                        case PUBLIC:
                        case SBYTE:
                        case SHORT:
                        case STRING:
                        case STRUCT:
                        case UINT:
                        case ULONG:
                        case USHORT:
                        case ABSTRACT:
                        case CONST:
                        case EVENT:
                        case EXTERN:
                        case INTERNAL:
                        case OVERRIDE:
                        case READONLY:
                        case SEALED:
                        case STATIC:
                        case UNSAFE:
                        case VIRTUAL:
                        case VOID:
                        case VOLATILE:
                            break;
                        default:
                            goto done;
                    }
                    // Parses the next member once its token has passed the exit test.
                    switch (token())
                    {
                        case '[':
                        case '~':
                        case IDENTIFIER:
                        case BOOL:
                        case BYTE:
                        case CHAR:
                        case CLASS:
                        case DECIMAL:
                        case DELEGATE:
                        case DOUBLE:
                        case ENUM:
                        case EXPLICIT:
                        case FLOAT:
                        case IMPLICIT:
                        case INT:
                        case INTERFACE:
                        case LONG:
                        case NEW:
                        case OBJECT:
                        case PRIVATE:
                        case PROTECTED:
                        case PUBLIC:
                        case SBYTE:
                        case SHORT:
                        case STRING:
                        case STRUCT:
                        case UINT:
                        case ULONG:
                        case USHORT:
                        case ABSTRACT:
                        case CONST:
                        case EVENT:
                        case EXTERN:
                        case INTERNAL:
                        case OVERRIDE:
                        case READONLY:
                        case SEALED:
                        case STATIC:
                        case UNSAFE:
                        case VIRTUAL:
                        case VOID:
                        case VOLATILE:
                            {
                                bool _local_error_268 = false;
                                ScopedNode _loop2 =
                                    class_member_declaration_(ref
                                        _local_error_268);
                                node.Add(_loop2);
                                if (_local_error_268)
                                {

                                    // A failed later member is recovered from the same way as the
                                    // first, with the same skip_tokens arguments.
                                    CollectFreeNodes(_loop0, _loop2);
                                    if (!skip_tokens(56, 57))
                                    {
                                        _error = true;
                                        goto done;
                                    }
                                }
                                break;
                            }
                        default:
                            {

                                break;
                            }
                    }

                    // Widens the list's span after each member, so a list cut short by an error
                    // still covers the members read so far.
                    SetLocation(node, mark, offset, Sources.LastOffset);
                }
            }
        // Every exit lands here; a null node is replaced by an error node that records the free
        // nodes, so each rule in this class always returns a node.
        done:
            if (node == null)
            {
                {
                    node = new ErrorList();
                    RecordFreeNodes(node);
                }
            }
            SetLocation(node, mark, offset, Sources.LastOffset);
            return node;
        }

        //---------------------------------------------------class_body_
        private static NodeList class_body_(ref bool _error)
        {
            // Parses '{', an optional member list and '}', and returns the list of members. An
            // empty body gives an empty NodeList rather than an error node, while a missing '{' or
            // '}' leaves node null, so the rule returns an ErrorList.
            NodeList node = null;
            int offset = Sources.TokenOffset;
            int mark = Sources.LastMark;
            // A missing opening brace stops the rule without reading further; only the error flag
            // reports it, and recovery is left to the caller.
            if (!expect('{', 149, 57))
            {
                _error = true;
            }
            else
            {
                NodeList _local0 = null;
                {
                    // Members are parsed only if the token after '{' can begin one; for "{}"
                    // _local0 stays null and the closing brace is checked at once.
                    switch (token())
                    {
                        case '[':
                        case '~':
                        case IDENTIFIER:
                        case BOOL:
                        case BYTE:
                        case CHAR:
                        case CLASS:
                        case DECIMAL:
                        case DELEGATE:
                        case DOUBLE:
                        case ENUM:
                        case EXPLICIT:
                        case FLOAT:
                        case IMPLICIT:
                        case INT:
                        case INTERFACE:
                        case LONG:
                        case NEW:
                        case OBJECT:
                        case PRIVATE:
                        case PROTECTED:
                        case PUBLIC:
                        case SBYTE:
                        case SHORT:
                        case STRING:
                        case STRUCT:
                        case UINT:
                        case ULONG:
                        case USHORT:
                        case ABSTRACT:
                        case CONST:
                        case EVENT:
                        case EXTERN:
                        case INTERNAL:
                        case OVERRIDE:
                        case READONLY:
                        case SEALED:
                        case STATIC:
                        case UNSAFE:
                        case VIRTUAL:
                        case VOID:
                        case VOLATILE:
                            {
                                bool _local_error_22 = false;
                                NodeList _local1 =
                                    class_member_declarations_(ref
                                        _local_error_22);
                                _local0 = _local1;
                                // A member list that failed but could resynchronize is kept and
                                // the closing brace is still checked; only a failed skip gives up
                                // on the body.
                                if (_local_error_22)
                                {

                                    CollectFreeNodes(_local1);
                                    if (!skip_tokens(28, 57))
                                    {
                                        _error = true;
                                        goto done;
                                    }
                                }
                                break;
                            }
                        default:
                            {

                                break;
                            }
                    }

                    if (!expect('}', 57, 57))
                    {

                        // On a missing '}' the members parsed so far go to CollectFreeNodes and
                        // node stays null, so the whole body becomes an ErrorList.
                        CollectFreeNodes(_local0);
                        _error = true;
                    }
                    else
                    {
                        node = _local0;
                        // Turns the null of a body with no members into an empty list, so an empty
                        // body is not treated as a failed one at done.
                        if (node == null)
                        {
                            node = new NodeList();
                        }
                    }
                }
            }
        done:
            if (node == null)
            {
                {
                    node = new ErrorList();
                    RecordFreeNodes(node);
                }
            }
            SetLocation(node, mark, offset, Sources.LastOffset);
            return node;
        }

        //---------------------------------------------------class_declaration_
        private static ScopedNode class_declaration_(ref bool _error)
        {
            // Parses the CLASS keyword, the name, an optional ':' type list, the body and an
            // optional ';' after it, then builds a ClassNode from the name, type list and body.
            // For "class A : B { };" it consumes CLASS, reads A, sees ':' and calls
            // type_list_decl_, parses the body, then drops the ';'. Modifiers are not read here.
            ScopedNode node = null;
            int offset = Sources.TokenOffset;
            int mark = Sources.LastMark;
            // A missing CLASS keyword only sets the flag; node stays null and done supplies an
            // ErrorScoped.
            if (!expect(CLASS, 150, 57))
            {
                _error = true;
            }
            else
            {
                Node _local0 = null;
                {
                    bool _local_error_151 = false;
                    // If the name fails but skip_tokens recovers, parsing goes on with whatever
                    // identifier_ returned, so a class with a bad name still yields a ClassNode.
                    Node _local1 = identifier_(ref _local_error_151);
                    _local0 = _local1;
                    if (_local_error_151)
                    {

                        CollectFreeNodes(_local1);
                        if (!skip_tokens(151, 57))
                        {
                            _error = true;
                            goto done;
                        }
                    }
                }
                Node _local2 = null;
                // The type list is chosen by the ':' token alone; without it _local2 stays null
                // and ClassNode receives null in its place.
                char _loop1 = token();
                switch (_loop1)
                {
                    case ':':
                        {
                            bool _local_error_152 = false;
                            Node _local3 =
                                type_list_decl_(ref _local_error_152);
                            _local2 = _local3;
                            if (_local_error_152)
                            {

                                // The name and the partial type list both go to CollectFreeNodes
                                // before resynchronizing, and a failed skip leaves through done
                                // with no ClassNode.
                                CollectFreeNodes(_local0, _local3);
                                if (!skip_tokens(52, 57))
                                {
                                    _error = true;
                                    goto done;
                                }
                            }
                            break;
                        }
                    default:
                        {

                            break;
                        }
                }
                {
                    bool _local_error_153 = false;
                    NodeList _local4 =
                        class_body_(ref _local_error_153);
                    // Whenever class_body_ reports an error it returns an ErrorList, so a
                    // recovered failure here yields a ClassNode holding that ErrorList as its
                    // body.
                    if (_local_error_153)
                    {

                        CollectFreeNodes(_local0, _local2, _local4);
                        if (!skip_tokens(57, 57))
                        {
                            _error = true;
                            goto done;
                        }
                    }
                    char _loop2 = token();
                    switch (_loop2)
                    {
                        // A ';' after the closing brace is consumed and dropped, so "class A { };"
                        // parses like "class A { }".
                        case ';':
                            {

                                next();
                                break;
                            }
                        default:
                            {

                                break;
                            }
                    }
                    // Built only on paths that did not jump to done; an unrecoverable failure
                    // leaves node null and yields ErrorScoped instead.
                    node = new ClassNode(_local0, _local2, _local4);
                }
            }
        done:
            if (node == null)
            {
                {
                    node = new ErrorScoped();
                    RecordFreeNodes(node);
                }
            }
            SetLocation(node, mark, offset, Sources.LastOffset);
            return node;
        }

        //---------------------------------------------------struct_member_declaration_
        private static ScopedNode struct_member_declaration_(ref bool _error)
        {
            // Parses one struct member: optional attribute sections, optional modifiers, then a
            // declaration chosen by its next token, and attaches the modifiers to that
            // declaration's node. Identifiers, '~', predefined type keywords, EXPLICIT, IMPLICIT
            // and VOID go to member_declaration_; CONST, EVENT and the five type keywords each
            // have their own rule. Any other token there is reported, and the rule returns an
            // ErrorScoped.
            ScopedNode node = null;
            int offset = Sources.TokenOffset;
            int mark = Sources.LastMark;
            char _loop0 = token();
            switch (_loop0)
            {
                // Attribute sections are parsed only when the member starts with '['.
                case '[':
                    {
                        bool _local_error_56 = false;
                        NodeList _local3 =
                            attribute_sections_(ref _local_error_56);
                        if (_local_error_56)
                        {

                            CollectFreeNodes(_local3);
                            if (!skip_tokens(56, 57))
                            {
                                _error = true;
                                goto done;
                            }
                        }
                        break;
                    }
                default:
                    {

                        break;
                    }
            }
            Modifier _local0 = null;
            char _loop1 = token();
            // Modifiers are read only when the token is one of the listed modifier keywords; NEW
            // is among them, so a leading 'new' is taken as a modifier.
            switch (_loop1)
            {
                case ABSTRACT:
                case EXTERN:
                case INTERNAL:
                case NEW:
                case OVERRIDE:
                case PRIVATE:
                case PROTECTED:
                case PUBLIC:
                case READONLY:
                case SEALED:
                case STATIC:
                case UNSAFE:
                case VIRTUAL:
                case VOLATILE:
                    {
                        bool _local_error_57 = false;
                        Modifier _local4 =
                            modifiers_(ref _local_error_57);
                        _local0 = _local4;
                        if (_local_error_57)
                        {

                            CollectFreeNodes(_local4);
                            if (!skip_tokens(56, 57))
                            {
                                _error = true;
                                goto done;
                            }
                        }
                        break;
                    }
                default:
                    {

                        break;
                    }
            }
            ScopedNode _local1 = null;
            char _loop2 = token();
            // Each starting token leads to exactly one rule. A token that passes the loop test in
            // struct_member_declarations_ but has no case here, and is not taken earlier as an
            // attribute or modifier, falls to the default error branch.
            switch (_loop2)
            {
                case IDENTIFIER:
                case '~':
                case BOOL:
                case BYTE:
                case CHAR:
                case DECIMAL:
                case DOUBLE:
                case EXPLICIT:
                case FLOAT:
                case IMPLICIT:
                case INT:
                case LONG:
                case OBJECT:
                case SBYTE:
                case SHORT:
                case STRING:
                case UINT:
                case ULONG:
                case USHORT:
                case VOID:
                    {
                        bool _local_error_58 = false;
                        ScopedNode _local5 =
                            member_declaration_(ref _local_error_58);
                        _local1 = _local5;
                        if (_local_error_58)
                        {

                            // The modifiers and the partial member go to CollectFreeNodes
                            // together, and a failed skip leaves through done without the
                            // modifiers being set.
                            CollectFreeNodes(_local0, _local5);
                            if (!skip_tokens(56, 57))
                            {
                                _error = true;
                                goto done;
                            }
                        }
                        break;
                    }
                case CONST:
                    {
                        bool _local_error_59 = false;
                        ScopedNode _local6 =
                            constant_declaration_(ref _local_error_59);
                        _local1 = _local6;
                        if (_local_error_59)
                        {

                            CollectFreeNodes(_local0, _local6);
                            if (!skip_tokens(56, 57))
                            {
                                _error = true;
                                goto done;
                            }
                        }
                        break;
                    }
                case EVENT:
                    {
                        bool _local_error_60 = false;
                        ScopedNode _local7 =
                            event_declaration_(ref _local_error_60);
                        _local1 = _local7;
                        if (_local_error_60)
                        {

                            CollectFreeNodes(_local0, _local7);
                            if (!skip_tokens(56, 57))
                            {
                                _error = true;
                                goto done;
                            }
                        }
                        break;
                    }
                case CLASS:
                case DELEGATE:
                case INTERFACE:
                case STRUCT:
                case ENUM:
                    {
                        bool _local_error_61 = false;
                        ScopedNode _local8 =
                            type_declaration_(ref _local_error_61);
                        _local1 = _local8;
                        if (_local_error_61)
                        {

                            CollectFreeNodes(_local0, _local8);
                            if (!skip_tokens(56, 57))
                            {
                                _error = true;
                                goto done;
                            }
                        }
                        break;
                    }
                default:
                    {

                        // error('~') reports the unexpected token; _local1 is still null here, so
                        // even when skip_tokens recovers the rule ends with an ErrorScoped at
                        // done.
                        error('~');
                        CollectFreeNodes(_local0, _local1);
                        if (!skip_tokens(56, 57))
                        {
                            _error = true;
                            goto done;
                        }
                        break;
                    }
            }

            // Modifiers belong to the declaration node itself; every goto done skips this
            // assignment, so those paths return a node without them.
            node = _local1;
            if (node != null)
            {
                node.modifiers = _local0;
            }
        done:
            if (node == null)
            {
                {
                    // ErrorScoped takes the place of a declaration that was never made, after the
                    // default-branch error or an unrecoverable failure.
                    node = new ErrorScoped();
                    RecordFreeNodes(node);
                }
            }
            SetLocation(node, mark, offset, Sources.LastOffset);
            return node;
        }

        //---------------------------------------------------struct_member_declarations_
        private static NodeList struct_member_declarations_(
            ref bool _error)
        {
            // Built like class_member_declarations_, with struct_member_declaration_ for each
            // member: one member is read at once, more follow while the token can begin one, and
            // each member widens the list's span.
            NodeList node = null;
            int offset = Sources.TokenOffset;
            int mark = Sources.LastMark;
            node = new NodeList();
            {
                bool _local_error = false;
                ScopedNode _loop0 =
                    struct_member_declaration_(ref _local_error);
                node.Add(_loop0);
                if (_local_error)
                {

                    // A failed first member stays in the list; only a failed skip ends the list
                    // and passes the error up.
                    CollectFreeNodes(_loop0);
                    if (!skip_tokens(56, 57))
                    {
                        _error = true;
                        goto done;
                    }
                }
                while (true)
                {
                    // The exit-test set is the same as in the class version, so struct bodies
                    // accept members that start with '~' or with CLASS, DELEGATE, INTERFACE,
                    // STRUCT or ENUM for nested types.
                    switch (token())
                    {
                        case '[':
                        case '~':
                        case IDENTIFIER:
                        case BOOL:
                        case BYTE:
                        case CHAR:
                        case CLASS:
                        case DECIMAL:
                        case DELEGATE:
                        case DOUBLE:
                        case ENUM:
                        case EXPLICIT:
                        case FLOAT:
                        case IMPLICIT:
                        case INT:
                        case INTERFACE:
                        case LONG:
                        case NEW:
                        case OBJECT:
                        case PRIVATE:
                        case PROTECTED:
                        case PUBLIC:
                        case SBYTE:
                        case SHORT:
                        case STRING:
                        case STRUCT:
                        case UINT:
                        case ULONG:
                        case USHORT:
                        case ABSTRACT:
                        case CONST:
                        case EVENT:
                        case EXTERN:
                        case INTERNAL:
                        case OVERRIDE:
                        case READONLY:
                        case SEALED:
                        case STATIC:
                        case UNSAFE:
                        case VIRTUAL:
                        case VOID:
                        case VOLATILE:
                            break;
                        default:
                            goto done;
                    }
                    switch (token())
                    {
                        case '[':
                        case '~':
                        case IDENTIFIER:
                        case BOOL:
                        case BYTE:
                        case CHAR:
                        case CLASS:
                        case DECIMAL:
                        case DELEGATE:
                        case DOUBLE:
                        case ENUM:
                        case EXPLICIT:
                        case FLOAT:
                        case IMPLICIT:
                        case INT:
                        case INTERFACE:
                        case LONG:
                        case NEW:
                        case OBJECT:
                        case PRIVATE:
                        case PROTECTED:
                        case PUBLIC:
                        case SBYTE:
                        case SHORT:
                        case STRING:
                        case STRUCT:
                        case UINT:
                        case ULONG:
                        case USHORT:
                        case ABSTRACT:
                        case CONST:
                        case EVENT:
                        case EXTERN:
                        case INTERNAL:
                        case OVERRIDE:
                        case READONLY:
                        case SEALED:
                        case STATIC:
                        case UNSAFE:
                        case VIRTUAL:
                        case VOID:
                        case VOLATILE:
                            {
                                bool _local_error_157 = false;
                                ScopedNode _loop2 =
                                    struct_member_declaration_(ref
                                        _local_error_157);
                                node.Add(_loop2);
                                if (_local_error_157)
                                {

                                    // Recovery after a later member uses the same skip_tokens
                                    // arguments as after the first.
                                    CollectFreeNodes(_loop0, _loop2);
                                    if (
                                        !skip_tokens(56, 57))
                                    {
                                        _error = true;
                                        goto done;
                                    }
                                }
                                break;
                            }
                        default:
                            {

                                break;
                            }
                    }

                    // Updated after every member, so an early exit through done still has a span
                    // covering the members read.
                    SetLocation(node, mark, offset, Sources.LastOffset);
                }
            }
        done:
            if (node == null)
            {
                {
                    node = new ErrorList();
                    RecordFreeNodes(node);
                }
            }
            SetLocation(node, mark, offset, Sources.LastOffset);
            return node;
        }

        //---------------------------------------------------struct_body_
        private static NodeList struct_body_(ref bool _error)
        {
            // Works like class_body_ for struct members: '{', optional members, then '}'. An empty
            // body gives an empty NodeList, and a missing brace gives an ErrorList.
            NodeList node = null;
            int offset = Sources.TokenOffset;
            int mark = Sources.LastMark;
            if (!expect('{', 149, 57))
            {
                _error = true;
            }
            else
            {
                NodeList _local0 = null;
                {
                    // For "{}" no member list is parsed and _local0 stays null until the closing
                    // brace is checked.
                    switch (token())
                    {
                        case '[':
                        case '~':
                        case IDENTIFIER:
                        case BOOL:
                        case BYTE:
                        case CHAR:
                        case CLASS:
                        case DECIMAL:
                        case DELEGATE:
                        case DOUBLE:
                        case ENUM:
                        case EXPLICIT:
                        case FLOAT:
                        case IMPLICIT:
                        case INT:
                        case INTERFACE:
                        case LONG:
                        case NEW:
                        case OBJECT:
                        case PRIVATE:
                        case PROTECTED:
                        case PUBLIC:
                        case SBYTE:
                        case SHORT:
                        case STRING:
                        case STRUCT:
                        case UINT:
                        case ULONG:
                        case USHORT:
                        case ABSTRACT:
                        case CONST:
                        case EVENT:
                        case EXTERN:
                        case INTERNAL:
                        case OVERRIDE:
                        case READONLY:
                        case SEALED:
                        case STATIC:
                        case UNSAFE:
                        case VIRTUAL:
                        case VOID:
                        case VOLATILE:
                            {
                                bool _local_error_28 = false;
                                NodeList _local1 =
                                    struct_member_declarations_(ref
                                        _local_error_28);
                                _local0 = _local1;
                                if (_local_error_28)
                                {

                                    CollectFreeNodes(_local1);
                                    // A recovered member list still goes on to the closing brace;
                                    // a failed skip gives up on the body and leaves node null.
                                    if (!skip_tokens(28, 57))
                                    {
                                        _error = true;
                                        goto done;
                                    }
                                }
                                break;
                            }
                        default:
                            {

                                break;
                            }
                    }

                    if (!expect('}', 57, 57))
                    {

                        // The members read so far go to CollectFreeNodes when '}' is missing, and
                        // node stays null.
                        CollectFreeNodes(_local0);
                        _error = true;
                    }
                    else
                    {
                        node = _local0;
                        // An empty body becomes an empty list, not an error node.
                        if (node == null)
                        {
                            node = new NodeList();
                        }
                    }
                }
            }
        done:
            if (node == null)
            {
                {
                    node = new ErrorList();
                    RecordFreeNodes(node);
                }
            }
            SetLocation(node, mark, offset, Sources.LastOffset);
            return node;
        }

        //---------------------------------------------------struct_declaration_
        private static ScopedNode struct_declaration_(ref bool _error)
        {
            // Follows class_declaration_ for the STRUCT keyword and builds a StructNode from the
            // name, the optional ':' type list and the body. Its recovery calls use the same
            // arguments, so both declarations resynchronize alike. For "struct P { }" it reads P,
            // finds no ':', and gets an empty list from struct_body_, giving StructNode(P, null,
            // empty list).
            ScopedNode node = null;
            int offset = Sources.TokenOffset;
            int mark = Sources.LastMark;
            if (!expect(STRUCT, 152, 57))
            {
                _error = true;
            }
            else
            {
                Node _local0 = null;
                {
                    bool _local_error_151 = false;
                    // A failed name that recovers still leads to a StructNode built with whatever
                    // identifier_ returned.
                    Node _local1 = identifier_(ref _local_error_151);
                    _local0 = _local1;
                    if (_local_error_151)
                    {

                        CollectFreeNodes(_local1);
                        if (!skip_tokens(151, 57))
                        {
                            _error = true;
                            goto done;
                        }
                    }
                }
                Node _local2 = null;
                char _loop1 = token();
                switch (_loop1)
                {
                    case ':':
                        {
                            bool _local_error_152 = false;
                            Node _local3 =
                                type_list_decl_(ref _local_error_152);
                            _local2 = _local3;
                            if (_local_error_152)
                            {

                                // The name and the partial type list go to CollectFreeNodes before
                                // the skip, and a failed skip leaves through done with no
                                // StructNode.
                                CollectFreeNodes(_local0, _local3);
                                if (!skip_tokens(52, 57))
                                {
                                    _error = true;
                                    goto done;
                                }
                            }
                            break;
                        }
                    default:
                        {

                            break;
                        }
                }
                {
                    bool _local_error_153 = false;
                    NodeList _local4 =
                        struct_body_(ref _local_error_153);
                    // When struct_body_ reports an error it returns an ErrorList, so after
                    // recovery the StructNode holds that ErrorList as its body.
                    if (_local_error_153)
                    {

                        CollectFreeNodes(_local0, _local2, _local4);
                        if (!skip_tokens(57, 57))
                        {
                            _error = true;
                            goto done;
                        }
                    }

                    char _loop2 = token();
                    switch (_loop2)
                    {
                        case ';':
                            {

                                // A trailing ';' after the body is consumed and dropped, as for
                                // classes.
                                next();
                                break;
                            }
                        default:
                            {

                                break;
                            }
                    }
                    // Reached only when no step jumped to done; otherwise done supplies an
                    // ErrorScoped.
                    node = new StructNode(_local0, _local2, _local4);
                }
            }
        done:
            if (node == null)
            {
                {
                    node = new ErrorScoped();
                    RecordFreeNodes(node);
                }
            }
            SetLocation(node, mark, offset, Sources.LastOffset);
            return node;
        }

        //---------------------------------------------------interface_get_accessor_
        private static Accessor interface_get_accessor_(ref bool _error)
        {
            // Parses the bodiless accessor "get;" and returns an Accessor with an Empty body and
            // the attributes that PopAttributes(2) returns. The word get is matched by its text
            // through expect_string rather than as a token kind. There is no recovery here: a miss
            // only sets the flag and yields an ErrorAccessor, leaving resynchronization to the
            // caller.
            Accessor node = null;
            int offset = Sources.TokenOffset;
            int mark = Sources.LastMark;
            if (!expect_string("get", 7, 57))
            {
                _error = true;
            }
            else if (!expect(';', 127, 57))
            {
                _error = true;
            }
            else
            {
                // Reached only after both 'get' and ';' matched; if 'get' is missing, the ';' is
                // never checked.
                node = new Accessor(PopAttributes(2), new Empty());
            }
            if (node == null)
            {
                {
                    // A failed match never returns null: it yields an ErrorAccessor with its free
                    // nodes recorded.
                    node = new ErrorAccessor();
                    RecordFreeNodes(node);
                }
            }
            SetLocation(node, mark, offset, Sources.LastOffset);
            return node;
        }

        //---------------------------------------------------interface_set_accessor_
        private static Accessor interface_set_accessor_(ref bool _error)
        {
            // Same as interface_get_accessor_ for "set;": a text match on set, then ';', giving an
            // Accessor with an Empty body, or an ErrorAccessor on either miss.
            Accessor node = null;
            int offset = Sources.TokenOffset;
            int mark = Sources.LastMark;
            if (!expect_string("set", 7, 57))
            {
                _error = true;
            }
            else if (!expect(';', 127, 57))
            {
                _error = true;
            }
            else
            {
                // Uses the same PopAttributes(2) call as the get accessor, so both accessors take
                // their attributes the same way.
                node = new Accessor(PopAttributes(2), new Empty());
            }
            if (node == null)
            {
                {
                    node = new ErrorAccessor();
                    RecordFreeNodes(node);
                }
            }
            // The span covers just the accessor's tokens, from the word set to the last token
            // consumed.
            SetLocation(node, mark, offset, Sources.LastOffset);
            return node;
        }

        #endregion
    }// class Parser
}// namespace Elrevia.CSharp
