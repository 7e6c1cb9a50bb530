/*
 * Edits C# namespace declarations in the Visual Studio code model. It can paste a type as text at
 * the top of a namespace body, rename the namespace's own segment in its declaration, and find the
 * outermost enclosing namespace that holds nothing else. Types are added through the EnvDTE Add*
 * methods at position 0. Text edits find offsets in a newline-normalized copy of the body text and
 * apply them as character moves from the body's start point, between EditSuppression.BeginEdit and
 * a Resume in a finally block.
 */
#region

using System;


using EnvDTE;

using Elrevia.SCI;

#endregion

internal class NamespaceCodeEditor : ICodeNamespaceEditor {
    /// <summary>
    /// Inserts value right after the first '{' of the body text and reformats up to the body's end.
    /// It returns the first code type among the members, taken to be the inserted one since it now
    /// comes first.
    /// </summary>
    public CodeElement SciNamespasePasteSciClass(CodeNamespace codeNamespace, string value) {
        EditSuppression.BeginEdit(codeNamespace.ProjectItem);
        try {
            TextPoint cp = codeNamespace.GetStartPoint(vsCMPart.vsCMPartBody);
            TextPoint cp1 = codeNamespace.GetEndPoint(vsCMPart.vsCMPartBody);

            string t = cp.CreateEditPoint().GetText(cp1);
            string nocomments = SourceCodeHelper.NormalizeNewlines(t);
            EditPoint ic = cp.CreateEditPoint();
            ic.CharRight(nocomments.IndexOf('{') + 1);
            ic.Insert('\n' + value + '\n');
            ic.CharLeft();
            ic.SmartFormat(cp1);

            CodeElement je = null;
            foreach (CodeElement ce in codeNamespace.Members)
                if (ce.IsCodeType) {
                    je = ce;
                    break;
                }
            return je;
        }
        finally {
            EditSuppression.Resume();
        }
    }

    public TextRangeEditor RemoveNamespaceDeclaration(CodeNamespace cn) {
        // Climbs while the namespace is the only element of its collection, so a namespace whose
        // parent holds nothing else yields the parent's range instead. The climb stops at file
        // level, and any other kind of parent throws.
        while (cn.Collection.Count == 1) {
            object parentt = cn.Parent;
            if (parentt is CodeNamespace)
                cn = (CodeNamespace) cn.Parent;
            else if (parentt is FileCodeModel)
                break;
            else
                throw new Exception("Unexpected parent");
        }
        return new TextRangeEditor(cn.StartPoint, cn.EndPoint);
    }

    public void SetName(CodeNamespace codeNamespace, string oldQN, string value) {
        EditSuppression.BeginEdit(codeNamespace.ProjectItem);
        try {
            // levels is the number of dots in the old qualified name, so "A.B.C" gives 2.
            int levels = -1;
            foreach (string n in oldQN.Split('.'))
                levels++;

            TextPoint cp = codeNamespace.GetStartPoint(vsCMPart.vsCMPartBody);
            TextPoint cp1 = codeNamespace.GetEndPoint(vsCMPart.vsCMPartBody);

            string t = cp.CreateEditPoint().GetText(cp1);
            string nocomments = SourceCodeHelper.StripComments(SourceCodeHelper.NormalizeNewlines(t));

            int index = nocomments.IndexOf("namespace") + "namespace".Length + 1;
            int j = index;

            //skip all parent namespaces
            bool parentns = codeNamespace.Parent is CodeNamespace;
            // A top-level declaration may be dotted, so levels dots are skipped to reach the last
            // segment; for "namespace A.B.C {" index is 10 and j ends at 14, on "C". A nested
            // declaration names only its own segment and is not skipped.
            if (!parentns)
                for (int i = 0; i < levels; i++)
                    j = nocomments.IndexOf('.', j) + 1;

            //skip whitespaces
            int start = j;
            for (; Char.IsWhiteSpace(nocomments, start); start++)
                ;

            int end = start;
            // The segment ends at whitespace, '.' or '{', and only that span is replaced.
            for (; !Char.IsWhiteSpace(nocomments, end) && nocomments[end] != '.' && nocomments[end] != '{'; end++)
                ;


            EditPoint ic = cp.CreateEditPoint();
            ic.CharRight(start);
            ic.ReplaceText(end - start, value, 0);
        }
        finally {
            EditSuppression.Resume();
        }
    }


    /// <summary>
    /// Position 0 adds the type at the start of the namespace.
    /// </summary>
    public CodeElement AddClass(CodeNamespace cn, string name) {
        EditSuppression.BeginEdit(cn.ProjectItem);
        try {
            return (CodeElement) cn.AddClass(name, 0, 0, 0, vsCMAccess.vsCMAccessDefault);
        }
        finally {
            EditSuppression.Resume();
        }
    }

    public CodeElement AddInterface(CodeNamespace cn, string name) {
        EditSuppression.BeginEdit(cn.ProjectItem);
        try {
            return (CodeElement) cn.AddInterface(name, 0, 0, vsCMAccess.vsCMAccessDefault);
        }
        finally {
            EditSuppression.Resume();
        }
    }

    public CodeElement AddDelegate(CodeNamespace cn, string name, bool isProcedure) {
        EditSuppression.BeginEdit(cn.ProjectItem);
        try {
            return (CodeElement) cn.AddDelegate(name, isProcedure ? vsCMTypeRef.vsCMTypeRefVoid : vsCMTypeRef.vsCMTypeRefInt, 0, vsCMAccess.vsCMAccessDefault);
        }
        finally {
            EditSuppression.Resume();
        }
    }

    public CodeElement AddEnum(CodeNamespace cn, string name) {
        EditSuppression.BeginEdit(cn.ProjectItem);
        try {
            return (CodeElement) cn.AddEnum(name, 0, 0, vsCMAccess.vsCMAccessDefault);
        }
        finally {
            EditSuppression.Resume();
        }
    }

    /// <summary>
    /// A module is a VB type (CodeNamespaceEditor writes it); C# has none.
    /// </summary>
    public CodeElement AddModule(CodeNamespace cn, string name) {
        throw new NotSupportedException("module not supported in csharp");
    }

    public CodeElement AddStruct(CodeNamespace cn, string name) {
        EditSuppression.BeginEdit(cn.ProjectItem);
        try {
            return (CodeElement) cn.AddStruct(name, 0, 0, 0, vsCMAccess.vsCMAccessDefault);
        }
        finally {
            EditSuppression.Resume();
        }
    }
}
