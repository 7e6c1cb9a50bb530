using System;
using EnvDTE;

using Elrevia.SCI;

namespace Elrevia.SCI.Impl
{
	///<summary>IDocCommentAccessor that uses EnvDTE.</summary>
	internal class DocCommentEditor : IDocCommentAccessor
	{
		public String GetDocComent (CodeElement codeElement)
		{
            if(codeElement == null) {
                return null;
            }
            try {
                // Any element reporting IsCodeType is read through CodeType before the kind switch
                // is consulted.
                if ( codeElement.IsCodeType )
                {
                    return ((CodeType)codeElement).DocComment;
                }
                switch (codeElement.Kind)
                {
                    case vsCMElement.vsCMElementProperty:
                        return ((CodeProperty)codeElement).DocComment;
                    case vsCMElement.vsCMElementVariable:
                        return ((CodeVariable)codeElement).DocComment;
                    case vsCMElement.vsCMElementFunction:
                        return ((CodeFunction)codeElement).DocComment;
                    case vsCMElement.vsCMElementEvent:
                        // An event element is read as a CodeProperty when it implements that
                        // interface, otherwise as a CodeVariable.
                        if (codeElement is CodeProperty)
                            return ((CodeProperty)codeElement).DocComment;
                        else
                            return ((CodeVariable)codeElement).DocComment;
                    case vsCMElement.vsCMElementEventsDeclaration:
                        return ((CodeFunction)codeElement).DocComment;
                    default:
                        return null;
                }
            } catch {
                return null;
            }
		}

        /// <summary>
        /// Returns true only when it has replaced a block comment; every false return leaves the
        /// text unchanged so that SetDocComent can fall back to the code model.
        /// </summary>
        private static bool SetDocCommentsAsPreservedWhitespace(CodeElement codeElement, String value) {
            EditSuppression.BeginEdit(codeElement.ProjectItem);
            try {
                string CommentValue = value;
                // value must be "<doc/>" or must wrap its text in <doc>...</doc>. For
                // "<doc>a\nb</doc>", startIndex is 5 and endIndex is 8, giving "a\nb";
                // "<doc></doc>" gives equal indexes and returns false.
                if (CommentValue.Equals("<doc/>")) {
                    CommentValue = String.Empty;
                } else {
                    const string startTag = "<doc>";
                    const string endTag = "</doc>";
                    int startIndex = CommentValue.IndexOf(startTag) + startTag.Length;
                    int endIndex = CommentValue.LastIndexOf(endTag);
                    if (endIndex > startIndex) {
                        CommentValue = CommentValue.Substring(startIndex, endIndex - startIndex);
                    } else {
                        return false;
                    }
                }

                // The scan starts one character before the element, attributes included; an
                // element at the very start of the document has no room for a comment in front of
                // it.
                TextPoint ep = codeElement.GetStartPoint(vsCMPart.vsCMPartWholeWithAttributes);
                EditPoint artificialEditPoint = ep.CreateEditPoint();
                artificialEditPoint.CharLeft();
                if (artificialEditPoint.AtStartOfDocument) {
                    return false;
                }

                bool isNewLine = false;
                int state = 0;
                bool atCommentEnd = false;
                //go to commentary start:
                while (!artificialEditPoint.AtStartOfDocument) {
                    char curChar = artificialEditPoint.GetText(1)[0];
                    if (curChar == '\n')    isNewLine = true;
                    switch (state) {
                        case 0:
                            if (curChar == '/') { //first slash
                                state = 1;
                            } else if (!char.IsWhiteSpace(curChar)) { //not whitespace
                                return false; //not a commentary start
                            }
                            break;
                        case 1:
                            if (curChar == '*') {
                                atCommentEnd = true;
                            } else {
                                //no DocComment here
                                return false;
                            }
                            break;
                    }
                    if (atCommentEnd) {
                        break;
                    }
                    artificialEditPoint.CharLeft();
                }
                artificialEditPoint.CharRight(2);
                TextPoint commentEnd = artificialEditPoint.CreateEditPoint();
                if (commentEnd == artificialEditPoint) {
                    Console.WriteLine("?");
                }
                bool tillConstructor = true;
                while (!artificialEditPoint.AtStartOfDocument || tillConstructor) {
                    tillConstructor = !artificialEditPoint.AtStartOfDocument;
                    if (artificialEditPoint.GetText(3).Equals("/**")) { //found
                        break;
                    } else if (artificialEditPoint.GetText(2).Equals("/*")) {
                        return false;
                    }
                    if (tillConstructor)    artificialEditPoint.CharLeft();
                }

                // Each line gets a /// prefix, so "a\nb" becomes "///a\n///b". When the old
                // comment shared a line with the element, a line break is appended so that the
                // element starts on its own line.
                CommentValue = "///" + CommentValue.Replace("\n", "\n///") + (isNewLine?"":"\r\n");
                artificialEditPoint.ReplaceText(commentEnd, CommentValue, 0);
            } finally {
                EditSuppression.Resume();
            }
            return true;
        }

		public void SetDocComent (CodeElement codeElement, String value)
        {
            if(codeElement == null) {
                return;
            }

            // The text path closes its own edit bracket before returning false, so the fallback
            // opens a fresh one.
            if(SetDocCommentsAsPreservedWhitespace(codeElement, value)) {
                return; //we're done
            }

            EditSuppression.BeginEdit(codeElement.ProjectItem);
            try {
                try
                {
                    if ( codeElement.IsCodeType )
                        ((CodeType)codeElement).DocComment = value;
                    else
                        switch (codeElement.Kind)
                        {
                            case vsCMElement.vsCMElementProperty:
                                ((CodeProperty)codeElement).DocComment = value;
                                break;
                            case vsCMElement.vsCMElementVariable:
                                ((CodeVariable)codeElement).DocComment = value;
                                break;
                            case vsCMElement.vsCMElementFunction:
                                ((CodeFunction)codeElement).DocComment = value;
                                break;
                            case vsCMElement.vsCMElementEvent:
                                if (codeElement is CodeProperty)
                                    ((CodeProperty)codeElement).DocComment = value;
                                else
                                    ((CodeVariable)codeElement).DocComment = value;
                                break;
                            default:
                                // Kinds without a case throw here, including events declarations,
                                // which the getter can still read. A NotImplementedException from
                                // a setter is swallowed, but this NotSupportedException is not.
                                throw new NotSupportedException("Unknown kind (" + codeElement.Kind + ")");
                        }
                }
                catch (System.NotImplementedException) {
                    //ignore silently
                }
            } finally {
                EditSuppression.Resume();
            }
        }
	}
}
