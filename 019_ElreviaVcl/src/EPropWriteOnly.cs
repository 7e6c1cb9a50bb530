/*
 * Gives EPropWriteOnly a nested class-reference object, dq, through which code can create the
 * exception without naming its type. The static constructor keeps a shared dq in adl and then runs
 * EPropWriteOnly's static constructor if that has not run yet. Each dq records EPropWriteOnly's
 * type handle and links to EPropertyError.dk.adg as its parent. Its three factory overrides return
 * a new exception built with no arguments, with a message, or with a message and an inner
 * exception.
 */
namespace Elrevia.Vcl

{
    using System;
    using System.Runtime.InteropServices;
    using Elrevia.Delphi;
    
    /// <summary>
    /// Exception thrown when trying to read a write-only property.
    /// </summary>
    /// <remarks>
    /// The EPropWriteOnly exception is thrown when an attempt is made to get a
    /// property value with no getter defined (write-only properties).
    /// </remarks>
    [TUnitName("Elrevia.Vcl.TypInfo")]
    public partial class EPropWriteOnly : EPropertyError
    {
        
        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class dq : EPropertyError.dk
        {
            
            
            public dq()
            {
                this.FInstanceTypeHandle = typeof(Elrevia.Vcl.EPropWriteOnly).TypeHandle;
                // The parent is the EPropertyError reference, which matches the base class named
                // in the declaration above.
                this.FClassParent = EPropertyError.dk.adg;
            }
            static dq()
            {
                EPropWriteOnly.dq.adl = new Elrevia.Vcl.EPropWriteOnly.dq();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.EPropWriteOnly).TypeHandle);
            }
            
            public override object __n44d8890f883820620ec58307()
            {
                object result;
                result = new Elrevia.Vcl.EPropWriteOnly();
                return result;
            }
            public override object __n44d8890f883820620ec58307(string message)
            {
                object result;
                result = new Elrevia.Vcl.EPropWriteOnly(message);
                return result;
            }
            public override object __n44d8890f883820620ec58307(string message, System.Exception innerException)
            {
                object result;
                result = new Elrevia.Vcl.EPropWriteOnly(message, innerException);
                return result;
            }
        }
    }
}
