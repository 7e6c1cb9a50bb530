/*
 * TStack with no added behavior beyond running Unit's static initialization first.
 */
using Elrevia.Delphi;
using System.Runtime.CompilerServices;

namespace Elrevia.Vcl.Contnrs
{
    public class TObjectStack : TStack
    {
        static TObjectStack()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }
    }
}
