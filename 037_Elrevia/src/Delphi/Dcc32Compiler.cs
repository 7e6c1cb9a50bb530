/*
 * Reports the compiler's platform by returning the stored platform field through a read-only
 * override.
 */
namespace Elrevia.Delphi
{
    partial class Dcc32Compiler : Compiler
    {
        private string platform;

        public override string Platform
        {
            get { return platform; }
        }
    }
}
