/*
 * Edits the C# source of a class, struct, interface, enum or delegate through the Visual Studio
 * code model. Nested types, properties, fields and functions are added with the EnvDTE Add*
 * methods. Renaming, base-list changes and members built from ready text (constructors, indexers,
 * events, interfaces) work on the text instead: they read the type's text, find offsets in a
 * newline-normalized, comment-stripped copy and apply those offsets as character moves from the
 * type's start point. Where a method here edits text itself, it calls EditSuppression.BeginEdit on
 * the project item first and EditSuppression.Resume in a finally block, so Resume runs even if the
 * edit throws. The static keyword tables drive the modifier parsing and map SciProperty values to
 * keywords.
 */
#region

using System;

using System.Collections;
using System.Text;

using EnvDTE;

using Elrevia.SCI;

#endregion

internal class ClassCodeEditor : ICodeModelEditor {
    /// <summary>
    /// Modifier words that may come before the type keyword; they are used to skip a declaration's
    /// leading modifiers and are passed as the modifier set to the SourceCodeHelper calls.
    /// </summary>
    static ArrayList _modifierKeywords;
    static ArrayList _typeKeywords;
    /// <summary>
    /// Maps each SciProperty to its C# keyword; a Hashtable lookup of a property not added here
    /// yields null.
    /// </summary>
    static Hashtable _propertyKeywords;

    static ClassCodeEditor() {
        _modifierKeywords = new ArrayList(new string[] {"new", "public", "protected", "internal", "private", "abstract", "sealed"});

        _typeKeywords = new ArrayList(new string[] {"class", "interface", "struct", "enum"});
        _propertyKeywords = new Hashtable();
        _propertyKeywords.Add(SciProperty.Private, "private");
        _propertyKeywords.Add(SciProperty.Public, "public");
        _propertyKeywords.Add(SciProperty.Protected, "protected");
        _propertyKeywords.Add(SciProperty.Internal, "internal");
        _propertyKeywords.Add(SciProperty.New, "new");
        _propertyKeywords.Add(SciProperty.Sealed, "sealed");
        _propertyKeywords.Add(SciProperty.Abstract, "abstract");
        _propertyKeywords.Add(SciProperty.Unsafe, "unsafe");
    }

    /// <summary>
    /// Builds a comma-separated list of int parameters named prefix plus a 1-based number; for
    /// example, 2 and "index" give "int index1, int index2", and 0 gives an empty string.
    /// </summary>
    string BuildIntParameterList(int paramsCount, string prefix) {
        var m = new StringBuilder();
        for (var i = 0; i < paramsCount; i++)
            m.Append(i > 0 ? ", " : "").Append("int ").Append(prefix + (i + 1));
        return m.ToString();
    }


    /// <summary>
    /// Returns the smallest positive count of leading int parameters that no existing indexer uses,
    /// so a new indexer gets a distinct signature; counts 1 and 2 in use give 3, and only 2 in use
    /// gives 1.
    /// </summary>
    int FindFreeIndexerParameterCount(CodeElements members2) {
        var usedIndexes = new ArrayList();
        foreach (CodeElement ce in members2)
            if (ce.Kind == vsCMElement.vsCMElementProperty && ce.Name.Equals("this")) {
                CodeFunction prop = null;
                // The parameter list is read from the getter; if reading it throws, the setter is
                // tried, and if that also throws the indexer is skipped.
                try {
                    prop = ((CodeProperty) ce).Getter;
                }
                catch (Exception) {
                    try {
                        prop = ((CodeProperty) ce).Setter;
                    }
                    catch (Exception) {}
                }
                if (prop != null) {
                    int ind = SourceCodeHelper.CountLeadingIntParameters(prop);
                    // Zero counts are dropped, and each count is kept only once.
                    if (!usedIndexes.Contains(ind) && ind != 0)
                        usedIndexes.Add(ind);
                }
            }
        usedIndexes.Sort();
        // The list holds Count distinct positive values, so one of the Count + 1 candidates is
        // always free and the loop returns before the final line.
        for (int i = 1; i <= usedIndexes.Count + 1; i++)
            if (!usedIndexes.Contains(i))
                return i;
        return 1;
    }

    /// <summary>
    /// Renames the type in its declaration and renames every constructor and destructor to match; a
    /// delegate is renamed through the code model alone.
    /// </summary>
    public void SetName(CodeType codeClass, string newName) {
        EditSuppression.BeginEdit(codeClass.ProjectItem);
        try {
            if (codeClass.Kind == vsCMElement.vsCMElementDelegate) {
                codeClass.Name = newName;
                return;
            }
            // The name span of each constructor and destructor is collected before the type name
            // is edited, while the code model positions still describe the unchanged text.
            var params2 = new ArrayList();
            foreach (CodeElement ce in codeClass.Members)
                if (vsCMElement.vsCMElementFunction == ce.Kind) {
                    var f = (CodeFunction) ce;
                    vsCMFunction funcKind = f.FunctionKind;

                    if (funcKind == vsCMFunction.vsCMFunctionConstructor ||
                        funcKind == vsCMFunction.vsCMFunctionDestructor) {
                        TextPoint start2 = f.StartPoint;
                        EditPoint start = start2.CreateEditPoint();
                        TextPoint end2 = f.EndPoint;
                        EditPoint end = end2.CreateEditPoint();
                        var text = start.GetText(end);
                        text = SourceCodeHelper.NormalizeNewlines(text);
                        // The name is the last word before the first '('. j walks back over
                        // whitespace to the name's last character, and x walks back to the
                        // whitespace or '~' before it. For "  ~Foo ()", j stops at 5 and x at the
                        // '~' at 2; x++ gives 3, so the range is 3 to 6, "Foo". When x reaches 0
                        // on a name character, it is not advanced.
                        int index = text.IndexOf("(");
                        if (-1 != index) {
                            int j = index - 1;
                            for (; Char.IsWhiteSpace(text, j); j--) {}
                            ;
                            int x;
                            for (x = j; !Char.IsWhiteSpace(text, x) && text[x] != '~' && x > 0; x--) {}
                            ;
                            if (x > 0 || text[x] == '~')
                                x++;
                            // Both edit points count from the function's start point: the start
                            // moves by x and the end by j + 1, so the range covers exactly the
                            // name.
                            end = start.CreateEditPoint();
                            start.CharRight(x);
                            end.CharRight(j + 1);
                            start.GetText(end);
                            params2.Add(new TextRangeEditor(start, end));
                        }
                    }
                }
            TextPoint pppstart = codeClass.StartPoint;
            EditPoint csStart = pppstart.CreateEditPoint();

            TextPoint pppend = codeClass.EndPoint;
            EditPoint csEnd = pppend.CreateEditPoint();


            string text2 = csStart.GetText(csEnd);
            text2 = SourceCodeHelper.NormalizeNewlines(text2);
            // Finds the earliest position of any type keyword in the declaration text; if none is
            // present, the method returns without changing anything.
            int min = int.MaxValue;
            foreach (string s in _typeKeywords) {
                int t = text2.IndexOf(s);
                if (-1 != t && t < min)
                    min = t;
            }
            if (int.MaxValue == min) // if Class\Struct\Enum are not found
                return;

            //skip whitespaces
            int pos = min;
            // Steps over the keyword itself, then over the whitespace after it, leaving pos on the
            // first character of the name.
            for (; !Char.IsWhiteSpace(text2, pos); pos++)
                ;
            for (; Char.IsWhiteSpace(text2, pos); pos++)
                ;

            int iStart = pos;
            // The name ends at whitespace, at ':', at '{' or at '<', so generic or base-list text
            // that follows is not part of it.
            for (; !Char.IsWhiteSpace(text2, pos) && text2[pos] != ':' && text2[pos] != '{' && text2[pos] != '<'; pos++)
                ;

            var iEnd = pos - 1;

            // For "public class Foo<T> : Bar", min is 7 and iStart is 13; the scan stops at '<' at
            // 16, so the replaced range runs from 13 to 16 counted from the type's start.
            csStart.CharRight(iStart);
            // csEnd is rebuilt from the start point because the first csEnd was made at the type's
            // end point.
            csEnd = pppstart.CreateEditPoint();
            csEnd.CharRight(iEnd + 1);
            csStart.ReplaceText(csEnd, newName, 0);
            // The collected constructor and destructor names are replaced only after the type
            // name.
            foreach (TextRangeEditor p in params2)
                p.ReplaceRange(newName);
        }
        finally {
            EditSuppression.Resume();
        }
    }

    /// <summary>
    /// Inserts value into the type's base list. With position 0 it goes at the front, otherwise at
    /// the end; when there is no list, a new ": value" list is created.
    /// </summary>
    public void SciInheritanceListPasteInheritanse(CodeType codeClass, string value, int position) {
        EditSuppression.BeginEdit(codeClass.ProjectItem);
        try {
            TextPoint cp = codeClass.GetStartPoint(vsCMPart.vsCMPartWhole);
            TextPoint cp1 = codeClass.GetEndPoint(vsCMPart.vsCMPartWhole);
            string t = cp.CreateEditPoint().GetText(cp1);
            string nocomments = SourceCodeHelper.StripComments(SourceCodeHelper.NormalizeNewlines(t));


            // The offsets below come from comment-stripped text, which keeps every character at
            // its place, and are applied to the live buffer.
            int iAccessKeywordPos = SourceCodeHelper.SkipLeadingAttributes(nocomments, _modifierKeywords);
            // iKindKeywordPos is just past the type keyword, and iCurClassNameStartPos is the
            // body's opening brace, so the scan below covers the name and any base list.
            int iKindKeywordPos = SourceCodeHelper.SkipLeadingAttributes(nocomments.Substring(iAccessKeywordPos), _typeKeywords) +
                                  iAccessKeywordPos;
            int iCurClassNameStartPos = nocomments.IndexOf('{', iAccessKeywordPos);

            // Scans from the type keyword to the brace. Whitespace is skipped, other characters
            // such as the name pass through, and a ':' ends the scan with i on it. Reaching the
            // brace first means there is no base list, so ": value " goes right before the brace
            // and "class A {" becomes "class A : value {".
            int i = iKindKeywordPos;
            for (; i <= iCurClassNameStartPos; i++) {
                var c = nocomments[i];
                if (c == ' ' || c == '\n' || c == '\t')
                    continue;
                if (c == ':')
                    break;
                if (c == '{') {
                    var insertPosPoint = cp.CreateEditPoint();
                    insertPosPoint.CharRight(i);
                    insertPosPoint.Insert(": " + value + " ");
                    return;
                }
            }
            // After a break on the colon, colonPos is i itself.
            int colonPos = nocomments.IndexOf(':', i, iCurClassNameStartPos - i);
            if (colonPos < 0) {
                var insertPosPoint = cp.CreateEditPoint();
                insertPosPoint.CharRight(i);
                insertPosPoint.Insert(": " + value + " ");
            }
            else {
                EditPoint ic = cp.CreateEditPoint();
                // Position 0 puts the new type straight after the colon, so "class A : B {"
                // becomes "class A : value,  B {".
                if (position == 0) {
                    ic.CharRight(colonPos + 1);
                    ic.Insert(" " + value + ", ");
                }
                else {
                    int le;
                    for (le = iCurClassNameStartPos; le > i; le--)
                        if (!Char.IsWhiteSpace(nocomments, le))
                            break;
                    // The insertion lands just before the brace, so "class A : B {" becomes "class
                    // A : B ,value {".
                    ic.CharRight(le);
                    ic.Insert("," + value + " ");
                }
            }
        }
        finally {
            EditSuppression.Resume();
        }
    }

    /// <summary>
    /// Inserts value as a new member before the type's closing brace and reformats from there to
    /// the type's end. It returns the last element of Members, which is taken to be the new member
    /// because it was added last; a type with no members gives null.
    /// </summary>
    public CodeElement SciClassPasteSciMember(CodeType codeType, string value) {
        EditSuppression.BeginEdit(codeType.ProjectItem);
        try {
            TextPoint sp2 = codeType.GetStartPoint(vsCMPart.vsCMPartWhole);
            TextPoint ep2 = codeType.GetEndPoint(vsCMPart.vsCMPartWhole);
            FileCodeModel fcm = codeType.ProjectItem.FileCodeModel;
            string t = sp2.CreateEditPoint().GetText(ep2);
            string nocomments = SourceCodeHelper.StripComments(SourceCodeHelper.NormalizeNewlines(t));
            // The last '}' in the stripped text is taken as the type's closing brace.
            int iLastCommaPos = nocomments.LastIndexOf('}');
            EditPoint ep = sp2.CreateEditPoint();
            ep.CharRight(iLastCommaPos);
            // A leading newline puts the member on its own line; SmartFormat then re-indents from
            // one character back up to the type's end point.
            ep.Insert('\n' + value);
            ep.CharLeft();
            ep.SmartFormat(ep2);

            CodeElement je = null;
            foreach (CodeElement ce in codeType.Members)
                je = ce;

            return je;
        }
        finally {
            EditSuppression.Resume();
        }
    }

    /// <summary>
    /// Adds a constructor or destructor by pasting source text named by MakeCtorName from the class
    /// name; any other function kind returns null.
    /// </summary>
    public CodeElement AddCtor(CodeType codeClass, vsCMFunction ctorKind) {
        CodeElement e = null;
        if (ctorKind == vsCMFunction.vsCMFunctionConstructor) {
            string lastClassMemberName = Elrevia.SCI.VS.CSharp.MakeCtorName(codeClass.Name, false);
            // The constructor gets as many int parameters as SourceCodeHelper.FindFreeSlotIndex
            // returns; for example, 2 gives a list of "int param1, int param2" followed by "){}".
            e = SciClassPasteSciMember(codeClass,
                                       lastClassMemberName + "(" +
                                       BuildIntParameterList(SourceCodeHelper.FindFreeSlotIndex(codeClass.Members, 0), "param") + "){}\n");
        }
        else if (ctorKind == vsCMFunction.vsCMFunctionDestructor) {
            string lastClassMemberName = Elrevia.SCI.VS.CSharp.MakeCtorName(codeClass.Name, true);
            e = SciClassPasteSciMember(codeClass, lastClassMemberName + "(){}\n");
        }
        return e;
    }

    public CodeElement AddCtorToStruct(CodeType codeClass, vsCMFunction ctorKind) {
        // Structs use the same text-based path as classes.
        return AddCtor(codeClass, ctorKind);
    }

    /// <summary>
    /// Returns the raw base-list text between the colon after the type name and the body's opening
    /// brace, or an empty string when there is no colon there; for "public class Foo : Bar, IBaz {"
    /// it returns " Bar, IBaz ".
    /// </summary>
    public string GetInheritancesText(CodeType codeType) {
        TextPoint cp = codeType.GetStartPoint(vsCMPart.vsCMPartWhole);
        TextPoint cp1 = codeType.GetEndPoint(vsCMPart.vsCMPartWhole);
        string t = cp.CreateEditPoint().GetText(cp1);
        string nocomments = SourceCodeHelper.StripComments(SourceCodeHelper.NormalizeNewlines(t));

        int iAccessKeywordPos = SourceCodeHelper.SkipLeadingAttributes(nocomments, _modifierKeywords);
        int iCurClassNameStartPos = nocomments.IndexOf('{', iAccessKeywordPos);
        // Offset just past the first occurrence of the type name after the modifiers; the colon
        // and brace searches start from here.
        int iClassNameStartPos = nocomments.IndexOf(codeType.Name, iAccessKeywordPos) + codeType.Name.Length;
        int iCurClassNameEndPos = nocomments.IndexOf('{', iClassNameStartPos);

        // Only a colon between the name's end and the brace counts, so colons in the body are
        // never considered.
        int colonIndex = nocomments.IndexOf(':', iClassNameStartPos, iCurClassNameEndPos - iClassNameStartPos);
        if (colonIndex < 0)
            return String.Empty;
        // The slice is taken from the original text t with newlines normalized, not from the
        // stripped one, so any comments inside the base list are returned too.
        return SourceCodeHelper.NormalizeNewlines(t).Substring(colonIndex + 1, iCurClassNameEndPos - colonIndex - 1);
    }

    /// <summary>
    /// Removes the base-list entry that names what, then turns the colon into a space if the list
    /// is left empty.
    /// </summary>
    public void RemoveInheritance(CodeType where, string what) {
        EditSuppression.BeginEdit(where.ProjectItem);
        try {
            TextPoint cp = where.GetStartPoint(vsCMPart.vsCMPartWhole);
            TextPoint cp1 = where.GetEndPoint(vsCMPart.vsCMPartWhole);
            string t = cp.CreateEditPoint().GetText(cp1);
            string nocomments = SourceCodeHelper.StripComments(SourceCodeHelper.NormalizeNewlines(t));

            int iAccessKeywordPos = SourceCodeHelper.SkipLeadingAttributes(nocomments, _modifierKeywords);
            int iCurClassNameStartPos = nocomments.IndexOf('{', iAccessKeywordPos);
            int iClassNameStartPos = nocomments.IndexOf(where.Name, iAccessKeywordPos) + where.Name.Length;
            int iCurClassNameEndPos = nocomments.IndexOf('{', iClassNameStartPos);

            int colonIndex = nocomments.IndexOf(':', iClassNameStartPos, iCurClassNameEndPos - iClassNameStartPos);
            if (colonIndex < 0)
                return;
            string inheritances = SourceCodeHelper.NormalizeNewlines(t).Substring(colonIndex + 1, iCurClassNameEndPos - colonIndex - 1);
            // Offsets in the comment-stripped slice line up with the slice itself, so they can be
            // applied to the buffer after colonIndex + 1.
            string noWhites = SourceCodeHelper.StripComments(SourceCodeHelper.NormalizeNewlines(inheritances));

            // coms holds 0, the index of each comma, and the length, so each neighbouring pair
            // bounds one entry; for " A, B, C" it is 0, 2, 5, 8.
            var coms = new ArrayList();
            coms.Add(0);
            var z = 0;
            for (; z < noWhites.Length; z++)
                if (noWhites[z] == ',')
                    coms.Add(z);
            coms.Add(noWhites.Length);

            int first = 0;
            int last = 0;

            for (int j = 0; j < coms.Count - 1; j++) {
                // Entries after the first begin one character past their comma.
                int start = (int) coms[j] == 0 ? 0 : (int) coms[j] + 1;

                string element = noWhites.Substring(start, (int) coms[j + 1] - start);

                var clElement = new StringBuilder();

                // Splitting on dots and whitespace and rejoining with dots gives a canonical name,
                // so " System . IDisposable " becomes "System.IDisposable".
                var parts2 = element.Split(new char[] {'.', ' ', '\t', '\n'});

                foreach (string n in parts2) {
                    if (n.Equals(string.Empty))
                        continue;
                    if (clElement.Length != 0)
                        clElement.Append('.');
                    clElement.Append(n);
                }
                {
                    string f = clElement.ToString();
                    // An entry matches when what ends with its name, so a fully qualified what
                    // matches a shorter written name. An exact match replaces any earlier pick,
                    // while a suffix match is taken only if nothing is picked yet (last == 0).
                    if (!what.EndsWith(f))
                        continue;
                    if (what.Equals(f)) {
                        first = (int) coms[j];
                        last = (int) coms[j + 1];
                    }
                    else if (last == 0) {
                        first = (int) coms[j];
                        last = (int) coms[j + 1];
                    }
                }
            }

            // first and last are the commas around the entry, so a later entry is removed together
            // with its leading comma. The first entry has no leading comma, so last moves past the
            // comma after it. In " A, B, C", removing B cuts 2 to 5 and leaves " A, C"; removing A
            // cuts 0 to 3 and leaves " B, C".
            if (first == 0 && last != 0) {
                int lc = noWhites.IndexOf(',', last, noWhites.Length - last);
                if (lc >= 0)
                    last = lc + 1;
            }

            // last stays 0 when nothing matched, and then nothing is removed.
            if (last != 0) {
                EditPoint l = cp.CreateEditPoint();
                l.CharRight(colonIndex + 1 + first);
                l.ReplaceText(last - first, string.Empty, 0);
                // If the list reread after the cut holds only whitespace, the removed entry was
                // the only one and began right after the colon, so one step left lands on the
                // colon, which is replaced by a space.
                if (GetInheritancesText(@where).Trim().Equals(string.Empty)) {
                    l.CharLeft();
                    l.ReplaceText(1, " ", 0);
                }
            }
        }
        finally {
            EditSuppression.Resume();
        }
    }

    /// <summary>
    /// These three methods map the SciProperty to its keyword through _propertyKeywords and pass
    /// _modifierKeywords as the set of words that count as modifiers.
    /// </summary>
    public bool HasProperty(CodeType codeFunction, SciProperty property) {
        return SourceCodeHelper.HasModifier((CodeElement) codeFunction, (string) _propertyKeywords[property], _modifierKeywords);
    }

    public void SetProperty(CodeType codeFunction, SciProperty property) {
        SourceCodeHelper.AddModifier((CodeElement) codeFunction, (string) _propertyKeywords[property], _modifierKeywords);
    }

    public void ClearProperty(CodeType codeFunction, SciProperty property) {
        SourceCodeHelper.RemoveModifier((CodeElement) codeFunction, (string) _propertyKeywords[property], _modifierKeywords);
    }

    /// <summary>
    /// Returns text with the keyword for prop cut out, or text unchanged when
    /// VbCodeText.FindModifierSpan finds no span for it.
    /// </summary>
    internal static string StripModifier(string text, SciProperty prop) {
        int iStartPos;
        int iEndPos;

        // The list is copied so that removing the target keyword leaves the shared static list
        // intact; the span search gets every other modifier but not the one being stripped.
        var accessModifiersList = new ArrayList(_modifierKeywords);
        var strProperty = (string) _propertyKeywords[prop];
        accessModifiersList.Remove(strProperty);

        if (!VbCodeText.FindModifierSpan(text, strProperty, accessModifiersList, out iStartPos, out iEndPos))
            return text;

        return text.Substring(0, iStartPos) + text.Substring(iEndPos);
    }

    /// <summary>
    /// Adds a nested class through the code model, where position -1 places it after the last
    /// member; a type that is neither a class nor a struct gets null.
    /// </summary>
    public CodeElement AddClass(CodeType codeClass, string name) {
        EditSuppression.BeginEdit(codeClass.ProjectItem);
        try {
            switch (codeClass.Kind) {
                case vsCMElement.vsCMElementClass:
                    return (CodeElement) ((CodeClass) codeClass).AddClass(name, -1, 0, 0, vsCMAccess.vsCMAccessDefault);
                case vsCMElement.vsCMElementStruct:
                    return (CodeElement) ((CodeStruct) codeClass).AddClass(name, -1, 0, 0, vsCMAccess.vsCMAccessDefault);
                default:
                    return null;
            }
        }
        finally {
            EditSuppression.Resume();
        }
    }

    /// <summary>
    /// The delegate returns void when isProcedure is set and int otherwise.
    /// </summary>
    public CodeElement AddDelegate(CodeType codeClass, string name, bool isProcedure) {
        EditSuppression.BeginEdit(codeClass.ProjectItem);
        try {
            switch (codeClass.Kind) {
                case vsCMElement.vsCMElementClass:
                    return
                        (CodeElement) ((CodeClass) codeClass).AddDelegate(name, isProcedure ? vsCMTypeRef.vsCMTypeRefVoid : vsCMTypeRef.vsCMTypeRefInt, -1, vsCMAccess.vsCMAccessDefault);
                case vsCMElement.vsCMElementStruct:
                    return
                        (CodeElement) ((CodeStruct) codeClass).AddDelegate(name, isProcedure ? vsCMTypeRef.vsCMTypeRefVoid : vsCMTypeRef.vsCMTypeRefInt, -1, vsCMAccess.vsCMAccessDefault);
                default:
                    return null;
            }
        }
        finally {
            EditSuppression.Resume();
        }
    }

    /// <summary>
    /// Unlike AddClass and AddStruct, any kind other than class or struct throws here instead of
    /// returning null.
    /// </summary>
    public CodeElement AddEnum(CodeType codeClass, string name) {
        EditSuppression.BeginEdit(codeClass.ProjectItem);
        try {
            switch (codeClass.Kind) {
                case vsCMElement.vsCMElementClass:
                    return (CodeElement) ((CodeClass) codeClass).AddEnum(name, -1, 0, vsCMAccess.vsCMAccessDefault);
                case vsCMElement.vsCMElementStruct:
                    return (CodeElement) ((CodeStruct) codeClass).AddEnum(name, -1, 0, vsCMAccess.vsCMAccessDefault);
                default:
                    throw new Exception("Only class and structure allowed here");
            }
        }
        finally {
            EditSuppression.Resume();
        }
    }

    /// <summary>
    /// The interface is pasted as text at the end of the type, not added through the code model.
    /// </summary>
    public CodeElement AddInterface(CodeType codeClass, string name) {
        return SciClassPasteSciMember(codeClass, "interface " + name + " {\n}");
    }

    public CodeElement AddStruct(CodeType codeClass, string name) {
        EditSuppression.BeginEdit(codeClass.ProjectItem);
        try {
            switch (codeClass.Kind) {
                case vsCMElement.vsCMElementClass:
                    return (CodeElement) ((CodeClass) codeClass).AddStruct(name, -1, 0, 0, vsCMAccess.vsCMAccessDefault);
                case vsCMElement.vsCMElementStruct:
                    return (CodeElement) ((CodeStruct) codeClass).AddStruct(name, -1, 0, 0, vsCMAccess.vsCMAccessDefault);
                default:
                    return null;
            }
        }
        finally {
            EditSuppression.Resume();
        }
    }

    /// <summary>
    /// name is passed as both the getter and the setter name, which gives an int property with both
    /// accessors, appended after the last member.
    /// </summary>
    public CodeElement AddProperty(CodeType codeClass, string name) {
        EditSuppression.BeginEdit(codeClass.ProjectItem);
        try {
            switch (codeClass.Kind) {
                case vsCMElement.vsCMElementClass:
                    return
                        (CodeElement) ((CodeClass) codeClass).AddProperty(name, name, vsCMTypeRef.vsCMTypeRefInt, -1,
                                                                          vsCMAccess.vsCMAccessDefault, null);
                case vsCMElement.vsCMElementStruct:
                    return
                        (CodeElement) ((CodeStruct) codeClass).AddProperty(name, name, vsCMTypeRef.vsCMTypeRefInt, -1,
                                                                           vsCMAccess.vsCMAccessDefault, null);
                default:
                    return null;
            }
        }
        finally {
            EditSuppression.Resume();
        }
    }

    /// <summary>
    /// Same call as AddProperty but on an interface, so there is no kind check.
    /// </summary>
    public CodeElement AddPropertyTonterface(CodeInterface codeClass, string name) {
        EditSuppression.BeginEdit(codeClass.ProjectItem);
        try {
            return
                (CodeElement) codeClass.AddProperty(name, name, vsCMTypeRef.vsCMTypeRefInt, -1, vsCMAccess.vsCMAccessDefault,
                                                    null);
        }
        finally {
            EditSuppression.Resume();
        }
    }

    /// <summary>
    /// Classes and structs get an int field at the end, an enum gets a member with no explicit
    /// value, and any other kind throws with the kind in the message.
    /// </summary>
    public CodeElement AddVariable(CodeType codeClass, string name) {
        EditSuppression.BeginEdit(codeClass.ProjectItem);
        try {
            switch (codeClass.Kind) {
                case vsCMElement.vsCMElementStruct:
                    return (CodeElement) ((CodeStruct) codeClass).AddVariable(name, vsCMTypeRef.vsCMTypeRefInt, -1,
                                                                              vsCMAccess.vsCMAccessDefault, 0);
                case vsCMElement.vsCMElementClass:
                    return (CodeElement) ((CodeClass) codeClass).AddVariable(name, vsCMTypeRef.vsCMTypeRefInt, -1,
                                                                             vsCMAccess.vsCMAccessDefault, 0);
                case vsCMElement.vsCMElementEnum:
                    return (CodeElement) ((CodeEnum) codeClass).AddMember(name, null, -1);

                default:
                    throw new Exception("Incorrect the code kind for SciClass :" + codeClass.Kind);
            }
        }
        finally {
            EditSuppression.Resume();
        }
    }

    /// <summary>
    /// Adds a void function of the given kind at the end of a class or struct; other kinds throw.
    /// </summary>
    public CodeElement AddFunction(CodeType codeClass, vsCMFunction funcKind, string name) {
        EditSuppression.BeginEdit(codeClass.ProjectItem);
        try {
            switch (codeClass.Kind) {
                case vsCMElement.vsCMElementClass:
                    return (CodeElement) ((CodeClass) codeClass).AddFunction(name, funcKind, vsCMTypeRef.vsCMTypeRefVoid, -1,
                                                                             vsCMAccess.vsCMAccessDefault, 0);
                case vsCMElement.vsCMElementStruct:
                    return (CodeElement) ((CodeStruct) codeClass).AddFunction(name, funcKind, vsCMTypeRef.vsCMTypeRefVoid, -1,
                                                                              vsCMAccess.vsCMAccessDefault, 0);
                default:
                    throw new Exception("Only class and structure allowed here");
            }
        }
        finally {
            EditSuppression.Resume();
        }
    }

    /// <summary>
    /// Pastes an int indexer with a parameter count no existing indexer uses; next to one indexer
    /// taking a single int, the new one is "int this[int index1, int index2]".
    /// </summary>
    public CodeElement AddIndexer(CodeType codeClass, string name) {
        var x = FindFreeIndexerParameterCount(codeClass.Members);
        var a = BuildIntParameterList(x, "index");
        return SciClassPasteSciMember(codeClass, "int this[" + a + "]{\n\tget{\n\t\treturn 0;\n\t}\n\tset {}\n}");
    }

    /// <summary>
    /// Same parameter choice as AddIndexer, but with accessor declarations only.
    /// </summary>
    public CodeElement AddIndexerToInterface(CodeInterface codeClass, string name) {
        var x = FindFreeIndexerParameterCount(codeClass.Members);
        var a = BuildIntParameterList(x, "index");
        return SciClassPasteSciMember((CodeType) codeClass,
                                      "int this[" + a + "]{\n\tget;\n\tset;\n}");
    }

    public CodeElement AddFunctionToInterface(CodeInterface codeClass, vsCMFunction funcKind, string name) {
        EditSuppression.BeginEdit(codeClass.ProjectItem);
        try {
            return (CodeElement) codeClass.AddFunction(name, funcKind, vsCMTypeRef.vsCMTypeRefVoid, -1, vsCMAccess.vsCMAccessDefault);
        }
        finally {
            EditSuppression.Resume();
        }
    }

    /// <summary>
    /// Pastes a field-like EventHandler event; AddEventAsProperty below pastes one with empty add
    /// and remove accessors instead.
    /// </summary>
    public CodeElement AddEvent(CodeType codeClass, string name) {
        return SciClassPasteSciMember(codeClass, "event System.EventHandler " + name + " ;\n");
    }

    public CodeElement AddEventAsProperty(CodeType codeClass, string name) {
        return
            SciClassPasteSciMember(codeClass,
                                   "event System.EventHandler " + name + " {\n\tadd{}\n\tremove{}\n}");
    }

    public void SetAccessModifier(CodeType codeType, SciProperty access) {
        SourceCodeHelper.ApplyAccessModifier((CodeElement) codeType, codeType.Access, access, ClassCodeEditor._modifierKeywords);
    }
}
