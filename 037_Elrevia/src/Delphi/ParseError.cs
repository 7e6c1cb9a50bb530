/*
 * Exception the source readers throw, for instance on overlong lines.
 */
namespace Elrevia.Delphi
{
    using System;

    internal class ParseError : Exception
    {
        public ParseError(string Message) : base(Message)
        {
        }
    }
}
