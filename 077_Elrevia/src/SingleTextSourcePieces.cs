/*
 * Hands out a whole string as one source piece, then returns a piece holding a single '\0'
 * character on every later call.
 */
using System;
using Elrevia.SCI;
using EnvDTE;
using Elrevia.SCI.VS;
using VSLangProj;
using Elrevia.CSharp;

class SingleTextSourcePieces : ISourcePieces
{
    private string pendingText;
    internal SingleTextSourcePieces (string text)
    {
        this.pendingText = text;
    }
    
    SourcePiece ISourcePieces.GetNext ()
    {
        SourcePiece sourcePiece = new SourcePiece();
        if (null != pendingText)
        {
            // The array has one spare slot beyond the text, left as '\0'. Clearing pendingText
            // sends every later call to the else branch; a null text goes there from the first
            // call.
            sourcePiece.text = new char[pendingText.Length + 1];
            pendingText.CopyTo(0, sourcePiece.text, 0, pendingText.Length);
            sourcePiece.length = pendingText.Length;
            pendingText = null;
        }
        else
        {
            sourcePiece.text = new char[2];
            sourcePiece.length = 1;
        }
        sourcePiece.offset = 0;
        return sourcePiece;
    }
}
