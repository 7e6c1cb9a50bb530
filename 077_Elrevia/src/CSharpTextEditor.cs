	/*
	 * Edits C# parameter declarations through the EnvDTE code model: their type text and their
	 * ref, out and params modifiers, and reads back the passing mode. The modifier methods first
	 * check sciprop_hash, so SciProperty values other than REF, OUT and PARAMS are ignored. Type
	 * replacement writes between EditSuppression.BeginEdit and Resume, with Resume in a finally
	 * block. It returns the enclosing function, looked up again from the file's code model after
	 * the edit.
	 */
	using System;
	using System.Collections;
	using EnvDTE;
	using Elrevia.SCI;

  class CSharpTextEditor : IParameterEditor {
    static ArrayList searchParaModifieres  = new ArrayList(new string[] { "ref", "out", "params" });    
    
    private static Hashtable sciprop_hash;
    static CSharpTextEditor() {
      sciprop_hash = new Hashtable();
      sciprop_hash.Add( SciProperty.REF , "ref")	;
      sciprop_hash.Add( SciProperty.OUT , "out")	;
      sciprop_hash.Add( SciProperty.PARAMS , "params") ;
    }

    /// <summary>
    /// Replaces the text from the end of any leading ref/out up to the end of the token before the
    /// parameter name. The return value is the function element found at the parameter's start
    /// point after the edit.
    /// </summary>
    public CodeElement SciParameterSetTypeText(CodeParameter codeParameter, string value) {
      EditSuppression.BeginEdit(codeParameter.ProjectItem);
      ProjectItem pi;
      try {
        pi = codeParameter.ProjectItem;
        TextPoint startpoint = codeParameter.GetStartPoint(vsCMPart.vsCMPartHeader);
        TextPoint endpoint = codeParameter.GetEndPoint(vsCMPart.vsCMPartHeader);
        string body = startpoint.CreateEditPoint().GetText(endpoint);
        string CTCbody = SourceCodeHelper.StripComments(SourceCodeHelper.NormalizeNewlines(body));

        // Only "ref" and "out" are skipped, so a "params" prefix falls inside the replaced span.
        ArrayList searchMods_no = new ArrayList(new string[] {"ref", "out"});

        int methodHeaderStart = SourceCodeHelper.SkipLeadingAttributes(CTCbody, searchMods_no);

        int length = CTCbody.Length;
        // LastIndexOf over the whole text takes the occurrence nearest the end. In "Item Item",
        // this is the name, not the type.
        int endOfFirstPart = CTCbody.Substring(0, length).LastIndexOf(codeParameter.Name);
        if (CTCbody[endOfFirstPart-1] == '@')
          endOfFirstPart --;
        int beginOfSecondPart = SourceCodeHelper.FindPrecedingTokenEnd(CTCbody , endOfFirstPart);
        
        EditPoint ep = startpoint.CreateEditPoint();
        int offset = ep.AbsoluteCharOffset;
        ep.MoveToAbsoluteOffset(offset + methodHeaderStart);
        ep.ReplaceText(beginOfSecondPart - methodHeaderStart, value, 0);

        // The function element is looked up again after the edit rather than taken from
        // codeParameter.
        return pi.FileCodeModel.CodeElementFromPoint(startpoint, vsCMElement.vsCMElementFunction);
      }
      finally{
        EditSuppression.Resume();
      }
    }

    public bool HasProperty(CodeParameter codeFunction, SciProperty property) {
      // Returns false for properties that are not parameter modifiers, instead of passing a null
      // keyword on.
      if (!sciprop_hash.Contains(property))
        return false;
      return SourceCodeHelper.HasModifier((CodeElement)codeFunction, sciprop_hash[property] as string, searchParaModifieres);

    }

    public void SetProperty(CodeParameter codeFunction, SciProperty property) {
      if (!sciprop_hash.Contains(property))
        return;
      SourceCodeHelper.AddModifier((CodeElement)codeFunction, sciprop_hash[property] as string, searchParaModifieres);
    }

    public void ClearProperty(CodeParameter codeFunction, SciProperty property) {
      if (!sciprop_hash.Contains(property))
        return;      
      SourceCodeHelper.RemoveModifier((CodeElement)codeFunction, sciprop_hash[property] as string, searchParaModifieres);
    }
    /// <summary>
    /// Reads the whole parameter and skips leading attributes and "params". It then checks whether
    /// the trimmed remainder starts with "ref" or "out" followed by whitespace. For "refType x",
    /// the character after "ref" is 'T', so the result is NONE rather than REF. Params and plain
    /// parameters also give NONE.
    /// </summary>
    public SciProperty getParameterPassingMode(CodeParameter codeParameter)
    {
      //checking it one by one... 
      
      TextPoint startpoint = codeParameter.GetStartPoint(vsCMPart.vsCMPartWhole);
      TextPoint endpoint = codeParameter.GetEndPoint(vsCMPart.vsCMPartWhole);
      string body = startpoint.CreateEditPoint().GetText(endpoint);
      string CTCbody = SourceCodeHelper.NormalizeNewlines(SourceCodeHelper.StripComments(body));

      ArrayList searchMods = new ArrayList(new string[] {"params"});
      int searchStartIndex = SourceCodeHelper.SkipLeadingAttributes(CTCbody,searchMods);
      string ctcParameterRemainder = CTCbody.Substring(searchStartIndex).Trim();
      //paranoia
      if(ctcParameterRemainder.StartsWith("ref")){
        char paranoia = ctcParameterRemainder["ref".Length];
        if(Char.IsWhiteSpace(paranoia))
          return SciProperty.REF;
      }
      if(ctcParameterRemainder.StartsWith("out")){
        char paranoia = ctcParameterRemainder["out".Length];
        if(Char.IsWhiteSpace(paranoia))
          return SciProperty.OUT;
      }
      return SciProperty.NONE;
      
    }
  }
