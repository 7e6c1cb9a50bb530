/*
 * Parses one expression from the token stream into a tree of BinaryOp, If, Local and constant
 * nodes by precedence climbing. expression_ first reads a prefix form: a literal, a name, a
 * keyword construct, a parenthesised expression or cast, or a unary operator. It then loops over
 * binary, postfix, member-access, call and index tokens, taking each one only when its threshold
 * is below the level the caller passed. Every result passes through expression_finish_, which
 * stamps a source span and turns a missing result into a registered ErrorNode. Every failure
 * passes through expression_recover_, which releases half-built nodes before skipping tokens.
 * starts_expression_ decides the cast, operand and index questions and has to agree with the
 * prefix switch.
 */
namespace Elrevia.CSharp
{
	using System;
	using Elrevia.Studio.ToolsAPI;
	using Elrevia.Globalization;

	internal partial class Parser
	{
    /// <summary>
    /// Parses one expression by precedence climbing and never returns null. An operator with
    /// threshold n is taken only while level &gt; n, so a caller passes a higher level to allow
    /// looser operators. On a syntax error it sets _error and returns whatever node was built so
    /// far.
    /// </summary>
    private static Node expression_(int level, ref bool _error) {
        // 'a' stays null only when no prefix form built a node. That happens in the default case,
        // in the bare 'base' case, or on an early error exit taken before anything was assigned.
        // The finish steps then turn that null into an ErrorNode.
        Node a = null;
        // Both are captured before any token is consumed. Every node returned from here gets a
        // location starting at this point, so compound nodes span from their leftmost operand.
        int offset = Sources.TokenOffset;
        int mark = Sources.LastMark;

        // The switch only inspects the current token. Cases that hand off to a helper such as
        // identifier_ or creation_expression_ do not call next() here, so the helper starts on
        // that same token.
        switch(token()) {
            case '\u0002' /* Literal */ : {
                a = GetLiteral();
                // GetLiteral reads the current token before expect consumes it, so the order of
                // these two calls matters.
                if (!expect('\u0002', 19, 2)) {
                    _error = true;
                    return expression_finish_(a, mark, offset);
                }
                break;
            }

            case '\u0001' /* Identifier */ : {
                bool failed = false;
                a = identifier_(ref failed);
                // Recovery is given no nodes here, so whatever identifier_ built stays in 'a' and
                // is returned through the finish step. When recovery succeeds, _error is left
                // untouched and the binary loop continues from the resynchronised position.
                if (failed && !expression_recover_(19)) {
                    _error = true;
                    return expression_finish_(a, mark, offset);
                }
                break;
            }

            case '\u00BE' /* this */ : {
                bool failed = false;
                a = this_(ref failed);
                if (failed && !expression_recover_(19)) {
                    _error = true;
                    return expression_finish_(a, mark, offset);
                }
                break;
            }

            case '\u00C0' /* true */ : {
                // The keyword token is consumed before the constant node is built. These nodes
                // have no children, so no recovery is needed.
                next();
                a = GetTrue();
                break;
            }
            case '\u0097' /* false */ : {
                next();
                a = GetFalse();
                break;
            }
            case '\u00A9' /* null */ : {
                next();
                a = GetNull();
                break;
            }

            case '\u0082' /* base */ : {
                next();
                // 'base' has already been consumed, so this token chooses the form. base.M reads a
                // single identifier, and base[i, j] reads a full expression list.
                switch(token()) {
                    case '.' : {
                        next();
                        bool failed = false;
                        Node e1 = identifier_(ref failed);
                        // The Base node covers exactly the four characters of the keyword,
                        // measured from where the expression started.
                        a = new BinaryOp(Node.Kind.Dot, BinaryNode(Node.Kind.Base, offset, offset + 4), e1);
                        if (failed && !expression_recover_(19, e1)) {
                            _error = true;
                            return expression_finish_(a, mark, offset);
                        }
                        break;
                    }
                    case '[' : {
                        next();
                        bool failed = false;
                        Node e1 = expression_list_(ref failed);
                        a = new BinaryOp(Node.Kind.Index, BinaryNode(Node.Kind.Base, offset, offset + 4), e1);
                        if (failed && !expression_recover_(24, e1)) {
                            _error = true;
                            return expression_finish_(a, mark, offset);
                        }
                        // On a missing ']' the index list is released before returning. After this
                        // failure the partial node 'a' is what the caller receives.
                        if (!expect(']', 19, 2)) {
                            CollectFreeNodes(new object[] { e1 });
                            _error = true;
                            return expression_finish_(a, mark, offset);
                        }
                        break;
                    }
                    default: {
                        // 'base' must be followed by '.' or '['. Otherwise a '[' is reported as
                        // expected and tokens are skipped, and 'a' stays null, so the finish step
                        // substitutes an ErrorNode.
                        error('[');
                        // When skipping succeeds the case breaks with 'a' still null. The binary
                        // loop after the switch then runs with the ErrorNode supplied by the
                        // finish step as its left operand.
                        if (!skip_tokens(19, 2)) {
                            _error = true;
                            return expression_finish_(a, mark, offset);
                        }
                        break;
                    }
                }
                break;
            }

            case '\u0083' /* bool */ : case '\u0085' /* byte */ : case '\u0088' /* char */ : case '\u008D' /* decimal */ : case '\u0091' /* double */ : case '\u009A' /* float */ : case '\u00A1' /* int */ : case '\u00A6' /* long */ : case '\u00AA' /* object */ : case '\u00B5' /* sbyte */ : case '\u00B7' /* short */ : case '\u00BB' /* string */ : case '\u00C3' /* uint */ : case '\u00C4' /* ulong */ : case '\u00C7' /* ushort */ : case '\u00CA' /* void */ : {
                bool failed = false;
                // All sixteen predefined type keywords share this path. For int.MaxValue the type
                // node from predefined_type_ is then wrapped in a Dot by the '.' case of the loop
                // below.
                a = predefined_type_(ref failed);
                if (failed && !expression_recover_(19)) {
                    _error = true;
                    return expression_finish_(a, mark, offset);
                }
                break;
            }

            // Parenthesised expression or cast. After ')', a token that can start an expression
            // makes the parenthesised part the cast type. Otherwise the inner expression itself is
            // the result, through the null check below.
            case '(' : {
                // The '(' is consumed after offset was captured. Whatever node results, whether
                // cast, call or grouped expression, therefore has a span that includes the opening
                // parenthesis.
                next();
                bool failed = false;
                // Level 1000 exceeds every threshold, so the whole inner expression is taken,
                // assignment included. For example, (a = b) yields a single Assign node in t.
                Node t = expression_(1000, ref failed);
                if (failed && !expression_recover_(23, t)) {
                    _error = true;
                    return expression_finish_(a, mark, offset);
                }
                if (!expect(')', 19, 2)) {
                    // A missing ')' returns while 'a' is still null. The caller therefore receives
                    // an ErrorNode spanning from '(', and t is released.
                    CollectFreeNodes(new object[] { t });
                    _error = true;
                    return expression_finish_(a, mark, offset);
                }
                // The token after ')' is only examined here, not consumed. For (x) followed by ';'
                // the test fails and the grouping result is used. For (T)y an identifier follows,
                // so the default branch builds Cast(T, y).
                if (starts_expression_(token())) {
                    switch(token()) {
                        // After "(T)", ++ and -- can mean either postfix on T or a prefix on a
                        // cast operand. conflicting_postfix_operator_ reads the operator and
                        // ConflictingPostFix keeps both readings for later resolution.
                        case '\u0015' /* PLUSPLUS */ : case '\u0016' /* MINUSMINUS */ : {
                            bool op_failed = false;
                            Node.Kind op = conflicting_postfix_operator_(ref op_failed);
                            if (op_failed && !expression_recover_(19, t, op)) {
                                _error = true;
                                return expression_finish_(a, mark, offset);
                            }
                            Node operand = null;
                            if (starts_expression_(token())) {
                                bool operand_failed = false;
                                operand = expression_(1000, ref operand_failed);
                                if (operand_failed && !expression_recover_(19, t, op, operand)) {
                                    _error = true;
                                    return expression_finish_(a, mark, offset);
                                }
                            }
                            // For (T)++x, t is T, op is the PLUSPLUS kind and operand is x. For
                            // (x)++ followed by ';' no expression start follows, so operand stays
                            // null and ConflictingPostFix receives it that way.
                            a = ConflictingPostFix(t, op, operand);
                            break;
                        }
                        // "(T)(...)" can be a cast of a parenthesised expression or a call on T.
                        // The argument list is kept raw and CastOrCall decides.
                        case '(' : {
                            next();
                            bool args_failed = false;
                            Node args = argument_list_opt_(ref args_failed);
                            if (args_failed && !expression_recover_(23, t, args)) {
                                _error = true;
                                return expression_finish_(a, mark, offset);
                            }
                            if (!expect(')', 19, 2)) {
                                CollectFreeNodes(new object[] { t, args });
                                _error = true;
                                return expression_finish_(a, mark, offset);
                            }
                            Node calls = null;
                            a = expression_finish_(a, mark, offset);
                            // Further argument lists are chained only when level exceeds 1, the
                            // same threshold the main loop uses for calls. 'calls' accumulates
                            // them, starting from null.
                            while (token() == '(' && 1 < level) {
                                next();
                                bool more_failed = false;
                                Node more_args = argument_list_opt_(ref more_failed);
                                if (more_failed && !expression_recover_(23, t, args, calls, more_args)) {
                                    _error = true;
                                    return expression_finish_(a, mark, offset);
                                }
                                if (!expect(')', 19, 2)) {
                                    CollectFreeNodes(new object[] { t, args, calls, more_args });
                                    _error = true;
                                    return expression_finish_(a, mark, offset);
                                }
                                // Each further list is folded together with the previous value of
                                // 'calls'. For (T)(a)(b)(c), args keeps (a), the first round folds
                                // (b) with a null 'calls', and the second round folds (c) with
                                // that result.
                                calls = CastOrCall(args, calls, more_args);
                                a = expression_finish_(a, mark, offset);
                            }
                            Node operand = null;
                            // The trailing operand is parsed only when a starting token follows.
                            // So (T)(x) followed by ';' reaches CastOrCall with t, the (x) list, a
                            // null 'calls' and a null operand.
                            if (starts_expression_(token())) {
                                bool operand_failed = false;
                                operand = expression_(1000, ref operand_failed);
                                if (operand_failed && !expression_recover_(19, t, args, calls, operand)) {
                                    _error = true;
                                    return expression_finish_(a, mark, offset);
                                }
                            }
                            // The operand after the argument lists is optional. A null operand is
                            // passed on to CastOrCall, which decides between the cast and call
                            // readings.
                            a = CastOrCall(t, args, calls, operand);
                            break;
                        }
                        default: {
                            bool operand_failed = false;
                            Node operand = expression_(1000, ref operand_failed);
                            if (operand_failed && !expression_recover_(19, t, operand)) {
                                _error = true;
                                return expression_finish_(a, mark, offset);
                            }
                            // The Cast node keeps the type as its first child and the converted
                            // operand as its second.
                            a = new BinaryOp(Node.Kind.Cast, t, operand);
                            break;
                        }
                    }
                }
                // Only the plain grouping form reaches here with 'a' null. No node stands for the
                // parentheses: t itself becomes the result, and the finish steps re-stamp its span
                // so that it begins at '('.
                if (a == null) {
                    a = t;
                }
                break;
            }

            case '\u0089' /* checked */ : {
                bool failed = false;
                // checked, new, typeof, sizeof, unchecked and the four __ keywords all follow one
                // pattern. The helper reads the whole construct, and anything after it, such as a
                // member access or a call, is applied by the binary loop below.
                a = checked_expression_(ref failed);
                if (failed && !expression_recover_(19)) {
                    _error = true;
                    return expression_finish_(a, mark, offset);
                }
                break;
            }

            case '\u00A8' /* new */ : {
                bool failed = false;
                a = creation_expression_(ref failed);
                if (failed && !expression_recover_(19)) {
                    _error = true;
                    return expression_finish_(a, mark, offset);
                }
                break;
            }

            case '\u00C2' /* typeof */ : {
                bool failed = false;
                a = typeof_expression_(ref failed);
                if (failed && !expression_recover_(19)) {
                    _error = true;
                    return expression_finish_(a, mark, offset);
                }
                break;
            }

            case '\u00B8' /* sizeof */ : {
                bool failed = false;
                a = sizeof_expression_(ref failed);
                if (failed && !expression_recover_(19)) {
                    _error = true;
                    return expression_finish_(a, mark, offset);
                }
                break;
            }

            case '\u00C5' /* unchecked */ : {
                bool failed = false;
                a = unchecked_expression_(ref failed);
                if (failed && !expression_recover_(19)) {
                    _error = true;
                    return expression_finish_(a, mark, offset);
                }
                break;
            }

            case '\u00CD' /* __arglist */ : {
                bool failed = false;
                a = arglist_expression_(ref failed);
                if (failed && !expression_recover_(19)) {
                    _error = true;
                    return expression_finish_(a, mark, offset);
                }
                break;
            }

            case '\u00CE' /* __makeref */ : {
                bool failed = false;
                a = makeref_expression_(ref failed);
                if (failed && !expression_recover_(19)) {
                    _error = true;
                    return expression_finish_(a, mark, offset);
                }
                break;
            }

            case '\u00CF' /* __reftype */ : {
                bool failed = false;
                a = reftype_expression_(ref failed);
                if (failed && !expression_recover_(19)) {
                    _error = true;
                    return expression_finish_(a, mark, offset);
                }
                break;
            }

            case '\u00D0' /* __refvalue */ : {
                bool failed = false;
                a = refvalue_expression_(ref failed);
                if (failed && !expression_recover_(19)) {
                    _error = true;
                    return expression_finish_(a, mark, offset);
                }
                break;
            }

            // '&' means address-of here only because it stands in prefix position. The same
            // character in the loop below always builds BitAnd. '*', '+', '-', '++' and '--' split
            // between prefix and infix meanings the same way.
            case '&' : {
                next();
                bool failed = false;
                // Prefix operands are parsed at level 2. Only member access, calls, indexing and
                // postfix (thresholds 1 and 0) bind inside them. For -a*b the operand stops at '*'
                // because 3 >= 2, and the outer loop then builds Multiply(NegativeOf(a), b).
                Node e1 = expression_(2, ref failed);
                if (failed && !expression_recover_(19, e1)) {
                    _error = true;
                    return expression_finish_(a, mark, offset);
                }
                // Unary operators reuse BinaryOp with a null second child, and the operand is
                // always the first child. AddressOf, PositiveOf, NegativeOf, Not, BitNot, Deref,
                // Preinc and Predec all have this shape.
                a = new BinaryOp(Node.Kind.AddressOf, e1, (Node) null);
                break;
            }

            case '+' : {
                next();
                bool failed = false;
                Node e1 = expression_(2, ref failed);
                if (failed && !expression_recover_(19, e1)) {
                    _error = true;
                    return expression_finish_(a, mark, offset);
                }
                a = new BinaryOp(Node.Kind.PositiveOf, e1, (Node) null);
                break;
            }

            case '-' : {
                next();
                bool failed = false;
                Node e1 = expression_(2, ref failed);
                if (failed && !expression_recover_(19, e1)) {
                    _error = true;
                    return expression_finish_(a, mark, offset);
                }
                a = new BinaryOp(Node.Kind.NegativeOf, e1, (Node) null);
                break;
            }

            case '!' : {
                next();
                bool failed = false;
                Node e1 = expression_(2, ref failed);
                if (failed && !expression_recover_(19, e1)) {
                    _error = true;
                    return expression_finish_(a, mark, offset);
                }
                a = new BinaryOp(Node.Kind.Not, e1, (Node) null);
                break;
            }

            case '~' : {
                next();
                bool failed = false;
                Node e1 = expression_(2, ref failed);
                if (failed && !expression_recover_(19, e1)) {
                    _error = true;
                    return expression_finish_(a, mark, offset);
                }
                a = new BinaryOp(Node.Kind.BitNot, e1, (Node) null);
                break;
            }

            case '*' : {
                next();
                bool failed = false;
                Node e1 = expression_(2, ref failed);
                if (failed && !expression_recover_(19, e1)) {
                    _error = true;
                    return expression_finish_(a, mark, offset);
                }
                a = new BinaryOp(Node.Kind.Deref, e1, (Node) null);
                break;
            }

            case '\u0015' /* PLUSPLUS */ : {
                next();
                bool failed = false;
                Node e1 = expression_(2, ref failed);
                if (failed && !expression_recover_(19, e1)) {
                    _error = true;
                    return expression_finish_(a, mark, offset);
                }
                // Preinc and Predec are built only in this prefix switch. In the binary loop the
                // same tokens always build Postinc and Postdec, because there a complete operand
                // already stands to their left.
                a = new BinaryOp(Node.Kind.Preinc, e1, (Node) null);
                break;
            }

            case '\u0016' /* MINUSMINUS */ : {
                next();
                bool failed = false;
                Node e1 = expression_(2, ref failed);
                if (failed && !expression_recover_(19, e1)) {
                    _error = true;
                    return expression_finish_(a, mark, offset);
                }
                a = new BinaryOp(Node.Kind.Predec, e1, (Node) null);
                break;
            }

            // No expression can start here. An error is reported, tokens are skipped to the follow
            // set, and a null result becomes an ErrorNode in the finish step.
            default: {
                error('!');
                if (!skip_tokens(19, 2)) {
                    _error = true;
                    return expression_finish_(a, mark, offset);
                }
                break;
            }
        }

        // Binary and postfix loop. Each round wraps the current tree as the left operand and
        // re-stamps its location, so a+b+c grows into Add(Add(a,b),c) with every level spanning
        // from a.
        a = expression_finish_(a, mark, offset);
        // Thresholds from tightest to loosest: postfix 0; '.', '::', call and index 1; '*', '/',
        // '%' 3; '+', '-' 4; shifts 5; relational, is, as 6; equality 7; '&' 8; '^' 9; '|' 10;
        // '&&' 11; '||' 12; '?' 13; all assignments 14.
        while (true) {
            bool more = true;
            // 'left' holds the tree as it stood when the operator was seen. Each case builds its
            // new node on top of it, which is how every round nests the previous result one level
            // deeper.
            Node left = a;
            switch(token()) {
                case '*' : {
                    // Refusing at level 3 or lower leaves '*' for an outer loop. In a*b*c the
                    // right operand b is parsed at 3 and stops at the second '*'. The outer loop
                    // then builds Multiply(Multiply(a,b),c).
                    if (3 >= level) {
                        more = false;
                        break;
                    }
                    // next() consumes the '*' before the declaration test, so both token() and
                    // peek start at whatever follows the star.
                    next();
                    // When nothing that starts an expression follows '*', the loop continues with
                    // 'a' unchanged. The '*' has already been consumed.
                    if (!starts_expression_(token())) {
                        break;
                    }
                    // Inside '*', an identifier directly followed by '=' is read as a pointer
                    // local declaration. The peek must check both tokens: without the '=' check,
                    // ordinary multiplications such as a*b would be turned into declarations.
                    if (token() == '\u0001' /* Identifier */ && peek('\u0001', '=')) {
                        // pointer local: T* name = initializer
                        bool name_failed = false;
                        // For int* p = q, 'left' is the predefined type int, name becomes p and
                        // init becomes q, giving Local(Deref(int), Assign(p, q)).
                        Node name = identifier_(ref name_failed);
                        if (name_failed && !expression_recover_(5, name)) {
                            _error = true;
                            return expression_finish_(a, mark, offset);
                        }
                        if (!expect('=', 40, 2)) {
                            CollectFreeNodes(new object[] { name });
                            _error = true;
                            return expression_finish_(a, mark, offset);
                        }
                        bool init_failed = false;
                        Node init = variable_initializer_(ref init_failed);
                        if (init_failed && !expression_recover_(19, name, init)) {
                            _error = true;
                            return expression_finish_(a, mark, offset);
                        }
                        // The type part reuses the Deref node kind over the left operand, and the
                        // declared name and initializer become an Assign inside the Local.
                        a = new Local(new BinaryOp(Node.Kind.Deref, left, (Node) null), Assign(name, init));
                    } else {
                        bool failed = false;
                        Node e1 = expression_(3, ref failed);
                        if (failed && !expression_recover_(19, e1)) {
                            _error = true;
                            return expression_finish_(a, mark, offset);
                        }
                        a = new BinaryOp(Node.Kind.Multiply, left, e1);
                    }
                    break;
                }
                // '%' and '/' share threshold 3 with '*', so mixed operators of this rank group to
                // the left: a/b%c becomes Mod(Divide(a,b),c).
                case '%' : {
                    if (3 >= level) {
                        more = false;
                        break;
                    }
                    next();
                    bool failed = false;
                    Node e1 = expression_(3, ref failed);
                    if (failed && !expression_recover_(19, e1)) {
                        _error = true;
                        return expression_finish_(a, mark, offset);
                    }
                    a = new BinaryOp(Node.Kind.Mod, left, e1);
                    break;
                }
                case '/' : {
                    if (3 >= level) {
                        more = false;
                        break;
                    }
                    next();
                    bool failed = false;
                    Node e1 = expression_(3, ref failed);
                    if (failed && !expression_recover_(19, e1)) {
                        _error = true;
                        return expression_finish_(a, mark, offset);
                    }
                    a = new BinaryOp(Node.Kind.Divide, left, e1);
                    break;
                }
                case '+' : {
                    // For a+b*c at level 1000, '+' is taken and b is parsed at 4. The '*' is taken
                    // there because 3 is below 4, which gives Add(a, Multiply(b,c)). For a*b+c the
                    // right side of '*' stops before '+', giving Add(Multiply(a,b),c).
                    if (4 >= level) {
                        more = false;
                        break;
                    }
                    next();
                    bool failed = false;
                    // The right operand is parsed at the operator's own threshold, so a second
                    // operator of the same rank is refused inside it and picked up by this loop
                    // instead. That makes a-b-c group as (a-b)-c, not a-(b-c).
                    Node e1 = expression_(4, ref failed);
                    if (failed && !expression_recover_(19, e1)) {
                        _error = true;
                        return expression_finish_(a, mark, offset);
                    }
                    a = new BinaryOp(Node.Kind.Add, left, e1);
                    break;
                }
                case '-' : {
                    if (4 >= level) {
                        more = false;
                        break;
                    }
                    next();
                    bool failed = false;
                    Node e1 = expression_(4, ref failed);
                    if (failed && !expression_recover_(19, e1)) {
                        _error = true;
                        return expression_finish_(a, mark, offset);
                    }
                    a = new BinaryOp(Node.Kind.Subtract, left, e1);
                    break;
                }
                // Shifts sit at 5, above the additive rank. In a+b<<c the right side of '+' is
                // parsed at 4 and refuses '<<', so the result is Shl(Add(a,b),c).
                case '\u0004' /* LEFTSHIFT */ : {
                    if (5 >= level) {
                        more = false;
                        break;
                    }
                    next();
                    bool failed = false;
                    Node e1 = expression_(5, ref failed);
                    if (failed && !expression_recover_(19, e1)) {
                        _error = true;
                        return expression_finish_(a, mark, offset);
                    }
                    a = new BinaryOp(Node.Kind.Shl, left, e1);
                    break;
                }
                case '\u0005' /* RIGHTSHIFT */ : {
                    if (5 >= level) {
                        more = false;
                        break;
                    }
                    next();
                    bool failed = false;
                    Node e1 = expression_(5, ref failed);
                    if (failed && !expression_recover_(19, e1)) {
                        _error = true;
                        return expression_finish_(a, mark, offset);
                    }
                    a = new BinaryOp(Node.Kind.Shr, left, e1);
                    break;
                }
                // '<', '>', LE, GE, is and as all share threshold 6, so a chain such as a<b>c
                // groups to the left as GT(LT(a,b),c).
                case '<' : {
                    if (6 >= level) {
                        more = false;
                        break;
                    }
                    next();
                    bool failed = false;
                    Node e1 = expression_(6, ref failed);
                    if (failed && !expression_recover_(19, e1)) {
                        _error = true;
                        return expression_finish_(a, mark, offset);
                    }
                    a = new BinaryOp(Node.Kind.LT, left, e1);
                    break;
                }
                case '>' : {
                    if (6 >= level) {
                        more = false;
                        break;
                    }
                    next();
                    bool failed = false;
                    Node e1 = expression_(6, ref failed);
                    if (failed && !expression_recover_(19, e1)) {
                        _error = true;
                        return expression_finish_(a, mark, offset);
                    }
                    a = new BinaryOp(Node.Kind.GT, left, e1);
                    break;
                }
                case '\u0007' /* LE */ : {
                    if (6 >= level) {
                        more = false;
                        break;
                    }
                    next();
                    bool failed = false;
                    Node e1 = expression_(6, ref failed);
                    if (failed && !expression_recover_(19, e1)) {
                        _error = true;
                        return expression_finish_(a, mark, offset);
                    }
                    a = new BinaryOp(Node.Kind.LE, left, e1);
                    break;
                }
                case '\u0006' /* GE */ : {
                    if (6 >= level) {
                        more = false;
                        break;
                    }
                    next();
                    bool failed = false;
                    Node e1 = expression_(6, ref failed);
                    if (failed && !expression_recover_(19, e1)) {
                        _error = true;
                        return expression_finish_(a, mark, offset);
                    }
                    a = new BinaryOp(Node.Kind.GE, left, e1);
                    break;
                }
                case '\u00A4' /* is */ : {
                    if (6 >= level) {
                        more = false;
                        break;
                    }
                    next();
                    bool failed = false;
                    // The right side of 'is' and 'as' is a type, not an expression, so type_ is
                    // used. Parsing it as an expression would misread generic or pointer type
                    // syntax.
                    Node e1 = type_(1000, ref failed);
                    if (failed && !expression_recover_(19, e1)) {
                        _error = true;
                        return expression_finish_(a, mark, offset);
                    }
                    // For Is the expression is the first child and the type is the second, which
                    // is the order the As case below reverses.
                    a = new BinaryOp(Node.Kind.Is, left, e1);
                    break;
                }
                case '\u0081' /* as */ : {
                    if (6 >= level) {
                        more = false;
                        break;
                    }
                    next();
                    bool failed = false;
                    Node e1 = type_(1000, ref failed);
                    if (failed && !expression_recover_(19, e1)) {
                        _error = true;
                        return expression_finish_(a, mark, offset);
                    }
                    // The operand order here is type first, then expression, unlike Is. Consumers
                    // of As nodes depend on this order.
                    a = new BinaryOp(Node.Kind.As, e1, left);
                    break;
                }
                // Equality at 7 is looser than relational. In a<b==c the left side is built first
                // as LT(a,b), and the result is EQ(LT(a,b),c).
                case '\u0008' /* EQ */ : {
                    if (7 >= level) {
                        more = false;
                        break;
                    }
                    next();
                    bool failed = false;
                    Node e1 = expression_(7, ref failed);
                    if (failed && !expression_recover_(19, e1)) {
                        _error = true;
                        return expression_finish_(a, mark, offset);
                    }
                    a = new BinaryOp(Node.Kind.EQ, left, e1);
                    break;
                }
                case '\u0009' /* NE */ : {
                    if (7 >= level) {
                        more = false;
                        break;
                    }
                    next();
                    bool failed = false;
                    Node e1 = expression_(7, ref failed);
                    if (failed && !expression_recover_(19, e1)) {
                        _error = true;
                        return expression_finish_(a, mark, offset);
                    }
                    a = new BinaryOp(Node.Kind.NE, left, e1);
                    break;
                }
                // In this loop '&' is always binary. For a&b|c, b is parsed at 8 and refuses '|'
                // because 10 is not below 8, so the tree is BitOr(BitAnd(a,b),c).
                case '&' : {
                    if (8 >= level) {
                        more = false;
                        break;
                    }
                    next();
                    bool failed = false;
                    Node e1 = expression_(8, ref failed);
                    if (failed && !expression_recover_(19, e1)) {
                        _error = true;
                        return expression_finish_(a, mark, offset);
                    }
                    a = new BinaryOp(Node.Kind.BitAnd, left, e1);
                    break;
                }
                case '^' : {
                    if (9 >= level) {
                        more = false;
                        break;
                    }
                    next();
                    bool failed = false;
                    Node e1 = expression_(9, ref failed);
                    if (failed && !expression_recover_(19, e1)) {
                        _error = true;
                        return expression_finish_(a, mark, offset);
                    }
                    a = new BinaryOp(Node.Kind.BitXor, left, e1);
                    break;
                }
                case '|' : {
                    if (10 >= level) {
                        more = false;
                        break;
                    }
                    next();
                    bool failed = false;
                    Node e1 = expression_(10, ref failed);
                    if (failed && !expression_recover_(19, e1)) {
                        _error = true;
                        return expression_finish_(a, mark, offset);
                    }
                    a = new BinaryOp(Node.Kind.BitOr, left, e1);
                    break;
                }
                // The right side of '||' is parsed at 12, which admits '&&' because 11 is below
                // 12. So a||b&&c yields Or(a, And(b,c)).
                case '\u0017' /* AND */ : {
                    if (11 >= level) {
                        more = false;
                        break;
                    }
                    next();
                    bool failed = false;
                    Node e1 = expression_(11, ref failed);
                    if (failed && !expression_recover_(19, e1)) {
                        _error = true;
                        return expression_finish_(a, mark, offset);
                    }
                    a = new BinaryOp(Node.Kind.And, left, e1);
                    break;
                }
                case '\u0018' /* OR */ : {
                    if (12 >= level) {
                        more = false;
                        break;
                    }
                    next();
                    bool failed = false;
                    Node e1 = expression_(12, ref failed);
                    if (failed && !expression_recover_(19, e1)) {
                        _error = true;
                        return expression_finish_(a, mark, offset);
                    }
                    a = new BinaryOp(Node.Kind.Or, left, e1);
                    break;
                }
                // A '?' is refused at level 13 or lower. In a||b?c:d the right side of '||' is
                // parsed at 12 and stops before '?', so the condition becomes Or(a,b) and the
                // result is If(Or(a,b), c, d).
                case '?' : {
                    if (13 >= level) {
                        more = false;
                        break;
                    }
                    next();
                    bool then_failed = false;
                    // Both branches are parsed at 14. That admits a nested '?' (threshold 13) but
                    // not an assignment, so a?b:c?d:e nests to the right.
                    Node then_part = expression_(14, ref then_failed);
                    if (then_failed && !expression_recover_(13, then_part)) {
                        _error = true;
                        return expression_finish_(a, mark, offset);
                    }
                    // When ':' is missing, then_part is released and the early return hands back
                    // 'a', which at this point is still the condition built before the '?'.
                    if (!expect(':', 41, 2)) {
                        CollectFreeNodes(new object[] { then_part });
                        _error = true;
                        return expression_finish_(a, mark, offset);
                    }
                    bool else_failed = false;
                    // The condition 'left' was built by the loop before the '?' was seen. Only the
                    // else branch is passed to recovery together with the then branch, because at
                    // this point both are still unattached.
                    Node else_part = expression_(14, ref else_failed);
                    if (else_failed && !expression_recover_(19, then_part, else_part)) {
                        _error = true;
                        return expression_finish_(a, mark, offset);
                    }
                    // The If node orders its children as condition, then branch, else branch.
                    a = new If(left, then_part, else_part);
                    break;
                }
                case '=' : {
                    // Assignment is refused at level 14 or lower, and that level applies both to
                    // ternary branches and to every binary right side. So a+b=c parses as
                    // Assign(Add(a,b),c) rather than placing the assignment inside the addition.
                    if (14 >= level) {
                        more = false;
                        break;
                    }
                    next();
                    bool failed = false;
                    // The right side is parsed at 15, above the assignment threshold of 14, so a
                    // further '=' is taken inside it. That makes a=b=c group as a=(b=c), the
                    // reverse of the other binary operators.
                    Node e1 = expression_(15, ref failed);
                    if (failed && !expression_recover_(19, e1)) {
                        _error = true;
                        return expression_finish_(a, mark, offset);
                    }
                    a = new BinaryOp(Node.Kind.Assign, left, e1);
                    break;
                }
                // Every compound assignment uses the same 14 and 15 pair as '='. So a+=b=c gives
                // AddAssign(a, Assign(b,c)), and a=b+=c gives Assign(a, AddAssign(b,c)).
                case '\u000B' /* Addin */ : {
                    if (14 >= level) {
                        more = false;
                        break;
                    }
                    next();
                    bool failed = false;
                    Node e1 = expression_(15, ref failed);
                    if (failed && !expression_recover_(19, e1)) {
                        _error = true;
                        return expression_finish_(a, mark, offset);
                    }
                    a = new BinaryOp(Node.Kind.AddAssign, left, e1);
                    break;
                }
                case '\u000C' /* Subto */ : {
                    if (14 >= level) {
                        more = false;
                        break;
                    }
                    next();
                    bool failed = false;
                    Node e1 = expression_(15, ref failed);
                    if (failed && !expression_recover_(19, e1)) {
                        _error = true;
                        return expression_finish_(a, mark, offset);
                    }
                    a = new BinaryOp(Node.Kind.SubtractAssign, left, e1);
                    break;
                }
                case '\u000D' /* Mulby */ : {
                    if (14 >= level) {
                        more = false;
                        break;
                    }
                    next();
                    bool failed = false;
                    Node e1 = expression_(15, ref failed);
                    if (failed && !expression_recover_(19, e1)) {
                        _error = true;
                        return expression_finish_(a, mark, offset);
                    }
                    a = new BinaryOp(Node.Kind.MultiplyAssign, left, e1);
                    break;
                }
                case '\u000E' /* Divby */ : {
                    if (14 >= level) {
                        more = false;
                        break;
                    }
                    next();
                    bool failed = false;
                    Node e1 = expression_(15, ref failed);
                    if (failed && !expression_recover_(19, e1)) {
                        _error = true;
                        return expression_finish_(a, mark, offset);
                    }
                    a = new BinaryOp(Node.Kind.DivideAssign, left, e1);
                    break;
                }
                case '\u0011' /* Modby */ : {
                    if (14 >= level) {
                        more = false;
                        break;
                    }
                    next();
                    bool failed = false;
                    Node e1 = expression_(15, ref failed);
                    if (failed && !expression_recover_(19, e1)) {
                        _error = true;
                        return expression_finish_(a, mark, offset);
                    }
                    a = new BinaryOp(Node.Kind.ModAssign, left, e1);
                    break;
                }
                case '\u000F' /* Andby */ : {
                    if (14 >= level) {
                        more = false;
                        break;
                    }
                    next();
                    bool failed = false;
                    Node e1 = expression_(15, ref failed);
                    if (failed && !expression_recover_(19, e1)) {
                        _error = true;
                        return expression_finish_(a, mark, offset);
                    }
                    a = new BinaryOp(Node.Kind.BitAndAssign, left, e1);
                    break;
                }
                case '\u0010' /* Orby */ : {
                    if (14 >= level) {
                        more = false;
                        break;
                    }
                    next();
                    bool failed = false;
                    Node e1 = expression_(15, ref failed);
                    if (failed && !expression_recover_(19, e1)) {
                        _error = true;
                        return expression_finish_(a, mark, offset);
                    }
                    a = new BinaryOp(Node.Kind.BitOrAssign, left, e1);
                    break;
                }
                case '\u0012' /* Xorby */ : {
                    if (14 >= level) {
                        more = false;
                        break;
                    }
                    next();
                    bool failed = false;
                    Node e1 = expression_(15, ref failed);
                    if (failed && !expression_recover_(19, e1)) {
                        _error = true;
                        return expression_finish_(a, mark, offset);
                    }
                    a = new BinaryOp(Node.Kind.BitXorAssign, left, e1);
                    break;
                }
                case '\u0013' /* Left */ : {
                    if (14 >= level) {
                        more = false;
                        break;
                    }
                    next();
                    bool failed = false;
                    Node e1 = expression_(15, ref failed);
                    if (failed && !expression_recover_(19, e1)) {
                        _error = true;
                        return expression_finish_(a, mark, offset);
                    }
                    a = new BinaryOp(Node.Kind.ShlAssign, left, e1);
                    break;
                }
                case '\u0014' /* Right */ : {
                    if (14 >= level) {
                        more = false;
                        break;
                    }
                    next();
                    bool failed = false;
                    Node e1 = expression_(15, ref failed);
                    if (failed && !expression_recover_(19, e1)) {
                        _error = true;
                        return expression_finish_(a, mark, offset);
                    }
                    a = new BinaryOp(Node.Kind.ShrAssign, left, e1);
                    break;
                }
                case '.' : {
                    // Member access, '::', calls and indexing are refused only at level 1 or
                    // lower. They therefore bind inside every operand parsed by this method,
                    // including prefix operands at level 2: -x.y becomes NegativeOf(Dot(x,y)).
                    if (1 >= level) {
                        more = false;
                        break;
                    }
                    next();
                    bool failed = false;
                    Node e1 = identifier_(ref failed);
                    // The Dot node is built before recovery runs, so a failed member name still
                    // leaves a node holding the left side for the error result and later tools.
                    a = new BinaryOp(Node.Kind.Dot, left, e1);
                    if (failed && !expression_recover_(19, e1)) {
                        _error = true;
                        return expression_finish_(a, mark, offset);
                    }
                    break;
                }
                // '::' builds the same Dot kind as '.', so a::b and a.b produce identical trees
                // apart from their spans.
                case '\u0019' /* DoubleColon */ : {
                    if (1 >= level) {
                        more = false;
                        break;
                    }
                    next();
                    bool failed = false;
                    Node e1 = identifier_(ref failed);
                    a = new BinaryOp(Node.Kind.Dot, left, e1);
                    if (failed && !expression_recover_(19, e1)) {
                        _error = true;
                        return expression_finish_(a, mark, offset);
                    }
                    break;
                }
                case '(' : {
                    // Calls and indexing chain through successive rounds of the loop. For
                    // a.b(c)[d] the result is Index(Call(Dot(a,b), c), d).
                    if (1 >= level) {
                        more = false;
                        break;
                    }
                    next();
                    bool failed = false;
                    Node e1 = argument_list_opt_(ref failed);
                    // The Call node is created before its closing ')' is checked. On a missing ')'
                    // the returned tree still contains the call.
                    a = new BinaryOp(Node.Kind.Call, left, e1);
                    if (failed && !expression_recover_(23, e1)) {
                        _error = true;
                        return expression_finish_(a, mark, offset);
                    }
                    if (!expect(')', 19, 2)) {
                        CollectFreeNodes(new object[] { e1 });
                        _error = true;
                        return expression_finish_(a, mark, offset);
                    }
                    break;
                }
                case '[' : {
                    if (1 >= level) {
                        more = false;
                        break;
                    }
                    next();
                    Node e2 = null;
                    // An index with nothing inside "[ ]" keeps e2 null, producing an Index node
                    // with no arguments. A leading ',' begins dimension specifiers such as [,].
                    if (token() == ',' || starts_expression_(token())) {
                        bool failed = false;
                        // dim_specifiers_ reads both ordinary index arguments and comma-only rank
                        // specifiers, so a[i] and a[,] both go through it.
                        e2 = dim_specifiers_(ref failed);
                        if (failed && !expression_recover_(24, e2)) {
                            _error = true;
                            return expression_finish_(a, mark, offset);
                        }
                    }
                    a = new BinaryOp(Node.Kind.Index, left, e2);
                    if (!expect(']', 19, 2)) {
                        CollectFreeNodes(new object[] { e2 });
                        _error = true;
                        return expression_finish_(a, mark, offset);
                    }
                    break;
                }
                // Postfix increment and decrement take no operand and apply to everything built so
                // far, so x.y++ yields Postinc(Dot(x,y)).
                case '\u0015' /* PLUSPLUS */ : {
                    // Threshold 0 refuses only at level 0 or below, so postfix operators bind
                    // inside prefix operands. For -x++ the operand parsed at level 2 takes the
                    // '++', which gives NegativeOf(Postinc(x)).
                    if (0 >= level) {
                        more = false;
                        break;
                    }
                    next();
                    a = new BinaryOp(Node.Kind.Postinc, left, (Node) null);
                    break;
                }
                case '\u0016' /* MINUSMINUS */ : {
                    if (0 >= level) {
                        more = false;
                        break;
                    }
                    next();
                    a = new BinaryOp(Node.Kind.Postdec, left, (Node) null);
                    break;
                }
                // Any token without a case, such as ')', ']', ';', ',' or ':', ends the expression
                // here.
                default: {
                    more = false;
                    break;
                }
            }
            // The loop ends only on a token it does not handle or on a threshold refusal. In both
            // cases the token stays unconsumed for the caller.
            if (!more) {
                break;
            }
            // The end of the span moves to the last consumed token on every round, so the location
            // of 'a' grows as operators are added.
            a = expression_finish_(a, mark, offset);
        }
        // After the loop 'a' is never null, so this call only re-stamps the span. It also covers
        // the case where the first loop round was refused and nothing was added.
        return expression_finish_(a, mark, offset);
    }

    /// <summary>
    /// Replaces a null result with an ErrorNode and registers it as a free node, so callers always
    /// receive a node with a location. The span runs from the start mark and offset to the last
    /// consumed token.
    /// </summary>
    static Node expression_finish_(Node a, int mark, int offset) {
        // A null arrives here from the default prefix case, the bare 'base' case, and early error
        // exits taken before any node was assigned.
        if (a == null) {
            a = new ErrorNode();
            // Only the ErrorNode created here is registered. A node passed in is returned
            // unchanged apart from its location.
            RecordFreeNodes(a);
        }
        // mark and offset are the ones captured at the start of expression_, and
        // Sources.LastOffset is read at the moment of this call. Calling it again after more
        // tokens are consumed therefore widens the same node's span.
        SetLocation(a, mark, offset, Sources.LastOffset);
        return a;
    }

    /// <summary>
    /// Releases the partially built nodes, then skips tokens using the given follow argument.
    /// Returns false when skipping could not resynchronise, and the callers then abort with _error
    /// set.
    /// </summary>
    static bool expression_recover_(int follow, params object[] nodes) {
        // The array may hold nulls, such as 'calls' before any extra argument list, and non-node
        // values such as an operator kind. The release happens before skipping, whatever
        // skip_tokens then returns.
        CollectFreeNodes(nodes);
        return skip_tokens(follow, 2);
    }

    /// <summary>
    /// Must list exactly the tokens that expression_ accepts as a start. The cast test, the index
    /// test and the pointer-declaration test rely on it, so a token added to one place must be
    /// added to the other.
    /// </summary>
    static bool starts_expression_(char t) {
        // A token left out here makes "(T)" before it an ordinary grouping instead of a cast, and
        // makes "[" before it an empty index. ',' is not listed, so the index test checks for it
        // separately.
        switch(t) {
            case '\u0001' /* Identifier */ : case '\u0002' /* Literal */ : case '\u0015' /* PLUSPLUS */ : case '\u0016' /* MINUSMINUS */ :
            case '!' : case '&' : case '(' : case '*' : case '+' : case '-' : case '~' :
            case '\u0082' /* base */ : case '\u0083' /* bool */ : case '\u0085' /* byte */ : case '\u0088' /* char */ : case '\u0089' /* checked */ :
            case '\u008D' /* decimal */ : case '\u0091' /* double */ : case '\u0097' /* false */ : case '\u009A' /* float */ :
            case '\u00A1' /* int */ : case '\u00A6' /* long */ : case '\u00A8' /* new */ : case '\u00A9' /* null */ : case '\u00AA' /* object */ :
            case '\u00B5' /* sbyte */ : case '\u00B7' /* short */ : case '\u00B8' /* sizeof */ : case '\u00BB' /* string */ :
            case '\u00BE' /* this */ : case '\u00C0' /* true */ : case '\u00C2' /* typeof */ : case '\u00C3' /* uint */ : case '\u00C4' /* ulong */ :
            case '\u00C5' /* unchecked */ : case '\u00C7' /* ushort */ : case '\u00CA' /* void */ :
            case '\u00CD' /* __arglist */ : case '\u00CE' /* __makeref */ : case '\u00CF' /* __reftype */ : case '\u00D0' /* __refvalue */ :
                return true;
            default:
                return false;
        }
    }
	}
}
