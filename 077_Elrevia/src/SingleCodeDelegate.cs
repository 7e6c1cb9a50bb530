/*
 * Edits the source text of a C# delegate declaration, its return type and its parenthesised
 * parameter list, through EnvDTE, and provides helpers that delete an element's text or reload a
 * file so the code model picks up changes. Each delegate method reads the header text, strips
 * comments from a copy, skips leading modifiers with the delegate keyword list, finds offsets in
 * that copy and applies them to an EditPoint from the header start. Buffer edits run between
 * EditSuppression.BeginEdit or Suppress and a Resume in a finally block.
 */
using System;
using System.Collections;

using EnvDTE;
using Elrevia.SCI;
using Elrevia.SCI.VS;

internal class DelegateEditor : IDelegateEditor
{
    /// <summary>
    /// Passed to SkipLeadingAttributes as the keyword set; unlike the property list it contains
    /// "delegate".
    /// </summary>
    static ArrayList allAttributes = new ArrayList(new string[] {"new","public","protected","internal","private",
                                                 "delegate"});

    /// <summary>
    /// Sets the text of the return type of the delegate.
    /// </summary>
    /// <param name="codeDelegate">the selected delegate.</param>
    /// <param name="value">the value of the return type.</param>        
    public void SciMethodSetReturnTypeText(CodeDelegate codeDelegate, string value)
    {
        EditSuppression.BeginEdit(codeDelegate.ProjectItem);
        try
        {
            TextPoint startPoint = codeDelegate.GetStartPoint(vsCMPart.vsCMPartHeader);
            TextPoint endPoint = codeDelegate.GetEndPoint(vsCMPart.vsCMPartHeader);
            string text = startPoint.CreateEditPoint().GetText(endPoint);

            string cleanedText = SourceCodeHelper.StripComments(SourceCodeHelper.NormalizeNewlines(text));
            int attributesEnd = SourceCodeHelper.SkipLeadingAttributes(cleanedText, allAttributes);
            int parenthesisOffset = cleanedText.IndexOf('(', attributesEnd);
            // Searching backward from the ( means a name that also occurs in the return type, as
            // Handler in "HandlerResult Handler(", resolves to the later occurrence; the span from
            // attributesEnd to the end of the return type is then replaced.
            int typeOffset = cleanedText.LastIndexOf(codeDelegate.Name, parenthesisOffset);
            // If the last character before the delegate name is a '@', walk back one
            // more character to make sure we get the type name and not the '@'
            if (cleanedText[typeOffset-1] == '@')
                typeOffset--;
            int typeEnd = SourceCodeHelper.FindPrecedingTokenEnd(cleanedText, typeOffset);

            EditPoint beginPoint = startPoint.CreateEditPoint();
            int offset = beginPoint.AbsoluteCharOffset;
            beginPoint.MoveToAbsoluteOffset(offset + attributesEnd);
            beginPoint.ReplaceText(typeEnd - attributesEnd, value, 0);
        }
        finally
        {
            EditSuppression.Resume();
        }        
    }

    /// <summary>
    /// Gets the text of the parameterlist of the given CodeDelegate
    /// </summary>
    /// <param name="codeDelegate">the given delegate.</param>
    /// <returns>the text of its parameterlist.</returns>
    public string GetParameterlistText(CodeDelegate codeDelegate)
    {            
        TextPoint startPoint = codeDelegate.GetStartPoint(vsCMPart.vsCMPartHeader);
        TextPoint endPoint = codeDelegate.GetEndPoint(vsCMPart.vsCMPartHeader);            
        string text = startPoint.CreateEditPoint().GetText(endPoint);

        string cleanedText = SourceCodeHelper.StripComments(SourceCodeHelper.NormalizeNewlines(text));
        int attributesEnd = SourceCodeHelper.SkipLeadingAttributes(cleanedText, allAttributes);
        // Adding 1 puts leftParenthesis on the first character after (, and the first ) after it
        // ends the span, so "delegate void D(int a)" yields "int a".
        int leftParenthesis = cleanedText.IndexOf('(', attributesEnd) + 1;
        int rightParenthesis = cleanedText.IndexOf(')', leftParenthesis);
                
        EditPoint beginPoint = startPoint.CreateEditPoint();
        beginPoint.CharRight(leftParenthesis);
        return beginPoint.GetText(rightParenthesis - leftParenthesis);
    }

    /// <summary>
    /// Sets the text if the given CodeDelegate's parameterlist.
    /// </summary>
    /// <param name="codeDelegate">the given delegate.</param>
    /// <param name="value">the text to be set.</param>
    public void SetParameterlistText(CodeDelegate codeDelegate, string value)
    {
        EditSuppression.BeginEdit(codeDelegate.ProjectItem);
        try
        {
            TextPoint startPoint = codeDelegate.GetStartPoint(vsCMPart.vsCMPartHeader);
            TextPoint endPoint = codeDelegate.GetEndPoint(vsCMPart.vsCMPartHeader);
            string text = startPoint.CreateEditPoint().GetText(endPoint);

            string cleanedText = SourceCodeHelper.StripComments(SourceCodeHelper.NormalizeNewlines(text));
            int attributesEnd = SourceCodeHelper.SkipLeadingAttributes(cleanedText, allAttributes);
            int leftParenthesis = cleanedText.IndexOf('(', attributesEnd) + 1;
            int rightParenthesis = cleanedText.IndexOf(')', leftParenthesis);

            EditPoint beginPoint = startPoint.CreateEditPoint();
            beginPoint.CharRight(leftParenthesis);
            beginPoint.ReplaceText(rightParenthesis - leftParenthesis,
                                    value, 0);
        }
        finally
        {
            EditSuppression.Resume();
        }
    }
}

internal class CodeEditHelper
{
    /// <summary>
    /// Replaces everything from the element's StartPoint to its EndPoint with an empty string,
    /// removing its whole text.
    /// </summary>
    internal static void DeleteElementText(CodeElement codeElement)
    {
        EditSuppression.BeginEdit(codeElement.ProjectItem);
        try
        {
            EditPoint p = codeElement.StartPoint.CreateEditPoint();
            TextPoint endPoint = codeElement.EndPoint;
            p.ReplaceText(endPoint, "", 0);
        }
        finally
        {
            EditSuppression.Resume();
        }
    }

    // Reopens the file to get latest changes in code model
    internal static void ReopenInCodeView(ProjectItem projectItem)
    {
        EditSuppression.Suppress();
        try
        {
            projectItem.Open(EnvDTE.Constants.vsViewKindCode);
            // The document is saved as it closes, so pending edits reach the file on disk before
            // it is opened again.
            projectItem.Document.Close(vsSaveChanges.vsSaveChangesYes);
            projectItem.Open(EnvDTE.Constants.vsViewKindCode);
        }
        finally
        {
            EditSuppression.Resume();
        }
    }

    /// <summary>
    /// First saves and reopens the file through ReopenInCodeView so the file on disk is current,
    /// then removes the item from its project and adds it back from the same path.
    /// </summary>
    internal static void ReloadProjectItem(ProjectItem projectItem)
    {
        ReopenInCodeView(projectItem);
        EditSuppression.Suppress();
        try
        {
            // The path and the parent project are read before Remove, so both are still at hand
            // for AddFromFile.
            string location = projectItem.get_FileNames(0);
            Project parent = projectItem.ContainingProject;
            projectItem.Remove();
            parent.ProjectItems.AddFromFile(location);
        }
        finally
        {
            EditSuppression.Resume();
        }
    }
    
    
}
