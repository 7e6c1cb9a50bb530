/*
 * Parses loop, jump, try and checked statements into syntax-tree nodes, as part of a
 * recursive-descent parser. Each method looks at the current token through token(), consumes
 * tokens through expect, next or a child parser, and builds a node once every required part has
 * been read. When a child parser reports an error, the nodes built so far go to CollectFreeNodes
 * and skip_tokens tries to resynchronise. The caller's _error flag is set only when that
 * resynchronisation fails. Statement and Node parsers put an ErrorStatement or ErrorNode in place
 * of a missing result and stamp a source span on whatever they return.
 */
namespace Elrevia.CSharp {
internal partial class Parser {
    /// <summary>
    /// Reads the for header in order: initializer, ';', condition, ';', increment, ')'. It then
    /// reads the body. The nesting means each stage runs only after the earlier stages have
    /// succeeded or recovered.
    /// </summary>
    private static Statement for_statement_(ref bool _error) {
        Statement result = null;
        var loc = Sources.TokenOffset;
        var mark = Sources.LastMark;

        // If either leading token is missing, _error is set and nothing else is parsed. result
        // stays null and becomes an ErrorStatement at the end of the method.
        if (!expect('\u009B', 99, 63)) {
            _error = true;
        } else if (!expect('(', 100, 63)) {
            _error = true;
        } else {
            // Goes false only when a child parser fails and skip_tokens also fails. Every later
            // stage checks this flag, so parsing stops at the first stage that could not
            // resynchronise.
            var recovered = true;
            Node initializer = null;
            var _1 = token();
            
            // Token check with no default branch. Any token outside this list leaves initializer
            // null, so the initializer is optional. For example, in "for (;" the next token is ';'
            // and no child parser runs. The condition, increment, return and throw switches use
            // the same list.
            switch (_1) {
            case '\u0001': case '\u0002': case '\u0015': case '\u0016': case '!': case '&': case '(': case '*':
            case '+': case '-': case '~': case '\u0082': case '\u0083': case '\u0085': case '\u0088': case '\u0089':
            case '\u008D': case '\u0091': case '\u0097': case '\u009A': case '\u00A1': case '\u00A6': case '\u00A8': case '\u00A9':
            case '\u00AA': case '\u00B5': case '\u00B7': case '\u00B8': case '\u00BB': case '\u00BE': case '\u00C0': case '\u00C2':
            case '\u00C3': case '\u00C4': case '\u00C5': case '\u00C7': case '\u00CA': case '\u00CD': case '\u00CE': case '\u00CF':
            case '\u00D0':
            {
                // Each child parser gets its own fresh flag. An error that skip_tokens recovers
                // from is therefore handled here and does not set the caller's _error.
                var _error_1 = false;
                initializer = for_initializer_(ref _error_1);
                if (_error_1) {
                    CollectFreeNodes(initializer);
                    // If resynchronisation fails, the partial initializer has already been handed
                    // to CollectFreeNodes, and all later stages are skipped.
                    if (!skip_tokens(7, 63)) {
                        _error = true;
                        recovered = false;
                    }
                }
            }
                break;
            }

            if (recovered) {
                // The first separator is required even when the initializer is absent.
                if (!expect(';', 100, 63)) {
                    CollectFreeNodes(initializer);
                    _error = true;
                } else {
                    Node condition = null;
                    var _3 = token();
                    
                    // Optional condition: a token outside the list leaves condition null.
                    switch (_3) {
                    case '\u0001': case '\u0002': case '\u0015': case '\u0016': case '!': case '&': case '(': case '*':
                    case '+': case '-': case '~': case '\u0082': case '\u0083': case '\u0085': case '\u0088': case '\u0089':
                    case '\u008D': case '\u0091': case '\u0097': case '\u009A': case '\u00A1': case '\u00A6': case '\u00A8': case '\u00A9':
                    case '\u00AA': case '\u00B5': case '\u00B7': case '\u00B8': case '\u00BB': case '\u00BE': case '\u00C0': case '\u00C2':
                    case '\u00C3': case '\u00C4': case '\u00C5': case '\u00C7': case '\u00CA': case '\u00CD': case '\u00CE': case '\u00CF':
                    case '\u00D0':
                    {
                        var _error_3 = false;
                        condition = expression_(1000, ref _error_3);
                        if (_error_3) {
                            // Every node parsed so far is passed to CollectFreeNodes, not just the
                            // failing one. The argument list grows with each stage.
                            CollectFreeNodes(initializer, condition);
                            if (!skip_tokens(7, 63)) {
                                _error = true;
                                recovered = false;
                            }
                        }
                    }
                        break;
                    }

                    if (recovered) {
                        if (!expect(';', 101, 63)) {
                            CollectFreeNodes(initializer, condition);
                            _error = true;
                        } else {
                            Node increment = null;
                            var _5 = token();
                            // Optional increment, parsed as a statement-expression list rather
                            // than a single expression.
                            switch (_5) {
                            case '\u0001': case '\u0002': case '\u0015': case '\u0016': case '!': case '&': case '(': case '*':
                            case '+': case '-': case '~': case '\u0082': case '\u0083': case '\u0085': case '\u0088': case '\u0089':
                            case '\u008D': case '\u0091': case '\u0097': case '\u009A': case '\u00A1': case '\u00A6': case '\u00A8': case '\u00A9':
                            case '\u00AA': case '\u00B5': case '\u00B7': case '\u00B8': case '\u00BB': case '\u00BE': case '\u00C0': case '\u00C2':
                            case '\u00C3': case '\u00C4': case '\u00C5': case '\u00C7': case '\u00CA': case '\u00CD': case '\u00CE': case '\u00CF':
                            case '\u00D0':
                            {
                                var _error_5 = false;
                                increment = statement_expression_list_(ref _error_5);
                                if (_error_5) {
                                    CollectFreeNodes(initializer, condition, increment);
                                    if (!skip_tokens(23, 63)) {
                                        _error = true;
                                        recovered = false;
                                    }
                                }
                            }
                                break;
                            }

                            if (recovered) {
                                if (!expect(')', 84, 63)) {
                                    CollectFreeNodes(initializer, condition, increment);
                                    _error = true;
                                } else {
                                    var _error_6 = false;
                                    // The body is required. No token check guards it, so
                                    // embedded_statement_ always runs once ')' has been consumed.
                                    Statement body = embedded_statement_(ref _error_6);
                                    if (_error_6) {
                                        CollectFreeNodes(initializer, condition, increment, body);
                                        if (!skip_tokens(83, 63)) {
                                            _error = true;
                                            recovered = false;
                                        }
                                    }
                                    if (recovered) {
                                        // Optional parts that were absent are passed as null. For
                                        // example, "for (;;) x();" gives For(null, null, null,
                                        // body).
                                        result = new For(initializer, condition, increment, body);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        // Any path that did not build a node ends here. The placeholder takes result's place so
        // that callers never receive null.
        if (result == null) {
            result = new ErrorStatement();
            RecordFreeNodes(result);
        }
        // The span starts at the offset read before any token was consumed and ends at
        // Sources.LastOffset as it stands after the last step.
        SetLocation(result, mark, loc, Sources.LastOffset);
        return result;
    }

    /// <summary>
    /// Reads a type followed by an identifier and pairs them in a Local. The return type is Node,
    /// so failure produces an ErrorNode rather than an ErrorStatement.
    /// </summary>
    private static Node foreach_variable_decl_(ref bool _error) {
        Node result = null;
        var loc = Sources.TokenOffset;
        var mark = Sources.LastMark;
        var recovered = true;
        var _1 = false;
        var type = type_(1000, ref _1);
        
        if (_1) {
            CollectFreeNodes(type);
            if (!skip_tokens(47, 102)) {
                _error = true;
                recovered = false;
            }
        }

        if (recovered) {
            var _2 = false;
            // The identifier is read only if the type parsed or recovered.
            var name = identifier_(ref _2);
            
            if (_2) {
                CollectFreeNodes(type, name);
                if (!skip_tokens(103, 102)) {
                    _error = true;
                    recovered = false;
                }
            }
            if (recovered) {
                result = new Local(type, name);
            }
        }

        if (result == null) {
            result = new ErrorNode();
            RecordFreeNodes(result);
        }
        SetLocation(result, mark, loc, Sources.LastOffset);
        return result;
    }

    /// <summary>
    /// Reads the foreach header in order: variable declaration, the separator token, the collection
    /// expression, ')'. It then reads the body. Each stage runs only if the earlier ones succeeded
    /// or recovered.
    /// </summary>
    private static Statement foreach_statement_(ref bool _error) {
        Statement result = null;
        var loc = Sources.TokenOffset;
        var mark = Sources.LastMark;
        if (!expect('\u009C', 104, 63)) {
            _error = true;
        } else if (!expect('(', 30, 63)) {
            _error = true;
        } else {
            var recovered = true;
            var _1 = false;
            var variable = foreach_variable_decl_(ref _1);
            
            if (_1) {
                CollectFreeNodes(variable);
                if (!skip_tokens(103, 63)) {
                    _error = true;
                    recovered = false;
                }
            }

            if (recovered) {
                // The separator between the variable and the collection is required. If it is
                // missing, the variable is collected and no expression is parsed.
                if (!expect('\u00A0', 105, 63)) {
                    CollectFreeNodes(variable);
                    _error = true;
                } else {
                    var _3 = false;
                    // Unlike the for clauses, the collection expression has no token check and is
                    // always parsed.
                    var expression = expression_(1000, ref _3);
                    
                    if (_3) {
                        CollectFreeNodes(variable, expression);
                        if (!skip_tokens(23, 63)) {
                            _error = true;
                            recovered = false;
                        }
                    }

                    if (recovered) {
                        if (!expect(')', 84, 63)) {
                            CollectFreeNodes(variable, expression);
                            _error = true;
                        } else {
                            var _error_5 = false;
                            var body = embedded_statement_(ref _error_5);
                            
                            if (_error_5) {
                                CollectFreeNodes(variable, expression, body);
                                if (!skip_tokens(83, 63)) {
                                    _error = true;
                                    recovered = false;
                                }
                            }
                            if (recovered) {
                                // All three parts must be present. The variable is a Local or an
                                // ErrorNode from foreach_variable_decl_.
                                result = new Foreach(variable, expression, body);
                            }
                        }
                    }
                }
            }
        }

        if (result == null) {
            result = new ErrorStatement();
            RecordFreeNodes(result);
        }
        SetLocation(result, mark, loc, Sources.LastOffset);
        return result;
    }

    /// <summary>
    /// Chooses the loop parser from the current token. token() only looks at the token here, and
    /// the chosen parser consumes it through its own expect.
    /// </summary>
    private static Statement iteration_statement_(ref bool _error) {
        Statement result = null;
        var loc = Sources.TokenOffset;
        var mark = Sources.LastMark;
        var _1 = token();
        
        switch (_1) {
        case '\u0090': {
            var _error_1 = false;
            result = do_statement_(ref _error_1);
            
            if (_error_1) {
                // Called with no arguments because the child's result is already stored in result;
                // it is neither discarded nor collected.
                CollectFreeNodes();
                if (!skip_tokens(83, 63)) {
                    _error = true;
                }
            }
        }
            break;

        case '\u009B': {
            var _error_1 = false;
            result = for_statement_(ref _error_1);
            
            if (_error_1) {
                CollectFreeNodes();
                if (!skip_tokens(83, 63)) {
                    _error = true;
                }
            }
        }
            break;

        case '\u009C': {
            var _error_1 = false;
            result = foreach_statement_(ref _error_1);
            
            if (_error_1) {
                CollectFreeNodes();
                if (!skip_tokens(83, 63)) {
                    _error = true;
                }
            }
        }
            break;

        case '\u00CC': {
            var _error_1 = false;
            result = while_statement_(ref _error_1);
            
            if (_error_1) {
                CollectFreeNodes();
                if (!skip_tokens(83, 63)) {
                    _error = true;
                }
            }
        }
            break;

        // No loop parser matches. An error is reported and tokens are skipped, and result stays
        // null.
        default: error('\u00CC'); 
            if (!skip_tokens(83, 63)) {
                _error = true;
            }
            break;
        }

        // Child parsers always return a node, so only the default branch reaches this placeholder.
        if (result == null) {
            result = new ErrorStatement();
            RecordFreeNodes(result);
        }
        // Replaces the span the child parser already set. The start is the same because no token
        // was consumed before dispatch.
        SetLocation(result, mark, loc, Sources.LastOffset);
        return result;
    }

    /// <summary>
    /// Requires the break token and then ';'. If either is missing, an ErrorStatement is returned.
    /// </summary>
    private static Statement break_statement_(ref bool _error) {
        Statement result = null;
        var loc = Sources.TokenOffset;
        var mark = Sources.LastMark;
        if (!expect('\u0084', 106, 63)) {
            _error = true;
        } else if (!expect(';', 83, 63)) {
            _error = true;
        } else {
            result = new Break();
        }

        if (result == null) {
            result = new ErrorStatement();
            RecordFreeNodes(result);
        }
        SetLocation(result, mark, loc, Sources.LastOffset);
        return result;
    }

    /// <summary>
    /// Same shape as break_statement_: keyword, ';', then a Continue node.
    /// </summary>
    private static Statement continue_statement_(ref bool _error) {
        Statement result = null;
        var loc = Sources.TokenOffset;
        var mark = Sources.LastMark;
        if (!expect('\u008C', 107, 63)) {
            _error = true;
        } else if (!expect(';', 83, 63)) {
            _error = true;
        } else {
            result = new Continue();
        }

        if (result == null) {
            result = new ErrorStatement();
            RecordFreeNodes(result);
        }
        SetLocation(result, mark, loc, Sources.LastOffset);
        return result;
    }

    /// <summary>
    /// The goto token is checked and consumed. The token after it selects one of three forms, each
    /// of which must end with ';'.
    /// </summary>
    private static Statement goto_statement_(ref bool _error) {
        Statement result = null;
        var loc = Sources.TokenOffset;
        var mark = Sources.LastMark;
        var _1 = token();
        
        switch (_1) {
        case '\u009D': {
            // Unlike the other parsers, this one consumes the leading token with next() after
            // checking it, instead of using expect.
            next();
            var _2 = token();
            
            switch (_2) {
            // Identifier form. next() is not called because identifier_ consumes the token itself.
            case '\u0001': {
                var _error_2 = false;
                var name = identifier_(ref _error_2);
                
                if (_error_2) {
                    CollectFreeNodes(name);
                    if (!skip_tokens(7, 63)) {
                        _error = true;
                        // This break leaves only the inner switch. result stays null and becomes
                        // an ErrorStatement.
                        break;
                    }
                }
                
                // Reached even after an identifier error that skip_tokens recovered from. The ';'
                // is still required.
                if (!expect(';', 83, 63)) {
                    CollectFreeNodes(name);
                    _error = true;
                    break;
                }
                result = new Goto(name);
            }
                break;

            // This form consumes its marker token and then parses an expression, which becomes the
            // Goto target.
            case '\u0086': {
                next();
                var _error_2 = false;
                var expression = expression_(1000, ref _error_2);
                
                if (_error_2) {
                    CollectFreeNodes(expression);
                    if (!skip_tokens(7, 63)) {
                        _error = true;
                        break;
                    }
                }
                
                if (!expect(';', 83, 63)) {
                    CollectFreeNodes(expression);
                    _error = true;
                    break;
                }
                result = new Goto(expression);
            }
                break;

            // Form with no operand: the marker token and then ';'.
            case '\u008E': {
                next();
                
                if (!expect(';', 83, 63)) {
                    _error = true;
                    break;
                }
                // null stands for "no name or expression" and separates this form from the other
                // two.
                result = new Goto(null);
            }
                break;

            // The token after goto matches none of the forms. result stays null whether or not the
            // skip succeeds.
            default: error('\u008E'); 
                if (!skip_tokens(83, 63)) {
                    _error = true;
                }
                break;
            }
        }
            break;

        default: error('\u009D'); 
            if (!skip_tokens(83, 63)) {
                _error = true;
            }
            break;
        }

        if (result == null) {
            result = new ErrorStatement();
            RecordFreeNodes(result);
        }
        SetLocation(result, mark, loc, Sources.LastOffset);
        return result;
    }

    /// <summary>
    /// Requires the return token. Then an optional expression and a required ';'.
    /// </summary>
    private static Statement return_statement_(ref bool _error) {
        Statement result = null;
        var loc = Sources.TokenOffset;
        var mark = Sources.LastMark;
        if (!expect('\u00B4', 108, 63)) {
            _error = true;
        } else {
            var recovered = true;
            Node expression = null;
            var _1 = token();
            
            // The expression is optional. For "return;" the next token is ';', which is not in the
            // list, so expression stays null.
            switch (_1) {
            case '\u0001': case '\u0002': case '\u0015': case '\u0016': case '!': case '&': case '(': case '*':
            case '+': case '-': case '~': case '\u0082': case '\u0083': case '\u0085': case '\u0088': case '\u0089':
            case '\u008D': case '\u0091': case '\u0097': case '\u009A': case '\u00A1': case '\u00A6': case '\u00A8': case '\u00A9':
            case '\u00AA': case '\u00B5': case '\u00B7': case '\u00B8': case '\u00BB': case '\u00BE': case '\u00C0': case '\u00C2':
            case '\u00C3': case '\u00C4': case '\u00C5': case '\u00C7': case '\u00CA': case '\u00CD': case '\u00CE': case '\u00CF':
            case '\u00D0':
            {
                var _error_1 = false;
                expression = expression_(1000, ref _error_1);
                
                if (_error_1) {
                    CollectFreeNodes(expression);
                    if (!skip_tokens(7, 63)) {
                        _error = true;
                        recovered = false;
                    }
                }
            }
                break;
            }

            if (recovered) {
                if (!expect(';', 83, 63)) {
                    CollectFreeNodes(expression);
                    _error = true;
                } else {
                    // expression is null when no value was given.
                    result = new Return(expression);
                }
            }
        }

        if (result == null) {
            result = new ErrorStatement();
            RecordFreeNodes(result);
        }
        SetLocation(result, mark, loc, Sources.LastOffset);
        return result;
    }

    /// <summary>
    /// Same structure as return_statement_. The expression is optional, so "throw;" gives
    /// Throw(null).
    /// </summary>
    private static Statement throw_statement_(ref bool _error) {
        Statement result = null;
        var loc = Sources.TokenOffset;
        var mark = Sources.LastMark;
        if (!expect('\u00BF', 109, 63)) {
            _error = true;
        } else {
            var recovered = true;
            Node expression = null;
            var _1 = token();
            
            switch (_1) {
            case '\u0001': case '\u0002': case '\u0015': case '\u0016': case '!': case '&': case '(': case '*':
            case '+': case '-': case '~': case '\u0082': case '\u0083': case '\u0085': case '\u0088': case '\u0089':
            case '\u008D': case '\u0091': case '\u0097': case '\u009A': case '\u00A1': case '\u00A6': case '\u00A8': case '\u00A9':
            case '\u00AA': case '\u00B5': case '\u00B7': case '\u00B8': case '\u00BB': case '\u00BE': case '\u00C0': case '\u00C2':
            case '\u00C3': case '\u00C4': case '\u00C5': case '\u00C7': case '\u00CA': case '\u00CD': case '\u00CE': case '\u00CF':
            case '\u00D0':
            {
                var _error_1 = false;
                expression = expression_(1000, ref _error_1);
                
                if (_error_1) {
                    CollectFreeNodes(expression);
                    if (!skip_tokens(7, 63)) {
                        _error = true;
                        recovered = false;
                    }
                }
            }
                break;
            }

            if (recovered) {
                if (!expect(';', 83, 63)) {
                    CollectFreeNodes(expression);
                    _error = true;
                } else {
                    result = new Throw(expression);
                }
            }
        }

        if (result == null) {
            result = new ErrorStatement();
            RecordFreeNodes(result);
        }
        SetLocation(result, mark, loc, Sources.LastOffset);
        return result;
    }

    /// <summary>
    /// Dispatches to the break, continue, goto, return or throw parser on the current token, in the
    /// same way as iteration_statement_.
    /// </summary>
    private static Statement jump_statement_(ref bool _error) {
        Statement result = null;
        var loc = Sources.TokenOffset;
        var mark = Sources.LastMark;
        var _1 = token();
        
        switch (_1) {
        case '\u0084': {
            var _error_1 = false;
            result = break_statement_(ref _error_1);
            
            if (_error_1) {
                CollectFreeNodes();
                if (!skip_tokens(83, 63)) {
                    _error = true;
                }
            }
        }
            break;

        case '\u008C': {
            var _error_1 = false;
            result = continue_statement_(ref _error_1);
            
            if (_error_1) {
                CollectFreeNodes();
                if (!skip_tokens(83, 63)) {
                    _error = true;
                }
            }
        }
            break;

        case '\u009D': {
            var _error_1 = false;
            result = goto_statement_(ref _error_1);
            
            if (_error_1) {
                CollectFreeNodes();
                if (!skip_tokens(83, 63)) {
                    _error = true;
                }
            }
        }
            break;

        case '\u00B4': {
            var _error_1 = false;
            result = return_statement_(ref _error_1);
            
            if (_error_1) {
                CollectFreeNodes();
                if (!skip_tokens(83, 63)) {
                    _error = true;
                }
            }
        }
            break;

        // Tokens are only looked at here. throw_statement_ consumes this one through its own
        // expect.
        case '\u00BF': {
            var _error_1 = false;
            result = throw_statement_(ref _error_1);
            
            if (_error_1) {
                CollectFreeNodes();
                if (!skip_tokens(83, 63)) {
                    _error = true;
                }
            }
        }
            break;

        // No jump form matches. result stays null and is replaced by an ErrorStatement.
        default: error('\u00BF'); 
            if (!skip_tokens(83, 63)) {
                _error = true;
            }
            break;
        }

        if (result == null) {
            result = new ErrorStatement();
            RecordFreeNodes(result);
        }
        SetLocation(result, mark, loc, Sources.LastOffset);
        return result;
    }

    /// <summary>
    /// Reads the type inside a catch header, optionally followed by a variable name. It returns the
    /// bare type when no name follows and a Local when one does.
    /// </summary>
    private static Node catch_type_(ref bool _error) {
        Node result = null;
        var loc = Sources.TokenOffset;
        var mark = Sources.LastMark;
        var recovered = true;
        var _1 = false;
        var type = type_(1000, ref _1);
        
        if (_1) {
            CollectFreeNodes(type);
            if (!skip_tokens(110, 98)) {
                _error = true;
                recovered = false;
            }
        }

        if (recovered) {
            // result is set to the type before the name is looked for. The optional name then
            // either replaces it or leaves it as is.
            result = type;

            var _2 = token();
            // Only an identifier token starts the optional name. Any other token, such as ')',
            // leaves result as the type node.
            switch (_2) {
            case '\u0001': {
                var _error_2 = false;
                var name = identifier_(ref _error_2);
                
                if (_error_2) {
                    CollectFreeNodes(type, name);
                    if (!skip_tokens(23, 98)) {
                        _error = true;
                        // break leaves the switch with result still holding the type. So after a
                        // failed skip this method returns the type node while _error is set, not
                        // an ErrorNode.
                        break;
                    }
                }
                result = new Local(type, name);
            }
                break;
            }
        }

        if (result == null) {
            result = new ErrorNode();
            RecordFreeNodes(result);
        }
        SetLocation(result, mark, loc, Sources.LastOffset);
        return result;
    }

    /// <summary>
    /// Parses one catch clause, in either the parenthesised or the bare-block form. It sets no
    /// source span and uses no placeholder, so on failure it returns null rather than an error
    /// node.
    /// </summary>
    private static TryClause catch_clause_(ref bool _error) {
        TryClause result = null;
        var _1 = token();
        
        switch (_1) {
        case '\u0087': {
            // The catch token is consumed here. The token after it selects the form.
            next();
            var _2 = token();
            
            switch (_2) {
            case '(': {
                // Consumes '(' and then reads the type and the optional name.
                next();
                var _error_2 = false;
                var type = catch_type_(ref _error_2);
                
                if (_error_2) {
                    CollectFreeNodes(type);
                    if (!skip_tokens(23, 63)) {
                        _error = true;
                        return result;
                    }
                }
                
                // The closing ')' is required before the block. If it is missing, the type is
                // collected and null is returned.
                if (!expect(')', 91, 63)) {
                    CollectFreeNodes(type);
                    _error = true;
                    return result;
                }
                
                var _error_body = false;
                var body = block_(ref _error_body);
                
                if (_error_body) {
                    CollectFreeNodes(type, body);
                    if (!skip_tokens(111, 63)) {
                        _error = true;
                        return result;
                    }
                }
                // Parenthesised form: the catch type (a type node or a Local) and the block.
                result = new TryClause(TryClause.ClauseKind.Catch, type, body);
            }
                break;

            // next() is not called because block_ consumes the opening brace itself.
            case '{': {
                var _error_3 = false;
                var body = block_(ref _error_3);
                
                if (_error_3) {
                    CollectFreeNodes(body);
                    if (!skip_tokens(111, 63)) {
                        _error = true;
                        return result;
                    }
                }
                // Bare form: a null type means the clause names no type.
                result = new TryClause(TryClause.ClauseKind.Catch, null, body);
            }
                break;

            // Neither '(' nor a block follows. Even when the skip succeeds, result is null, so a
            // caller can get null while its _error flag stays false.
            default: error('{'); 
                if (!skip_tokens(111, 63)) {
                    _error = true;
                    return result;
                }
                break;
            }
        }
            break;

        default: error('\u0087'); 
            if (!skip_tokens(111, 63)) {
                _error = true;
                return result;
            }
            break;
        }

        return result;
    }

    /// <summary>
    /// Parses one or more consecutive catch clauses. It returns them as a singly linked list
    /// through TryClause.next, with the last clause parsed at the head.
    /// </summary>
    private static TryClause catch_clauses_(ref bool _error) {
        TryClause result = null;
        var _1 = false;
        var clause = catch_clause_(ref _1);
        
        if (_1) {
            CollectFreeNodes(clause);
            if (!skip_tokens(111, 63)) {
                _error = true;
                return result;
            }
        }
        // May be null if the first clause failed. Clauses linked later then end their chain with a
        // null next.
        result = clause;

        // Repeats while the current token is a catch token. Any other token ends the list.
        for (;;) {
            var _2 = token();
            if (_2 != '\u0087') {
                break;
            }
            // Reads the same token checked just above, so this case always matches. The switch has
            // no other branch.
            var _3 = token();
            switch (_3) {
            case '\u0087': {
                var _error_3 = false;
                var temp = catch_clause_(ref _error_3);
                
                if (_error_3) {
                    CollectFreeNodes(clause, temp);
                    if (!skip_tokens(111, 63)) {
                        _error = true;
                        return result;
                    }
                }
                // If catch_clause_ recovered by skipping but returned null, nothing is linked.
                if (temp != null) {
                    // Each new clause is put at the front. For example, catch A, catch B, catch C
                    // yields C, then B, then A.
                    temp.next = result;
                    result = temp;
                }
            }
                break;
            }
        }

        return result;
    }

    /// <summary>
    /// Requires the finally token and then a block. It returns a Finally clause with a null type,
    /// or null if the token is missing or resynchronisation fails.
    /// </summary>
    private static TryClause finally_clause_(ref bool _error) {
        TryClause result = null;
        if (!expect('\u0098', 112, 63)) {
            _error = true;
            return result;
        }
        var _1 = false;
        var body = block_(ref _1);
        
        if (_1) {
            CollectFreeNodes(body);
            if (!skip_tokens(113, 63)) {
                _error = true;
                return result;
            }
        }
        // The clause's next is not set here. try_statement_ links it into the clause list.
        result = new TryClause(TryClause.ClauseKind.Finally, null, body);
        return result;
    }

    /// <summary>
    /// Consumes the try token and reads a block. Then it reads either catch clauses with an
    /// optional finally, or a finally alone. Any other token gives an ErrorStatement.
    /// </summary>
    private static Statement try_statement_(ref bool _error) {
        Statement result = null;
        var loc = Sources.TokenOffset;
        var mark = Sources.LastMark;
        var _1 = token();
        
        switch (_1) {
        case '\u00C1': {
            next();
            var _error_2 = false;
            // The protected block is read first. If it fails and skip_tokens recovers, parsing
            // goes on to look for clauses.
            var body = block_(ref _error_2);
            
            if (_error_2) {
                CollectFreeNodes(body);
                if (!skip_tokens(111, 63)) {
                    _error = true;
                    // Leaves the inner switch without building a Try, so the method returns an
                    // ErrorStatement.
                    break;
                }
            }
            var _3 = token();
            switch (_3) {
            // Catch form. catch_clauses_ consumes every consecutive catch clause.
            case '\u0087': {
                var _error_3 = false;
                var bunch = catch_clauses_(ref _error_3);
                
                if (_error_3) {
                    CollectFreeNodes(body, bunch);
                    if (!skip_tokens(113, 63)) {
                        _error = true;
                        break;
                    }
                }
                // The Try is built before the optional finally is looked for. If no finally token
                // follows, this node is returned as it is.
                result = new Try(body, bunch);

                var _4 = token();
                if (_4 != '\u0098') {
                    break;
                }
                var _error_3_5 = false;
                // A finally clause after the catches. If skip_tokens fails, break returns the Try
                // already built, without the finally, and _error is set.
                var clause = finally_clause_(ref _error_3_5);
                
                if (_error_3_5) {
                    CollectFreeNodes(body, bunch, clause);
                    if (!skip_tokens(113, 63)) {
                        _error = true;
                        break;
                    }
                }
                // The finally clause is put at the head of tryClauses. With "catch A catch B
                // finally F" the list reads F, B, A.
                clause.next = ((Try)result).tryClauses;
                ((Try)result).tryClauses = clause;
            }
                break;

            // Form with a finally and no catch: the single clause is the Try's whole clause list.
            case '\u0098': {
                var _error_3 = false;
                var clause = finally_clause_(ref _error_3);
                
                if (_error_3) {
                    CollectFreeNodes(body, clause);
                    if (!skip_tokens(83, 63)) {
                        _error = true;
                        break;
                    }
                }
                result = new Try(body, clause);
            }
                break;

            // Neither a catch nor a finally follows the block. The block is collected and the
            // result becomes an ErrorStatement.
            default: error('\u0098'); 
                CollectFreeNodes(body);
                if (!skip_tokens(83, 63)) {
                    _error = true;
                }
                break;
            }
        }
            break;

        default: error('\u00C1'); 
            if (!skip_tokens(83, 63)) {
                _error = true;
            }
            break;
        }

        if (result == null) {
            result = new ErrorStatement();
            RecordFreeNodes(result);
        }
        SetLocation(result, mark, loc, Sources.LastOffset);
        return result;
    }

    /// <summary>
    /// Requires the leading token and then a block. It wraps the block in a Special node of kind
    /// Node.Kind.Checked.
    /// </summary>
    private static Statement checked_statement_(ref bool _error) {
        Statement result = null;
        var loc = Sources.TokenOffset;
        var mark = Sources.LastMark;
        if (!expect('\u0089', 114, 63)) {
            _error = true;
        } else {
            var recovered = true;
            var _error_1 = false;
            var body = block_(ref _error_1);
            
            if (_error_1) {
                CollectFreeNodes(body);
                if (!skip_tokens(83, 63)) {
                    _error = true;
                    recovered = false;
                }
            }
            if (recovered) {
                // Built only when the block parsed or recovered. Otherwise the ErrorStatement
                // placeholder below is used.
                result = new Special(Node.Kind.Checked, body);
            }
        }

        if (result == null) {
            result = new ErrorStatement();
            RecordFreeNodes(result);
        }
        SetLocation(result, mark, loc, Sources.LastOffset);
        return result;
    }
}

}
