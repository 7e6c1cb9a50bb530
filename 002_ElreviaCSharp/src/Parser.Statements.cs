/*
 * Parses statements, declarators, for clauses, formal parameters and member names by recursive
 * descent over the shared token stream. Each statement production records Sources.TokenOffset and
 * Sources.LastMark before consuming anything and keeps parsing only while the shared ref _error
 * flag stays clear. When a required piece is missing, it passes the partial nodes to
 * CollectFreeNodes, builds an ErrorStatement, attaches them with RecordFreeNodes and still returns
 * a located node. Linked lists are built newest first and reversed once at the end. Comma and Dot
 * fold repeated items left to right.
 */
namespace Elrevia.CSharp {
/// <summary>
/// The grammar productions the other parts of the parser call and no file held: the selection,
/// while, do, empty, labeled and local constant statements, variable declarators, the for
/// statement's clauses, formal parameters and member names, written after the productions
/// beside them (for_statement_, formal_index_parameter_list_, operator_param_); and the
/// recovery sets' test.
/// </summary>
internal partial class Parser {

    /// <summary>
    /// The follow and anchor sets the generated productions name by number were tables of the
    /// parser generator, which are not in the tree: only the end of the text, which ends every
    /// construct, is known to be in each, so a syntax error skips to the end of the text and the
    /// nodes parsed before it are kept.
    /// </summary>
    private static bool token_in_set(int set, char tok) {
        // Every other token gives false, so recovery finds no stopping point before the end of the
        // text.
        return tok == Tokens.EOF;
    }

    // if ( expression ) embedded-statement [else embedded-statement]
    // switch ( expression ) { switch-sections }
    private static Statement selection_statement_(ref bool _error) {
        int offset = Sources.TokenOffset;
        // Both are captured before the keyword is consumed, so the node's location starts at if or
        // switch.
        int mark = Sources.LastMark;
        Statement result = null;
        // The kind must be read before next() consumes the keyword; any token other than IF is
        // parsed as a switch.
        bool isIf = token() == Tokens.IF;
        next();
        Node expression = null;
        if (expect('(', 84, 63)) {
            expression = expression_(1000, ref _error);
            if (!_error && expect(')', 84, 63)) {
                if (isIf) {
                    Statement thenPart = embedded_statement_(ref _error);
                    Statement elsePart = null;
                    // A nested if inside thenPart checks for ELSE first, so an else always binds
                    // to the nearest if.
                    if (!_error && token() == Tokens.ELSE) {
                        next();
                        elsePart = embedded_statement_(ref _error);
                    }
                    result = new If(expression, thenPart, elsePart);
                } else {
                    result = switch_block_(expression, ref _error);
                }
            } else {
                _error = true;
            }
        } else {
            _error = true;
        }
        // A node that was built is kept even when _error was set inside it. Only a missing (, ) or
        // { leaves result null.
        if (result == null) {
            CollectFreeNodes(expression);
            result = new ErrorStatement();
            RecordFreeNodes(result);
        }
        // This runs last, so Sources.LastOffset is the end of the last token consumed, even on
        // failure.
        SetLocation(result, mark, offset, Sources.LastOffset);
        return result;
    }

    // { (case constant-expression : | default :)+ statement-list ... }
    private static Statement switch_block_(Node expression, ref bool _error) {
        // Returning null makes selection_statement_ replace the switch with an ErrorStatement.
        if (!expect('{', 84, 63)) {
            _error = true;
            return null;
        }
        SwitchCase cases = null;
        // The outer loop makes one section per run of labels. For "case 1: case 2: x(); default:
        // y();" the inner loop gathers labels 1 and 2 into the first section, and default alone
        // into the second.
        while (!_error && (token() == Tokens.CASE || token() == Tokens.DEFAULT)) {
            int offset = Sources.TokenOffset;
            int mark = Sources.LastMark;
            SwitchLabel labels = null;
            while (!_error && (token() == Tokens.CASE || token() == Tokens.DEFAULT)) {
                // A default label stays null, so SwitchLabel(null) stands for default.
                Node label = null;
                if (token() == Tokens.CASE) {
                    next();
                    label = expression_(1000, ref _error);
                } else {
                    next();
                }
                SwitchLabel l = new SwitchLabel(label);
                l.next = labels;
                labels = l;
                if (!_error && !expect(':', 84, 63))
                    _error = true;
            }
            labels = InvertLabels(labels);
            Statement statements = null;
            // A section whose labels are followed directly by another label or by } gets null
            // statements.
            if (!_error && token() != Tokens.CASE && token() != Tokens.DEFAULT && token() != '}')
                statements = statement_list_(ref _error);
            SwitchCase c = new SwitchCase(labels, statements);
            SetLocation(c, mark, offset, Sources.LastOffset);
            c.next = cases;
            cases = c;
        }
        // The cases were also prepended newest first, so they are inverted here as the labels
        // were.
        cases = (SwitchCase)Invert(cases);
        if (!_error && !expect('}', 84, 63))
            _error = true;
        // The Switch is returned even when _error is set, so the sections parsed before the error
        // stay in the tree.
        return new Switch(expression, cases);
    }

    /// <summary>
    /// Reverses the chain in place without allocating: A→B→C becomes C→B→A, and null returns null.
    /// </summary>
    private static SwitchLabel InvertLabels(SwitchLabel list) {
        SwitchLabel last = null;
        while (list != null) {
            SwitchLabel tmp = list;
            list = list.next;
            tmp.next = last;
            last = tmp;
        }
        return last;
    }

    // while ( expression ) embedded-statement
    private static Statement while_statement_(ref bool _error) {
        int offset = Sources.TokenOffset;
        int mark = Sources.LastMark;
        Statement result = null;
        Node expression = null;
        // && short-circuits, so ( is not checked when while is missing.
        if (expect(Tokens.WHILE, 84, 63) && expect('(', 84, 63)) {
            expression = expression_(1000, ref _error);
            if (!_error && expect(')', 84, 63))
                result = new While(expression, embedded_statement_(ref _error));
            else
                _error = true;
        } else {
            _error = true;
        }
        if (result == null) {
            CollectFreeNodes(expression);
            result = new ErrorStatement();
            RecordFreeNodes(result);
        }
        SetLocation(result, mark, offset, Sources.LastOffset);
        return result;
    }

    // do embedded-statement while ( expression ) ;
    private static Statement do_statement_(ref bool _error) {
        int offset = Sources.TokenOffset;
        int mark = Sources.LastMark;
        Statement result = null;
        Statement body = null;
        Node expression = null;
        if (expect(Tokens.DO, 84, 63)) {
            body = embedded_statement_(ref _error);
            if (!_error && expect(Tokens.WHILE, 84, 63) && expect('(', 84, 63)) {
                expression = expression_(1000, ref _error);
                // Both ) and ; must follow, and the second expect is skipped if the first fails.
                if (!_error && expect(')', 84, 63) && expect(';', 83, 63))
                    result = new Do(expression, body);
                else
                    _error = true;
            } else {
                _error = true;
            }
        } else {
            _error = true;
        }
        if (result == null) {
            // Both parts are handed over, because either may have been parsed before the failure.
            CollectFreeNodes(body, expression);
            result = new ErrorStatement();
            RecordFreeNodes(result);
        }
        SetLocation(result, mark, offset, Sources.LastOffset);
        return result;
    }

    private static Statement empty_statement_(ref bool _error) {
        int offset = Sources.TokenOffset;
        int mark = Sources.LastMark;
        // A missing ; only sets _error; an Empty node is still returned, never an ErrorStatement.
        if (!expect(';', 83, 63))
            _error = true;
        Statement result = new Empty();
        SetLocation(result, mark, offset, Sources.LastOffset);
        return result;
    }

    // identifier : statement
    private static Statement labeled_statement_(ref bool _error) {
        int offset = Sources.TokenOffset;
        int mark = Sources.LastMark;
        Node label = identifier_(ref _error);
        Statement result = null;
        // The body is a full statement_, not an embedded statement. If it fails, the Labeled node
        // is still built around it.
        if (!_error && expect(':', 82, 63))
            result = new Labeled(label, statement_(ref _error));
        else
            _error = true;
        if (result == null) {
            CollectFreeNodes(label);
            result = new ErrorStatement();
            RecordFreeNodes(result);
        }
        SetLocation(result, mark, offset, Sources.LastOffset);
        return result;
    }

    // const type constant-declarators ;
    private static Statement local_constant_declaration_(ref bool _error) {
        int offset = Sources.TokenOffset;
        int mark = Sources.LastMark;
        Statement result = null;
        Node type = null, declarators = null;
        if (expect(Tokens.CONST, 83, 63)) {
            type = type_(1000, ref _error);
            if (!_error)
                declarators = variable_declarators_(ref _error);
            if (!_error && expect(';', 83, 63))
                result = DropNode(new ConstNode(type, declarators), offset, Sources.LastOffset);
            else
                _error = true;
        } else {
            _error = true;
        }
        if (result == null) {
            CollectFreeNodes(type, declarators);
            result = new ErrorStatement();
            RecordFreeNodes(result);
        }
        SetLocation(result, mark, offset, Sources.LastOffset);
        return result;
    }

    /// <summary>
    /// name [= initializer] (, name [= initializer])*: each an Assign of name and initializer (the
    /// name alone without one), joined by Comma, as a field declaration joins them.
    /// </summary>
    private static Node variable_declarators_(ref bool _error) {
        Node result = null;
        // The first pass skips next(); each later pass consumes the , that ended the previous one.
        do {
            if (result != null)
                next();
            Node name = identifier_(ref _error);
            Node init = null;
            if (!_error && token() == '=') {
                next();
                init = variable_initializer_(ref _error);
            }
            // Because result starts as null, the first Comma receives a null left operand. "x = 1,
            // y" gives Comma(Comma(null, Assign(x, 1)), Assign(y, null)).
            result = Comma(result, Assign(name, init));
        } while (!_error && token() == ',');
        return result;
    }

    /// <summary>
    /// A for statement's initializer: a local variable declaration (a type followed by its
    /// declarators) or a list of statement expressions.
    /// </summary>
    private static Node for_initializer_(ref bool _error) {
        int offset = Sources.TokenOffset;
        // The first item is read as an expression. If an identifier follows it, that item was the
        // type of a declaration: "T i = 0" parses T, then sees i and builds Local(T, declarators).
        Node first = expression_(1000, ref _error);
        if (!_error && token() == Tokens.IDENTIFIER) {
            Node declarators = variable_declarators_(ref _error);
            Node local = new Local(first, declarators);
            // The location is written directly from the saved offset, with no mark.
            local.startLoc = offset;
            local.endLoc = Sources.LastOffset;
            return local;
        }
        // With no identifier after the first item, as in "i = 0, j = 1", the items are folded into
        // a Comma chain.
        while (!_error && token() == ',') {
            next();
            first = Comma(first, expression_(1000, ref _error));
        }
        return first;
    }

    private static Node statement_expression_list_(ref bool _error) {
        // Folds "a, b, c" into Comma(Comma(a, b), c).
        Node result = expression_(1000, ref _error);
        while (!_error && token() == ',') {
            next();
            result = Comma(result, expression_(1000, ref _error));
        }
        return result;
    }

    // ( [parameter (, parameter)*] )
    private static FormalParamList formal_parameter_list_(ref bool _error) {
        FormalParamList result = null;
        int offset = Sources.TokenOffset;
        int mark = Sources.LastMark;
        if (expect('(', 125, 59)) {
            result = new FormalParamList();
            // "()" gives an empty FormalParamList, not null.
            if (token() != ')') {
                // parameter_ always returns a node (an ErrorFormalParam on failure), so Add never
                // receives null here.
                result.Add(parameter_(ref _error));
                while (!_error && token() == ',') {
                    next();
                    result.Add(parameter_(ref _error));
                }
            }
            if (!_error && !expect(')', 126, 59))
                _error = true;
        } else {
            _error = true;
        }
        // result is null only when ( was missing. A failure inside the list keeps the list with
        // whatever it already holds.
        if (result == null) {
            result = new ErrorFormalParamList();
            RecordFreeNodes(result);
        }
        SetLocation(result, mark, offset, Sources.LastOffset);
        return result;
    }

    // [attributes] [ref | out | params] type identifier, or __arglist
    private static FormalParamNode parameter_(ref bool _error) {
        FormalParamNode result = null;
        int offset = Sources.TokenOffset;
        int mark = Sources.LastMark;
        NodeList attributes = null;
        if (token() == '[')
            attributes = attribute_sections_(ref _error);
        ParamModifier modifier = ParamModifier.None;
        // At most one modifier is consumed, so in "ref out T x" the out is left for type_ to
        // handle.
        switch (token()) {
            case Tokens.REF: modifier = ParamModifier.Ref; next(); break;
            case Tokens.OUT: modifier = ParamModifier.Out; next(); break;
            case Tokens.PARAMS: modifier = ParamModifier.Params; next(); break;
            // __arglist takes no type and no name, and the type branch below is skipped because
            // result is already set.
            case Tokens.ARGLIST:
                next();
                result = new FormalParamNode(attributes, ParamModifier.Arglist, null, null);
                break;
        }
        // If the attribute sections failed, the type is not attempted.
        if (result == null && !_error) {
            Node type = type_(1000, ref _error);
            // The name is parsed only after a type parsed without error.
            Node name = _error ? null : identifier_(ref _error);
            if (!_error)
                result = new FormalParamNode(attributes, modifier, type, name);
            else
                CollectFreeNodes(attributes, type, name);
        }
        if (result == null) {
            result = new ErrorFormalParam();
            RecordFreeNodes(result);
        }
        SetLocation(result, mark, offset, Sources.LastOffset);
        return result;
    }

    /// <summary>
    /// A member's name: an identifier, or this for an indexer, qualified by the interface it
    /// implements explicitly (I.M, I.this), the parts joined by Dot.
    /// </summary>
    private static Node member_name_(ref bool _error) {
        Node result = token() == Tokens.THIS ? this_(ref _error) : identifier_(ref _error);
        // The kind test ends the name at this, so a . after I.this is left for the caller. "I.J.M"
        // gives Dot(Dot(I, J), M).
        while (!_error && token() == '.' && result.kind != Node.Kind.This) {
            next();
            result = Dot(result, token() == Tokens.THIS ? this_(ref _error) : identifier_(ref _error));
        }
        return result;
    }
}
}
