/*
 * Defines an exception type whose three constructors forward the message and inner exception to
 * System.Exception.
 */
namespace Elrevia.Vcl.Design.MnuBuild
{
    using System;

    public class EMenuBuilder : System.Exception
    {
        public EMenuBuilder() {}
        public EMenuBuilder(string message) : base(message) {}
        public EMenuBuilder(string message, Exception innerException) : base(message, innerException) {}
    }
}
