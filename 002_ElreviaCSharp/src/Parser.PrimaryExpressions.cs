/*
 * Parses the building blocks of expressions and types from a stream of single-char tokens: type
 * references with pointer and array suffixes, array dimension lists, nested brace initializers,
 * object and array creation, and four keyword-plus-parentheses forms that yield TypeOf, SizeOf,
 * Checked and Unchecked nodes. The methods call each other recursively and share the static token
 * cursor that token() reads and next() and expect() advance. The Node-returning routines record
 * Sources.TokenOffset and Sources.LastMark on entry and pass them to CompleteNode on return, so a
 * node's span starts where its first token began. A failed sub-parse sets its ref flag. The caller
 * then hands partial nodes to CollectFreeNodes and tries skip_tokens to resynchronize, and it sets
 * its own _error and returns early only when that fails.
 */
namespace Elrevia.CSharp {
    internal partial class Parser {
        private static bool IsExpressionStart(char t) {
            switch (t) {
            case '\u0001': case '\u0002': case '\u0015': case '\u0016':
            case '!': case '&': case '(': case '*': case '+': case '-': case '~':
            case '\u0082': case '\u0083': case '\u0085': case '\u0088': case '\u0089':
            case '\u008D': case '\u0091': case '\u0097': case '\u009A':
            case '\u00A1': case '\u00A6': case '\u00A8': case '\u00A9': case '\u00AA':
            case '\u00B5': case '\u00B7': case '\u00B8': case '\u00BB': case '\u00BE':
            case '\u00C0': case '\u00C2': case '\u00C3': case '\u00C4': case '\u00C5':
            case '\u00C7': case '\u00CA': case '\u00CD': case '\u00CE': case '\u00CF':
            case '\u00D0':
                return true;
            default:
                return false;
            }
        }

        /// <summary>
        /// Widens the expression set with two tokens that can only begin an argument;
        /// argument_list_opt_ uses it to decide whether any arguments follow.
        /// </summary>
        private static bool IsArgumentStart(char t) {
            return t == '\u00AC' || t == '\u00B3' || IsExpressionStart(t);
        }

        /// <summary>
        /// A leading ',' is accepted so that a rank-only specifier such as [,] still enters
        /// dim_specifiers_ with no first expression.
        /// </summary>
        private static bool IsDimensionStart(char t) {
            return t == ',' || IsExpressionStart(t);
        }

        private static bool IsVariableInitializerStart(char t) {
            return t == '{' || t == '\u00B9' || IsExpressionStart(t);
        }

        private static bool IsPredefinedTypeStart(char t) {
            switch (t) {
            case '\u0083': case '\u0085': case '\u0088': case '\u008D': case '\u0091':
            case '\u009A': case '\u00A1': case '\u00A6': case '\u00AA': case '\u00B5':
            case '\u00B7': case '\u00BB': case '\u00C3': case '\u00C4': case '\u00C7':
            case '\u00CA':
                return true;
            default:
                return false;
            }
        }

        /// <summary>
        /// Stamps the span from mark and offset up to Sources.LastOffset. A null node, which the
        /// early-return paths produce, is replaced by a fresh ErrorNode that is first passed to
        /// RecordFreeNodes, so this helper never returns null.
        /// </summary>
        private static Node CompleteNode(Node node, int mark, int offset) {
            if (node == null) {
                node = new ErrorNode();
                RecordFreeNodes(node);
            }
            SetLocation(node, mark, offset, Sources.LastOffset);
            return node;
        }

        /// <summary>
        /// Builds the list in reverse by prepending each argument through its next field, then
        /// restores source order once at the end. For a, b, c the chain is c, b, a before Invert
        /// returns a, b, c.
        /// </summary>
        private static Arg argument_list_(ref bool _error) {
            bool failed = false;
            Arg first = argument_(ref failed);
            Arg list = first;
            // When the first argument fails, its partial node is collected and skip_tokens tries
            // to resynchronize; the comma loop runs only if that succeeds.
            if (failed) {
                CollectFreeNodes(new object[] { first });
                if (!skip_tokens(22, 2)) {
                    _error = true;
                    return list;
                }
            }
            while (token() == ',') {
                next();
                bool itemFailed = false;
                Arg item = argument_(ref itemFailed);
                item.next = list;
                list = item;
                if (itemFailed) {
                    CollectFreeNodes(new object[] { first, item });
                    if (!skip_tokens(22, 2)) {
                        _error = true;
                        return list;
                    }
                }
            }
            return Invert(list);
        }

        /// <summary>
        /// Returns null when the current token cannot begin an argument. creation_expression_
        /// stores that null as the right operand of NewObject for an empty "()".
        /// </summary>
        private static Arg argument_list_opt_(ref bool _error) {
            Arg list = null;
            if (IsArgumentStart(token())) {
                bool failed = false;
                list = argument_list_(ref failed);
                if (failed) {
                    CollectFreeNodes(new object[0]);
                    if (!skip_tokens(23, 2)) {
                        _error = true;
                        return list;
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Parses the comma-separated contents between array brackets, where each slot is optional.
        /// Results nest to the left: [a, b, c] gives Comma(Comma(a, b), c) and [,] gives
        /// Comma(null, null). Each pass re-completes the growing node with the entry mark, so every
        /// nested Comma spans from the first dimension.
        /// </summary>
        private static Node dim_specifiers_(ref bool _error) {
            Node result = null;
            int offset = Sources.TokenOffset;
            int mark = Sources.LastMark;
            Node first = null;
            if (IsExpressionStart(token())) {
                bool failed = false;
                first = expression_(1000, ref failed);
                if (failed) {
                    CollectFreeNodes(new object[] { first });
                    if (!skip_tokens(18, 2)) {
                        _error = true;
                        return CompleteNode(result, mark, offset);
                    }
                }
            }
            result = first;
            while (token() == ',') {
                next();
                Node dimension = null;
                if (IsExpressionStart(token())) {
                    bool dimensionFailed = false;
                    dimension = expression_(1000, ref dimensionFailed);
                    if (dimensionFailed) {
                        CollectFreeNodes(new object[] { first, dimension });
                        if (!skip_tokens(18, 2)) {
                            _error = true;
                            break;
                        }
                    }
                }
                result = Comma(result, dimension);
                result = CompleteNode(result, mark, offset);
            }
            return CompleteNode(result, mark, offset);
        }

        /// <summary>
        /// Parses a base type and then loops over suffixes: each '*' wraps the element in a Deref
        /// node, and each bracketed group wraps it through MakeArrayType. The level argument limits
        /// which suffixes are taken: '*' only when level exceeds 3, and '[' only when it exceeds 1.
        /// At level 2, "T[]" is consumed but the '*' of "T*" is left for the caller. At level 1000,
        /// the value used throughout this file, both are taken, so "T*[]" becomes an array whose
        /// element is a Deref.
        /// </summary>
        private static Node type_(int level, ref bool _error) {
            Node result = null;
            int offset = Sources.TokenOffset;
            int mark = Sources.LastMark;
            char t = token();
            if (t == '\u0001') {
                bool failed = false;
                result = namespace_or_type_name_(ref failed);
                if (failed) {
                    CollectFreeNodes(new object[0]);
                    if (!skip_tokens(3, 2)) {
                        _error = true;
                        return CompleteNode(result, mark, offset);
                    }
                }
            } else if (IsPredefinedTypeStart(t)) {
                bool failed = false;
                result = predefined_type_(ref failed);
                if (failed) {
                    CollectFreeNodes(new object[0]);
                    if (!skip_tokens(3, 2)) {
                        _error = true;
                        return CompleteNode(result, mark, offset);
                    }
                }
            } else {
                error('\u00CA');
                if (!skip_tokens(3, 2)) {
                    _error = true;
                    return CompleteNode(result, mark, offset);
                }
            }
            // Completing before the loop gives the base type its own span. Each later suffix node
            // is completed with the same mark, so it covers the base plus every suffix read so
            // far.
            result = CompleteNode(result, mark, offset);
            while (true) {
                bool extended = true;
                Node element = result;
                t = token();
                // Setting extended to false leaves the token unconsumed and exits through the
                // check below.
                if (t == '*') {
                    if (3 >= level) {
                        extended = false;
                    } else {
                        next();
                        result = new BinaryOp(Node.Kind.Deref, element, (Node)null);
                    }
                } else if (t == '[') {
                    if (1 >= level) {
                        extended = false;
                    } else {
                        next();
                        Node dimensions = null;
                        if (IsDimensionStart(token())) {
                            bool dimensionsFailed = false;
                            dimensions = dim_specifiers_(ref dimensionsFailed);
                            if (dimensionsFailed) {
                                CollectFreeNodes(new object[] { dimensions });
                                if (!skip_tokens(24, 2)) {
                                    _error = true;
                                    break;
                                }
                            }
                        }
                        // The closing ']' is required even after dim_specifiers_ failed and
                        // resynchronized. If it is missing, the partial dimensions are collected
                        // and the loop stops with the current result.
                        if (!expect(']', 3, 2)) {
                            CollectFreeNodes(new object[] { dimensions });
                            _error = true;
                            break;
                        }
                        result = MakeArrayType(element, dimensions);
                    }
                } else {
                    break;
                }
                if (!extended) {
                    break;
                }
                result = CompleteNode(result, mark, offset);
            }
            return CompleteNode(result, mark, offset);
        }

        private static Node stackalloc_initializer_(ref bool _error) {
            Node result = null;
            int offset = Sources.TokenOffset;
            int mark = Sources.LastMark;
            if (!expect('\u00B9', 25, 2)) {
                _error = true;
            } else {
                bool failed = false;
                Node type = type_(1000, ref failed);
                if (failed) {
                    CollectFreeNodes(new object[] { type });
                    if (!skip_tokens(19, 2)) {
                        _error = true;
                        return CompleteNode(result, mark, offset);
                    }
                }
                result = new BinaryOp(Node.Kind.StackAlloc, type, (Node)null);
            }
            return CompleteNode(result, mark, offset);
        }

        /// <summary>
        /// Chooses among three forms by the current token. A failed sub-parse and an unexpected
        /// token both lead to skip_tokens with the same arguments, and any null result becomes an
        /// ErrorNode through CompleteNode.
        /// </summary>
        private static Node variable_initializer_(ref bool _error) {
            Node result = null;
            int offset = Sources.TokenOffset;
            int mark = Sources.LastMark;
            bool failed = false;
            char t = token();
            if (IsExpressionStart(t)) {
                result = expression_(1000, ref failed);
            } else if (t == '{') {
                result = array_initializer_(ref failed);
            } else if (t == '\u00B9') {
                result = stackalloc_initializer_(ref failed);
            } else {
                error('{');
                if (!skip_tokens(19, 2)) {
                    _error = true;
                }
            }
            if (failed) {
                CollectFreeNodes(new object[0]);
                if (!skip_tokens(19, 2)) {
                    _error = true;
                }
            }
            return CompleteNode(result, mark, offset);
        }

        /// <summary>
        /// Like dim_specifiers_, this builds a left-nested Comma chain, and a slot after a comma
        /// may be empty. For {a, b,} the closing '}' cannot start an initializer, so the chain ends
        /// as Comma(Comma(a, b), null).
        /// </summary>
        private static Node variable_initializer_list_(ref bool _error) {
            Node result = null;
            int offset = Sources.TokenOffset;
            int mark = Sources.LastMark;
            bool failed = false;
            Node first = variable_initializer_(ref failed);
            if (failed) {
                CollectFreeNodes(new object[] { first });
                if (!skip_tokens(26, 2)) {
                    _error = true;
                    return CompleteNode(result, mark, offset);
                }
            }
            result = first;
            // A resynchronization failure breaks out of the loop but keeps the chain built so far,
            // which is still completed and returned.
            while (token() == ',') {
                next();
                Node item = null;
                if (IsVariableInitializerStart(token())) {
                    bool itemFailed = false;
                    item = variable_initializer_(ref itemFailed);
                    if (itemFailed) {
                        CollectFreeNodes(new object[] { first, item });
                        if (!skip_tokens(26, 2)) {
                            _error = true;
                            break;
                        }
                    }
                }
                result = Comma(result, item);
                result = CompleteNode(result, mark, offset);
            }
            return CompleteNode(result, mark, offset);
        }

        /// <summary>
        /// Requires matching braces around an optional list. When the closing '}' is missing, the
        /// list is collected and result stays null, so the caller gets an ErrorNode spanning the
        /// consumed tokens.
        /// </summary>
        private static Node array_initializer_(ref bool _error) {
            Node result = null;
            int offset = Sources.TokenOffset;
            int mark = Sources.LastMark;
            if (!expect('{', 27, 2)) {
                _error = true;
            } else {
                Node items = null;
                if (IsVariableInitializerStart(token())) {
                    bool failed = false;
                    items = variable_initializer_list_(ref failed);
                    if (failed) {
                        CollectFreeNodes(new object[] { items });
                        if (!skip_tokens(28, 2)) {
                            _error = true;
                            return CompleteNode(result, mark, offset);
                        }
                    }
                }
                if (!expect('}', 19, 2)) {
                    CollectFreeNodes(new object[] { items });
                    _error = true;
                } else {
                    result = items;
                }
            }
            return CompleteNode(result, mark, offset);
        }

        private static Node creation_expression_(ref bool _error) {
            Node result = null;
            int offset = Sources.TokenOffset;
            int mark = Sources.LastMark;
            if (token() == '\u00A8') {
                next();
                bool failed = false;
                Node type = type_(1000, ref failed);
                if (failed) {
                    CollectFreeNodes(new object[] { type });
                    if (!skip_tokens(19, 2)) {
                        _error = true;
                        return CompleteNode(result, mark, offset);
                    }
                }
                char t = token();
                if (t == '(') {
                    next();
                    bool argsFailed = false;
                    Arg args = argument_list_opt_(ref argsFailed);
                    // The node is built before the argument failure check. So a recovered argument
                    // error, or a missing ')', still returns NewObject with whatever arguments
                    // were read, not an ErrorNode.
                    result = new BinaryOp(Node.Kind.NewObject, type, (Node)args);
                    if (argsFailed) {
                        CollectFreeNodes(new object[] { type, args });
                        if (!skip_tokens(23, 2)) {
                            _error = true;
                            return CompleteNode(result, mark, offset);
                        }
                    }
                    if (!expect(')', 19, 2)) {
                        CollectFreeNodes(new object[] { type, args });
                        _error = true;
                    }
                } else if (t == '{') {
                    bool initializerFailed = false;
                    Node initializer = array_initializer_(ref initializerFailed);
                    if (initializerFailed) {
                        CollectFreeNodes(new object[] { type, initializer });
                        if (!skip_tokens(19, 2)) {
                            _error = true;
                            return CompleteNode(result, mark, offset);
                        }
                    }
                    result = new BinaryOp(Node.Kind.NewArray, type, initializer);
                } else {
                    result = new BinaryOp(Node.Kind.NewArray, type, (Node)null);
                }
            } else {
                error('\u00A8');
                if (!skip_tokens(19, 2)) {
                    _error = true;
                }
            }
            return CompleteNode(result, mark, offset);
        }

        /// <summary>
        /// Unlike creation_expression_, the wrapper node is built only after ')' matches. Input
        /// ending as "(T" with no ')' therefore sets _error and returns an ErrorNode.
        /// </summary>
        private static Node typeof_expression_(ref bool _error) {
            Node result = null;
            int offset = Sources.TokenOffset;
            int mark = Sources.LastMark;
            if (!expect('\u00C2', 29, 2)) {
                _error = true;
            } else if (!expect('(', 30, 2)) {
                _error = true;
            } else {
                bool failed = false;
                Node type = type_(1000, ref failed);
                if (failed) {
                    CollectFreeNodes(new object[] { type });
                    if (!skip_tokens(23, 2)) {
                        _error = true;
                        return CompleteNode(result, mark, offset);
                    }
                }
                if (!expect(')', 19, 2)) {
                    CollectFreeNodes(new object[] { type });
                    _error = true;
                } else {
                    result = new BinaryOp(Node.Kind.TypeOf, type, (Node)null);
                }
            }
            return CompleteNode(result, mark, offset);
        }

        /// <summary>
        /// Same shape as typeof_expression_, but the operand goes through expression_ at level 1000
        /// rather than through type_.
        /// </summary>
        private static Node sizeof_expression_(ref bool _error) {
            Node result = null;
            int offset = Sources.TokenOffset;
            int mark = Sources.LastMark;
            if (!expect('\u00B8', 31, 2)) {
                _error = true;
            } else if (!expect('(', 32, 2)) {
                _error = true;
            } else {
                bool failed = false;
                Node operand = expression_(1000, ref failed);
                if (failed) {
                    CollectFreeNodes(new object[] { operand });
                    if (!skip_tokens(23, 2)) {
                        _error = true;
                        return CompleteNode(result, mark, offset);
                    }
                }
                if (!expect(')', 19, 2)) {
                    CollectFreeNodes(new object[] { operand });
                    _error = true;
                } else {
                    result = new BinaryOp(Node.Kind.SizeOf, operand, (Node)null);
                }
            }
            return CompleteNode(result, mark, offset);
        }

        /// <summary>
        /// Passes the same '(' and ')' expect arguments and skip_tokens arguments as
        /// sizeof_expression_ and unchecked_expression_. Only the leading token, its expect
        /// argument and the resulting Node.Kind differ.
        /// </summary>
        private static Node checked_expression_(ref bool _error) {
            Node result = null;
            int offset = Sources.TokenOffset;
            int mark = Sources.LastMark;
            if (!expect('\u0089', 33, 2)) {
                _error = true;
            } else if (!expect('(', 32, 2)) {
                _error = true;
            } else {
                bool failed = false;
                Node operand = expression_(1000, ref failed);
                if (failed) {
                    CollectFreeNodes(new object[] { operand });
                    if (!skip_tokens(23, 2)) {
                        _error = true;
                        return CompleteNode(result, mark, offset);
                    }
                }
                if (!expect(')', 19, 2)) {
                    CollectFreeNodes(new object[] { operand });
                    _error = true;
                } else {
                    result = new BinaryOp(Node.Kind.Checked, operand, (Node)null);
                }
            }
            return CompleteNode(result, mark, offset);
        }

        /// <summary>
        /// Mirrors checked_expression_ but produces an Unchecked node; a missing ')' likewise
        /// leaves result null, so an ErrorNode is returned.
        /// </summary>
        private static Node unchecked_expression_(ref bool _error) {
            Node result = null;
            int offset = Sources.TokenOffset;
            int mark = Sources.LastMark;
            if (!expect('\u00C5', 34, 2)) {
                _error = true;
            } else if (!expect('(', 32, 2)) {
                _error = true;
            } else {
                bool failed = false;
                Node operand = expression_(1000, ref failed);
                if (failed) {
                    CollectFreeNodes(new object[] { operand });
                    if (!skip_tokens(23, 2)) {
                        _error = true;
                        return CompleteNode(result, mark, offset);
                    }
                }
                if (!expect(')', 19, 2)) {
                    CollectFreeNodes(new object[] { operand });
                    _error = true;
                } else {
                    result = new BinaryOp(Node.Kind.Unchecked, operand, (Node)null);
                }
            }
            return CompleteNode(result, mark, offset);
        }
    }
}
