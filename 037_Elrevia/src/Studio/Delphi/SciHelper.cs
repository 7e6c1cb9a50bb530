/*
 * Checks or parses short snippets of Delphi-style text: attribute sections, identifiers, type
 * expressions and parameter lists. Each method pushes a string source onto the shared Scanner,
 * runs one Parser rule, and pops the scanner state in finally, so the outer parse state is
 * restored on every exit path. EmptyProvider turns the first reported error into an ErrorInCode
 * exception, which the methods catch and turn into false or null. It ignores warnings and line
 * records.
 */
using System;
using Elrevia.Delphi;

namespace Elrevia.Studio.Delphi
{
    public static class SciHelper
    {
        /// <summary>
        /// Only checks that an attribute section parses. Unlike IsValidTypeText, text left after
        /// the section is not checked, and null is rejected before scanning.
        /// </summary>
        public static bool IsValidAttributesText(string name)
        {
            if (name == null)
                return false;            
            StringPieces sourceProvider = new StringPieces(name);
            Scanner.PushState(sourceProvider, EmptyProvider.Instance, EmptyProvider.Instance, EmptyProvider.Instance, new System.Collections.Hashtable());
            try
            {
                bool error = false;
                Parser.AttributeSection(ref error);
                if (error)
                {
                    return false;
                }
            }
            catch (EmptyProvider.ErrorInCode)
            {
                return false;
            }
            finally
            {
                Scanner.PopState();
            }
            return true;
        }

        public static bool IsValidId(string name)
        {
            // Rejects null, empty, or text with leading or trailing whitespace, since Trim
            // shortens it.
            if ((((name == null) || (name.Length == 0)) || (name.Length > name.Trim().Length)))
            {
                return false;
            }
            StringPieces sourceProvider = new StringPieces(name);
            // Null providers are passed and nothing is caught here, so any exception from the
            // scanner reaches the caller.
            Scanner.PushState(sourceProvider, null, null, null, new System.Collections.Hashtable());
            try
            {
                Scanner.Next();
                // Exactly one identifier token followed by end of input: "Foo" passes, while
                // "Foo.Bar" fails on the second token.
                if ((Scanner.CurrentToken != (int)Token.Ident))
                {
                    return false;
                }
                Scanner.Next();
                if ((Scanner.CurrentToken != (int)Token.Eof))
                {
                    return false;
                }
            }
            finally
            {
                Scanner.PopState();
            }
            return true;
        }

        public static bool IsValidTypeText(string text)
        {
            // Null or empty text is rejected before the scanner is touched.
            if ((((text == null) || (text.Length == 0)) || (text.Length < text.Trim().Length)))
            {
                return false;
            }
            ISourceProvider sourceProvider = new StringPieces(text);
            Scanner.PushState(sourceProvider, EmptyProvider.Instance, EmptyProvider.Instance, EmptyProvider.Instance, new System.Collections.Hashtable());
            try
            {
                bool error = false;
                Parser.Type(ref error);
                if (error)
                {
                    return false;
                }
                // The whole text must form one type; anything left after the parsed type makes it
                // invalid.
                if ((Scanner.CurrentToken != (int)Token.Eof))
                {
                    return false;
                }
            }
            catch (EmptyProvider.ErrorInCode)
            {
                return false;
            }
            finally
            {
                // Parser.EnableParse runs on every exit path, including after a caught error,
                // before the scanner state is popped.
                Parser.EnableParse();
                Scanner.PopState();
            }
            return true;
        }

        public static NodeList ParseParameterListText(string text)
        {
            // Blank input gives an empty list, while a syntax error gives null, so callers can
            // tell the two apart.
            if ((((text == null) || (text.Length == 0)) || (text.Length < text.Trim().Length)))
            {
                return new NodeList();
            }
            ISourceProvider sourceProvider = new StringPieces(text);
            Scanner.PushState(sourceProvider, EmptyProvider.Instance, EmptyProvider.Instance, EmptyProvider.Instance, new System.Collections.Hashtable());
            try
            {
                bool error = false;
                FormalParameters list = Parser.FormalParameters(ref error);
                if (error)
                {
                    return null;
                }
                return list;
            }
            catch (EmptyProvider.ErrorInCode)
            {
                return null;
            }
            finally
            {
                Parser.EnableParse();
                Scanner.PopState();
            }
        }

        public static TypeParamsNodeList ParseTemplateParameterListText(string text)
        {
            if ((((text == null) || (text.Length == 0)) || (text.Length < text.Trim().Length)))
            {
                // Same contract as ParseParameterListText: empty list for blank input, null for a
                // syntax error.
                return new TypeParamsNodeList();
            }
            ISourceProvider sourceProvider = new StringPieces(text);
            Scanner.PushState(sourceProvider, EmptyProvider.Instance, EmptyProvider.Instance, EmptyProvider.Instance, new System.Collections.Hashtable());
            try
            {
                bool error = false;
                TypeParamsNodeList list = Parser.FormalTemplateParameters(ref error);
                if (error)
                {
                    return null;
                }
                return list;
            }
            catch (EmptyProvider.ErrorInCode)
            {
                return null;
            }
            finally
            {
                Parser.EnableParse();
                Scanner.PopState();
            }
        }

        /// <summary>
        /// One stateless shared instance serves as message reporter, line recorder and source-file
        /// opener for the snippet scans.
        /// </summary>
        private class EmptyProvider : IMessageReporter, ISourceRecorder, ISourceProviderCreator
        {

            public static EmptyProvider Instance = new EmptyProvider();

            internal class ErrorInCode : Exception
            {

                internal ErrorInCode()
                    : base("Error in code")
                {
                }
            }

            void IMessageReporter.Error(string errorMessage, int fileMarker, int start, int end)
            {
                // Throwing stops the parser at the first error. The callers catch ErrorInCode, and
                // their finally blocks still pop the scanner state.
                throw new ErrorInCode();
            }

            void IMessageReporter.Warning(string warningMessage, int fileMarker, int start, int end)
            {
            }

            void ISourceRecorder.RecordLine(int fileMarker, int offset)
            {
            }

            ISourceProvider ISourceProviderCreator.OpenSource(string filename)
            {
                // Throws a plain Exception rather than ErrorInCode, so a request to open another
                // source file escapes the catch blocks and reaches the caller.
                throw new Exception();
            }
        }

    }
}
