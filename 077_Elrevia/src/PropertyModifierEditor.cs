/*
 * Edits the source text of C# property, event and indexer declarations through the EnvDTE code
 * model: the type text, modifier keywords, names and an indexer's bracketed parameter list. Most
 * text edits read the declaration header (or the whole element) from the buffer, strip comments
 * from a copy, find offsets in that copy, then move an EditPoint from the header start by those
 * offsets and replace text there. Methods that edit the buffer themselves wrap the edit in
 * EditSuppression.BeginEdit with Resume in a finally block, so each begun edit is resumed even
 * when the edit throws. Two static tables serve every method: one maps SciProperty values to
 * keyword text, the other lists the keywords handed to the SourceCodeHelper modifier routines.
 */
using System;
using EnvDTE;

using Elrevia.SCI;
using Elrevia.SCI.VS;

/// <summary>
/// Implements IPropertyEditor with no instance fields, so each method works only from the
/// CodeProperty passed in and the two static tables.
/// </summary>
internal class PropertyModifierEditor : IPropertyEditor
{
    /// <summary>
    /// Keyword set passed to SkipLeadingAttributes and the modifier helpers; it is shared with the
    /// nested ParameterListEditor, and methods that need a variant copy it instead of changing it.
    /// </summary>
    static System.Collections.ArrayList allAttributes;

    /// <summary>
    /// Maps each SciProperty used here to its keyword; lookups cast the result to string, and a
    /// Hashtable key that was never added yields null.
    /// </summary>
    static System.Collections.Hashtable propertyInfo;

    /// <summary>
    /// Runs once before the type is first used, so both tables are filled before any method reads
    /// them; Hashtable.Add throws on a duplicate key, so each SciProperty can be added only once.
    /// </summary>
    static PropertyModifierEditor()
    {
        allAttributes = new System.Collections.ArrayList(new string[] {"new","public","protected","internal","private",
                                                                          "static","virtual","sealed","override",
                                                                          "abstract","extern","event"});
        propertyInfo = new System.Collections.Hashtable();
        propertyInfo.Add(SciProperty.New,"new");
        propertyInfo.Add(SciProperty.Static,"static");
        propertyInfo.Add(SciProperty.Virtual,"virtual");
        propertyInfo.Add(SciProperty.Sealed,"sealed");
        propertyInfo.Add(SciProperty.Override,"override");
        propertyInfo.Add(SciProperty.Abstract,"abstract");
        propertyInfo.Add(SciProperty.Extern,"extern");
        propertyInfo.Add(SciProperty.Unsafe,"unsafe");
        propertyInfo.Add(SciProperty.AccessModifierPublic,"public");
        propertyInfo.Add(SciProperty.AccessModifierProtected,"protected");
        propertyInfo.Add(SciProperty.AccessModifierInternal,"internal");
        propertyInfo.Add(SciProperty.AccessModifierPrivate,"private");
    }

    /// <summary>
    /// Replaces the type text of the declaration with value. The property name is taken as its last
    /// occurrence before the first { or [, a verbatim @ is stepped over, and FindPrecedingTokenEnd
    /// gives typeEnd; the span from attributesEnd to typeEnd is replaced. For example, if
    /// attributesEnd is 7 and typeEnd is 10 in "public int Count {", the three characters "int"
    /// become value.
    /// </summary>
    public void SciCompoundMemberSetTypeText(CodeProperty codeProperty, string value)
    {
        EditSuppression.BeginEdit(codeProperty.ProjectItem);
        try
        {
            TextPoint startPoint = codeProperty.GetStartPoint(vsCMPart.vsCMPartHeader);
            TextPoint endPoint = codeProperty.GetEndPoint(vsCMPart.vsCMPartHeader);
            string text = startPoint.CreateEditPoint().GetText(endPoint);
            
            // Offsets are computed on the cleaned text, which keeps every character at its place,
            // and applied to the buffer.
            string cleanedText = SourceCodeHelper.StripComments(SourceCodeHelper.NormalizeNewlines(text));

            // Offset just past the leading modifiers; the replaced span starts here, so the
            // modifiers stay as they are.
            int attributesEnd = SourceCodeHelper.SkipLeadingAttributes(cleanedText, allAttributes);
            
            string modifiedText = cleanedText;
            int bracketOffset = modifiedText.IndexOfAny(new char[] { '{', '[' }, attributesEnd);
            // If bracketOffset < 0 there is no { or [ to stop at, so stop at the end of the declaration
            if (bracketOffset < 0)
                bracketOffset = modifiedText.Length;
            // Searching backward from the bracket means a name that also occurs inside the type,
            // as Count in "CountList Count {", resolves to the later occurrence at offset 10, not
            // the one at 0.
            int typeOffset = modifiedText.LastIndexOf(codeProperty.Name, bracketOffset);
            // If the last character before the property name is a '@', walk back one
            // more character to make sure we get the type name and not the '@'
            if (modifiedText[typeOffset-1] == '@')
                typeOffset--;
            int typeEnd = SourceCodeHelper.FindPrecedingTokenEnd(modifiedText, typeOffset);

            EditPoint beginPoint = startPoint.CreateEditPoint();
            int offset = beginPoint.AbsoluteCharOffset;
            beginPoint.MoveToAbsoluteOffset(offset + attributesEnd);
            // The span is typeEnd - attributesEnd characters long; the final 0 passes no
            // vsEPReplaceTextOptions flags.
            beginPoint.ReplaceText(typeEnd - attributesEnd, value, 0);
        }
        finally
        {
            EditSuppression.Resume();
        }
    }

	/// <summary>
	/// Looks up the keyword for property and asks SourceCodeHelper whether the declaration carries
	/// it; nothing is edited, so no edit suppression is begun.
	/// </summary>
	public bool HasProperty(CodeProperty codeProperty, SciProperty property)
	{
        return SourceCodeHelper.HasModifier((CodeElement)codeProperty, (string)propertyInfo[property], allAttributes);		
    }
	
	/// <summary>
	/// Adds the modifier keyword, then for abstract or extern, whose accessors take no bodies in
	/// C#, rewrites the accessor bodies: events go through FixupFunctionAfterAddingAttribute, every
	/// other kind through FixupAccessorAfterAddingAttribute.
	/// </summary>
	public void SetProperty(CodeProperty codeProperty, SciProperty property)
	{
        // Remove event from the list of all attributes, include it in 
        // the array has a side-effect of changing the code to the following:
        // get;event set;
        System.Collections.ArrayList attributes = new System.Collections.ArrayList(allAttributes);
        // Removing from a copy leaves the shared static list intact for HasProperty, ClearProperty
        // and the indexer helpers.
        attributes.Remove("event");
	    SourceCodeHelper.AddModifier((CodeElement)codeProperty, (string)propertyInfo[property], attributes);

        if (property == SciProperty.Abstract || property == SciProperty.Extern)
        {
            vsCMElement kind = codeProperty.Kind;
            // Only the event kind is special-cased; properties and indexers fall to default.
            switch (kind)
            {
                case vsCMElement.vsCMElementEvent:
                    FixupFunctionAfterAddingAttribute(codeProperty);
                    break;
        
                default:
                    FixupAccessorAfterAddingAttribute(codeProperty);
                    break;
            }
        }
	}

    /// <summary>
    /// Replaces an event's whole accessor block, from its opening brace to the end of the member
    /// body, with a single ";". Any exception from the code model is swallowed, and one raised
    /// before the replace leaves the text unchanged.
    /// </summary>
    private void FixupFunctionAfterAddingAttribute(CodeProperty codeProperty)
    {
        EditSuppression.BeginEdit(codeProperty.ProjectItem);
        try
        {
            try
            {
                CodeFunction getter = codeProperty.Getter;
                CodeFunction setter = codeProperty.Setter;
                TextPoint s = getter.GetStartPoint(vsCMPart.vsCMPartBody);
                TextPoint s2 = setter.GetStartPoint(vsCMPart.vsCMPartBody);
                EditPoint e;
                // LessThan picks whichever accessor body comes first in the text, so the walk
                // starts in the earlier one whatever order the accessors are declared in.
                if (s.LessThan(s2))
                    e = s.CreateEditPoint();
                else
                    e = s2.CreateEditPoint();
                // vsCMPartBodyWithDelimiter reaches past the member's closing brace, so the
                // replaced span covers every accessor and both braces.
                TextPoint t = codeProperty.GetEndPoint(vsCMPart.vsCMPartBodyWithDelimiter);
                string name = e.GetText(t);
                // Walks left word by word, and at a line start moves to the end of the previous
                // line, until the text from e to t begins with "{".
                while (!name.StartsWith("{"))
                {
                    if (e.AtStartOfLine)
                    {
                        e.LineUp(1);
                        e.EndOfLine();
                    }
                    else
                    {
                        e.WordLeft(1);
                        name = e.GetText(t);
                    }
                }
                e.ReplaceText(t, ";", 0);
            }
            catch { }
        }
        finally
        {
            EditSuppression.Resume();
        }
    }

    /// <summary>
    /// Rewrites the getter and setter bodies as "get;" and "set;" in two separate suppressed edits,
    /// each inside its own try, so a failure on one accessor, such as a property that has no
    /// setter, does not stop the other.
    /// </summary>
    private void FixupAccessorAfterAddingAttribute(CodeProperty codeProperty)
    {
        EditSuppression.BeginEdit(codeProperty.ProjectItem);
        try
        {
            try
            {
                CodeFunction getter = codeProperty.Getter;
                EditPoint e = getter.GetStartPoint(vsCMPart.vsCMPartBody).CreateEditPoint();   // start of body
                TextPoint t = getter.GetEndPoint(vsCMPart.vsCMPartBody);                       // end of body
                e.ReplaceText(t, "get;", 0);
            }
            catch { }
        }
        finally
        {
            EditSuppression.Resume();
        }

        EditSuppression.BeginEdit(codeProperty.ProjectItem);
        try
        {
            try
            {
                // The setter is read only after the getter edit has finished.
                CodeFunction setter = codeProperty.Setter;
                EditPoint e = setter.GetStartPoint(vsCMPart.vsCMPartBody).CreateEditPoint();
                TextPoint t = setter.GetEndPoint(vsCMPart.vsCMPartBody);
                e.ReplaceText(t, "set;", 0);
            }
            catch { }
        }
        finally
        {
            EditSuppression.Resume();
        }

    }

	/// <summary>
	/// Removes the modifier keyword and, for abstract or extern, gives each accessor an empty body
	/// again by replacing its body span with "get{}" or "set{}", the reverse of
	/// FixupAccessorAfterAddingAttribute.
	/// </summary>
	public void ClearProperty(CodeProperty codeFunction, SciProperty property, bool isParentInterface)
	{
        // Passes the full allAttributes list, "event" included, where SetProperty passes a copy
        // without it.
        SourceCodeHelper.RemoveModifier((CodeElement)codeFunction, (string)propertyInfo[property], allAttributes);
        if (property == SciProperty.Abstract || property == SciProperty.Extern)
        {
            EditSuppression.BeginEdit(codeFunction.ProjectItem);
            try
            {
                try
                {
                    CodeFunction getter = codeFunction.Getter;
                    EditPoint e = getter.GetStartPoint(vsCMPart.vsCMPartBody).CreateEditPoint();   // start of body
                    TextPoint t = getter.GetEndPoint(vsCMPart.vsCMPartBody);                       // end of body
                    e.ReplaceText(t, "get{}", 0);
                }
                catch { }
            }
            finally
            {
                EditSuppression.Resume();
            }

            EditSuppression.BeginEdit(codeFunction.ProjectItem);
            try
            {
                try
                {
                    CodeFunction setter = codeFunction.Setter;
                    EditPoint e = setter.GetStartPoint(vsCMPart.vsCMPartBody).CreateEditPoint();   // start of body
                    TextPoint t = setter.GetEndPoint(vsCMPart.vsCMPartBody);                       // end of body
                    e.ReplaceText(t, "set{}", 0);
                }
                catch { }
            }
            finally
            {
                EditSuppression.Resume();
            }
        }
	}

    /// <summary>
    /// Works on a string, not the buffer: cuts the keyword for accessModifier out of cleanedText,
    /// or returns the text unchanged when TryFindModifier reports no match. For "public static int
    /// X" and Static, if TryFindModifier reports 7 and 14, the result is "public " plus "int X",
    /// that is "public int X".
    /// </summary>
    internal static string RemoveModifier(string cleanedText, SciProperty accessModifier)
    {
        int attributesStart;
        int attributesEnd;
        System.Collections.ArrayList joinedList = new System.Collections.ArrayList(allAttributes);
        string query = (string) propertyInfo[accessModifier];
        // The keyword being removed is taken out of a copy of allAttributes, so the list passed
        // holds only the other keywords.
        joinedList.Remove(query);
        if (SourceCodeHelper.TryFindModifier(cleanedText, query, joinedList, out attributesStart, out attributesEnd))
            return cleanedText.Substring(0, attributesStart) + cleanedText.Substring(attributesEnd);
        return cleanedText;
    }

    public void SetAccessModifier(CodeProperty codeFunction, SciProperty access)
    {
        // Hands the current Access and the requested SciProperty to ApplyAccessModifier, which
        // makes the text change.
        SourceCodeHelper.ApplyAccessModifier((CodeElement)codeFunction, codeFunction.Access, access, allAttributes);
    }
    
    /// <summary>
    /// Renames through the code model's Name setter rather than by text offsets, inside a
    /// suppressed edit.
    /// </summary>
    public void SetName(CodeProperty codeFunction, string name)
    {
        EditSuppression.BeginEdit(codeFunction.ProjectItem);
        try
        {
            codeFunction.Name = name;
        }
        finally
        {
            EditSuppression.Resume();
        }
    }
    
    /// <summary>
    /// Edits an indexer's bracketed parameter list; offsets come from GetParameterListOffsets on
    /// the header text and are applied by moving an EditPoint right from the header start.
    /// </summary>
    internal class ParameterListEditor : IPropertyParameterEditor
    {
        /// <summary>
        /// StartOffset lands just after the first [ following the modifiers and EndOffset at its
        /// matching ], so EndOffset - StartOffset is the parameter text length. In "public int
        /// this[int i]" the [ is at 15, StartOffset is 16, and if FindMatchingBracket returns 21
        /// the length is 5, covering "int i". A negative StartOffset means no [ was found.
        /// </summary>
        Elrevia.SCI.SciTextPositions GetParameterListOffsets(string text)
        {
            var result = new Elrevia.SCI.SciTextPositions();

            string cleanedText = SourceCodeHelper.StripComments(SourceCodeHelper.NormalizeNewlines(text));
            int attributesEnd = SourceCodeHelper.SkipLeadingAttributes(cleanedText, PropertyModifierEditor.allAttributes);

            result.StartOffset = cleanedText.IndexOf('[', attributesEnd);
            if (result.StartOffset < 0)
                return result;
            result.StartOffset++;

            // StartOffset - 1 is the [ itself, where the bracket match begins.
            result.EndOffset = SourceCodeHelper.FindMatchingBracket(cleanedText, result.StartOffset - 1, '[', ']');
            if (result.EndOffset < 0)
                return result;

            return result;
        }

        // Gets the text of the indexer's parameter list (just the parameters
        // between the brackets).
        public string SciParameterListGetText(CodeProperty codeProperty)
        {
            // Get text from file
            TextPoint startPoint = codeProperty.GetStartPoint(vsCMPart.vsCMPartHeader);
            TextPoint endPoint = codeProperty.GetEndPoint(vsCMPart.vsCMPartHeader);
            string text = startPoint.CreateEditPoint().GetText(endPoint);

            // A negative value in either field means no list was found, and the caller gets null.
            SciTextPositions pos = GetParameterListOffsets(text);
            if (pos.StartOffset < 0 || pos.EndOffset < 0)
                return null;

            EditPoint s = startPoint.CreateEditPoint();
            // CharRight counts characters from the header start, the same base as the cleaned-text
            // offsets.
            s.CharRight(pos.StartOffset);
            return s.GetText(pos.EndOffset - pos.StartOffset);
        }

    
        // Sets the text of the indexer's parameter list (just the parameters
        // between the brackets).
        public TextPoint SciParameterListSetText(CodeProperty codeProperty, string value)
        {
            EditSuppression.BeginEdit(codeProperty.ProjectItem);
            try
            {
                TextPoint startPoint = codeProperty.GetStartPoint(vsCMPart.vsCMPartHeader);
                TextPoint endPoint = codeProperty.GetEndPoint(vsCMPart.vsCMPartHeader);
                string text = startPoint.CreateEditPoint().GetText(endPoint);

                SciTextPositions pos = GetParameterListOffsets(text);
                // Returning from inside try still runs Resume in the finally block.
                if (pos.StartOffset < 0 || pos.EndOffset < 0)
                    return null;

                EditPoint s = startPoint.CreateEditPoint();
                s.CharRight(pos.StartOffset);
                s.ReplaceText(pos.EndOffset - pos.StartOffset, value, 0);

                // AddParameter uses this returned point to look up the property again after the
                // edit.
                return s;
            }
            finally
            {
                EditSuppression.Resume();
            }
        }    
        
        // Adds an int parameter to the end of the list.
        public CodeParameter AddParameter(CodeProperty codeProperty, string name, object position)
        {            
            string lvalue = SciParameterListGetText(codeProperty);
            if (lvalue == null)
                return null;
        
            // For an existing list "int i" and name "j", the new list text is "int i, int j".
            lvalue = lvalue + ", int " + name;
            TextPoint updatedLocation = SciParameterListSetText(codeProperty, lvalue);
            if (updatedLocation == null)
                return null;

            // we need to refetch it here    
            codeProperty = updatedLocation.get_CodeElement(vsCMElement.vsCMElementProperty) as CodeProperty;
            if (codeProperty == null)
                return null;

            // The parameters of the accessor returned by GetAccessorFunction are searched;
            // string.Equals is ordinal and case-sensitive, so only an exact name match is
            // returned, otherwise null.
            CodeFunction setter = ClsCompoundMember.GetAccessorFunction(codeProperty);
            if (setter == null)
                return null;

            foreach (CodeParameter codeParameter in setter.Parameters)
            {
                if (name.Equals(codeParameter.Name))
                    return codeParameter;
            }

            return null;
        }

        /// <summary>
        /// Renames the indexer by replacing the word just before the [: newStart steps back over
        /// whitespace to the end of that word, newEnd steps further back to just after the
        /// preceding whitespace, and the span between is replaced. With attributesEnd at 7 in
        /// "public int this [int i]", the [ is at 16, newStart becomes 15 and newEnd stops at 11
        /// after the space at 10, so the four characters "this" are replaced with name.
        /// </summary>
        public void SetName(CodeProperty codeProperty, string name)
        {                
            EditSuppression.BeginEdit(codeProperty.ProjectItem);
            try
            {
                // Reads the whole element, not only its header, and the offsets are applied from
                // the element's start.
                TextPoint startPoint = codeProperty.StartPoint;
                TextPoint endPoint = codeProperty.EndPoint;
                string text = startPoint.CreateEditPoint().GetText(endPoint);

                string cleanedText = SourceCodeHelper.StripComments(SourceCodeHelper.NormalizeNewlines(text));
                int attributesEnd = SourceCodeHelper.SkipLeadingAttributes(cleanedText, PropertyModifierEditor.allAttributes);

                int newStart = cleanedText.IndexOf("[", attributesEnd);

                if (Char.IsWhiteSpace(cleanedText, newStart - 1)) //if ([start is preceded by whitespace): goto previous non-whitespace 
                {
                    for(newStart--; newStart > attributesEnd; newStart--)
                    {
                        if (!Char.IsWhiteSpace(cleanedText, newStart))
                        {
                            newStart++;
                            break;
                        }
                    }
                }
                int newEnd = newStart-1;
                for (; newEnd > attributesEnd; newEnd--)
                {
                    if (Char.IsWhiteSpace(cleanedText, newEnd))
                    {
                        newEnd++;
                        break;
                    }
                }
                EditPoint editPoint = startPoint.CreateEditPoint();
                editPoint.CharRight(newEnd);
                editPoint.ReplaceText(newStart - newEnd, name, 0);
            }
            finally
            {
                EditSuppression.Resume();
            }
        }

    }
}
