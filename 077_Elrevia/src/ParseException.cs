/*
 * Exception that carries only a message, with no extra state.
 */
using System;
using Elrevia.SCI;
using Elrevia.SCI.VS;
internal class ParseException : System.Exception {
    public ParseException(string Message) : base (Message) {
    }
}
