/*
 * Extends the EExternal class reference for EExternalException. Its ClassType inherits
 * EExternal.ClassType and adds a parent link to EExternal's instance. The static constructor keeps
 * its own instance in afs and then forces EExternalException's type initializer, so afs is already
 * set when that initializer runs.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
namespace Elrevia.Vcl
{
    [TUnitName("Elrevia.Vcl.SysUtils")]
    public partial class EExternalException : EExternal
    {
        
        [CLSCompliant(false),ComVisible(false)]
        public new partial class ClassType : EExternal.ClassType
        {
            
            public ClassType()
            {
                // EExternal.ClassType's constructor runs first and sets EExternal's handle, and
                // this assignment replaces it.
                FInstanceTypeHandle = typeof(EExternalException).TypeHandle;
                // Links to the parent's instance in afr, mirroring that EExternalException derives
                // from EExternal.
                FClassParent = EExternal.ClassType.afr;
            }
            static ClassType()
            {
                afs = new EExternalException.ClassType();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EExternalException).TypeHandle);
            }
            /// <summary>
            /// These override the base factories and build EExternalException rather than
            /// EExternal.
            /// </summary>
            public override object __n44d8890f883820620ec58307()
            {
                object result = new EExternalException();
                return result;
            }
            public override object __n44d8890f883820620ec58307(string message)
            {
                object result = new EExternalException(message);
                return result;
            }
            public override object __n44d8890f883820620ec58307(string message, System.Exception innerException)
            {
                object result = new EExternalException(message, innerException);
                return result;
            }
        }
    }
}
