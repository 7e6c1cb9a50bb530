/*
 * Gives EExternal a class-reference object that can create instances without naming the type.
 * ClassType records EExternal's type handle, and its three virtual factories match EExternal's
 * constructors: none, a message, or a message plus an inner exception. The EExternalException
 * reference overrides them. The static constructor stores the one shared instance in afr before
 * running EExternal's type initializer.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
namespace Elrevia.Vcl
{
    [TUnitName("Elrevia.Vcl.SysUtils")]
    public partial class EExternal : Exception
    {
        
        [CLSCompliant(false),ComVisible(false)]
        public new partial class ClassType : ClassReference
        {
            
            public ClassType()
            {
                FInstanceTypeHandle = typeof(EExternal).TypeHandle;
            }
            static ClassType()
            {
                afr = new EExternal.ClassType();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EExternal).TypeHandle);
            }
            public virtual object __n44d8890f883820620ec58307()
            {
                object result = new EExternal();
                return result;
            }
            public virtual object __n44d8890f883820620ec58307(string message)
            {
                object result = new EExternal(message);
                return result;
            }
            public virtual object __n44d8890f883820620ec58307(string message, System.Exception innerException)
            {
                object result = new EExternal(message, innerException);
                return result;
            }
        }
    }
}
