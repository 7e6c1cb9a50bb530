/*
 * Parses the top level of a source file by recursive descent, building a CompilationUnitNode from
 * using directives and a list of namespace-member nodes. Control runs goal_ → compilation_unit_ →
 * namespace_member_declarations_ → the member rules → type_declaration_ → type_declaration__,
 * which dispatches on the current token to a specific declaration parser. Every rule shares the
 * static Sources token state, the free-node bookkeeping (CollectFreeNodes/RecordFreeNodes) and an
 * attribute stack. compilation_unit_ pushes leading attribute sections onto that stack before the
 * member list is parsed, and the first member pops them. A failed sub-rule is recovered with
 * skip_tokens; only a failed skip sets the caller's _error flag.
 */
namespace Elrevia.CSharp
{
  using Elrevia.Globalization;
  using Elrevia.Studio.Interop;
  using Elrevia.Studio.ToolsAPI;
  using Elrevia.Studio.Refactoring;


  internal partial class Parser
  {
    /// <summary>
    /// Chooses a declaration parser from the current token alone, with no lookahead. The five
    /// handled tokens are the only ones that reach class_declaration_, struct_declaration_,
    /// interface_declaration_, enum_declaration_ or delegate_declaration_. Modifiers and attributes
    /// must already have been consumed by the caller.
    /// </summary>
    private static ScopedNode type_declaration__( ref bool _error)
    {
      ScopedNode _result = null;
      
      // Both values are captured before any token is consumed, so SetLocation can span the node
      // from its first token to Sources.LastOffset.
      int _nodeX = Sources.TokenOffset;
      int _marker = Sources.LastMark;
      
      switch (token())
      {
        case '\u008A':
        {
          bool _error1 = false;
          _result = class_declaration_( ref _error1);
          
          // A sub-rule error first releases the partial nodes and then tries to resynchronise.
          // _error is set for the caller only when skip_tokens returns false. A successful skip
          // leaves _error false and keeps whatever node the sub-rule returned.
          if (_error1)
          {
            CollectFreeNodes();
            if (!skip_tokens( 57, 57))
            {
              _error = true;
            }
          }
          break;
        }
        
        
        case '\u00BC':
        {
          bool _error1 = false;
          _result = struct_declaration_( ref _error1);
          
          if (_error1)
          {
            CollectFreeNodes();
            if (!skip_tokens( 57, 57))
            {
              _error = true;
            }
          }
          break;
        }
        
        
        case '\u00A2':
        {
          bool _error1 = false;
          _result = interface_declaration_( ref _error1);
          
          if (_error1)
          {
            CollectFreeNodes();
            if (!skip_tokens( 57, 57))
            {
              _error = true;
            }
          }
          break;
        }
        
        
        case '\u0093':
        {
          bool _error1 = false;
          _result = enum_declaration_( ref _error1);
          
          if (_error1)
          {
            CollectFreeNodes();
            if (!skip_tokens( 57, 57))
            {
              _error = true;
            }
          }
          break;
        }
        
        
        case '\u008F':
        {
          bool _error1 = false;
          _result = delegate_declaration_( ref _error1);
          
          if (_error1)
          {
            CollectFreeNodes();
            if (!skip_tokens( 57, 57))
            {
              _error = true;
            }
          }
          break;
        }
        
        
        // This token starts none of the five declarations. An error is reported and _result stays
        // null, so the null check below substitutes an ErrorScoped node.
        default:
        {
          error('\u00BC');
          if (!skip_tokens( 57, 57))
          {
            _error = true;
          }
          break;
        }
      }
      // Callers always receive a located node, even after an unrecovered failure. The placeholder
      // is registered through RecordFreeNodes like any other error node.
      if (_result == null)
      {
        _result = new ErrorScoped ();
        RecordFreeNodes( _result);
      }
      SetLocation( _result, _marker, _nodeX, Sources.LastOffset);
      
      return _result;
    }
    
    /// <summary>
    /// Wraps type_declaration__ so that the node's rawStart records the token offset where the
    /// declaration began. The caller may already have consumed modifiers or attributes before
    /// calling this rule.
    /// </summary>
    private static ScopedNode type_declaration_( ref bool _error)
    {
      ScopedNode _result = null;
      
      int _nodeX = Sources.TokenOffset;
      int _marker = Sources.LastMark;
      
      bool _error1 = false;
      ScopedNode type_declaration__1 = type_declaration__( ref _error1);
      // Example: the inner rule fails and skip_tokens then succeeds, so execution falls through
      // and rawStart is still set. If the skip fails, the jump to end_rule bypasses rawStart. The
      // node from type_declaration__ is then dropped, because the wrapper's _result is still null,
      // and a fresh ErrorScoped takes its place.
      if (_error1)
      {
        CollectFreeNodes( type_declaration__1);
        if (!skip_tokens( 57, 57))
        {
          _error = true;
          goto end_rule;
        }
      }
      _result = ( type_declaration__1);
      _result.rawStart = _nodeX;
      
      end_rule:;
      if (_result == null)
      {
        _result = new ErrorScoped ();
        RecordFreeNodes( _result);
      }
      SetLocation( _result, _marker, _nodeX, Sources.LastOffset);
      
      return _result;
    }
    
    /// <summary>
    /// Parses one member without reading any '[' sections. namespace_member_declarations_ uses it
    /// only for the first member, whose attributes it then takes from the attribute stack. Because
    /// the null check at the end replaces null with ErrorScoped, this rule always returns a
    /// non-null node.
    /// </summary>
    private static ScopedNode non_attribute_member_declaration_( ref bool _error)
    {
      ScopedNode _result = null;
      
      int _nodeX = Sources.TokenOffset;
      int _marker = Sources.LastMark;
      
      switch (token())
      {
        ///// semicolon
        case '\u0001':
        case ';':
        {
          // Both tokens routed here are consumed the same way. The default branch can only run if
          // the token changed between the two switches.
          switch (token())
          {
            case '\u0001':
            {
              next();
              break;
            }
            
            case ';':
            {
              next();
              break;
            }
            
            default:
            {
              error(';');
              if (!skip_tokens( 8, 8))
              {
                _error = true;
                goto end_rule;
              }
              break;
            }
          }
          _result = null;
          
          error('\u00A7');
          break;
        }
        
        
        ///// namespace_declaration
        case '\u00A7':
        {
          bool _error1 = false;
          _result = namespace_declaration_( ref _error1);
          if (_error1)
          {
            CollectFreeNodes();
            if (!skip_tokens( 8, 8))
            {
              _error = true;
            }
          }
          break;
        }
        
        // This set is the modifier tokens checked in the inner switch plus the five tokens that
        // type_declaration__ dispatches on.
        case '\u0080':
        case '\u008A':
        case '\u008F':
        case '\u0093':
        case '\u0096':
        case '\u00A2':
        case '\u00A3':
        case '\u00A8':
        case '\u00AD':
        case '\u00AF':
        case '\u00B0':
        case '\u00B1':
        case '\u00B2':
        case '\u00B6':
        case '\u00BA':
        case '\u00BC':
        case '\u00C6':
        case '\u00C9':
        case '\u00CB':
        {
          
          Modifier modifiers_1 = null;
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
              bool _error1 = false;
              modifiers_1 = modifiers_( ref _error1);
              if (_error1)
              {
                CollectFreeNodes( modifiers_1);
                // After a successful recovery the rule still goes on to parse the type
                // declaration. A failed skip abandons the whole member.
                if (!skip_tokens( 166, 8))
                {
                  _error = true;
                  goto end_rule;
                }
              }
              break;
            }
          }
          
          
          bool _error2 = false;
          ScopedNode _result2 = type_declaration_( ref _error2);
          if (_error2)
          {
            CollectFreeNodes( modifiers_1, _result2);
            if (!skip_tokens( 8, 8))
            {
              _error = true;
              goto end_rule;
            }
          }
          // Modifiers are attached after type_declaration_ returns, because that rule builds the
          // node.
          if (_result2 != null) _result2.modifiers = modifiers_1;
          _result = ( _result2);
          break;
        }
        
        
        default:
        {
          error(';');
          if (!skip_tokens( 8, 8))
          {
            _error = true;
          }
          break;
        }
      }
      end_rule:;
      if (_result == null)
      {
        _result = new ErrorScoped ();
        RecordFreeNodes( _result);
      }
      SetLocation( _result, _marker, _nodeX, Sources.LastOffset);
      
      return _result;
    }
    
    /// <summary>
    /// Same as non_attribute_member_declaration_, except that it parses its own leading '['
    /// attribute sections. It is used for every member after the first in
    /// namespace_member_declarations_.
    /// </summary>
    private static ScopedNode namespace_member_declaration_( ref bool _error)
    {
      ScopedNode _result = null;
      
      int _nodeX = Sources.TokenOffset;
      int _marker = Sources.LastMark;
      
      switch (token())
      {
        ///// semicolon
        case '\u0001':
        case ';':
        {
          switch (token())
          {
            case '\u0001':
            {
              next();
              break;
            }
            
            case ';':
            {
              next();
              break;
            }
            
            default:
            {
              error(';');
              if (!skip_tokens( 8, 8))
              {
                _error = true;
                goto end_rule;
              }
              break;
            }
          }
          _result = null;
          
          error('\u00A7');
          break;
        }
        
        
        ///// namespace_declaration
        case '\u00A7':
        {
          bool _error1 = false;
          _result = namespace_declaration_( ref _error1);
          if (_error1)
          {
            CollectFreeNodes();
            if (!skip_tokens( 8, 8))
            {
              _error = true;
            }
          }
          break;
        }
        
        case '[':
        case '\u0080':
        case '\u008A':
        case '\u008F':
        case '\u0093':
        case '\u0096':
        case '\u00A2':
        case '\u00A3':
        case '\u00A8':
        case '\u00AD':
        case '\u00AF':
        case '\u00B0':
        case '\u00B1':
        case '\u00B2':
        case '\u00B6':
        case '\u00BA':
        case '\u00BC':
        case '\u00C6':
        case '\u00C9':
        case '\u00CB':
        {
          NodeList attribute_sections_1 = null;
          // Attribute sections are optional. When the token is a modifier or type-start token,
          // attribute_sections_1 stays null and the node's attributes are set to null.
          if (token() == '[')
          {
            bool _error1 = false;
            attribute_sections_1 = attribute_sections_( ref _error1);
            
            if (_error1)
            {
              CollectFreeNodes( attribute_sections_1);
              if (!skip_tokens( 167, 8))
              {
                _error = true;
                goto end_rule;
              }
            }
          }
          
          Modifier modifiers_1 = null;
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
              bool _error2 = false;
              modifiers_1 = modifiers_( ref _error2);
              if (_error2)
              {
                CollectFreeNodes( attribute_sections_1, modifiers_1);
                if (!skip_tokens( 166, 8))
                {
                  _error = true;
                  goto end_rule;
                }
              }
              break;
            }
          }
          
          bool _error3 = false;
          ScopedNode _result2 = type_declaration_( ref _error3);
          if (_error3)
          {
            CollectFreeNodes( attribute_sections_1, modifiers_1, _result2);
            if (!skip_tokens( 8, 8))
            {
              _error = true;
              goto end_rule;
            }
          }
          if (_result2 != null)
          {
            // Both attributes and modifiers are assigned here, overwriting anything the
            // declaration parser set on the node.
            _result2.attributes = attribute_sections_1;
            _result2.modifiers = modifiers_1;
          }
          _result = ( _result2);
          break;
        }
        
        
        default:
        {
          error(';');
          if (!skip_tokens( 8, 8))
          {
            _error = true;
          }
          break;
        }
      }
      end_rule:;
      if (_result == null)
      {
        _result = new ErrorScoped ();
        RecordFreeNodes( _result);
      }
      SetLocation( _result, _marker, _nodeX, Sources.LastOffset);
      
      return _result;
    }
    
    /// <summary>
    /// Builds the member list: one leading member, then a loop of members while the token can start
    /// another. The loop stops at the first token outside that set and leaves it unconsumed for the
    /// caller.
    /// </summary>
    private static NodeList namespace_member_declarations_( ref bool _error)
    {
      NodeList _result = null;
      
      int _nodeX = Sources.TokenOffset;
      int _marker = Sources.LastMark;
      
      _result = new NodeList ();
      
      bool _error1 = false;
      ScopedNode non_attribute_member_declaration_1 = non_attribute_member_declaration_( ref _error1);
      if (non_attribute_member_declaration_1 != null)
      {
        _result.Add( non_attribute_member_declaration_1);
        // Pops the sections pushed by compilation_unit_, so PushAttributes must come before this
        // call. Attributes are assigned even to namespace or semicolon members.
        non_attribute_member_declaration_1.attributes = PopAttributes(1);
        if (non_attribute_member_declaration_1.attributes != null)
        {
          // The marker moves back to the attribute sections. Example: for "[A] class C {}" both
          // the first node and the list then begin at '[' rather than at the declaration's first
          // token.
          _marker = non_attribute_member_declaration_1.attributes.markLoc;
          non_attribute_member_declaration_1.markLoc = _marker;
        }
      }
      else
      {
        PopAttributes(1);
      }
      if (_error1)
      {
        CollectFreeNodes( non_attribute_member_declaration_1);
        if (!skip_tokens( 8, 8))
        {
          _error = true;
          goto end_rule;
        }
      }
      // The first switch only tests membership and exits the loop on any other token. The second
      // switch parses, using the same token set.
      while (true)
      {
        switch (token())
        {
          case '\u0001':
          case ';':
          case '[':
          case '\u00A7':
          case '\u0080':
          case '\u008A':
          case '\u008F':
          case '\u0093':
          case '\u0096':
          case '\u00A2':
          case '\u00A3':
          case '\u00A8':
          case '\u00AD':
          case '\u00AF':
          case '\u00B0':
          case '\u00B1':
          case '\u00B2':
          case '\u00B6':
          case '\u00BA':
          case '\u00BC':
          case '\u00C6':
          case '\u00C9':
          case '\u00CB':
          {
            break;
          }
          
          default: goto end_rule;
        }
        
        switch (token())
        {
          case '\u0001':
          case ';':
          case '[':
          case '\u00A7':
          case '\u0080':
          case '\u008A':
          case '\u008F':
          case '\u0093':
          case '\u0096':
          case '\u00A2':
          case '\u00A3':
          case '\u00A8':
          case '\u00AD':
          case '\u00AF':
          case '\u00B0':
          case '\u00B1':
          case '\u00B2':
          case '\u00B6':
          case '\u00BA':
          case '\u00BC':
          case '\u00C6':
          case '\u00C9':
          case '\u00CB':
          {
            bool _error2 = false;
            ScopedNode _result2 = namespace_member_declaration_( ref _error2);
            
            if (_result2 != null)
            {
              _result.Add( _result2);
            }
            if (_error2)
            {
              CollectFreeNodes( non_attribute_member_declaration_1, _result2);
              if (!skip_tokens( 8, 8))
              {
                _error = true;
                goto end_rule;
              }
            }
            break;
          }
        }
        
        // The list's location is refreshed after each member, so its end tracks the last parsed
        // member even when the loop later exits through end_rule.
        SetLocation( _result, _marker, _nodeX, Sources.LastOffset);
      }
      end_rule:;
      if (_result == null)
      {
        _result = new ErrorList ();
        RecordFreeNodes( _result);
      }
      SetLocation( _result, _marker, _nodeX, Sources.LastOffset);
      
      return _result;
    }
    
    /// <summary>
    /// Parses using directives, optional leading attribute sections and an optional member list,
    /// then combines them into a CompilationUnitNode. If any skip_tokens call fails, construction
    /// is skipped and an ErrorNode is returned instead.
    /// </summary>
    private static Node compilation_unit_( ref bool _error)
    {
      Node _result = null;
      
      int _nodeX = Sources.TokenOffset;
      int _marker = Sources.LastMark;
      
      bool _error1 = false;
      // using_directives_ is called unconditionally, so it must handle input that has no using
      // directives.
      NodeList _using_directives_1 = using_directives_( ref _error1);
      
      if (_error1)
      {
        CollectFreeNodes( _using_directives_1);
        if (!skip_tokens( 168, 169))
        {
          _error = true;
          goto end_rule;
        }
      }
      
      NodeList attribute_sections_1 = null;
      switch (token())
      {
        case '[':
        {
          bool _error2 = false;
          attribute_sections_1 = attribute_sections_( ref _error2);
          
          if (_error2)
          {
            CollectFreeNodes( _using_directives_1, attribute_sections_1);
            if (!skip_tokens( 170, 169))
            {
              _error = true;
              goto end_rule;
            }
          }
          break;
        }
      }
      
      // The push happens even when attribute_sections_1 is null. namespace_member_declarations_
      // pops one entry and attaches it to the first member.
      PushAttributes( attribute_sections_1, 1);
      
      NodeList namespace_member_declarations_1 = null;
      // '[' is missing from this set because any leading sections were already consumed above.
      // When the token is outside the set, the member list stays null.
      switch (token())
      {
        case '\u0001':
        case ';':
        case '\u00A7':
        case '\u0080':
        case '\u008A':
        case '\u008F':
        case '\u0093':
        case '\u0096':
        case '\u00A2':
        case '\u00A3':
        case '\u00A8':
        case '\u00AD':
        case '\u00AF':
        case '\u00B0':
        case '\u00B1':
        case '\u00B2':
        case '\u00B6':
        case '\u00BA':
        case '\u00BC':
        case '\u00C6':
        case '\u00C9':
        case '\u00CB':
        {
          bool _error2 = false;
          namespace_member_declarations_1 = namespace_member_declarations_( ref _error2);
          if (_error2)
          {
            CollectFreeNodes( _using_directives_1, attribute_sections_1, namespace_member_declarations_1);
            if (!skip_tokens( 169, 169))
            {
              _error = true;
              goto end_rule;
            }
          }
          break;
        }
      }
      
      // The attribute sections are not stored here directly. They reach the tree only through the
      // first member.
      _result = new CompilationUnitNode( _using_directives_1, namespace_member_declarations_1);
      end_rule:;
      if (_result == null)
      {
        _result = new ErrorNode ();
        RecordFreeNodes( _result);
      }
      SetLocation( _result, _marker, _nodeX, Sources.LastOffset);
      
      return _result;
    }
    
    /// <summary>
    /// Entry rule: parses a compilation unit and then requires the '\0' token, so trailing input
    /// that no rule consumed is reported.
    /// </summary>
    private static Node goal_( ref bool _error)
    {
      Node _result = null;
      
      int _nodeX = Sources.TokenOffset;
      int _marker = Sources.LastMark;
      
      bool _error1 = false;
      Node compilation_unit__1 = compilation_unit_( ref _error1);
      // _result is assigned before the error checks, so a partly recovered compilation unit is
      // still returned when _error ends up true. An ErrorNode replaces it only if
      // compilation_unit_ returned null.
      _result = ( compilation_unit__1);
      
      if (_error1)
      {
        CollectFreeNodes( compilation_unit__1);
        if (!skip_tokens( 169, 0))
        {
          _error = true;
          goto end_rule;
        }
      }
      // expect returns false when the required token is absent. The unit's free nodes are then
      // collected and _error is set, but the unit itself is still returned.
      if (!expect( '\0', 169, 0))
      {
        CollectFreeNodes( compilation_unit__1);
        _error = true; goto end_rule;
      }
      end_rule:;
      if (_result == null)
      {
        _result = new ErrorNode ();
        RecordFreeNodes( _result);
      }
      SetLocation( _result, _marker, _nodeX, Sources.LastOffset);
      
      return _result;
    }
  }
}
