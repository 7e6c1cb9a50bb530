/*
 * Parses attributes, named arguments, namespace declarations, modifiers, base type lists and
 * constant declarations by recursive descent over the shared Sources scanner, and returns tree
 * nodes. Every routine has the same shape. It records the start offset and mark, then calls its
 * sub-rules. When a sub-rule reports an error, the partial nodes go to CollectFreeNodes and
 * skip_tokens tries to resume; if that returns false, the caller's _error flag is set and parsing
 * stops. A null result is replaced by an error node registered with RecordFreeNodes, and
 * SetLocation stamps the span. Lists look at the current token with token(), consume separators
 * with next(), and join items with Comma.
 */
namespace Elrevia.CSharp {


partial class Parser {

  /// <summary>
  /// Parses `name = expression` and returns Assign(id, exp), so `Size = 4` yields Assign(Size, 4).
  /// If the identifier fails but skip_tokens recovers, ok stays true and parsing still goes on to
  /// the '=' check.
  /// </summary>
  static Node named_argument_(ref bool _error) {
    Node _result = null;
    // The offset and mark are taken before any token is consumed, so the final SetLocation spans
    // from here to the last offset read.
    int @_ofs = Sources.TokenOffset; int _mark = Sources.LastMark;
    bool _e;
    bool ok = true;

    {
      bool _error_4 = false;
      Node id;
      id = identifier_(ref _error_4);
      if (_error_4) {
        CollectFreeNodes(id);
        if (!skip_tokens(5, 12))
          {_error = true; ok = false;}
      }

      if (ok) {
        // expect returns false when '=' is missing; id is then handed to CollectFreeNodes because
        // no node will own it.
        if (!expect('=', 42, 12))
          {CollectFreeNodes(id); _error = true;}
        else
        {
          _e = false;
          Node exp;
          exp = expression_(1000, ref _e);
          if (_e) {
            CollectFreeNodes(id, exp);
            if (!skip_tokens(22, 12))
              {_error = true; ok = false;}
          }

          // Assign is built only if recovery did not fail; otherwise _result stays null and is
          // replaced below.
          if (ok)
            _result = Assign(id, exp);
        }
      }
    }

    // Every exit path reaches this point, so callers never receive null; the substitute ErrorNode
    // is registered with RecordFreeNodes and then located like a real result.
    if (_result == null)
      {_result = new ErrorNode(); RecordFreeNodes(_result);}
    SetLocation(_result, _mark, @_ofs, Sources.LastOffset);
    return _result;
  }

  /// <summary>
  /// Parses one or more comma-separated named arguments; for `a=1, b=2, c=3` the calls are
  /// Comma(Comma(x, y), z) in that order, where x, y and z are the three Assign nodes.
  /// </summary>
  static Node named_argument_list_(ref bool _error) {
    Node _result = null;
    int @_ofs = Sources.TokenOffset; int _mark = Sources.LastMark;
    char t;
    bool _e = false;
    Node first;
    first = named_argument_(ref _e);
    bool ok = true;
    // If the first argument fails and recovery fails, ok is false and the loop is skipped
    // entirely.
    if (_e) {
      CollectFreeNodes(first);
      if (!skip_tokens(22, 12))
        {_error = true; ok = false;}
    }

    if (ok) {
      _result = first;
      t = token();
      // token() looks at the current token without consuming it, so it is read again at the top of
      // each pass and next() consumes the comma.
      while (t == ','/*44*/) {
        t = token();
        if (t == ',') {
          next();
          bool n = false;
          Node arg;
          arg = named_argument_(ref n);
          if (n) {
            CollectFreeNodes(first, arg);
            if (!skip_tokens(22, 12))
              {_error = true; break;}
          }

          // The new argument is joined onto everything collected so far, even after a recovered
          // error in it.
          _result = Comma((Node)(_result), arg);
        }

        if (_result == null)
          {_result = new ErrorNode(); RecordFreeNodes(_result);}
        // SetLocation runs on every pass so the span grows to cover each argument as it is added.
        SetLocation(_result, _mark, @_ofs, Sources.LastOffset);

        t = token();
      }	// END OF WHILE
    }

    if (_result == null)
      {_result = new ErrorNode(); RecordFreeNodes(_result);}
    SetLocation(_result, _mark, @_ofs, Sources.LastOffset);
    return _result;
  }

  /// <summary>
  /// Chooses between a positional expression argument and a run of named arguments by looking at
  /// the current token and, for one case, the token after it.
  /// </summary>
  static Node attribute_argument_(ref bool _error) {
    Node _result = null;
    int @_ofs = Sources.TokenOffset; int _mark = Sources.LastMark;
    bool _e;
    char s = token();
    // an identifier followed by '=' starts a named argument
    if (s == '\u0001' && peek('\u0001', '='))
      s = '\u00E5';
    switch (s) {
    // These token codes lead to expression_; the identical set gates the argument list in
    // attribute_arguments_, so the two lists must change together.
    case '\u0001': case '\u0002': case '\u0015': case '\u0016': case '!':
    case '&': case '(': case '*': case '+': case '-': case '~':
    case '\u0082': case '\u0083': case '\u0085': case '\u0088': case '\u0089': case '\u008D':
    case '\u0091': case '\u0097': case '\u009A': case '\u00A1': case '\u00A6': case '\u00A8':
    case '\u00A9': case '\u00AA': case '\u00B5': case '\u00B7': case '\u00B8': case '\u00BB':
    case '\u00BE': case '\u00C0': case '\u00C2': case '\u00C3': case '\u00C4': case '\u00C5':
    case '\u00C7': case '\u00CA': case '\u00CD': case '\u00CE': case '\u00CF': case '\u00D0': {
      _e = false;
      _result = expression_(1000, ref _e);
      if (_e) {
        CollectFreeNodes();
        if (!skip_tokens(43, 12))
          {_error = true;}
      }
      break;
    }
    case '\u00E5': {
      _e = false;
      // Once the first named argument is seen, named_argument_list_ takes every following
      // comma-separated item as a named argument, so a positional argument placed after it fails
      // in named_argument_.
      _result = named_argument_list_(ref _e);
      if (_e) {
        CollectFreeNodes();
        if (!skip_tokens(22, 12))
          {_error = true;}
      }
      break;
    }
    default:{
      // Any other token reports error('!') and tries recovery; _result stays null, so an ErrorNode
      // is returned.
      error('!');
      if (!skip_tokens(22, 12))
        {_error = true;}
      break;
    }
    }

    if (_result == null)
      {_result = new ErrorNode(); RecordFreeNodes(_result);}
    SetLocation(_result, _mark, @_ofs, Sources.LastOffset);
    return _result;
  }

  /// <summary>
  /// Parses `( arguments )`, joining each argument onto the result with Comma.
  /// </summary>
  static Node attribute_arguments_(ref bool _error) {
    Node _result = null;
    int @_ofs = Sources.TokenOffset; int _mark = Sources.LastMark;
    bool _e;
    char t;

    if (!expect('(', 44, 12))
      {_error = true;}
    else
    {
      bool ok = true;
      t = token();
      // If the token after '(' matches none of these codes, nothing is parsed and only ')' is
      // expected, so `()` leaves _result null and the ErrorNode substitute is returned without
      // setting _error.
      switch (t) {
      case '\u0001': case '\u0002': case '\u0015': case '\u0016': case '!':
      case '&': case '(': case '*': case '+': case '-': case '~':
      case '\u0082': case '\u0083': case '\u0085': case '\u0088': case '\u0089': case '\u008D':
      case '\u0091': case '\u0097': case '\u009A': case '\u00A1': case '\u00A6': case '\u00A8':
      case '\u00A9': case '\u00AA': case '\u00B5': case '\u00B7': case '\u00B8': case '\u00BB':
      case '\u00BE': case '\u00C0': case '\u00C2': case '\u00C3': case '\u00C4': case '\u00C5':
      case '\u00C7': case '\u00CA': case '\u00CD': case '\u00CE': case '\u00CF': case '\u00D0': {
        Node s;
        _e = false;
        s = attribute_argument_(ref _e);
        if (_e) {
          CollectFreeNodes(s);
          if (!skip_tokens(22, 12))
            {_error = true; ok = false; break;}
        }

        _result = s;

        t = token();
        while (t == ','/*44*/) {
          t = token();
          if (t == ',') {
            next();
            Node j;
            _e = false;
            j = attribute_argument_(ref _e);
            if (_e) {
              CollectFreeNodes(s, j);
              if (!skip_tokens(22, 12))
                {_error = true; ok = false; break;}
            }

            _result = Comma(_result, j);
          }

          if (_result == null)
            {_result = new ErrorNode(); RecordFreeNodes(_result);}
          SetLocation(_result, _mark, @_ofs, Sources.LastOffset);

          t = token();
        }	// END OF WHILE
        break;
      }
      }
      // The closing ')' is checked only when no recovery failed, for both the empty and the
      // non-empty list.
      if (ok && !expect(')'/*45*/, 45, 12))
        {_error = true;}
    }

    if (_result == null)
      {_result = new ErrorNode(); RecordFreeNodes(_result);}
    SetLocation(_result, _mark, @_ofs, Sources.LastOffset);
    return _result;
  }

  /// <summary>
  /// Parses an attribute name with an optional argument list, taken only when '(' is current;
  /// `[Flags]` therefore yields Attribute(name, null).
  /// </summary>
  static Node attribute_(ref bool _error) {
    Node _result = null;
    int @_ofs = Sources.TokenOffset; int _mark = Sources.LastMark;
    bool _e = false;
    bool ok = true;
    Node name;
    name = attribute_name_(ref _e);
    if (_e) {
      CollectFreeNodes(name);
      if (!skip_tokens(15, 12))
        {_error = true; ok = false;}
    }

    // A failed name whose recovery fails skips the arguments entirely and returns an ErrorNode.
    if (ok) {
      Node args;
      args = null;
      char t;
      t = token();
      switch (t) {
      case '(':{
        _e = false;
        args = attribute_arguments_(ref _e);
        if (_e) {
          CollectFreeNodes(name, args);
          if (!skip_tokens(18, 12))
            {_error = true; ok = false;}
        }
        break;
      }
      }
      if (ok)
        _result = new Attribute(name, args);
    }

    if (_result == null)
      {_result = new ErrorNode(); RecordFreeNodes(_result);}
    SetLocation(_result, _mark, @_ofs, Sources.LastOffset);
    return _result;
  }

  /// <summary>
  /// Parses comma-separated attributes inside one section, joining them with Comma.
  /// </summary>
  static Node attribute_list_(ref bool _error) {
    Node _result = null;
    int @_ofs = Sources.TokenOffset; int _mark = Sources.LastMark;
    char t;
    bool _e;
    bool ok = true;
    _e = false;
    Node first;
    first = attribute_(ref _e);
    if (_e) {
      CollectFreeNodes(first);
      if (!skip_tokens(18, 12))
        {_error = true; ok = false;}
    }

    if (ok) {
      _result = first;
      t = token();
      while (t == ','/*44*/) {
        t = token();
        if (t == ',') {
          next();
          // sh4 is a static word table built on first use and reused on later calls; token_string
          // classifies the current token against it.
          if (sh4 == null) {
            StrHash[] words = new StrHash[7];
            words[0] = new StrHash("field");
            words[1] = new StrHash("param");
            words[2] = new StrHash("assembly");
            words[3] = new StrHash("method");
            words[4] = new StrHash("property");
            words[5] = new StrHash("module");
            words[6] = new StrHash("type");
            sh4 = words;
          }
          t = token_string(sh4);
          switch (t) {
          // An attribute after a comma is parsed only when the classified token is one of these
          // codes; for any other token the comma is already consumed and nothing is added.
          case '\u0001': case '\u00D0': case '\u00D1': case '\u00D2': case '\u00D3': case '\u00D4': case '\u00D5': case '\u00D6': {
            Node tmp_31_;
            _e = false;
            tmp_31_ = attribute_(ref _e);
            if (_e) {
              CollectFreeNodes(first, tmp_31_);
              if (!skip_tokens(18, 12))
                {_error = true; ok = false; break;}
            }

            _result = Comma(_result, tmp_31_);
            break;
          }
          }
          if (!ok)
            break;
        }

        if (_result == null)
          {_result = new ErrorNode(); RecordFreeNodes(_result);}
        SetLocation(_result, _mark, @_ofs, Sources.LastOffset);

        t = token();
      }	// END OF WHILE
    }

    if (_result == null)
      {_result = new ErrorNode(); RecordFreeNodes(_result);}
    SetLocation(_result, _mark, @_ofs, Sources.LastOffset);
    return _result;
  }

  /// <summary>
  /// Parses `[` with an optional target specifier, an attribute list and `]`. It returns the list
  /// wrapped in an Index node with the target applied.
  /// </summary>
  static Node attribute_section_(ref bool _error) {
    Node _result = null;
    int @_ofs = Sources.TokenOffset; int _mark = Sources.LastMark;
    if (!expect('[', 46, 12))
      {_error = true;}
    else
    {
      // With no specifier the target stays AttributeKind.None, and that value still reaches
      // ApplyTarget.
      AttributeKind target = AttributeKind.None;
      bool ok = true;
      bool _e;
      // sh5 holds the same seven words as sh4 but is cached separately, on first use.
      if (sh5 == null) {
        StrHash[] words = new StrHash[7];
        words[0] = new StrHash("field");
        words[1] = new StrHash("param");
        words[2] = new StrHash("assembly");
        words[3] = new StrHash("method");
        words[4] = new StrHash("property");
        words[5] = new StrHash("module");
        words[6] = new StrHash("type");
        sh5 = words;
      }
      char t = token_string(sh5);
      switch (t) {
      case '\u00D0': case '\u00D1': case '\u00D2': case '\u00D3': case '\u00D4': case '\u00D5': case '\u00D6':
        if (peek('\u0001', ':'))
          t = '\u00E5';
        break;
      }
      switch (t) {
      // The event and return codes reach attribute_target_specifier_ without the peek check.
      case '\u0094'/*event*/: case '\u00B4'/*return*/: case '\u00E5': {
        _e = false;
        target = attribute_target_specifier_(ref _e);
        if (_e) {
          CollectFreeNodes(target);
          if (!skip_tokens(47, 12))
            {_error = true; ok = false;}
        }
        break;
      }
      }

      if (ok) {
        Node names;
        _e = false;
        names = attribute_list_(ref _e);
        if (_e) {
          CollectFreeNodes(target, names);
          if (!skip_tokens(24, 12))
            {_error = true; ok = false;}
        }

        if (ok) {
          if (!expect(']'/*93*/, 48, 12))
            {CollectFreeNodes(target, names); _error = true;}
          else
          {
            // The right operand is null; for `[A, B]` the node is BinaryOp(Index, Comma(A, B),
            // null).
            _result = new BinaryOp(Node.Kind.Index, names, null);
            ApplyTarget(target, _result);
          }
        }
      }
    }

    if (_result == null)
      {_result = new ErrorNode(); RecordFreeNodes(_result);}
    SetLocation(_result, _mark, @_ofs, Sources.LastOffset);
    return _result;
  }

  /// <summary>
  /// Collects one or more adjacent attribute sections into a NodeList, in source order.
  /// </summary>
  static NodeList attribute_sections_(ref bool _error) {
    NodeList _result = null;
    int @_ofs = Sources.TokenOffset; int _mark = Sources.LastMark;
    char t;
    bool _e;
    bool n;
    bool ok = true;
    // The list is created before the first section is parsed, so a failed first section whose
    // recovery fails returns an empty list rather than null.
    _result = new NodeList();
    _e = false;
    Node first;
    first = attribute_section_(ref _e);
    if (_e) {
      CollectFreeNodes(first);
      if (!skip_tokens(48, 12))
        {_error = true; ok = false;}
    }

    if (ok) {
      _result.Add(first);
      t = token();
      while (t == '['/*91*/) {
        t = token();
        // next() is not called here because attribute_section_ expects the '[' itself.
        if (t == '[') {
          n = false;
          Node section;
          section = attribute_section_(ref n);
          if (n) {
            CollectFreeNodes(first, section);
            if (!skip_tokens(48, 12))
              {_error = true; break;}
          }
          _result.Add(section);
        }

        if (_result == null)
          {_result = new ErrorList(); RecordFreeNodes(_result);}
        SetLocation(_result, _mark, @_ofs, Sources.LastOffset);
        t = token();
      }	// END OF WHILE
    }

    if (_result == null)
      {_result = new ErrorList(); RecordFreeNodes(_result);}
    SetLocation(_result, _mark, @_ofs, Sources.LastOffset);
    return _result;
  }

  /// <summary>
  /// Parses dotted names; `A.B.C` yields Dot(Dot(A, B), C).
  /// </summary>
  static Node qualified_identifier_(ref bool _error) {
    Node _result = null;
    int @_ofs = Sources.TokenOffset; int _mark = Sources.LastMark;
    bool _e = false;
    bool ok = true;
    Node self_22;
    self_22 = identifier_(ref _e);
    if (_e) {
      CollectFreeNodes(self_22);
      if (!skip_tokens(49, 50))
        {_error = true; ok = false;}
    }

    if (ok) {
      _result = self_22;

      char t;
      t = token();
      while (t == '.'/*46*/) {
        t = token();
        if (t == '.') {
          bool _e2;
          Node self_23;
          next();
          _e2 = false;
          self_23 = identifier_(ref _e2);
          // Dot is built before the error check, so an identifier that failed is still joined onto
          // the chain.
          _result = Dot(_result, self_23);
          if (_e2) {
            CollectFreeNodes(self_22, self_23);
            if (!skip_tokens(49, 50))
              {_error = true; break;}
          }
        }
        if (_result == null)
          {_result = new ErrorNode(); RecordFreeNodes(_result);}
        SetLocation(_result, _mark, @_ofs, Sources.LastOffset);
        t = token();
      }	// END OF WHILE
    }

    if (_result == null)
      {_result = new ErrorNode(); RecordFreeNodes(_result);}
    SetLocation(_result, _mark, @_ofs, Sources.LastOffset);
    return _result;
  }

  /// <summary>
  /// Parses `namespace Name { usings attributes members }` with an optional trailing ';' and
  /// returns a NamespaceNode.
  /// </summary>
  static ScopedNode namespace_declaration_(ref bool _error) {
    ScopedNode _result = null;
    int @_ofs = Sources.TokenOffset; int _mark = Sources.LastMark;
    if (!expect('\u00A7'/*namespace*/, 51, 8))
      {_error = true;}
    else
    {
      bool ok = true;
      bool _error_14 = false;
      Node name;
      name = qualified_identifier_(ref _error_14);
      if (_error_14) {
        CollectFreeNodes(name);
        if (!skip_tokens(52, 8))
          {_error = true; ok = false;}
      }

      if (ok) {
        if (!expect('{'/*123*/, 53, 8))
          {CollectFreeNodes(name); _error = true;}
        else
        {
          bool _e;
          NodeList usings;
          _e = false;
          // Using directives are parsed unconditionally once '{' is consumed.
          usings = using_directives_(ref _e);
          if (_e) {
            CollectFreeNodes(name, usings);
            if (!skip_tokens(54, 8))
              {_error = true; ok = false;}
          }

          NodeList attrs;
          attrs = null;
          if (ok) {
            char t;
            t = token();
            switch (t) {
            // Attribute sections are parsed only when '[' is current; otherwise attrs stays null.
            case '['/*91*/: {
              bool _e2;
              _e2 = false;
              attrs = attribute_sections_(ref _e2);
              if (_e2) {
                CollectFreeNodes(name, usings, attrs);
                if (!skip_tokens(55, 8))
                  {_error = true; ok = false;}
              }
              break;
            }
            }
          }

          NodeList decls;
          decls = null;
          if (ok) {
            // PushAttributes runs before member declarations are parsed, with attrs possibly null.
            PushAttributes(attrs, 1);

            char t_4;
            t_4 = token();
            switch (t_4) {
            // Member declarations are parsed only when the current token is one of these codes;
            // otherwise decls stays null, so `namespace N { }` gives a NamespaceNode with null
            // declarations.
            case '\u0001': case ';'/*59*/:
            case '\u0080'/*abstract*/: case '\u008A'/*class*/: case '\u008F'/*delegate*/: case '\u0093'/*enum*/:
            case '\u0096'/*extern*/: case '\u00A2'/*interface*/: case '\u00A3'/*internal*/: case '\u00A7'/*namespace*/:
            case '\u00A8'/*new*/: case '\u00AD'/*override*/: case '\u00AF'/*private*/: case '\u00B0'/*protected*/:
            case '\u00B1'/*public*/: case '\u00B2'/*readonly*/: case '\u00B6'/*sealed*/: case '\u00BA'/*static*/:
            case '\u00BC'/*struct*/: case '\u00C6'/*unsafe*/: case '\u00C9'/*virtual*/: case '\u00CB'/*volatile*/: {
              bool _e2;
              _e2 = false;
              decls = namespace_member_declarations_(ref _e2);
              if (_e2) {
                CollectFreeNodes(name, usings, attrs, decls);
                if (!skip_tokens(28, 8))
                  {_error = true; ok = false;}
              }
              break;
            }
            }
          }

          if (ok) {
            if (!expect('}'/*125*/, 8, 8))
              {CollectFreeNodes(name, usings, attrs, decls); _error = true;}
            else
            {
              char t_27;
              t_27 = token();
              // A ';' after the closing brace is optional and is consumed if present.
              switch (t_27) {
              case ';'/*59*/: {
                next();
                break;
              }
              }
              _result = new NamespaceNode(name, usings, decls);
              // rawStart is set to the offset recorded before the namespace keyword was consumed.
              _result.rawStart = @_ofs;
            }
          }
        }
      }
    }

    if (_result == null)
      {_result = new ErrorScoped(); RecordFreeNodes(_result);}
    SetLocation(_result, _mark, @_ofs, Sources.LastOffset);
    return _result;
  }

  /// <summary>
  /// Maps the current keyword token to a Modifier and consumes it; each of the fourteen cases calls
  /// next() before building its Modifier.
  /// </summary>
  static Modifier modifier_(ref bool _error) {
    Modifier _result = null;
    int @_ofs = Sources.TokenOffset; int _mark = Sources.LastMark;
    char t;
    t = token();
    switch (t) {
    case '\u00B1'/*public*/: {
      next();
      _result = new Modifier(Modifiers.Public);
      break;
    }
    case '\u00A3'/*internal*/: {
      next();
      _result = new Modifier(Modifiers.Internal);
      break;
    }
    case '\u00B0'/*protected*/: {
      next();
      _result = new Modifier(Modifiers.Protected);
      break;
    }
    case '\u00B6'/*sealed*/: {
      next();
      _result = new Modifier(Modifiers.Sealed);
      break;
    }
    case '\u00AF'/*private*/: {
      next();
      _result = new Modifier(Modifiers.Private);
      break;
    }
    case '\u00BA'/*static*/: {
      next();
      _result = new Modifier(Modifiers.Static);
      break;
    }
    case '\u00C9'/*virtual*/: {
      next();
      _result = new Modifier(Modifiers.Virtual);
      break;
    }
    case '\u00C6'/*unsafe*/: {
      next();
      _result = new Modifier(Modifiers.Unsafe);
      break;
    }
    case '\u0080'/*abstract*/: {
      next();
      _result = new Modifier(Modifiers.Abstract);
      break;
    }
    case '\u00AD'/*override*/: {
      next();
      _result = new Modifier(Modifiers.Override);
      break;
    }
    case '\u00B2'/*readonly*/: {
      next();
      _result = new Modifier(Modifiers.Readonly);
      break;
    }
    case '\u00CB'/*volatile*/: {
      next();
      _result = new Modifier(Modifiers.Volatile);
      break;
    }
    case '\u00A8'/*new*/: {
      next();
      _result = new Modifier(Modifiers.New);
      break;
    }
    case '\u0096'/*extern*/: {
      next();
      _result = new Modifier(Modifiers.Extern);
      break;
    }
    // Any other token reports an error and tries recovery; _result stays null, so an ErrorModifier
    // is returned.
    default:{
      error('\u00CB'/*volatile*/);
      if (!skip_tokens(56, 57))
        {_error = true;}
      break;
    }
    }

    if (_result == null)
      {_result = new ErrorModifier(); RecordFreeNodes(_result);}
    SetLocation(_result, _mark, @_ofs, Sources.LastOffset);
    return _result;
  }

  /// <summary>
  /// Parses one or more modifiers into a linked chain through Modifier.next; unlike the other
  /// routines, it records no location.
  /// </summary>
  static Modifier modifiers_(ref bool _error) {
    Modifier _result = null;
    bool _e = false;
    Modifier s;
    s = modifier_(ref _e);
    if (_e) {
      CollectFreeNodes(s);
      // If recovery fails, null is returned here rather than an error modifier.
      if (!skip_tokens(56, 57))
        {_error = true; return _result;}
    }

    _result = s;

    {
      char t;
      t = token();
      // The loop condition lists the same fourteen codes as the inner switch and as modifier_, so
      // every pass through the loop parses one modifier.
      while (t == '\u0080' || t == '\u0096' || t == '\u00A3' || t == '\u00A8' || t == '\u00AD' || t == '\u00AF' || t == '\u00B0' || t == '\u00B1' || t == '\u00B2' || t == '\u00B6' || t == '\u00BA' || t == '\u00C6' || t == '\u00C9' || t == '\u00CB') {
        t = token();
        switch (t) {
        case '\u00AF'/*private*/: case '\u00B0'/*protected*/: case '\u00A3'/*internal*/: case '\u00B1'/*public*/:
        case '\u00C6'/*unsafe*/: case '\u00CB'/*volatile*/: case '\u00C9'/*virtual*/: case '\u00B2'/*readonly*/:
        case '\u00B6'/*sealed*/: case '\u0080'/*abstract*/: case '\u0096'/*extern*/: case '\u00BA'/*static*/:
        case '\u00AD'/*override*/: case '\u00A8'/*new*/: {
          bool _e2;
          Modifier n;
          _e2 = false;
          n = modifier_(ref _e2);
          if (_e2) {
            CollectFreeNodes(s, n);
            if (!skip_tokens(56, 57))
              {_error = true; return _result;}
          }

          // Each modifier is prepended to the chain, so `public static readonly` is built as
          // readonly, static, public; Invert is applied to that chain before it is returned.
          n.next = _result;
          _result = n;
          break;
        }
        }

        t = token();
      }	// END OF WHILE
    }

    _result = (Modifier)Invert(_result);
    return _result;
  }

  /// <summary>
  /// Parses comma-separated types; `A, B, C` gives Comma(Comma(A, B), C) in call order.
  /// </summary>
  static Node type_list_(ref bool _error) {
    Node _result = null;
    int @_ofs = Sources.TokenOffset; int _mark = Sources.LastMark;
    char t;
    bool _e;
    bool n;
    bool ok = true;
    _e = false;
    Node first;
    first = type_(1000, ref _e);
    if (_e) {
      CollectFreeNodes(first);
      if (!skip_tokens(58, 59))
        {_error = true; ok = false;}
    }

    if (ok) {
      _result = first;
      t = token();
      while (t == ','/*44*/) {
        t = token();
        if (t == ',') {
          next();
          n = false;
          Node type;
          type = type_(1000, ref n);
          if (n) {
            CollectFreeNodes(first, type);
            if (!skip_tokens(58, 59))
              {_error = true; break;}
          }
          _result = Comma(_result, type);
        }

        if (_result == null)
          {_result = new ErrorNode(); RecordFreeNodes(_result);}
        SetLocation(_result, _mark, @_ofs, Sources.LastOffset);
        t = token();
      }	// END OF WHILE
    }

    if (_result == null)
      {_result = new ErrorNode(); RecordFreeNodes(_result);}
    SetLocation(_result, _mark, @_ofs, Sources.LastOffset);
    return _result;
  }

  /// <summary>
  /// Parses `: type-list` and makes sure the caller receives a Comma node even for one type.
  /// </summary>
  static Node type_list_decl_(ref bool _error) {
    Node _result = null;
    int @_ofs = Sources.TokenOffset; int _mark = Sources.LastMark;
    if (!expect(':', 60, 59))
      {_error = true;}
    else
    {
      bool _e;
      bool ok = true;
      _e = false;
      Node tmp_27_;
      tmp_27_ = type_list_(ref _e);
      if (_e) {
        CollectFreeNodes(tmp_27_);
        if (!skip_tokens(52, 59))
          {_error = true; ok = false;}
      }

      if (ok) {
        _result = tmp_27_;
        // A single type is wrapped, so `: Base` yields BinaryOp(Comma, Base, null), while `: A, B`
        // is already a Comma node and is kept as it is.
        if (_result.kind != Node.Kind.Comma)
          {_result = new BinaryOp(Node.Kind.Comma, tmp_27_, null);}
      }
    }

    if (_result == null)
      {_result = new ErrorNode(); RecordFreeNodes(_result);}
    SetLocation(_result, _mark, @_ofs, Sources.LastOffset);
    return _result;
  }

  /// <summary>
  /// Parses `name = expression` for a constant; `X = 5` yields Assign(X, 5).
  /// </summary>
  static Node constant_declarator_(ref bool _error) {
    Node _result = null;
    int @_ofs = Sources.TokenOffset; int _mark = Sources.LastMark;
    bool _e;
    bool ok = true;
    Node id;
    _e = false;
    id = identifier_(ref _e);
    if (_e) {
      CollectFreeNodes(id);
      if (!skip_tokens(5, 61))
        {_error = true; ok = false;}
    }

    if (ok) {
      if (!expect('=', 42, 61))
        {CollectFreeNodes(id); _error = true;}
      else
      {
        _e = false;
        Node exp;
        exp = expression_(1000, ref _e);
        if (_e) {
          CollectFreeNodes(id, exp);
          if (!skip_tokens(62, 61))
            {_error = true; ok = false;}
        }
        if (ok)
          _result = Assign(id, exp);
      }
    }

    if (_result == null)
      {_result = new ErrorNode(); RecordFreeNodes(_result);}
    SetLocation(_result, _mark, @_ofs, Sources.LastOffset);
    return _result;
  }

  /// <summary>
  /// Joins one or more constant declarators with Comma; `A = 1, B = 2` gives Comma(Assign(A, 1),
  /// Assign(B, 2)).
  /// </summary>
  static Node constant_declarators_(ref bool _error) {
    Node _result = null;
    int @_ofs = Sources.TokenOffset; int _mark = Sources.LastMark;
    bool _e;
    bool ok = true;
    _e = false;
    Node first;
    first = constant_declarator_(ref _e);
    if (_e) {
      CollectFreeNodes(first);
      if (!skip_tokens(62, 63))
        {_error = true; ok = false;}
    }

    if (ok) {
      _result = first;
      char t;
      t = token();
      while (t == ','/*44*/) {
        t = token();
        if (t == ',') {
          bool n;
          next();
          n = false;
          Node tmp_21_;
          tmp_21_ = constant_declarator_(ref n);
          if (n) {
            CollectFreeNodes(first, tmp_21_);
            if (!skip_tokens(62, 63))
              {_error = true; break;}
          }

          _result = Comma(_result, tmp_21_);
        }

        if (_result == null)
          {_result = new ErrorNode(); RecordFreeNodes(_result);}
        SetLocation(_result, _mark, @_ofs, Sources.LastOffset);
        t = token();
      }	// END OF WHILE
    }

    if (_result == null)
      {_result = new ErrorNode(); RecordFreeNodes(_result);}
    SetLocation(_result, _mark, @_ofs, Sources.LastOffset);
    return _result;
  }

  /// <summary>
  /// Parses `const type declarators ;`; `const int A = 1, B = 2;` yields ConstNode(int,
  /// Comma(Assign(A, 1), Assign(B, 2))).
  /// </summary>
  static ScopedNode constant_declaration_(ref bool _error) {
    ScopedNode _result = null;
    int @_ofs = Sources.TokenOffset; int _mark = Sources.LastMark;
    if (!expect('\u008B'/*const*/, 64, 57))
      {_error = true;}
    else
    {
      bool _e;
      bool ok = true;
      Node type;
      _e = false;
      type = type_(1000, ref _e);
      if (_e) {
        CollectFreeNodes(type);
        if (!skip_tokens(47, 57))
          {_error = true; ok = false;}
      }

      if (ok) {
        _e = false;
        Node decls;
        decls = constant_declarators_(ref _e);
        if (_e) {
          CollectFreeNodes(type, decls);
          if (!skip_tokens(7, 57))
            {_error = true; ok = false;}
        }

        if (ok) {
          // The terminating ';' is required; without it, type and decls are released and an
          // ErrorScoped is returned.
          if (!expect(';'/*59*/, 65, 57))
            {CollectFreeNodes(type, decls); _error = true;}
          else
            _result = new ConstNode(type, decls);
        }
      }
    }

    if (_result == null)
      {_result = new ErrorScoped(); RecordFreeNodes(_result);}
    SetLocation(_result, _mark, @_ofs, Sources.LastOffset);
    return _result;
  }

}

} /// namespace Elrevia.CSharp
