	/*
	 * Edits the source text of C# methods, operators, events, accessors and constructors through
	 * the EnvDTE code model. Most operations read the header or body text between the element's
	 * start and end points and normalize it and strip comments. They then find offsets in that
	 * copy and apply them with an EditPoint created at the same start point. Modifier flags map to
	 * keywords through sciprop_hash and go to SourceCodeHelper with searchMods. Setting or
	 * clearing extern and abstract also switches between a ';' and a braced body. Writes run
	 * between EditSuppression.BeginEdit and Resume, with Resume in a finally block.
	 */
	using System;
  using System.Collections;
	using EnvDTE;
	using Elrevia.SCI;
	using Elrevia.SCI.VS;

  class CSharpScanner : IMethodEditor {
	    /// <summary>
	    /// Method modifier vocabulary; unlike the field list it includes "unsafe" and lacks const,
	    /// readonly, volatile and event.
	    /// </summary>
	    static ArrayList searchMods = new ArrayList(new string[] {
	                                                "new",
	                                                "public",
	                                                "protected",
	                                                "internal",
	                                                "private",
	                                                "static",
	                                                "virtual",
	                                                "sealed",
	                                                "override",
	                                                "abstract",
	                                                "extern",
	                                                "unsafe",
	                                              });

    private static Hashtable sciprop_hash;
    static CSharpScanner() {        
      sciprop_hash = new Hashtable();

      sciprop_hash.Add( SciProperty.NEW , "new" );
      sciprop_hash.Add( SciProperty.SEALED, "sealed");
      sciprop_hash.Add( SciProperty.OVERRIDE, "override" );
      sciprop_hash.Add( SciProperty.EXTERN, "extern" );
      sciprop_hash.Add( SciProperty.UNSAFE, "unsafe" );
      sciprop_hash.Add( SciProperty.VIRTUAL, "virtual" );
      sciprop_hash.Add( SciProperty.STATIC, "static" );
      sciprop_hash.Add( SciProperty.ABSTRACT, "abstract" );
      sciprop_hash.Add( SciProperty.PUBLIC, "public" );
      sciprop_hash.Add( SciProperty.PROTECTED, "protected" );
      sciprop_hash.Add( SciProperty.INTERNAL, "internal" );
      sciprop_hash.Add( SciProperty.PRIVATE, "private" );
    }

    /// <summary>
    /// Replaces the return type, which is the text from the end of the modifiers up to the end of
    /// the token before the function name.
    /// </summary>
    public void SciMethodSetReturnTypeText(CodeFunction codeFunction, string value)
    {
      EditSuppression.BeginEdit(codeFunction.ProjectItem);

      try{
        TextPoint startpoint = codeFunction.GetStartPoint(vsCMPart.vsCMPartHeader);
        TextPoint endpoint = codeFunction.GetEndPoint(vsCMPart.vsCMPartHeader);
        string header = startpoint.CreateEditPoint().GetText(endpoint);
        string nH = SourceCodeHelper.StripComments(SourceCodeHelper.NormalizeNewlines(header));
        // Offsets below index the newline-normalized, comment-stripped copy, which keeps every
        // character at its place, and are applied to the live document.
        int methodHeaderStart = SourceCodeHelper.SkipLeadingAttributes(nH, searchMods);
        // The '(' searched for after the modifiers marks the parameter list, and the name lies
        // just before it.
        int paralist = nH.IndexOf('(',methodHeaderStart);
        // An operator's Name is not what stands before its '(' in the text, so the keyword
        // "operator" is searched instead. In "public static Foo operator +(Foo a)", the token
        // before "operator" is "Foo".
        string fnname = codeFunction.FunctionKind == vsCMFunction.vsCMFunctionOperator
          ? "operator" 
          : codeFunction.Name;
        // Searching backward from '(' takes the match closest to the parameter list. In "Item
        // Item()", this is the second "Item", not the return type.
        int fnnameIndex = nH.LastIndexOf(fnname, paralist); 
        // A verbatim name such as "@event" starts at the '@', which must not be taken as part of
        // the return type.
        if (nH[fnnameIndex-1]=='@')
          fnnameIndex--;
        int paraTypeStart = SourceCodeHelper.FindPrecedingTokenEnd(nH, fnnameIndex);
        
        EditPoint ep = startpoint.CreateEditPoint();
        int offset = ep.AbsoluteCharOffset;
        ep.MoveToAbsoluteOffset(offset + methodHeaderStart);
        // Length is paraTypeStart - methodHeaderStart. If the modifiers end at 7 and the type ends
        // at 10, three characters are replaced.
        ep.ReplaceText(paraTypeStart - methodHeaderStart, value, 0);
      }
      finally{
        EditSuppression.Resume();
      }
    }


    /// <summary>
    /// A C# event's type stands before its name as a method's return type does.
    /// </summary>
    public void SciMethodSetReturnTypeTextEvent(CodeFunction codeFunction, string value)
    {
      SciMethodSetReturnTypeText(codeFunction, value);
    }

    public string SciMethodBodyGetText(ClsMethod method) {
       
      //method body
      TextPoint startBody = method.GetElementSite().GetStartPoint(vsCMPart.vsCMPartBody);
      TextPoint endBody = method.GetElementSite().GetEndPoint(vsCMPart.vsCMPartBody);
      
      // Returned as raw document text, without newline normalization or comment stripping.
      string body = startBody.CreateEditPoint().GetText(endBody);
      return body;
    }

    /// <summary>
    /// Replaces the whole body, including its braces, with text, which must therefore bring its own
    /// '{' and '}'. The text is made to start with '\n' and to end with '\n' once trailing spaces
    /// and tabs are ignored. For example, "{ x(); }" becomes "\n{ x(); }\n".
    /// </summary>
    public void SciMethodSetBody(CodeFunction codeFunction, string text) {
      
      EditSuppression.BeginEdit(codeFunction.ProjectItem);
      try {

        //text should look like this:
        //always new line in front of '{' and new line after '}'
        //{                        
        //  //...
        //}
        if (!text.StartsWith("\n"))
          text = '\n'+text;
        string textww = text;
        textww = textww.TrimEnd(new char[] {' ','\t'});
        if (!textww.EndsWith("\n"))
          text = text + '\n';
        
        TextPoint oldStart = codeFunction.GetStartPoint(vsCMPart.vsCMPartBody);        
        EditPoint ep = oldStart.CreateEditPoint();
        // If the character just before the body start is a newline, the range starts there. The
        // '\n' added to text then replaces that newline instead of adding a blank line.
        ep.CharLeft(1);
        
        if (ep.GetText(1).IndexOf("\n")>=0)
          oldStart = ep;
          
        TextPoint oldEnd = codeFunction.GetEndPoint(vsCMPart.vsCMPartBody);        
        ep = oldEnd.CreateEditPoint();
        // Moves right from the body end to the closing '}' so the brace is inside the replaced
        // range. If the document ends first, it falls back to the original end point.
        while (ep.GetText(1).IndexOf("}")<0) {
          ep.CharRight(1);
          if (ep.AtEndOfDocument) {
            ep = oldEnd.CreateEditPoint();
            break;            
          }
        }
        // Steps past the '}' so ReplaceText removes it as well.
        if (ep.GetText(1).IndexOf("}")>=0)
          ep.CharRight(1);
        
        oldEnd = ep;        
        oldStart.CreateEditPoint().ReplaceText(oldEnd, text, 0);
      }
      finally{
        EditSuppression.Resume();
      }
    }


    /// <summary>
    /// Replaces only what lies strictly between the first '{' and the last '}' of the body text.
    /// For "{ return x; }", okigaisu is 1 and corkigaisu is 12, so 11 characters are replaced. If
    /// either brace is missing, nothing changes, and Resume still runs in the finally block.
    /// </summary>
    public void SciAccessorSetBody(CodeFunction codeFunction, string text) {
      
      EditSuppression.BeginEdit(codeFunction.ProjectItem);
      try {
        TextPoint startpoint = codeFunction.GetStartPoint(vsCMPart.vsCMPartBody);
        TextPoint endpoint = codeFunction.GetEndPoint(vsCMPart.vsCMPartBody);
        string body    = startpoint.CreateEditPoint().GetText(endpoint);
        string trimnCommentsBody = SourceCodeHelper.StripComments(SourceCodeHelper.NormalizeNewlines(body));
        int okigaisu = trimnCommentsBody.IndexOf('{') + 1;
        int corkigaisu = trimnCommentsBody.LastIndexOf('}');   
        if (okigaisu <= 0 || corkigaisu < 0)
          return;
        EditPoint ep = startpoint.CreateEditPoint();
        int offset = ep.AbsoluteCharOffset;
        ep.MoveToAbsoluteOffset(offset + okigaisu);
        ep.ReplaceText(corkigaisu - okigaisu, text, 0);
      }
      finally{
        EditSuppression.Resume();
      }
    }

    
    /// <summary>
    /// StartOffset is the index just after the first '(' following the modifiers. EndOffset is what
    /// FindMatchingBracket returns for that '(' at StartOffset - 1, and callers test both offsets
    /// for negative values.
    /// </summary>
    SciTextPositions GetSciTextPositionsPList(string methodText) {
      SciTextPositions ret = new SciTextPositions();
      string CTCbody = SourceCodeHelper.StripComments(SourceCodeHelper.NormalizeNewlines(methodText));
      int methodHeaderStart = SourceCodeHelper.SkipLeadingAttributes(CTCbody, searchMods);
      ret.StartOffset = CTCbody.IndexOf('(', methodHeaderStart) + 1;
      if (ret.StartOffset < 0)
        return ret;
      ret.EndOffset = SourceCodeHelper.FindMatchingBracket(CTCbody, ret.StartOffset - 1, '(', ')');
      if (ret.EndOffset < 0)
        return ret;
      return ret;

    }

    /// <summary>
    /// Returns the text between the parentheses, or null when an offset is negative. Its length is
    /// EndOffset - StartOffset, counted from the header start.
    /// </summary>
    public string SciParameterListGetText(CodeFunction codeFunction) {
      TextPoint headerstart = codeFunction.GetStartPoint(vsCMPart.vsCMPartHeader);
      TextPoint headerend = codeFunction.GetEndPoint(vsCMPart.vsCMPartHeader);
      string body    = headerstart.CreateEditPoint().GetText(headerend);

      SciTextPositions scitext = GetSciTextPositionsPList(body);
      if (scitext.StartOffset < 0 || scitext.EndOffset < 0)
        return null;
      EditPoint ep = headerstart.CreateEditPoint();
      ep.CharRight(scitext.StartOffset);
      string ret = ep.GetText(scitext.EndOffset - scitext.StartOffset);
      return ret;
    }

    public void SciParameterListSetText(CodeFunction codeFunction, string value) {

      EditSuppression.BeginEdit(codeFunction.ProjectItem);
      try {
        TextPoint headerstart = codeFunction.GetStartPoint(vsCMPart.vsCMPartHeader);
        TextPoint headerend = codeFunction.GetEndPoint(vsCMPart.vsCMPartHeader);
        string body    = headerstart.CreateEditPoint().GetText(headerend);
        SciTextPositions scitext = GetSciTextPositionsPList(body);
        if (scitext.StartOffset < 0 || scitext.EndOffset < 0)
          return;
        EditPoint ep = headerstart.CreateEditPoint();
        ep.CharRight(scitext.StartOffset);
        // Only the inside of the parentheses is replaced, so value must not include them.
        ep.ReplaceText(scitext.EndOffset - scitext.StartOffset, value, 0);
      }
      finally{
        EditSuppression.Resume();
      }
    }


    /// <summary>
    /// Returns the text between the initializer ':' and the body '{'. For "Foo(int a) : base(a) {",
    /// the result is " base(a) ". It returns "" when there is no '{' or no ':' before it.
    /// </summary>
    public string GetConstructorInitializerListText(CodeFunction codeFunction){
      TextPoint startPoint = codeFunction.GetStartPoint(vsCMPart.vsCMPartHeader);
      TextPoint endPoint = codeFunction.GetEndPoint(vsCMPart.vsCMPartHeader);
      string text = startPoint.CreateEditPoint().GetText(endPoint);
      string nH = SourceCodeHelper.NormalizeNewlines(SourceCodeHelper.StripComments(text)); 
      int methodHeaderStart = SourceCodeHelper.SkipLeadingAttributes(nH, searchMods);
      int okigaisu = nH.IndexOf('{', methodHeaderStart);
      if (okigaisu < 0)
        return "";
      // Searches from the closing ')' of the parameter list to the body brace, so only a ':'
      // between the parameter list and '{' counts as the initializer separator.
      int afterParams = Math.Max(GetSciTextPositionsPList(nH).EndOffset, methodHeaderStart);
      int doppelpunkt = nH.IndexOf(':', afterParams, okigaisu - afterParams);
      if (doppelpunkt < 0)
        return "";
      return nH.Substring(doppelpunkt + 1, okigaisu - doppelpunkt - 1 );
    }

    /// <summary>
    /// Handles three cases. With no ':' and a non-empty value, ":" + value is inserted just before
    /// '{', and value supplies its own spacing. With a ':' and a non-empty value, the text between
    /// ':' and '{' is replaced. With a ':' and an empty value, everything from ':' up to '{'
    /// becomes one space, so "Foo() : this(1) {" turns into "Foo()  {". With no ':' and an empty
    /// value, nothing is done.
    /// </summary>
    public void SetConstructorInitializerListText(CodeFunction codeFunction, string value) {
      
      EditSuppression.BeginEdit(codeFunction.ProjectItem);
      
      try {
        TextPoint startPoint = codeFunction.GetStartPoint(vsCMPart.vsCMPartHeader);
        TextPoint endPoint = codeFunction.GetEndPoint(vsCMPart.vsCMPartHeader);
        string text = startPoint.CreateEditPoint().GetText(endPoint);
        string nH = SourceCodeHelper.StripComments(SourceCodeHelper.NormalizeNewlines(text)); 
        int methodHeaderStart = SourceCodeHelper.SkipLeadingAttributes(nH, searchMods);
        // Searches forward from the closing ')' of the parameter list, so only a ':' after the
        // parameters is taken as the separator.
        int doppelpunkt = nH.IndexOf(':', Math.Max(GetSciTextPositionsPList(nH).EndOffset, methodHeaderStart));
        if (doppelpunkt < 0) {
          if (value.Length != 0) {            
            int okigaisu = nH.IndexOf('{', methodHeaderStart);
            EditPoint ep = startPoint.CreateEditPoint();
            ep.CharRight(okigaisu);            
            ep.Insert(":" + value);
          }
          return;
          
        }
        if (value.Length != 0) {
          int okigaisu = nH.IndexOf('{', doppelpunkt);
          EditPoint ep = startPoint.CreateEditPoint();
          ep.CharRight(doppelpunkt + 1);
          ep.ReplaceText(okigaisu - doppelpunkt - 1, value, 0);
        }
        else {
          int okigaisu = nH.IndexOf('{', doppelpunkt);
          EditPoint ep = startPoint.CreateEditPoint();
          ep.CharRight(doppelpunkt);
          ep.ReplaceText(okigaisu - doppelpunkt, " ", 0);
        }
      }
      finally {
        EditSuppression.Resume();
      }
    }
    
    // -----------------------------------------------------------------
    public bool HasProperty(CodeFunction codeFunction, SciProperty property) {
      // The keyword comes from sciprop_hash, so only the twelve mapped properties name a real
      // modifier.
      return SourceCodeHelper.HasModifier((CodeElement)codeFunction, sciprop_hash[property] as string, searchMods);
      
    }

    public void SetProperty(CodeFunction codeFunction, SciProperty property) {
      SourceCodeHelper.AddModifier((CodeElement)codeFunction, sciprop_hash[property] as string, searchMods);
      // An extern or abstract method has no body. After the keyword is added, the text from the
      // first '{' in the header to the header end point is replaced with ';'.
      if (property == SciProperty.EXTERN || property == SciProperty.ABSTRACT) {
        EditSuppression.BeginEdit(codeFunction.ProjectItem);

        try {
          TextPoint startpoint1 = codeFunction.GetStartPoint(vsCMPart.vsCMPartHeader);
          TextPoint endpoint1 = codeFunction.GetEndPoint(vsCMPart.vsCMPartHeader);
          string header1 = startpoint1.CreateEditPoint().GetText(endpoint1);
          string ctcheader = SourceCodeHelper.StripComments(SourceCodeHelper.NormalizeNewlines(header1));
          int firstbrace = ctcheader.IndexOf("{");
          if (firstbrace >= 0) {
            EditPoint ep = startpoint1.CreateEditPoint();
            ep.CharRight(firstbrace);
            ep.ReplaceText(endpoint1, ";", 0);
          }
        }
        finally {
          EditSuppression.Resume();
        }
      }
    }

    public void ClearProperty(CodeFunction codeFunction, SciProperty property) {
      // Abstract is cleared through the code model's MustImplement instead of a text edit.
      if (property == SciProperty.ABSTRACT)
        codeFunction.MustImplement = false;
      else {
        SourceCodeHelper.RemoveModifier((CodeElement)codeFunction, sciprop_hash[property] as string, searchMods);
        // The end point is read after the keyword removal, so it reflects the edited text. A
        // trailing ';' becomes "{}", giving the method an empty body.
        if (property == SciProperty.EXTERN) {
          EditSuppression.BeginEdit(codeFunction.ProjectItem);
          try {
            TextPoint trueend = codeFunction.EndPoint;
            EditPoint ep = trueend.CreateEditPoint();
            ep.CharLeft(1);
            if (ep.GetText(1).Equals(";"))
              ep.ReplaceText(1, "{}", 0);
          }
          finally {
            EditSuppression.Resume();
          }

        }
      }
    }

    /// <summary>
    /// The target keyword is removed from a copy of searchMods so the other modifiers count as
    /// neighbours. The found range is cut out, or the text is returned unchanged.
    /// </summary>
    internal static string RemoveModifier(string text, SciProperty property) {
      int startp, endp;
      ArrayList searchMods_no = new ArrayList( searchMods );
      string n = (string) sciprop_hash[property];
      searchMods_no.Remove(n);
      if (SourceCodeHelper.TryFindModifier( text, n, searchMods_no,out startp, out endp))
        return text.Substring(0, startp) + text.Substring(endp);
      return text;

    }
    // -----------------------------------------------------------------




    public CodeParameter AddParameter(CodeFunction codeFunction, string name, object position) {
      // The new parameter always gets type int; its type text has to be set afterwards.
      return codeFunction.AddParameter(name, vsCMTypeRef.vsCMTypeRefInt /* DEFUALT VALUE */, position); 
    }

    public void SetAccessModifier(CodeFunction codeFunction, SciProperty access) {
      // Passes the current Access with the requested one so the helper can swap the old keyword
      // for the new.
      SourceCodeHelper.ApplyAccessModifier((CodeElement)codeFunction, codeFunction.Access, access, searchMods);
    }
    
    // -----------------------------------------------------------------
    public void SetName(CodeFunction codeFunction, string name) {
      EditSuppression.BeginEdit(codeFunction.ProjectItem);
      try {
        codeFunction.Name = name;
      }
      finally{
        EditSuppression.Resume();
      }
      
    }
  }
