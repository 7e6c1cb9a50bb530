  /*
   * Parses the members of a class body into syntax-tree nodes by recursive descent.
   * class_member_declaration_ reads optional attribute sections and modifiers, dispatches on the
   * current token to member_declaration_, constant_declaration_, event_declaration_ or
   * type_declaration_, and then attaches the attributes and modifiers to the node it gets back.
   * member_declaration_ reads a leading type and picks the member shape from the token that
   * follows it, while event_declaration_ uses event_accessor_declarations_, which in turn calls
   * the add and remove accessor parsers. Every method recovers from errors the same way: a failed
   * sub-parse hands its partial nodes to CollectFreeNodes and calls skip_tokens, parsing goes on
   * if the skip succeeds, and otherwise the construct is abandoned with _error set. Each method
   * returns a non-null node, falling back to an error node passed to RecordFreeNodes, and records
   * its source span from offsets captured on entry.
   */
  namespace Elrevia.CSharp
  {
  
    using Elrevia.Studio.Interop;
  
    using Elrevia.Studio.ToolsAPI;

    partial class Parser
    {
        /// <summary>
        /// Parses one member and returns the node it builds. For the type-start tokens, the token
        /// after the type decides the shape: a name then '(' gives a MethodNode; a name then ',',
        /// ';' or '=' gives a FieldNode; a name then '[' or '{' gives an IndexerNode or
        /// PropertyNode; '(' directly after the type gives a CtorNode; and '\xab' gives an
        /// OperatorNode. The cases '\x9f', '\x95' and '~' do not begin with a type.
        /// </summary>
        static private ScopedNode
        member_declaration_(ref bool _error)
        {
            ScopedNode _tree = null;
            // _start and _mark are captured before any token is consumed, so the span set at the
            // end covers the whole member, including a leading token that a case consumes with
            // next().
            int _start = Sources.TokenOffset;
            int _mark = Sources.LastMark;
  // These case labels must stay in step with the list in class_member_declaration_ that routes
  // here. A token accepted there but missing here falls to the default branch and produces an
  // error node.
  switch(token()) {
    case '\x01':
    case '\x83':
    case '\x85':
    case '\x88':
    case '\x8d':
    case '\x91':
    case '\x9a':
    case '\xa1':
    case '\xa6':
    case '\xaa':
    case '\xb5':
    case '\xb7':
    case '\xbb':
    case '\xc3':
    case '\xc4':
    case '\xc7':
    case '\xca':
      {
        Node _return_type;
        Node _member_name;

        {
          bool _err = false;
          // This one type parse serves as the return type of a method, field, property, indexer or
          // operator, and it is passed in place of a name when '(' follows. When _err is set, the
          // partial type is collected and parsing resumes after skip_tokens; only a failed skip
          // abandons the member.
          _return_type = type_(1000, ref _err);
          if (_err)
          {
            // Each recovery site passes CollectFreeNodes every node parsed so far for this member,
            // and the array grows by one at each step. When skip_tokens succeeds, the possibly
            // partial node is still used to build the result.
            CollectFreeNodes(new object[] { _return_type });
            // A break here leaves the outer switch, so _tree stays null and the error node is
            // built after the switch.
            if (!skip_tokens(0x8c, 0x39)) { _error=true; break; }
          }
        }
        // Only '\x01' and '\xbe' lead to a named member. A '(' with no name before it means the
        // type was followed directly by a parameter list.
        switch(token()) {
          case '\x01':
          case '\xbe':
            {
              {
                bool _err = false;
                _member_name = member_name_(ref _err);
                if (_err)
                {
                  CollectFreeNodes(new object[] { _return_type, _member_name });
                  if (!skip_tokens(0x8d, 0x39)) { _error=true; break; }
                }
              }
              // The token after the name decides the member kind. The parameter-list parsers are
              // entered with '(' or '[' still the current token, while '=' and ',' are consumed
              // with next() before their sub-parsers run.
              switch(token()) {
                case '(':
                  {
                    FormalParamList _formal_params;
                    Statement _body;
                    {
                      bool _err = false;
                      _formal_params = formal_parameter_list_(ref _err);
                      if (_err)
                      {
                        CollectFreeNodes(new object[] { _return_type, _member_name, _formal_params });
                        if (!skip_tokens(0x81, 0x39)) { _error=true; break; }
                      }
                    }
                    {
                      bool _err = false;
                      _body = method_body_(ref _err);
                      if (_err)
                      {
                        CollectFreeNodes(new object[] { _return_type, _member_name, _formal_params, _body });
                        if (!skip_tokens(0x7c, 0x39)) { _error=true; break; }
                      }
                    }
                    // For input shaped like "T M(p) { ... }", type_ reads T, member_name_ reads M,
                    // '(' selects this branch, and the four parts become the MethodNode.
                    _tree = new MethodNode(_return_type, _member_name, _formal_params, _body)     ;
                    break;
                  }
                case ',':
                case ';':
                case '=':
                  {
                    // _ce and _declarators stay null when '=' or ',' is absent, and they are
                    // passed to Assign and Comma as null.
                    Node _ce = null;
                    Node _declarators = null;
                    if (token() == '=')
                    {
                      next();
                      bool _err = false;
                      _ce = variable_initializer_(ref _err);
                      if (_err)
                      {
                        CollectFreeNodes(new object[] { _return_type, _member_name, _ce });
                        if (!skip_tokens(0x60, 0x39)) { _error=true; break; }
                      }
                    }
                    if (token() == ',')
                    {
                      next();
                      bool _err = false;
                      _declarators = variable_declarators_(ref _err);
                      if (_err)
                      {
                        CollectFreeNodes(new object[] { _return_type, _member_name, _ce, _declarators });
                        if (!skip_tokens(0x07, 0x39)) { _error=true; break; }
                      }
                    }
                    // expect checks for the required ';' and takes the same two numbers as a
                    // skip_tokens call. A false return abandons the field after its parts have
                    // been collected.
                    if (!expect(';', 0x7a, 0x39))
                    {
                      CollectFreeNodes(new object[] { _return_type, _member_name, _ce, _declarators });
                      _error=true;
                      break;
                    }
                    // Example: for "T a = x, b;" the initializer x is parsed after '=', the
                    // declarators starting at b are parsed after ',', and the FieldNode receives T
                    // and Comma(Assign(a, x), declarators). For "T a;" both _ce and _declarators
                    // are null.
                    _tree = new FieldNode(_return_type, Comma(Assign(_member_name, _ce), _declarators)) ;
                    break;
                  }
                case '[':
                case '{':
                  {
                    // _formal_params is set only when '[' is present, and whether it is null later
                    // decides between indexer and property.
                    FormalParamList _formal_params = null;
                    Accessors _al;
                    if (token() == '[')
                    {
                      bool _err = false;
                      _formal_params = formal_index_parameter_list_(ref _err);
                      if (_err)
                      {
                        CollectFreeNodes(new object[] { _return_type, _member_name, _formal_params });
                        if (!skip_tokens(0x34, 0x39)) { _error=true; break; }
                      }
                    }
                    // The indexer form and the property form both need their accessors in braces,
                    // so '{' is required after the optional index parameter list.
                    if (!expect('{', 0x8e, 0x39))
                    {
                      CollectFreeNodes(new object[] { _return_type, _member_name, _formal_params });
                      _error=true;
                      break;
                    }
                    {
                      bool _err = false;
                      _al = accessor_declarations_(ref _err);
                      if (_err)
                      {
                        CollectFreeNodes(new object[] { _return_type, _member_name, _formal_params, _al });
                        if (!skip_tokens(0x1c, 0x39)) { _error=true; break; }
                      }
                    }
                    if (!expect('}', 0x8f, 0x39))
                    {
                      CollectFreeNodes(new object[] { _return_type, _member_name, _formal_params, _al });
                      _error=true;
                      break;
                    }
                    // The choice depends only on whether an index parameter list came back: "T
                    // N[p] { ... }" gives an IndexerNode, and "T N { ... }" gives a PropertyNode.
                    if (_formal_params != null)
                    {
                      _tree = new IndexerNode(_return_type, _member_name, _formal_params, _al)        ;
                    }
                    else
                    {
                      _tree = new PropertyNode(_return_type, _member_name, _al)  ;
                    }
                    break;
                  }
                // Any other token after the name is reported with error('{'). No node is built, so
                // the error node is created at the end whether or not skip_tokens succeeds.
                default:
                  error('{');
                  CollectFreeNodes(new object[] { _return_type, _member_name });
                  if (!skip_tokens(0x8f, 0x39)) { _error=true; }
                  break;
              }
              // The inner switch's own break only leaves that inner switch, so this break ends the
              // outer case.
              break;
            }
          // No member name is read on this path; CtorNode gets the parsed type as its first
          // argument. constructor_initializer_ runs only when ':' follows the parameter list, so
          // _ci stays null otherwise.
          case '(':
            {
              FormalParamList _fpl1;
              CtorInitializer _ci = null;
              Statement _b;
              {
                bool _err = false;
                _fpl1 = formal_parameter_list_(ref _err);
                if (_err)
                {
                  CollectFreeNodes(new object[] { _return_type, _fpl1 });
                  if (!skip_tokens(0x90, 0x39)) { _error=true; break; }
                }
              }
              if (token() == ':')
              {
                bool _err = false;
                _ci = constructor_initializer_(ref _err);
                if (_err)
                {
                  CollectFreeNodes(new object[] { _return_type, _fpl1, _ci });
                  if (!skip_tokens(0x81, 0x39)) { _error=true; break; }
                }
              }
              {
                bool _err = false;
                _b = constructor_body_(ref _err);
                if (_err)
                {
                  CollectFreeNodes(new object[] { _return_type, _fpl1, _ci, _b });
                  if (!skip_tokens(0x87, 0x39)) { _error=true; break; }
                }
              }
              _tree = new CtorNode(_return_type, _fpl1, _ci, _b) ;
              break;
            }
          case '\xab':
            {
              char _t1;
              FormalParamList _inputParamList;
              Statement _body;
              // This consumes '\xab'. overloadable_operator_ then returns the operator as a single
              // char, which becomes OperatorNode's second argument.
              next();
              {
                bool _err = false;
                _t1 = overloadable_operator_(ref _err);
                if (_err)
                {
                  CollectFreeNodes(new object[] { _return_type, _t1 });
                  if (!skip_tokens(0x88, 0x39)) { _error=true; break; }
                }
              }
              {
                bool _err = false;
                _inputParamList = operator_param_list_(ref _err);
                if (_err)
                {
                  CollectFreeNodes(new object[] { _return_type, _t1, _inputParamList });
                  if (!skip_tokens(0x81, 0x39)) { _error=true; break; }
                }
              }
              {
                bool _err = false;
                _body = operator_body_(ref _err);
                if (_err)
                {
                  CollectFreeNodes(new object[] { _return_type, _t1, _inputParamList, _body });
                  if (!skip_tokens(0x38, 0x39)) { _error=true; break; }
                }
              }
              _tree = new OperatorNode(_return_type , _t1, _inputParamList,  _body);
              break;
            }
          default:
            // When the token after the type matches none of the shapes, error('(') is reported,
            // the type is collected, and the member is left to the error-node fallback.
            error('(');
            CollectFreeNodes(new object[] { _return_type });
            if (!skip_tokens(0x38, 0x39)) { _error=true; }
            break;
        }
        break;
      }
    // This path and the '\x95' path below differ only in the fixed char passed to OperatorNode.
    // Both consume their leading token, require '\xab' through expect, and read the type after it
    // rather than before.
    case '\x9f':
      {
        Node _return_type;
        FormalParamList _inputParamList;
        Statement _body;
        next();
        if (!expect('\xab', 0x91, 0x39)) { _error=true; break; }
        {
          bool _err = false;
          _return_type = type_(1000, ref _err);
          if (_err)
          {
            CollectFreeNodes(new object[] { _return_type });
            if (!skip_tokens(0x88, 0x39)) { _error=true; break; }
          }
        }
        {
          bool _err = false;
          _inputParamList = operator_param_list_(ref _err);
          if (_err)
          {
            CollectFreeNodes(new object[] { _return_type, _inputParamList });
            if (!skip_tokens(0x81, 0x39)) { _error=true; break; }
          }
        }
        {
          bool _err = false;
          _body = operator_body_(ref _err);
          if (_err)
          {
            CollectFreeNodes(new object[] { _return_type, _inputParamList, _body });
            if (!skip_tokens(0x38, 0x39)) { _error=true; break; }
          }
        }
        // The char 'I' takes the place of the operator char that overloadable_operator_ supplies
        // on the '\xab' path.
        _tree = new OperatorNode(_return_type , 'I' , _inputParamList , _body);
        break;
      }
    case '\x95':
      {
        Node _return_type;
        FormalParamList _inputParamList;
        Statement _body;
        next();
        if (!expect('\xab', 0x91, 0x39)) { _error=true; break; }
        {
          bool _err = false;
          _return_type = type_(1000, ref _err);
          if (_err)
          {
            CollectFreeNodes(new object[] { _return_type });
            if (!skip_tokens(0x88, 0x39)) { _error=true; break; }
          }
        }
        {
          bool _err = false;
          _inputParamList = operator_param_list_(ref _err);
          if (_err)
          {
            CollectFreeNodes(new object[] { _return_type, _inputParamList });
            if (!skip_tokens(0x81, 0x39)) { _error=true; break; }
          }
        }
        {
          bool _err = false;
          _body = operator_body_(ref _err);
          if (_err)
          {
            CollectFreeNodes(new object[] { _return_type, _inputParamList, _body });
            if (!skip_tokens(0x38, 0x39)) { _error=true; break; }
          }
        }
        // 'E' is the only difference from the '\x9f' path.
        _tree = new OperatorNode(_return_type , 'E' , _inputParamList , _body);
        break;
      }
    case '~':
      {
        Node _member_name;
        FormalParamList _formal_params;
        Statement _body;
        next();
        {
          bool _err = false;
          // The name after '~' is read with identifier_, not member_name_, so only a plain
          // identifier is accepted here.
          _member_name = identifier_(ref _err);
          if (_err)
          {
            CollectFreeNodes(new object[] { _member_name });
            if (!skip_tokens(0x88, 0x39)) { _error=true; break; }
          }
        }
        {
          bool _err = false;
          // empty_formal_params_ parses the parameter list for this form, in place of
          // formal_parameter_list_.
          _formal_params = empty_formal_params_(ref _err);
          if (_err)
          {
            CollectFreeNodes(new object[] { _member_name, _formal_params });
            if (!skip_tokens(0x81, 0x39)) { _error=true; break; }
          }
        }
        {
          bool _err = false;
          _body = destructor_body_(ref _err);
          if (_err)
          {
            CollectFreeNodes(new object[] { _member_name, _formal_params, _body });
            if (!skip_tokens(0x38, 0x39)) { _error=true; break; }
          }
        }
        _tree = new DtorNode(_member_name, _formal_params, _body) ;
        // Only this path sets rawStart. It gets the offset of the '~' token, captured in _start
        // before next() consumed it.
        _tree.rawStart = _start;
        break;
      }
    default:
      {
        // No partial nodes exist yet, so nothing is collected before skipping.
        error('~');
        if (!skip_tokens(0x38, 0x39)) { _error=true; }
        break;
      }
  }
	
       // Every path that leaves _tree null ends here and gets an ErrorScoped node, so callers
       // never receive null. Such paths include a failed sub-parse whose skip failed, a failed
       // expect, or a default branch.
       if(_tree == null)
       {
          ErrorScoped _e_tree = new ErrorScoped();
          RecordFreeNodes(_e_tree);
          _tree = _e_tree;
       }

      {
        // The span runs from _start, the offset of the first token, to Sources.LastOffset after
        // the last token consumed, and _mark is passed along with it.
        SetLocation(_tree, _mark, _start, Sources.LastOffset);
      }
      return _tree;
    }
    
        /// <summary>
        /// Parses the word "add" followed by a block. Its attributes come from PopAttributes rather
        /// than from a parameter, so event_accessor_declarations_ calls PushAttributes just before
        /// each call here. The do/while(false) lets each break jump to the error-node fallback.
        /// </summary>
        static private Accessor
        add_accessor_declaration_(ref bool _error)
        {
            Accessor _tree = null;
            int _start = Sources.TokenOffset;
            int _mark = Sources.LastMark;
      do
      {
        Statement _body;

        // expect_string matches the literal word "add" rather than a token code.
        if(!expect_string("add", 0x34, 0x39)) { _error = true; break; }
        {
          bool _err = false;
          _body = block_(ref _err);
          if (_err)
          {
            CollectFreeNodes(new object[] { _body });
            if (!skip_tokens(0x80, 0x39)) { _error=true; break; }
          }
        }
        // The attributes are popped when the Accessor is built, after the block has been parsed,
        // so the entry the caller pushed goes to this accessor.
        _tree = new Accessor(PopAttributes(SCI.KindOfAttribute.Accessor), _body);
      } while (false);
	
       if(_tree == null)
       {
          ErrorAccessor _e_tree = new ErrorAccessor();
          RecordFreeNodes(_e_tree);
          _tree = _e_tree;
       }

      {
        SetLocation(_tree, _mark, _start, Sources.LastOffset);
      }
      return _tree;
    }
    
        /// <summary>
        /// Works the same way as add_accessor_declaration_, except that the expected word is
        /// "remove".
        /// </summary>
        static private Accessor
        remove_accessor_declaration_(ref bool _error)
        {
            Accessor _tree = null;
            int _start = Sources.TokenOffset;
            int _mark = Sources.LastMark;
      do
      {
        Statement _body;
        if(!expect_string("remove", 0x34, 0x39)) { _error = true; break; }
        {
          bool _err = false;
          _body = block_(ref _err);
          if (_err)
          {
            CollectFreeNodes(new object[] { _body });
            if (!skip_tokens(0x80, 0x39)) { _error=true; break; }
          }
        }
        _tree = new Accessor(PopAttributes(SCI.KindOfAttribute.Accessor), _body);
      } while (false);
	
       if(_tree == null)
       {
          ErrorAccessor _e_tree = new ErrorAccessor();
          RecordFreeNodes(_e_tree);
          _tree = _e_tree;
       }

      {
        SetLocation(_tree, _mark, _start, Sources.LastOffset);
      }
      return _tree;
    }
    
        /// <summary>
        /// Parses the accessor pair between an event's braces; event_declaration_ consumes '{'
        /// before this call and expects '}' after it. Either order is accepted: add followed by an
        /// optional remove, or remove followed by an optional add. Each accessor may have its own
        /// attribute sections, and the result is an Accessors node whose missing half is null.
        /// </summary>
        static private Accessors
        event_accessor_declarations_(ref bool _error)
        {
            Accessors _tree = null;
            int _start = Sources.TokenOffset;
            int _mark = Sources.LastMark;
       char _c;
      {
        // The StrHash arrays are built once and kept in the static fields sh10 to sh13 for later
        // calls. token_string checks the current token against the words in the array it is given.
        if (sh10 == null)
        {
          sh10 = new StrHash[] { new StrHash("add"), new StrHash("remove") };
        }
        _c = token_string(sh10);
        // The outer switch only confirms that the first token is '[' or one of the two codes. The
        // inner switch reads the token again after any attribute sections, because attributes can
        // come before either word.
        switch(_c) {
          case '[':
          case '\xd0':
          case '\xd1':
            {
              NodeList _attributes = null;
              if (token() == '[')
              {
                bool _err = false;
                _attributes = attribute_sections_(ref _err);
                if (_err)
                {
                  CollectFreeNodes(new object[] { _attributes });
                  if (!skip_tokens(0x1c, 0x39)) { _error=true; break; }
                }
              }
              if (sh11 == null)
              {
                sh11 = new StrHash[] { new StrHash("add"), new StrHash("remove") };
              }
              switch(token_string(sh11)) {
                case '\xd0':
                  {
                    Accessor _addAccessor;
                    Accessor _remAccessor = null;
                    // The attribute sections read before the first accessor are pushed here and
                    // taken by add_accessor_declaration_ through PopAttributes; _attributes is
                    // null when no '[' was seen.
                    PushAttributes(_attributes, SCI.KindOfAttribute.Accessor);
                    {
                      bool _err = false;
                      _addAccessor = add_accessor_declaration_(ref _err);
                      if (_err)
                      {
                        CollectFreeNodes(new object[] { _attributes, _addAccessor });
                        if (!skip_tokens(0x80, 0x39)) { _error=true; break; }
                      }
                    }
                    if (sh12 == null)
                    {
                      sh12 = new StrHash[] { new StrHash("remove") };
                    }
                    // A second accessor is parsed only when token_string, given the one-word array
                    // holding "remove", returns '[' or '\xd0'. Otherwise _remAccessor stays null,
                    // so "add { ... }" alone gives Accessors(add, null, true).
                    _c = token_string(sh12);
                    if (_c == '[' || _c == '\xd0')
                    {
                      NodeList _remAttributes = null;
                      if (token() == '[')
                      {
                        bool _err = false;
                        _remAttributes = attribute_sections_(ref _err);
                        if (_err)
                        {
                          CollectFreeNodes(new object[] { _attributes, _addAccessor, _remAccessor, _remAttributes });
                          if (!skip_tokens(0x00, 0x39)) { _error=true; break; }
                        }
                      }
                      // _remAttributes is pushed whether or not any sections were read, which
                      // matches the single PopAttributes in remove_accessor_declaration_.
                      PushAttributes(_remAttributes, SCI.KindOfAttribute.Accessor);
                      {
                        bool _err = false;
                        _remAccessor = remove_accessor_declaration_(ref _err);
                        if (_err)
                        {
                          CollectFreeNodes(new object[] { _attributes, _addAccessor, _remAttributes, _remAccessor });
                          if (!skip_tokens(0x1c, 0x39)) { _error=true; break; }
                        }
                      }
                    }
                    _tree = new Accessors(_addAccessor, _remAccessor , true);
                    break;
                  }
                // This mirrors the add-first case: remove comes first, then an optional add is
                // checked against the one-word array holding "add". For "remove { ... } add { ...
                // }" the result is still Accessors(add, remove, true), because the argument order
                // is add before remove whatever the source order.
                case '\xd1':
                  {
                    Accessor _remAccessor;
                    Accessor _addAccessor = null;
                    PushAttributes(_attributes, SCI.KindOfAttribute.Accessor);
                    {
                      bool _err = false;
                      _remAccessor = remove_accessor_declaration_(ref _err);
                      if (_err)
                      {
                        CollectFreeNodes(new object[] { _attributes, _remAccessor });
                        if (!skip_tokens(0x80, 0x39)) { _error=true; break; }
                      }
                    }
                    if (sh13 == null)
                    {
                      sh13 = new StrHash[] { new StrHash("add") };
                    }
                    _c = token_string(sh13);
                    if (_c == '[' || _c == '\xd0')
                    {
                      NodeList _addAttributes = null;
                      if (token() == '[')
                      {
                        bool _err = false;
                        _addAttributes = attribute_sections_(ref _err);
                        if (_err)
                        {
                          CollectFreeNodes(new object[] { _attributes, _remAccessor, _addAccessor, _addAttributes });
                          if (!skip_tokens(0x00, 0x39)) { _error=true; break; }
                        }
                      }
                      PushAttributes(_addAttributes, SCI.KindOfAttribute.Accessor);
                      {
                        bool _err = false;
                        _addAccessor = add_accessor_declaration_(ref _err);
                        if (_err)
                        {
                          CollectFreeNodes(new object[] { _attributes, _remAccessor, _addAttributes, _addAccessor });
                          if (!skip_tokens(0x1c, 0x39)) { _error=true; break; }
                        }
                      }
                    }
                    _tree = new Accessors(_addAccessor, _remAccessor, true);
                    break;
                  }
                default:
                  {
                    // After any attribute sections, a token that matches neither word is reported
                    // and those sections are collected.
                    error();
                    CollectFreeNodes(new object[] { _attributes });
                    if (!skip_tokens(0x1c, 0x39))
                    {
                      _error=true;
                    }
                    break;
                  }
              }
              break;
            }
          default:
            // This is reached when the first token inside the braces is neither '[' nor one of the
            // accessor codes; no node has been built yet.
            error('[');
            if (!skip_tokens(0x1c, 0x39))
            {
              _error=true;
            }
            break;
        }
      }
	
       // When no pair was built, the caller gets an ErrorAccessors node instead of null.
       if(_tree == null)
       {
          ErrorAccessors _e_tree = new ErrorAccessors();
          RecordFreeNodes(_e_tree);
          _tree = _e_tree;
       }
      {
        SetLocation(_tree, _mark, _start, Sources.LastOffset);
      }
      return _tree;
    }
    
        /// <summary>
        /// Parses an event. The leading token is checked again with expect, since
        /// class_member_declaration_ sends '\x94' here; then a type and a name are read. ';' or '='
        /// gives an EventNode with no accessors, and '.' or '{' gives one that carries an accessor
        /// pair in braces.
        /// </summary>
        static private ScopedNode
        event_declaration_(ref bool _error)
        {
            ScopedNode _tree = null;
            int _start = Sources.TokenOffset;
            int _mark = Sources.LastMark;
      do
      {
        Node _return_type;
        Node _id;

        if(!expect('\x94', 0x92, 0x39)) { _error = true; break; }
        {
          bool _err = false;
          _return_type = type_(1000, ref _err);
          if (_err)
          {
            CollectFreeNodes(new object[] { _return_type });
            if (!skip_tokens(0x2f, 0x39)) { _error=true; break; }
          }
        }
        {
          bool _err = false;
          _id = identifier_(ref _err);
          if (_err)
          {
            CollectFreeNodes(new object[] { _return_type, _id });
            if (!skip_tokens(0x93, 0x39)) { _error=true; break; }
          }
        }
        switch(token()) {
          case ';':
          case '=':
            {
              Node _ce = null;
              if (token() == '=')
              {
                next();
                bool _err = false;
                _ce = variable_initializer_(ref _err);
                if (_err)
                {
                  CollectFreeNodes(new object[] { _return_type, _id, _ce });
                  if (!skip_tokens(0x07, 0x39)) { _error=true; break; }
                }
              }
              if (!expect(';', 0x94, 0x39))
              {
                CollectFreeNodes(new object[] { _return_type, _id, _ce });
                _error=true;
                break;
              }
              // For "T e;" _ce is null, so EventNode gets Assign(e, null), and its accessor
              // argument is null.
              _tree = new EventNode(_return_type, Assign(_id, _ce), null) ;
              break;
            }
          case '.':
          case '{':
            {
              Node _qid_name = null;
              Accessors _formalAssignStmtList;
              // With '.', member_name_ reads the part after the dot and the name becomes Dot(_id,
              // _qid_name). Without '.', _qid_name stays null and Dot receives null.
              if (token() == '.')
              {
                next();
                bool _err = false;
                _qid_name = member_name_(ref _err);
                if (_err)
                {
                  CollectFreeNodes(new object[] { _return_type, _id, _qid_name });
                  if (!skip_tokens(0x34, 0x39)) { _error=true; break; }
                }
              }
              if (!expect('{', 0x8e, 0x39))
              {
                CollectFreeNodes(new object[] { _return_type, _id, _qid_name });
                _error=true;
                break;
              }
              {
                bool _err = false;
                _formalAssignStmtList = event_accessor_declarations_(ref _err);
                if (_err)
                {
                  CollectFreeNodes(new object[] { _return_type, _id, _qid_name, _formalAssignStmtList });
                  if (!skip_tokens(0x1c, 0x39)) { _error=true; break; }
                }
              }
              // The closing brace is required here because event_accessor_declarations_ stops
              // before it.
              if (!expect('}', 0x38, 0x39))
              {
                CollectFreeNodes(new object[] { _return_type, _id, _qid_name, _formalAssignStmtList });
                _error=true;
                break;
              }
              _tree = new EventNode(_return_type, Dot(_id, _qid_name), _formalAssignStmtList) ;
              break;
            }
          default:
            error('{');
            CollectFreeNodes(new object[] { _return_type, _id });
            if (!skip_tokens(0x38, 0x39)) { _error=true; }
            break;
        }
      } while (false);
	
       if(_tree == null)
       {
          ErrorScoped _e_tree = new ErrorScoped();
          RecordFreeNodes(_e_tree);
          _tree = _e_tree;
       }
      {
        SetLocation(_tree, _mark, _start, Sources.LastOffset);
      }
      return _tree;
    }
    
        /// <summary>
        /// Parses one class member together with its prefix: optional attribute sections, optional
        /// modifiers, and then the member itself. The attributes and modifiers are read here, not
        /// by the sub-parsers, and are assigned to the returned node afterwards.
        /// </summary>
        static private ScopedNode
        class_member_declaration_(ref bool _error)
        {
            ScopedNode _tree = null;
            int _start = Sources.TokenOffset;
            int _mark = Sources.LastMark;
      do
      {
        NodeList _attributes = null;
        Modifier _modifier = null;
        ScopedNode _member = null;
        // _stop carries an abandonment out of the modifier switch. A break there only leaves that
        // switch, so without the flag a failed skip would still fall through into member dispatch.
        bool _stop = false;

        if (token() == '[')
        {
          bool _err = false;
          _attributes = attribute_sections_(ref _err);
          if (_err)
          {
            CollectFreeNodes(new object[] { _attributes });
            if (!skip_tokens(0x38, 0x39)) { _error=true; break; }
          }
        }
        // modifiers_ runs only when the current token is in this set; otherwise _modifier stays
        // null.
        switch(token()) {
          case '\x80':
          case '\x96':
          case '\xa3':
          case '\xa8':
          case '\xad':
          case '\xaf':
          case '\xb0':
          case '\xb1':
          case '\xb2':
          case '\xb6':
          case '\xba':
          case '\xc6':
          case '\xc9':
          case '\xcb':
            {
              bool _err = false;
              _modifier = modifiers_(ref _err);
              if (_err)
              {
                CollectFreeNodes(new object[] { _attributes, _modifier });
                if (!skip_tokens(0x38, 0x39)) { _error=true; _stop=true; }
              }
              break;
            }
        }
        if (_stop)
        {
          break;
        }
        // Twenty tokens route to member_declaration_: the seventeen that start its type path, plus
        // '~', '\x95' and '\x9f', which it handles without a leading type.
        switch(token()) {
          case '\x01':
          case '~':
          case '\x83':
          case '\x85':
          case '\x88':
          case '\x8d':
          case '\x91':
          case '\x95':
          case '\x9a':
          case '\x9f':
          case '\xa1':
          case '\xa6':
          case '\xaa':
          case '\xb5':
          case '\xb7':
          case '\xbb':
          case '\xc3':
          case '\xc4':
          case '\xc7':
          case '\xca':
            {
              bool _err = false;
              _member = member_declaration_(ref _err);
              if (_err)
              {
                CollectFreeNodes(new object[] { _attributes, _modifier, _member });
                if (!skip_tokens(0x38, 0x39)) { _error=true; break; }
              }
              // When a sub-parse fails but its skip succeeds, the partial member is still kept as
              // the result.
              _tree = _member;
              break;
            }
          case '\x8b':
            {
              bool _err = false;
              _member = constant_declaration_(ref _err);
              if (_err)
              {
                CollectFreeNodes(new object[] { _attributes, _modifier, _member });
                if (!skip_tokens(0x38, 0x39)) { _error=true; break; }
              }
              _tree = _member;
              break;
            }
          case '\x94':
            {
              bool _err = false;
              _member = event_declaration_(ref _err);
              if (_err)
              {
                CollectFreeNodes(new object[] { _attributes, _modifier, _member });
                if (!skip_tokens(0x38, 0x39)) { _error=true; break; }
              }
              _tree = _member;
              break;
            }
          case '\x8a':
          case '\x8f':
          case '\x93':
          case '\xa2':
          case '\xbc':
            {
              bool _err = false;
              // These five tokens lead to type_declaration_, whose node takes the same attribute
              // and modifier assignment as the other members.
              _member = type_declaration_(ref _err);
              if (_err)
              {
                CollectFreeNodes(new object[] { _attributes, _modifier, _member });
                if (!skip_tokens(0x38, 0x39)) { _error=true; break; }
              }
              _tree = _member;
              break;
            }
          default:
            {
              // Tokens outside every list are reported and the prefix parsed so far is collected,
              // so _tree stays null.
              error('~');
              CollectFreeNodes(new object[] { _attributes, _modifier, _member });
              if (!skip_tokens(0x38, 0x39)) { _error=true; }
              break;
            }
        }
        // Attributes and modifiers are attached only when a member node came back. On the paths
        // where _tree is null, they have already gone to CollectFreeNodes instead.
        if (_tree != null)
        {
          _tree.attributes = _attributes;
          _tree.modifiers = _modifier;
        }
      } while (false);
	
       // A null result becomes an ErrorScoped node, so SetLocation and the caller always get a
       // node.
       if(_tree == null)
       {
          ErrorScoped _e_tree = new ErrorScoped();
          RecordFreeNodes(_e_tree);
          _tree = _e_tree;
       }

      {
        SetLocation(_tree, _mark, _start, Sources.LastOffset);
      }
      return _tree;
    }
  }
}
