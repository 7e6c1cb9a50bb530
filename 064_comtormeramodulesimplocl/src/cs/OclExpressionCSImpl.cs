/*
 * Holds the text of one OCL expression split into lines, optionally preceded by a header that
 * supplies the context declaration. Error and keyword rows reported by the parser count the
 * header's lines, so the header's line count is subtracted before the matching line stores the
 * marker. getText rebuilds the full text with the header in front and the spans of hidden error
 * markers blanked; that is the text the processor parses again.
 */
using System;
using System.Collections;
using java.lang;
using com.tormera.modules.impl.ocl.cs.haders;
using com.tormera.modules.impl.ocl.messages;
using Elrevia.Together.InternalAPI.Diagnostics;

namespace com.tormera.modules.impl.ocl.cs
{

    public class OclExpressionCSImpl : OclExpressionCS
    {
        private static readonly OclExpressionLineImpl[] EMPTY_LINE;

        private Header myHeader;

        private OclExpressionLineImpl[] myLines;

        public OclExpressionCSImpl(Header header, string text)
        {
            setHeader(header);
            if (text == null)
            {
                myLines = EMPTY_LINE;
            }
            else
            {
                setText(text);
            }
        }

        public virtual string getText()
        {
            StringBuffer buffer = new StringBuffer();
            for (int i = 0; i < myLines.Length; i++)
            {
                buffer.append(myLines[i].getText());
            }
            // An invalid header adds no text, and getLine then applies no row shift, so text and
            // row mapping stay consistent.
            if ((myHeader != null) && myHeader.isValid())
            {
                buffer.insert(0, myHeader.getText());
            }
            return buffer.ToString();
        }

        /// <summary>
        /// Rows outside the expression's lines are skipped. The result is true when at least one
        /// line accepted a new marker, and that result decides whether the processor's reparse loop
        /// continues.
        /// </summary>
        public virtual bool highlightErrors(ErrorMessage[] errorMessages, bool excludeFromText)
        {
            bool result = false;
            for (int i = 0; i < errorMessages.Length; i++)
            {
                OclExpressionLineImpl line = getLine(errorMessages[i].getStartRow());
                if (line == null)
                {
                    continue;
                }
                result = line.highlightError(errorMessages[i], excludeFromText) | result;
            }
            return result;
        }

        public virtual java.util.Collection getErrors()
        {
            java.util.ArrayList errors = new java.util.ArrayList();
            for (int i = 0; i < myLines.Length; i++)
            {
                errors.addAll(myLines[i].getErrors());
            }
            return errors;
        }

        public virtual IList getErrorsAsList()
        {
            ArrayList list = new ArrayList();
            for (int i = 0; i < myLines.Length; i++)
            {
                for (java.util.Iterator iterator = myLines[i].getErrors().iterator(); iterator.hasNext(); )
                {
                    object error = iterator.next();
                    list.Add(error);
                }
            }
            return list;
        }

        /// <summary>
        /// The symbol's left value is used as the row and its right value as the start column; null
        /// comes back when the row has no line or the line rejects the keyword.
        /// </summary>
        public virtual OclExpressionMarker addKeyword(string originalString, java_cup.runtime.Symbol location)
        {
            OclExpressionLineImpl line = getLine(location.left);
            if (line != null)
            {
                return line.addKeyword(originalString, location.right);
            }
            return null;
        }

        public virtual Header getHeader()
        {
            return myHeader;
        }

        public virtual int getLineCount()
        {
            return myLines.Length;
        }

        public virtual bool hasErrors()
        {
            return getErrors().size() > 0;
        }

        private void setText(string oclExpression)
        {
            ArrayList list = new ArrayList();
            OclExpressionLineImpl lastLine = null;
            int offset = 0;
            // Separators come back as tokens, so each can be kept at the end of the line it closes
            // and the offsets count every character.
            java.util.StringTokenizer tok = new java.util.StringTokenizer(oclExpression, Util.LINE_SEPARATOR, true);
            while (tok.hasMoreTokens())
            {
                string nextToken = tok.nextToken();
                if (System.String.Equals(Util.LINE_SEPARATOR, nextToken))
                {
                    // A separator after text closes that line; a separator at the start or right
                    // after another separator becomes a line of its own.
                    if (lastLine != null)
                    {
                        lastLine.append(nextToken);
                        lastLine = null;
                    }
                    else
                    {
                        OclExpressionLineImpl newLine = new OclExpressionLineImpl(nextToken, list.Count + 1, offset);
                        list.Add(newLine);
                    }
                }
                else
                {
                    lastLine = new OclExpressionLineImpl(nextToken, list.Count + 1, offset);
                    list.Add(lastLine);
                }
                // Offset is the running character position in the text without header: for "ab", a
                // separator, then "c", the second line starts at 2 plus the separator's length.
                offset += nextToken.Length;
            }
            // Text ending in a separator gets a trailing empty line, so a position after the last
            // separator still has a line; empty text yields no lines at all.
            if ((list.Count > 0) && (lastLine == null))
            {
                list.Add(new OclExpressionLineImpl("", list.Count + 1, offset));
            }
            myLines = (OclExpressionLineImpl[]) list.ToArray(typeof(OclExpressionLineImpl));
        }

        private void setHeader(Header theHeader)
        {
            if (theHeader != null)
            {
                // An invalid header is still kept, but getText and getLine ignore it while it
                // stays invalid.
                if (!theHeader.isValid())
                {
                    DebugMonitor.Trace(this, "OCL", "Invalid constraint header specified");
                }
                myHeader = theHeader;
            }
            else
            {
                myHeader = null;
            }
        }

        private OclExpressionLineImpl getLine(int lineNumber)
        {
            if (myHeader != null && myHeader.isValid())
            {
                // Rows are used as zero-based indexes after the shift: with a valid two-line
                // header, row 2 maps to myLines[0], and rows 0 and 1 give null.
                lineNumber -= myHeader.getLineCount();
            }
            if (lineNumber > -1 && lineNumber < myLines.Length)
            {
                return myLines[lineNumber];
            }
            return null;
        }
    }
}
