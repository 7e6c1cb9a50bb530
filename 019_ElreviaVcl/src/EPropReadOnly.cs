namespace Elrevia.Vcl

{
    using System;
    using System.Runtime.InteropServices;
    using Elrevia.Delphi;
    
    /// <summary>
    /// Exception thrown when trying to write a read-only property.
    /// </summary>
    /// <remarks>
    /// The EPropReadOnly exception is thrown when an attempt is made to set a
    /// property value with no setter method defined (a read-only property).
    /// </remarks>
    [TUnitName("Elrevia.Vcl.TypInfo")]
    public partial class EPropReadOnly : EPropertyError
    {
        
        [CLSCompliant(false)]
        [ComVisible(false)]
        public partial class dp : EPropertyError.dk
        {
            
            
            /// <summary>
            /// Metaclass object for EPropReadOnly, chained to the EPropertyError metaclass through
            /// FClassParent so parent lookups walk the same hierarchy as the exception types.
            /// </summary>
            public dp()
            {
                this.FInstanceTypeHandle = typeof(Elrevia.Vcl.EPropReadOnly).TypeHandle;
                this.FClassParent = EPropertyError.dk.adg;
            }
            /// <summary>
            /// Stores the single shared instance in adk before running the EPropReadOnly static
            /// constructor, so code there can already read adk.
            /// </summary>
            static dp()
            {
                EPropReadOnly.dp.adk = new Elrevia.Vcl.EPropReadOnly.dp();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.EPropReadOnly).TypeHandle);
            }
            
            public override object __n44d8890f883820620ec58307()
            {
                object result;
                result = new Elrevia.Vcl.EPropReadOnly();
                return result;
            }
            public override object __n44d8890f883820620ec58307(string message)
            {
                object result;
                result = new Elrevia.Vcl.EPropReadOnly(message);
                return result;
            }
            /// <summary>
            /// Passes innerException through unchanged so the failure that caused the read-only
            /// error stays attached.
            /// </summary>
            public override object __n44d8890f883820620ec58307(string message, System.Exception innerException)
            {
                object result;
                result = new Elrevia.Vcl.EPropReadOnly(message, innerException);
                return result;
            }
        }
    }
}
