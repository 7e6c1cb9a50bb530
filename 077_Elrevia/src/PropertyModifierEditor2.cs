/*
 * Edits Visual Basic property declarations by reading their source text through EnvDTE text
 * points, finding keywords and brackets by character offset, and writing changes back through edit
 * points. PropertyModifierEditor2 maps SciProperty values to VB keywords and changes a property's
 * modifiers, As type, name and access. Its nested ParameterListEditor reads and changes the
 * parenthesised parameter list. Most lookups first pass the text through StripComments, so words
 * inside comments are not taken for code, and then use SkipModifiers to find where the
 * declaration's keywords end. Most text-changing methods sit between EditSuppression.BeginEdit and
 * a Resume in a finally block, and VbCodeText also parses Inherits and Implements clauses into
 * offset spans.
 */
using System;
using System.Collections;
using EnvDTE;
using Elrevia.SCI;

class PropertyModifierEditor2 : IPropertyEditor
{
    /// <summary>
    /// Canonical order of VB modifier keywords. AddModifier inserts a keyword after the leading run
    /// of keywords that come before it in this list, so the order here decides where new keywords
    /// land; callers also pass this list to SkipModifiers as the words to step over.
    /// </summary>
    static readonly ArrayList m_modifiers = new ArrayList(new string[] { "new", "public", "protected", "friend", "private", "shadows", "shared","overridable", "notoverridable", "mustoverride", "overrides", "overloads", "default", "readonly", "writeonly" });

    /// <summary>
    /// Maps each SciProperty this editor supports to its lowercase VB keyword. HasProperty,
    /// SetProperty and ClearProperty do nothing with a SciProperty that is missing here, including
    /// the access levels, which go through SetAccessModifier instead.
    /// </summary>
    private static readonly Hashtable m_properties = new Hashtable();
    /// <summary>
    /// Fills the keyword map once for the type; Hashtable.Add throws on a duplicate key, so each
    /// SciProperty can appear only once.
    /// </summary>
    static PropertyModifierEditor2()
    {
        m_properties.Add(SciProperty.Shadows , "shadows");
        m_properties.Add(SciProperty.Shared , "shared");
        m_properties.Add(SciProperty.Virtual , "overridable");
        m_properties.Add(SciProperty.Sealed  , "notoverridable");
        m_properties.Add(SciProperty.Override , "overrides");
        m_properties.Add(SciProperty.MustOverride , "mustoverride");
        m_properties.Add(SciProperty.ReadOnly , "readonly");
        m_properties.Add(SciProperty.WriteOnly , "writeonly");
        m_properties.Add(SciProperty.Overloads , "overloads");
        m_properties.Add(SciProperty.Property_Default , "default");
    }
	
    #region IImplSciCompoundMember Members


    /// <summary>
    /// Sets, replaces or removes the As clause of the property header and, when the property has a
    /// usable setter, of the setter's value parameter, so both carry the same type. An empty value
    /// removes the clause; a non-empty value replaces the existing type, or inserts a new clause
    /// after the parameter list when there is none.
    /// </summary>
    public void SciCompoundMemberSetTypeText(EnvDTE.CodeProperty codeProperty, string value)
    {
        EditSuppression.BeginEdit(codeProperty.ProjectItem);
        try
        {
            // A setter whose end point is null or cannot be read is treated as absent, and then
            // only the header is edited.
            EnvDTE.CodeElement setElem = (EnvDTE.CodeElement)codeProperty.Setter;
            if(setElem != null)
            {
                try
                {
                    if(setElem.EndPoint == null)
                    {
                        setElem = null;
                    }
                }
                catch
                {
                    setElem = null;
                }
            }
            // The header runs from the header start to the body start, so this text holds
            // modifiers, name, parameters, As type and any Implements clause, but not the
            // accessors.
            EnvDTE.TextPoint start = codeProperty.GetStartPoint( EnvDTE.vsCMPart.vsCMPartHeader);
            EnvDTE.TextPoint end = codeProperty.GetStartPoint( EnvDTE.vsCMPart.vsCMPartBody);
            string s = start.CreateEditPoint().GetText(end);
            // Offsets found in this cleaned copy are applied as character counts from start; this
            // lines up because StripComments turns comment text into spaces and does not delete
            // it.
            string s2 = VbCodeText.StripComments( SourceCodeHelper.NormalizeNewlines(s));
            // The type ends at the last non-blank character, or at the space before an Implements
            // clause, as in "Property P() As Integer Implements I.P".
            int typeEnd = s2.TrimEnd(new char[] { ' ', '\n', '\t' }).Length;
            int implementsIndex = s2.ToLower().IndexOf(" implements ");
            if(implementsIndex >= 0)
                typeEnd = implementsIndex;

            // An empty list makes SkipModifiers stop at the first word after any attribute block,
            // so the '(' search starts past the attributes and not inside an attribute's
            // arguments.
            int index1 = VbCodeText.SkipModifiers(s2, new ArrayList());
            int parenthOpen = s2.IndexOf('(',index1);
            // The As clause is searched only after the matching ')', so a parameter's own As
            // clause is never taken for the property type. Example: in "Property P() As Integer"
            // the ')' is at 11, " as " is found at 12, the type starts at 16 and typeEnd is 23, so
            // the seven characters of Integer are replaced.
            int parenthClose = SourceCodeHelper.FindMatchingBracket(s2, parenthOpen, '(', ')');
            index1 = s2.ToLower().IndexOf(" as ",parenthClose );
            if(index1 < 0)
            {
                if(value.Length != 0)
                {
                    EnvDTE.EditPoint e = start.CreateEditPoint();
                    // CharRight(parenthClose + 1) puts the point just after ')', where the new
                    // clause goes.
                    e.CharRight(parenthClose+1);
                    e.Insert( " as " + value);
                }
            }
            else if(value.Length != 0)
            {
                index1 += " as ".Length;
                EnvDTE.EditPoint e = start.CreateEditPoint();
                e.CharRight(index1);
                e.ReplaceText( typeEnd - index1, value, 0);
            }
            else
            {
                // With an empty value the range starts at the space before As, so the whole " As
                // Type" text up to typeEnd is deleted.
                EnvDTE.EditPoint e = start.CreateEditPoint();
                e.CharRight(index1);
                e.ReplaceText(typeEnd - index1, String.Empty, 0);
            }


			#region set setter

            if(setElem != null)
            {
                EnvDTE.TextPoint setStart = setElem.GetStartPoint( EnvDTE.vsCMPart.vsCMPartHeader);
                EnvDTE.TextPoint setEnd = setElem.GetStartPoint( EnvDTE.vsCMPart.vsCMPartBody);
                string setS = setStart.CreateEditPoint().GetText(setEnd);
                string setS2 = VbCodeText.StripComments( SourceCodeHelper.NormalizeNewlines(setS));
                // The setter header's last ')' is taken as the end of the value parameter; the
                // type is replaced or removed up to that character.
                int setParenthClose = setS2.LastIndexOf(')');

                index1 = setS2.ToLower().IndexOf(" as ");
                if(index1 < 0)
                {
                    if(value.Length != 0)
                    {
                        EnvDTE.EditPoint e = setStart.CreateEditPoint();
                        // CharRight(setParenthClose) stops before ')', so a new clause goes inside
                        // the parentheses, after the parameter name.
                        e.CharRight(setParenthClose);
                        e.Insert(" as " + value);
                    }
                }
                else if(value.Length != 0)
                {
                    index1 += " as ".Length;
                    EnvDTE.EditPoint e = setStart.CreateEditPoint();
                    e.CharRight(index1);
                    e.ReplaceText(setParenthClose - index1, value, 0);
                }
                else
                {
                    // Deletes from the space before As up to the ')', leaving the value parameter
                    // without an As clause.
                    EnvDTE.EditPoint e = setStart.CreateEditPoint();
                    e.CharRight(index1);
                    e.ReplaceText(setParenthClose - index1, String.Empty, 0);
                }
            }
			#endregion set setter
        }
        finally
        {
            // Resume runs even if an edit throws, so every BeginEdit here is paired with a Resume.
            EditSuppression.Resume();
        }
    }


    #endregion



	#region Properties

    /// <summary>
    /// Returns false for any SciProperty without a keyword in m_properties. Otherwise it checks the
    /// declaration for that keyword among its other modifiers, whatever order they are written in.
    /// </summary>
    public bool HasProperty(EnvDTE.CodeProperty codeFunction, SciProperty property)
    {
        if(!m_properties.Contains(property))
        {
            return false;
        }
        return VbCodeText.HasModifier((EnvDTE.CodeElement) codeFunction, (string)m_properties[property], m_modifiers);
    }

    /// <summary>
    /// ReadOnly, WriteOnly and MustOverride change the property body as well as the header, so each
    /// has its own method; any other mapped property only gets its keyword added in canonical
    /// position.
    /// </summary>
    public void SetProperty(EnvDTE.CodeProperty codeFunction, SciProperty property)
    {
        if(!m_properties.Contains(property))
        {
            return;
        }

        switch (property)
        {
            case SciProperty.ReadOnly:
                MakeReadOnly(codeFunction);
                break;
            case SciProperty.WriteOnly:
                MakeWriteOnly(codeFunction);
                break;
            case SciProperty.MustOverride:
                MakeMustOverride(codeFunction);
                break;
            default:
                VbCodeText.AddModifier((EnvDTE.CodeElement) codeFunction, (string)m_properties[property], m_modifiers);
                break;
        }
    }


    /// <summary>
    /// Adds the ReadOnly keyword and deletes the Set accessor. The setter's range is captured
    /// before the keyword is inserted and deleted afterwards; if the setter or its points cannot be
    /// read, the exception is swallowed and only the keyword is added.
    /// </summary>
    public void MakeReadOnly(EnvDTE.CodeProperty a)
    {
        TextRangeEditor eventSkipper = null;
        try
        {
            eventSkipper = new TextRangeEditor(a.Setter.StartPoint, a.Setter.EndPoint);
        }
        catch{}
        VbCodeText.AddModifier((EnvDTE.CodeElement) a, (string)m_properties[SciProperty.ReadOnly], m_modifiers);

        if(eventSkipper != null)
            eventSkipper.DeleteRange();
    }

    /// <summary>
    /// Same steps as MakeReadOnly for the other accessor: adds WriteOnly and deletes the Get
    /// accessor, or only adds the keyword when the getter's range cannot be read.
    /// </summary>
    public void MakeWriteOnly(EnvDTE.CodeProperty a)
    {
        TextRangeEditor eventSkipper = null;
        try
        {
            eventSkipper = new TextRangeEditor(a.Getter.StartPoint, a.Getter.EndPoint);
        }
        catch{}
        VbCodeText.AddModifier((EnvDTE.CodeElement) a, (string)m_properties[SciProperty.WriteOnly], m_modifiers);

        if(eventSkipper != null)
            eventSkipper.DeleteRange();
    }

    /// <summary>
    /// Turns the property into a declaration without a body: adds MustOverride to the header and
    /// deletes everything from the end of the first line to the property's end point, which removes
    /// the accessors and End Property. A property written on one line has no newline, so only the
    /// keyword is added.
    /// </summary>
    public void MakeMustOverride(EnvDTE.CodeProperty a)
    {
        EditSuppression.BeginEdit(a.ProjectItem);
        try
        {
            EnvDTE.EditPoint editPoint = a.StartPoint.CreateEditPoint();
            EnvDTE.TextPoint a1 = a.EndPoint;
            string s = editPoint.GetText(a1);
            string s2 = VbCodeText.StripComments( SourceCodeHelper.NormalizeNewlines(s));
            // The first newline marks the end of the header line. The edit point is moved there
            // before the keyword is inserted, and the deletion runs from it to the end point
            // captured at the start.
            int i1 = s2.IndexOf('\n');
            if(i1 >= 0)
                editPoint.CharRight(i1);
            VbCodeText.AddModifier((EnvDTE.CodeElement) a, (string)m_properties[SciProperty.MustOverride], m_modifiers);
            if(i1 >= 0)
                editPoint.ReplaceText(a1, String.Empty, 0);
        }
        finally
        {
            EditSuppression.Resume();
        }
	}
	
	/// <summary>
	/// Removes a mapped keyword and, where the body must change, inserts accessor text at the start
	/// of the property's second line. Clearing ReadOnly adds an empty Set block and clearing
	/// WriteOnly adds a Get block that returns Nothing, unless the property is MustOverride or
	/// belongs to an interface. Clearing MustOverride rebuilds a body: Set unless ReadOnly, Get
	/// unless WriteOnly, then End Property.
	/// </summary>
	public void ClearProperty(EnvDTE.CodeProperty codeFunction, SciProperty property, bool isParentInterface)
	{
        if(!m_properties.Contains(property))
        {
            return;
        }

        // The three flags are read before the keyword is removed, because afterwards HasProperty
        // would no longer find the cleared keyword.
        bool hasReaad  = HasProperty(codeFunction, SciProperty.ReadOnly);
        bool hasWrite = HasProperty(codeFunction, SciProperty.WriteOnly);
        bool hasMustOverride = HasProperty(codeFunction, SciProperty.MustOverride);
        // An interface parent is handled as if MustOverride were set, so clearing ReadOnly or
        // WriteOnly there inserts no Set or Get block.
        if(isParentInterface)
            hasMustOverride = true;

        EnvDTE.EditPoint editPoint = codeFunction.StartPoint.CreateEditPoint();
        EnvDTE.TextPoint codeEndPoint = codeFunction.EndPoint;
        string code = VbCodeText.StripComments( SourceCodeHelper.NormalizeNewlines(editPoint.GetText(codeEndPoint)));
        // The insertion point is the character after the first newline, which is the start of the
        // second line; for a one-line declaration it is one character past the element's end
        // point.
        int index = code.IndexOf('\n');
        if(index < 0)
            editPoint = codeEndPoint.CreateEditPoint();
        else
            editPoint.CharRight(index);
        editPoint.CharRight(1);

        EnvDTE.ProjectItem projectItem = codeFunction.ProjectItem;
        VbCodeText.RemoveModifier( (EnvDTE.CodeElement) codeFunction, (string)m_properties[property], m_modifiers);
        EditSuppression.BeginEdit(projectItem);
        try
        {
            if(!hasMustOverride)
            {
                if(property == SciProperty.ReadOnly)
                    editPoint.Insert("Set\r\nEnd Set\r\n");
                if(property == SciProperty.WriteOnly)
                    editPoint.Insert("Get\r\nreturn nothing\nEnd Get\r\n");
            }
            // A MustOverride property has no body lines, so the Set and Get blocks and End
            // Property are inserted one after another on the line after its header.
            if(property == SciProperty.MustOverride)
            {
                if(!hasReaad)
                    editPoint.Insert("Set\r\nEnd Set\r\n");
                if(!hasWrite)
                    editPoint.Insert("Get\r\nreturn nothing\r\nEnd Get\r\n");
                editPoint.Insert("End Property\r\n");
            }
        }
        finally
        {
            EditSuppression.Resume();
        }
	}
	

	/// <summary>
	/// Removes one mapped keyword from a declaration string without touching the editor. The
	/// keyword is dropped from the skip list so that SkipModifiers stops on it, and the cut covers
	/// only the keyword, so the space after it stays. Example: "public overridable property x" with
	/// Virtual gives start 7 and end 18, leaving "public  property x".
	/// </summary>
	internal static string StripModifier(string item, SciProperty property)
	{
        int num1;
        int num2;
		ArrayList newValid = new ArrayList(m_modifiers);
		string erasedProp = (string)m_properties[property];
		newValid.Remove(erasedProp);
		if(VbCodeText.FindModifierSpan(item, erasedProp, newValid, out num1, out num2))
			return item.Substring(0, num1) + item.Substring(num2);
		return item;
	}


    /// <summary>
    /// Passes the code model's current access to SetAccess, which needs it to know which keyword to
    /// remove before adding the new one.
    /// </summary>
    public void SetAccessModifier(EnvDTE.CodeProperty codeFunction, SciProperty access)
    {
        VbCodeText.SetAccess((EnvDTE.CodeElement) codeFunction, codeFunction.Access, access, m_modifiers);
    }

    /// <summary>
    /// Renames the property in place: finds the identifier after the modifiers and the Property
    /// keyword, then replaces exactly that span with name.
    /// </summary>
    public void SetName(EnvDTE.CodeProperty codeFunction, string name)
    {
        EditSuppression.BeginEdit(codeFunction.ProjectItem);
        try
        {
            EnvDTE.TextPoint tp1 = codeFunction.GetStartPoint(vsCMPart.vsCMPartWhole
                                                              );
            EnvDTE.TextPoint tp2 = codeFunction.GetEndPoint(vsCMPart.vsCMPartWhole
                                                            );
            string s = tp1.CreateEditPoint().GetText(tp2);
            string s2 = SourceCodeHelper.NormalizeNewlines(s);
            int itemStart;
            int itemEnd;
			FindNameSpan(s2, out itemStart, out itemEnd);
            EnvDTE.EditPoint e1 = tp1.CreateEditPoint();
            e1.CharRight(itemStart);
            e1.ReplaceText(itemEnd - itemStart, name, 0);
        }
        finally
        {
            EditSuppression.Resume();
        }
    }
    #endregion

    /// <summary>
    /// Returns the start and end offsets of the property name in source. Property is added to the
    /// skip list so that the scan starts on the name, and the name runs up to the first character
    /// that is not a letter, digit, underscore or square bracket, which keeps escaped names such as
    /// [Next] whole. If no such character follows, itemEnd stays equal to itemStart.
    /// </summary>
    internal static void FindNameSpan(string source, out int itemStart, out int itemEnd)
    {
		source = VbCodeText.StripComments(source);
		ArrayList invalid2 = new ArrayList(m_modifiers);
		invalid2.Add("property");
		itemStart = VbCodeText.SkipModifiers(source, invalid2);
		itemEnd = itemStart;
		for(int index = itemStart; index < source.Length; ++index)
		{
			if(!Char.IsLetterOrDigit(source, index) && (source[index]  != '[') && (source[index]  != ']') && (source[index]  != '_'))
			{
				itemEnd = index;
				break;
			}
		}
    }



    /// <summary>
    /// Reads and edits the parenthesised parameter list of a VB property, reading the header and
    /// skipping modifiers the same way as the outer class; its static FindElementAt finds the
    /// element that holds a text point.
    /// </summary>
    internal class ParameterListEditor : IPropertyParameterEditor
    {
        /// <summary>
        /// A VB property with parameters is named as any property: after its modifiers and the
        /// Property keyword.
        /// </summary>
        public void SetName(EnvDTE.CodeProperty codeProperty, string name)
        {
            new PropertyModifierEditor2().SetName(codeProperty, name);
        }

        #region IImplSciConstructor Members

        /// <summary>
        /// Returns the text between the parentheses that follow the modifiers, or null when the
        /// header has no '(' or the matching ')' is not found (a negative result). Example: for
        /// "Public Property Item(ByVal i As Integer) As String" it returns "ByVal i As Integer".
        /// </summary>
        public string SciParameterListGetText(EnvDTE.CodeProperty codeProperty)
        {

            EnvDTE.TextPoint start = codeProperty.GetStartPoint(vsCMPart.vsCMPartHeader);
            EnvDTE.TextPoint end = codeProperty.GetStartPoint(vsCMPart.vsCMPartBody);
            string s3 = start.CreateEditPoint().GetText(end);
            string s2 = VbCodeText.StripComments( SourceCodeHelper.NormalizeNewlines(s3));
            int num1 = VbCodeText.SkipModifiers(s2, m_modifiers);
            int parenth1 = s2.IndexOf('(', num1);
            if(parenth1 < 0)
                return null;
            int parenth2 = SourceCodeHelper.FindMatchingBracket(s2, parenth1, '(', ')');
            if(parenth2 < 0)
                return null;
            // parenth1 is moved past '(' so that only the inner text is read; the offsets come
            // from the cleaned text and are counted from start.
            parenth1 += 1;
            EnvDTE.EditPoint e1 = start.CreateEditPoint();
            e1.CharRight(parenth1);
            return e1.GetText(parenth2 - parenth1);
        }


        /// <summary>
        /// Replaces the inner text of the parameter list with value and returns the header start
        /// point; when there is no '(' nothing changes and the same point is returned.
        /// </summary>
        public EnvDTE.TextPoint SciParameterListSetText(EnvDTE.CodeProperty codeProperty, string value)
        {
            EditSuppression.BeginEdit(codeProperty.ProjectItem);
            try
            {
                EnvDTE.TextPoint start = codeProperty.GetStartPoint(vsCMPart.vsCMPartHeader);
                EnvDTE.TextPoint end = codeProperty.GetStartPoint(vsCMPart.vsCMPartBody);
                string s3 = start.CreateEditPoint().GetText(end);
                string s2 = VbCodeText.StripComments( SourceCodeHelper.NormalizeNewlines(s3));
                int num1 = VbCodeText.SkipModifiers(s2, m_modifiers);
                int parenth1 = s2.IndexOf('(', num1);
                if(parenth1 < 0)
                    return start;
                int parenth2 = SourceCodeHelper.FindMatchingBracket(s2, parenth1, '(', ')');
                parenth1 += 1;
                EnvDTE.EditPoint e1 = start.CreateEditPoint();
                e1.CharRight(parenth1);
                e1.ReplaceText(parenth2 - parenth1, value, 0);
                return start;
            }
            finally
            {
                EditSuppression.Resume();
            }
        }


        /// <summary>
        /// Appends a ByVal parameter of type Integer just before the closing ')', with a leading
        /// comma when the list already has non-blank content, so "()" or "( )" gets none. It then
        /// returns the last parameter the code model reports for the property, which is the one
        /// just added at the end.
        /// </summary>
        public EnvDTE.CodeParameter AddParameter(EnvDTE.CodeProperty codeProperty, string  name, object position)
        {
            EditSuppression.BeginEdit(codeProperty.ProjectItem);
            try
            {
                EnvDTE.FileCodeModel fileModel = codeProperty.ProjectItem.FileCodeModel;
                EnvDTE.TextPoint start = codeProperty.GetStartPoint(vsCMPart.vsCMPartHeader);
                EnvDTE.TextPoint end = codeProperty.GetStartPoint(vsCMPart.vsCMPartBody);
                string s3 = start.CreateEditPoint().GetText(end);
                string s2 = VbCodeText.StripComments( SourceCodeHelper.NormalizeNewlines(s3));
                // The first '(' opens the parameter list and its matching ')' closes it, so a
                // return type with parentheses does not shift the insertion point.
                int parenth1 = s2.ToLower().IndexOf("(") + "(".Length;
                int parenth3 = SourceCodeHelper.FindMatchingBracket(s2, parenth1 - 1, '(', ')');
                EnvDTE.EditPoint e1 = start.CreateEditPoint();
                e1.CharRight(parenth3);
                if(s2.Substring(parenth1, parenth3 - parenth1).Trim().Equals(String.Empty))
                {
                    e1.Insert("ByVal " + name + " As Integer");
                }
                else
                {
                    e1.Insert(", ByVal " + name + " As Integer");
                }
                // The property is looked up again at its header start after the edit, so that its
                // parameter collection includes the inserted text.
                codeProperty = (EnvDTE.CodeProperty)fileModel.CodeElementFromPoint(start, vsCMElement.vsCMElementProperty);
                EnvDTE.CodeParameter parameter1 = null;
                System.Collections.IEnumerable enumerable = null;
                // Parameters are read from the getter; if that throws, they are read from the
                // setter instead.
                try
                {
                    enumerable = codeProperty.Getter.Parameters;
                }
                catch
                {
                    try
                    {
                        enumerable = codeProperty.Setter.Parameters;
                    }
                    catch{}
                }
                foreach(EnvDTE.CodeParameter parameter1_1 in enumerable)
                {
                    parameter1 = parameter1_1;
                }
                return parameter1;
            }
            finally
            {
                EditSuppression.Resume();
            }
        }


        #endregion

        #region Static

        /// <summary>
        /// Walks nested code elements down to the innermost one that holds position. A variable or
        /// property that holds it is returned at once. A namespace or type that holds it becomes
        /// the new collection to search, and types are also kept as the fallback result. Functions,
        /// parameters, attributes, delegates and other kinds are skipped. When a pass finds nothing
        /// to descend into, the last type kept is returned, or an exception is thrown if there is
        /// none.
        /// </summary>
        internal static EnvDTE.CodeElement FindElementAt(CodeElements elements, TextPoint position)
        {
            EnvDTE.CodeElement codeType = null;
            bool descended = true;
            while(descended)
            {
                descended = false;
                // The break after the switch leaves this foreach, so the while loop starts again
                // on the new elements; a continue inside the switch moves on to the next sibling.
                foreach(EnvDTE.CodeElement element1 in elements)
                {
                    if(DocCommentEditor2.ContainsPoint(position, element1) == false)
                        continue;
                    switch(element1.Kind)
                    {
                        case EnvDTE.vsCMElement.vsCMElementFunction:
                        case EnvDTE.vsCMElement.vsCMElementParameter:
                        case EnvDTE.vsCMElement.vsCMElementAttribute:
                        case EnvDTE.vsCMElement.vsCMElementDelegate:
                            continue;
                        case EnvDTE.vsCMElement.vsCMElementVariable:
                        case EnvDTE.vsCMElement.vsCMElementProperty:
                            return element1;
                        case EnvDTE.vsCMElement.vsCMElementNamespace:
                            elements = ((EnvDTE.CodeNamespace)element1).Members;
                            descended = true;
                            break;
                        case EnvDTE.vsCMElement.vsCMElementClass:
                        case EnvDTE.vsCMElement.vsCMElementInterface:
                        case EnvDTE.vsCMElement.vsCMElementEnum:
                        case EnvDTE.vsCMElement.vsCMElementStruct:
                        case EnvDTE.vsCMElement.vsCMElementModule:
                            elements = ((EnvDTE.CodeType)element1).Members;
                            codeType = element1;
                            descended = true;
                            break;
                        default:
                            continue;
                    }
                    break;
                }
            }
            if(codeType != null)
                return codeType;
            throw new Exception("this exception should never occure");
        }


        #endregion
    }
}

/// <summary>
/// Static text helpers for VB declarations: comment stripping, finding, adding and removing
/// modifiers, changing access and parsing Inherits and Implements clauses, plus small classes that
/// hold the positions the parse finds.
/// </summary>
internal class VbCodeText
{
    #region Static

    /// <summary>
    /// Returns text with comment content replaced by spaces, so code can be searched without
    /// matching words inside comments. It runs a state machine over the characters: an apostrophe
    /// starts a comment anywhere in code, while REM counts only after whitespace and only when
    /// whitespace follows it. A comment ends at the next CR or LF, which is kept. Letters that may
    /// start REM, and an underscore after whitespace, are held back until the next character
    /// decides what they are.
    /// </summary>
    internal static string StripComments(string text)
    {
        int state = 1;
        // 1 - code
        // 2 - comments
        // 3 - R
        // 4 - RE
        // 5 - REM

        // 6 - begins with white space
        // 7 - begins with '_' (line breaker)
        int textLength = text.Length;
        System.Text.StringBuilder buffer = new System.Text.StringBuilder(textLength);
        for(int i = 0; i < textLength; i++)
        {
            char c = text[i];
            switch(state)
            {
                // In code only an apostrophe opens a comment; a whitespace character moves to the
                // state where REM or a continuation underscore may begin.
                case 1: 
                    switch(c)
                    {
                        case '\'' : 
                            state = 2;
                            buffer.Append(' ');
                            break;
                        default: 
                            if(Char.IsWhiteSpace(c))
                                state = 6;
                            buffer.Append(c);
                            break;
                    }
                    break;
                // Inside a comment every character becomes a space until a line break, which is
                // copied and leads to the after-whitespace state, since a new line begins like
                // whitespace.
                case 2: 
                    switch(c)
                    {
                        case '\n' :
                            buffer.Append('\n');
                            state = 6;
                            break;
                        case '\r' :
                            buffer.Append('\r');
                            state = 6;
                            break;
                        default: 
                            buffer.Append(' ');
                            break;
                    }
                    break;
                // R, RE and REM are not written yet. If the next letter does not continue REM, the
                // held letters are copied back from text with their original case, followed by the
                // current character.
                case 3: 
                    switch(c)
                    {
                        case 'e' :
                
                        case 'E' :
                            state = 4;
                            break;
                        default: 
                            buffer.Append(text[i - 1]).Append(c);
                            state = 1;
                            break;
                    }
                    break;
                case 4: 
                    switch(c)
                    {
                        case 'm' :
                
                        case 'M' :
                            state = 5;
                            break;
                        default: 
                            buffer.Append(text[i - 2]).Append(text[i - 1]).Append(c);
                            state = 1;
                            break;
                    }
                    break;
                // REM followed by whitespace is a comment, so those four characters become four
                // spaces; REM followed by anything else, as in Remove, is ordinary code and is
                // copied.
                case 5: 
                    if(Char.IsWhiteSpace(c))
                    {
                        state = 2;
                        buffer.Append("    ");
                        break;
                    }
                    buffer.Append(text[i - 3]).Append(text[i - 2]).Append(text[i - 1]).Append(c);
                    state = 1;
                    break;
                // After whitespace, r or R may begin REM and an underscore may be a line
                // continuation; neither is written until the next character is seen.
                case 6: 
                    switch(c)
                    {
                        case '\'' : 
                            state = 2;
                            buffer.Append(' ');
                            break;
                        case 'r' :
                
                        case 'R' :
                            state = 3;
                            break;
                        case '_' :
                            state = 7;
                            break;
                        default: 
                            if(Char.IsWhiteSpace(c) == false)
                                state = 1;
                            buffer.Append(c);
                            break;
                    }
                    break;
                // A CR or LF right after the underscore is replaced, together with the underscore,
                // by two spaces; when the break is that single character the two lines are joined.
                case 7: 
                    if(c == '\r')
                    {
                        buffer.Append("  ");
                        state = 6;
                    }
                    else if(c == '\n')
                    {
                        buffer.Append("  ");
                        state = 6;
                    }
                    else if(Char.IsWhiteSpace(c))
                    {
                        buffer.Append(c);
                        state = 6;
                    }
                    else
                    {
                        buffer.Append(c);
                        state = 1;
                    }
                    break;
                default: 
                    throw new System.Exception();
            }
        }
        string result = buffer.ToString();
        return result;
    }

    /// <summary>
    /// Checks whether item appears among the modifiers at the start of the element's text. item is
    /// taken out of the skip list, so SkipModifiers steps over every other modifier and stops on
    /// it; the rest must then begin with item, in any case, followed by whitespace. Example: for
    /// "Public ReadOnly Property X" and readonly, Public is skipped and the rest begins with
    /// "ReadOnly ", so the result is true.
    /// </summary>
    internal static bool HasModifier(EnvDTE.CodeElement method, string item, ArrayList valid)
    {
        EnvDTE.TextPoint start = method.StartPoint;
        EnvDTE.TextPoint end = method.EndPoint;
        string text = start.CreateEditPoint().GetText(end);
        string result = StripComments( SourceCodeHelper.NormalizeNewlines(text));


        ArrayList validWithoutProperty = new ArrayList(valid);
        validWithoutProperty.Remove(item);

        int num1 = SkipModifiers(result, validWithoutProperty);
		string str = result.Substring(num1).Trim();
		if(str.ToLower().StartsWith(item.ToLower()))
		{
			char num3 = str[item.Length];
			if(Char.IsWhiteSpace(num3))
				return true;
		}
		return false;
    }
    
    /// <summary>
    /// Works on a lowercased copy of line with comments stripped: start is where SkipModifiers
    /// stops, end is start plus the length of item, and the result is true only if item followed by
    /// a space sits at start.
    /// </summary>
    internal static bool FindModifierSpan(string line, string item, ArrayList valid, out int start, out int end)
    {
        line = StripComments(line).ToLower();
        start = SkipModifiers(line, valid);
        end = start + item.Length;
        return line.Substring(start).StartsWith(item + " ");
    }

    /// <summary>
    /// Deletes item and the one character after it, searching on the declaration's first line from
    /// the first word after any attributes. A variable that has neither Dim nor Const gets Dim in
    /// place of the keyword, so the field keeps a declaring keyword; for example "Public x As
    /// Integer" becomes "Dim x As Integer".
    /// </summary>
    internal static void RemoveModifier(EnvDTE.CodeElement method, string item, ArrayList valid)
    {
        EditSuppression.BeginEdit(method.ProjectItem);
        try
        {
            EnvDTE.TextPoint start = method.StartPoint;
            EnvDTE.TextPoint end = method.EndPoint;
            string text = start.CreateEditPoint().GetText(end);
            string result = StripComments(SourceCodeHelper.NormalizeNewlines(text)).ToLower();
            int num1 = SkipModifiers(result, new ArrayList());
			// The search is limited to the first line, so a matching word later in the
			// declaration's body is not removed.
			int num2 = result.IndexOf('\n');
			if(num2 < 0)
				num2 = result.Length;
            int num3 = result.IndexOf(item, num1, num2 - num1);
            EnvDTE.EditPoint e1 = start.CreateEditPoint();
            e1.CharRight(num3);
            if( ((method.Kind == EnvDTE.vsCMElement.vsCMElementVariable)       && (HasModifier(method, "dim", valid)==false) &&(HasModifier(method, "const", valid)==false) ) )
                e1.ReplaceText(item.Length, "Dim", 0);
            else
                e1.ReplaceText(item.Length+1, "", 0);
        }
        finally
        {
            EditSuppression.Resume();
        }
    }

    /// <summary>
    /// Inserts item and a space so that modifiers keep the order of valid. The insertion point is
    /// where SkipModifiers stops when it is given only the keywords that come before item in valid.
    /// Example: adding shared to "Public Overridable Property P" skips Public, which comes before
    /// shared, and stops at Overridable, giving "Public shared Overridable Property P". An item
    /// missing from valid goes before the first word after any attributes. The keyword is inserted
    /// as given.
    /// </summary>
    internal static void AddModifier(EnvDTE.CodeElement method, string item, ArrayList valid)
    {
        EditSuppression.BeginEdit(method.ProjectItem);
        try
        {
            EnvDTE.TextPoint start = method.StartPoint;
            EnvDTE.TextPoint end = method.EndPoint;
            string text = start.CreateEditPoint().GetText(end);
            string result = StripComments(SourceCodeHelper.NormalizeNewlines(text)).ToLower();

            int count1 = SkipModifiers(result, valid);
			int num2 = count1;
			ArrayList newValid = new ArrayList();
			for(int index = 0; index < valid.IndexOf(item); ++index)
				newValid.Add(valid[index]);
			int num3 = SkipModifiers(result, newValid);
			if(num3 >= 0)
				num2 = num3;
            EnvDTE.EditPoint e1 = start.CreateEditPoint();
            e1.CharRight(num2);
            e1.Insert(item + " ");
        }
        finally
        {
            EditSuppression.Resume();
        }
    }

    
    /// <summary>
    /// Returns the offset of the first word that is not in invalid, after skipping any leading
    /// &lt;...&gt; attribute blocks; invalid holds the words to step over. Each separator character
    /// and each skipped word adds its length plus one, so the result falls on the start of a word.
    /// Example: "Public ReadOnly Property X" with public and readonly in the list returns 16, the
    /// start of Property.
    /// </summary>
    internal static int SkipModifiers(string text, ArrayList invalid)
    {
        int index = 0;
        int indexStart = index;
        int index2 = index;
        int diam = 0;
        // Angle brackets are counted so that nested brackets stay inside one block. The scan stops
        // at the first other non-whitespace character outside brackets, and indexStart becomes the
        // position just after the last closed block, or 0 if there was none.
        while (index < text.Length)
        {
            bool found = false;
            switch (text[index])
            {
                case '>':
                    diam--;
                    if(diam == 0)
                        index2 = index + 1;
                    break;
                case '<':
                    diam++;
                    break;
                default:
                    if( (!Char.IsWhiteSpace( text[index])) && (diam == 0))
                    {
                        indexStart = index2;
                        found = true;
                    }
                    break;
            }
            if(found)
                break;
            index++;
        }
        string[] ss2 = text.Substring(indexStart).Split(new char[] { ' ', '\n', '\r', '\t' });
        int num4 = indexStart;
        foreach(string str in ss2)
        {
            if(!ContainsIgnoreCase(invalid, str) && !str.Equals(""))
                break;
            num4 += str.Length + 1;
        }
        return num4;
    }

    /// <summary>
    /// Case-insensitive membership test, so the lowercase keyword lists match source written as
    /// Public or PUBLIC.
    /// </summary>
    private static bool ContainsIgnoreCase(ArrayList validity, string line)
    {
        foreach(string str in validity)
        {
            if(str.ToLower().Equals(line.ToLower()))
                return true;
        }
        return false;
    }


    /// <summary>
    /// Removes the keyword for the current access if it is written in the declaration, then adds
    /// the keyword for the requested access through AddModifier, which puts it in order.
    /// ProjectOrProtected removes both friend and protected, and Protected_Internal adds protected
    /// and then friend, giving "protected friend". ImplisitVisibility adds nothing. An unsupported
    /// current access throws before any text changes; an unsupported target throws after the old
    /// keyword is gone.
    /// </summary>
    internal static void SetAccess(EnvDTE.CodeElement method, vsCMAccess currentItem, SciProperty item, ArrayList valid)
    {
        switch (currentItem)
        {
            case EnvDTE.vsCMAccess.vsCMAccessPublic:
                if (HasModifier(method, "public", valid))
                    RemoveModifier(method, "public", valid);
                break;
            case EnvDTE.vsCMAccess.vsCMAccessProtected:
                if (HasModifier(method, "protected", valid))
                    RemoveModifier(method, "protected", valid);

                break;
            case EnvDTE.vsCMAccess.vsCMAccessProject:
                if (HasModifier(method, "friend", valid))
                    RemoveModifier(method, "friend", valid);
                break;
            case EnvDTE.vsCMAccess.vsCMAccessProjectOrProtected:
                if (HasModifier(method, "friend", valid))
                    RemoveModifier(method, "friend", valid);
                if (HasModifier(method, "protected", valid))
                    RemoveModifier(method, "protected", valid);
                break;
            case EnvDTE.vsCMAccess.vsCMAccessPrivate:
                if (HasModifier(method, "private", valid))
                    RemoveModifier(method, "private", valid);
                break;
            default:
                throw new NotSupportedException(currentItem + " is not access modifier");
        }

        switch (item)
        {
            case SciProperty.Public:
                AddModifier(method, "public", valid);
                break;
            case SciProperty.Protected:
                AddModifier(method, "protected", valid);
                break;
            case SciProperty.Friend:
                AddModifier(method, "friend", valid);
                break;
            case SciProperty.Protected_Internal:
                AddModifier(method, "protected", valid);
                AddModifier(method, "friend", valid);
                break;
            case SciProperty.Private:
                AddModifier(method, "private", valid);
                break;
            default:
                throw new NotSupportedException(item + " is not access modifier");
            case SciProperty.ImplisitVisibility:
                break;
        }
    }


    /// <summary>
    /// Finds the Inherits and Implements lines after a type's first line and returns their
    /// positions as offsets into the lowercased text. If the first line has a colon, a
    /// ClausePosition for it comes first and parsing goes on with the rest of that line; otherwise
    /// parsing starts on the second line. Blank lines are skipped, and parsing stops at the first
    /// non-blank line that is not an Inherits or Implements clause, leaving one InheritsClause per
    /// clause line.
    /// </summary>
    internal static ArrayList ParseInheritsClauses(string text)
    {
        text = text.ToLower();
        ArrayList result = new ArrayList();
        // accumulatedOffset is the offset in text where the current line starts; each line adds
        // its length plus one for the '\n' that Split removed.
        int accumulatedOffset = 0;
        System.Collections.IEnumerator en = text.Split(new char[] { '\n' }).GetEnumerator();
        en.Reset();
        if(!en.MoveNext())
            return result;
        string line = (string) en.Current;
        int begin1 = line.IndexOf(':');
        if(begin1 >= 0)
        {
            result.Add(new ClausePosition( begin1));
            accumulatedOffset += begin1 + 1;
            line = line.Substring(begin1 + 1);
        }
        else
        {
            if(!en.MoveNext())
                return result;
            accumulatedOffset  += line.Length+1;
            line = (string) en.Current;
        }

        while(true)
        {
            if(line.Trim().Length == 0)
            {
                accumulatedOffset += line.Length + 1;
                if(!en.MoveNext())
                    break;
                line = (string) en.Current;
                continue;
            }
            // The keyword must be followed by whitespace, so a word that only begins with inherits
            // does not match; the text is already lowercase, so the pattern is too.
            System.Text.RegularExpressions.Group g = new System.Text.RegularExpressions.Regex(@"^\s*(inherits|implements)\s.*").Match(line).Groups[1];
            if(!g.Success)
                break;
            System.Text.RegularExpressions.Capture c = g;

            InheritsClause md;
            if(c.Value.Equals("inherits"))
                md = new InheritsClause( c.Index + accumulatedOffset, InheritsClause.InheritanceKind.declaration);
            else
                md = new InheritsClause( c.Index + accumulatedOffset, InheritsClause.InheritanceKind.implements);

            // A clause ends just past its line's newline.
            md.SetEnd( accumulatedOffset + line.Length+1);

            // Item spans start one character after the keyword, skipping the separator, and are
            // split on commas; each piece keeps its surrounding spaces. Example: for "  inherits
            // a, b" at offset 0 the keyword is at 2, so a spans 11 to 12 and " b" spans 13 to 15.
            int b = c.Index + accumulatedOffset + c.Length;
            int pposition = b + 1;
            foreach(string s5 in line.Substring(c.Index + 1 + c.Length).Split(new char[]{','}))
            {
                if(s5.Length != 0)
                    md.AddItem( new TextSpan( pposition, pposition + s5.Length));
                pposition += s5.Length + 1;
            }
            result.Add(md);
            accumulatedOffset  += line.Length+1;
            if(!en.MoveNext())
                break;
            line = (string) en.Current;
        }
        return result;
    }

    /// <summary>
    /// One Inherits or Implements line: start is the keyword's offset, end is just past the line
    /// and stays 0 until SetEnd is called, and the items list holds a TextSpan for each
    /// comma-separated entry.
    /// </summary>
    internal class InheritsClause
    {
        internal enum InheritanceKind
        {
            declaration,
            implements
        }
        private int m_start;
        private int m_end;
        private InheritanceKind m_type;
        private ArrayList m_items;

        internal InheritsClause(int positionStart, InheritanceKind kind)
        {
            m_items = new ArrayList();
            m_start = positionStart;
            m_type = kind;
        }

        internal InheritanceKind GetKind()
        {
            return m_type;
        }

        internal int GetStart()
        {
            return m_start;
        }

        internal int GetEnd()
        {
            return m_end;
        }

        internal void SetEnd(int b)
        {
            m_end = b;
        }

        internal void AddItem(TextSpan a)
        {
            m_items.Add(a);
        }

        internal ArrayList GetItems()
        {
            return m_items;
        }
    }
    
    /// <summary>
    /// A range of offsets into the parsed text; ParseInheritsClauses sets end to start plus the
    /// length of the piece, so end is exclusive.
    /// </summary>
    internal class TextSpan
    {
        private int m_start;
        private int m_end;
        internal int GetStart()
        {
            return m_start;
        }
        
        internal int GetEnd()
        {
            return m_end;
        }
        
        internal TextSpan(int positionStart, int  positionEnd)
        {
            m_start = positionStart;
            m_end = positionEnd;
        }

    }
    /// <summary>
    /// Offset of the colon that ParseInheritsClauses found on a declaration's first line.
    /// </summary>
    internal class ClausePosition
    {
        private int m_position;

        internal int GetPosition()
        {
            return m_position;
        }

        internal ClausePosition(int position)
        {
            m_position = position;
        }
    }

    #endregion

}
