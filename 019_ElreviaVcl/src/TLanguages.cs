/*
 * Gives TLanguages a class-reference object. ClassType records TLanguages' type handle and has
 * just one factory, the parameterless one; unlike the exception references, it has no message
 * overloads. Its static constructor keeps the instance in afm and then forces TLanguages' type
 * initializer.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
namespace Elrevia.Vcl
{
    [TUnitName("Elrevia.Vcl.SysUtils")]
    public partial class TLanguages
    {
        
        [CLSCompliant(false),ComVisible(false)]
        public new partial class ClassType : ClassReference
        {
            
            public ClassType()
            {
                FInstanceTypeHandle = typeof(TLanguages).TypeHandle;
            }
            static ClassType()
            {
                afm = new TLanguages.ClassType();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TLanguages).TypeHandle);
            }
            public virtual object __n44d8890f883820620ec58307()
            {
                object result = new TLanguages();
                return result;
            }
        }
    }
}
