/*
 * Gives EInvalidArgument, an ArithmeticException, a nested ClassReference subclass bs that records
 * the exception's type handle and builds new instances on request. One bs is made in its static
 * constructor and kept in afl. The three factory overloads follow the usual Exception constructor
 * shapes and return the new exception typed as object.
 */
namespace Elrevia.Vcl
{
    using System;
    using Elrevia.Delphi;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.Math")]
    public partial class EInvalidArgument : ArithmeticException
    {
        #region Methods (1) 

        [CLSCompliant(false), ComVisible(false)]
        public partial class bs : Elrevia.Delphi.ClassReference
        {
            #region Constructors (1) 

            public bs()
            {
                FInstanceTypeHandle = typeof(Elrevia.Vcl.EInvalidArgument).TypeHandle;
            }

            #endregion Constructors 

            #region Methods (4) 

            /// <summary>
            /// Runs once, before bs is first used. afl is assigned before
            /// RuntimeHelpers.RunClassConstructor is called, so the field is already set while
            /// EInvalidArgument's own static initialization runs.
            /// </summary>
            static bs()
            {
                afl = new bs();
                RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.EInvalidArgument).TypeHandle);
            }

            /// <summary>
            /// The result is typed as object, so a caller casts it back to EInvalidArgument before
            /// throwing it.
            /// </summary>
            public virtual object __n44d8890f883820620ec58307()
            {
                object instance = new EInvalidArgument();
                return instance;
            }

            public virtual object __n44d8890f883820620ec58307(string message)
            {
                object instance = new EInvalidArgument(message);
                return instance;
            }

            public virtual object __n44d8890f883820620ec58307(string message, Exception innerException)
            {
                object instance = new EInvalidArgument(message, innerException);
                return instance;
            }

            #endregion Methods 
        }

        #endregion Methods 
    }
}
