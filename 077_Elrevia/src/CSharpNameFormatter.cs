	/*
	 * Edits the source text of C# field declarations through the EnvDTE code model. Each modifier
	 * flag is turned into its keyword through sciprop_hash. That keyword and the searchFields list
	 * go to SourceCodeHelper to test for, add or remove the modifier. Every write runs between
	 * EditSuppression.BeginEdit and Resume, with Resume in a finally block so it still runs when
	 * the edit throws. Changing the type reads the header text, works out offsets on a
	 * newline-normalized, comment-stripped copy, and replaces that span in the live document
	 * starting from the same start point.
	 */
	using System;
	using System.Collections;
	using EnvDTE;
	using Elrevia.SCI;

  class CSharpNameFormatter : IFieldEditor {
	  
		/// <summary>
		/// Words passed to every SourceCodeHelper call here, including SkipLeadingAttributes, as
		/// the modifier vocabulary of a field declaration.
		/// </summary>
		static ArrayList searchFields = new ArrayList(new string[] { 
	  "new",
		"public", 
		"protected", 
		"internal", 
		"private", 
		"const", 
		"static",
		"readonly",
		"volatile",
		"virtual",
		"sealed",
		"override",
		"abstract",
		"extern",
	  "event"});	

 /// <summary>
 /// Maps a SciProperty to its keyword; a property that was never added yields null from the
 /// indexer, and `as String` passes that null on.
 /// </summary>
 static Hashtable sciprop_hash;
	 static CSharpNameFormatter() {
	   sciprop_hash = new Hashtable();
	   
	   sciprop_hash.Add(SciProperty.UNSAFE, "unsafe");
	   sciprop_hash.Add(SciProperty.READONLY, "readonly");
	   sciprop_hash.Add(SciProperty.VOLATILE, "volatile");
	   sciprop_hash.Add(SciProperty.NEW, "new");
	   sciprop_hash.Add(SciProperty.STATIC, "static");
	   sciprop_hash.Add(SciProperty.CONST, "const");
	   sciprop_hash.Add(SciProperty.VIRTUAL, "virtual");
	   sciprop_hash.Add(SciProperty.SEALED, "sealed");
	   sciprop_hash.Add(SciProperty.OVERRIDE, "override");
	   sciprop_hash.Add(SciProperty.ABSTRACT, "abstract");
	   sciprop_hash.Add(SciProperty.EXTERN, "extern");
	   sciprop_hash.Add(SciProperty.PUBLIC, "public");
	   sciprop_hash.Add(SciProperty.PROTECTED, "protected");
	   sciprop_hash.Add(SciProperty.INTERNAL, "internal");
	   sciprop_hash.Add(SciProperty.PRIVATE, "private");
	 }


    /// <summary>
    /// Replaces the span from methodHeaderStart up to the end of the token just before the variable
    /// name. For example, with methodHeaderStart 7 and beginOfSecondPart 10, three characters at
    /// header offset 7 are replaced by value.
    /// </summary>
    public void SciFieldSetTypeText(CodeVariable codeVariable, string value) {
     
      EditSuppression.BeginEdit(codeVariable.ProjectItem);
     
      try{
        TextPoint startPoint = codeVariable.GetStartPoint(vsCMPart.vsCMPartHeader);
        TextPoint endPoint = codeVariable.GetEndPoint(vsCMPart.vsCMPartHeader);
        string body    = startPoint.CreateEditPoint().GetText(endPoint);
        string trimnCommentsBody = SourceCodeHelper.StripComments(SourceCodeHelper.NormalizeNewlines(body));
			  int methodHeaderStart = SourceCodeHelper.SkipLeadingAttributes(trimnCommentsBody,searchFields);

				// we don't want this to goto the 'string varname = '
				// so stop looking at the '='
				int index = trimnCommentsBody.IndexOf('=');
				if (index < 0) index = trimnCommentsBody.Length;

				// LastIndexOf within the text before '=' picks the occurrence nearest the
				// initializer, so a type that also contains the name earlier, as in "Count Count",
				// resolves to the second one.
				int endOfFirstPart = trimnCommentsBody.Substring(0, index).LastIndexOf(codeVariable.Name);
				// For a verbatim identifier such as "@class", the name starts at the '@', so the
				// preceding-token search starts there and the '@' is kept.
				if (trimnCommentsBody[endOfFirstPart-1] == '@')
					endOfFirstPart --;
        int beginOfSecondPart = SourceCodeHelper.FindPrecedingTokenEnd(trimnCommentsBody , endOfFirstPart);
        
        EditPoint ep = startPoint.CreateEditPoint();
        // Offsets from the stripped copy are relative to the header start, so they are added to
        // its absolute document offset.
        int offset = ep.AbsoluteCharOffset;
        ep.MoveToAbsoluteOffset(offset + methodHeaderStart);
        ep.ReplaceText(beginOfSecondPart - methodHeaderStart, value, 0);
      }
      finally{
        EditSuppression.Resume();
      }
    }

    public bool HasProperty(CodeVariable codeFunction, SciProperty property) {
      return SourceCodeHelper.HasModifier((CodeElement)codeFunction, sciprop_hash[property] as String, searchFields);

    }

    public void SetProperty(CodeVariable codeFunction, SciProperty property) {
      SourceCodeHelper.AddModifier((CodeElement)codeFunction, sciprop_hash[property] as String, searchFields);
    }

    public void ClearProperty(CodeVariable codeFunction, SciProperty property) {
      SourceCodeHelper.RemoveModifier((CodeElement)codeFunction, sciprop_hash[property] as String, searchFields);
    }

    /// <summary>
    /// Works on a plain string rather than the code model. The target keyword is dropped from a
    /// copy of the list so TryFindModifier treats only the other words as neighbours; the matched
    /// range [startp, endp) is cut out, or the text is returned unchanged.
    /// </summary>
    internal static string RemoveModifier(string text, SciProperty property) {
      int startp, endp;
      ArrayList searchMods_no = new ArrayList( searchFields );
      string n = (string) sciprop_hash[property];
      searchMods_no.Remove(n);
      if (SourceCodeHelper.TryFindModifier( text, n, searchMods_no,out startp, out endp))
        return text.Substring(0, startp) + text.Substring(endp);
      return text;

    }

    public void SetInitExpression(CodeVariable codeVariable, string text){
      EditSuppression.BeginEdit(codeVariable.ProjectItem);
      try {
        codeVariable.InitExpression = text;
      }
      finally{
        EditSuppression.Resume();
      }
    }

    public string GetInitExpression(CodeVariable codeVariable){
      // Yields null when InitExpression is not a string.
      return codeVariable.InitExpression as string;
    }

    public void SetAccessModifier(CodeVariable codeFunction, SciProperty access) {
      // Passes the current Access along with the requested one, so the helper sees both the old
      // and the new modifier.
      SourceCodeHelper.ApplyAccessModifier((CodeElement)codeFunction, codeFunction.Access, access, searchFields);
    }
    

    public void SetName(CodeElement codeVariable, string name) {
      EditSuppression.BeginEdit(codeVariable.ProjectItem);
      try {
      codeVariable.Name = name;
      }
      finally{
        EditSuppression.Resume();
      }
    }
  }
