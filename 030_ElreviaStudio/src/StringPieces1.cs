using System;

namespace Elrevia.Studio
{
    /// <summary>
    /// Used to provide passing strings/pieces of strings to 
    /// classes expecting sourcepieces.
    /// Useful for debugging purposes.
    /// </summary>
    public class StringPieces1 : ISourceProvider1
    {
        String theText;

        public StringPieces1(String text)
        { 
            theText = text;
        }

        // The interface function to get the next sourcepiece
        //  When the text has been returned an empty piece is returned
        SourcePiece1 ISourceProvider1.GetNext()
        { 
            SourcePiece1   result;
            if (theText != null) 
            { 
                // The buffer is one char longer than the text, so the slot after the last copied
                // char stays '\0'.
                result.text = new char[theText.Length+1];
                theText.CopyTo(0, result.text, 0, theText.Length);
                result.length = theText.Length;
                // Clearing the text makes the next call take the empty branch, so the text is
                // handed over only once.
                theText = null;
            }
            else    // Everything sent. Send empty text
            { 
                // An empty piece still reports length 1, covering a single '\0' char.
                result.text = new char[2];
                result.length = 1;
            }
            result.offset = 0;
            return result;
        }

        // A string has no file, so there is no filename key
        //  and no filename to report
        int ISourceProvider1.FilenameKey
        { 
            // -1 marks that there is no file key.
            get { return -1; }
        }

        String ISourceProvider1.Filename
        {
            get { return null; }
        }
    }
}
