/*
 * Defines the underflow exception on top of NotFiniteNumberException, so it can carry the double
 * that caused it. Six constructors forward their arguments to the base class. The nested class
 * reference offers one Create overload per constructor, each returning the new exception as
 * object. Both static constructors force another initializer first: the exception runs
 * Units.System's, and the reference runs the exception's.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

using MetaClass = Elrevia.Delphi.ClassReference;
namespace Elrevia.Delphi;

[TUnitName("Elrevia.Delphi.System")]
public class EUnderflow : NotFiniteNumberException
{
    static EUnderflow()
    {
        // Forces the Units.System initializer before this exception is used.
        RuntimeHelpers.RunClassConstructor(typeof(Units.System).TypeHandle);
    }

    public EUnderflow()
    {
    }

    /// <summary>
    /// The base class stores the value and exposes it as OffendingNumber.
    /// </summary>
    public EUnderflow(double offendingNumber) : base(offendingNumber)
    {
    }

    /// <summary>
    /// The message-only forms pass no offending number to the base class.
    /// </summary>
    public EUnderflow(string message) : base(message)
    {
    }

    public EUnderflow(string message, double offendingNumber) : base(message, offendingNumber)
    {
    }

    public EUnderflow(string message, Exception innerException) : base(message, innerException)
    {
    }

    /// <summary>
    /// Full form: message, offending number and inner exception are all handed to the base
    /// constructor.
    /// </summary>
    public EUnderflow(string message, double offendingNumber, Exception innerException) : base(message, offendingNumber, innerException)
    {
    }

    [ComVisible(false)]
    [CLSCompliant(false)]
    public class MetaEUnderflow : MetaClass
    {
        public static MetaEUnderflow Instance;

        public MetaEUnderflow() 
        { 
            // Binds the reference to EUnderflow's runtime type. Unlike the file-error references,
            // it records no class parent.
            FInstanceTypeHandle = typeof(EUnderflow).TypeHandle; 
        }

        /// <summary>
        /// Creates the singleton, then runs EUnderflow's static constructor.
        /// </summary>
        static MetaEUnderflow() 
        { 
            Instance = new EUnderflow.MetaEUnderflow();
            RuntimeHelpers.RunClassConstructor(typeof(EUnderflow).TypeHandle);
        }

        public virtual object Create()
        {
            object Result = new EUnderflow();
            return Result;
        }

        /// <summary>
        /// Each Create overload calls the constructor with the same parameter list.
        /// </summary>
        public virtual object Create(double offendingNumber)
        {
            object Result = new EUnderflow(offendingNumber);
            return Result;
        }

        public virtual object Create(string message)
        {
            object Result = new EUnderflow(message);
            return Result;
        }

        public virtual object Create(string message, double offendingNumber)
        {
            object Result = new EUnderflow(message, offendingNumber);
            return Result;
        }

        public virtual object Create(string message, Exception innerException)
        {
            object Result = new EUnderflow(message, innerException);
            return Result;
        }

        public virtual object Create(string message, double offendingNumber, Exception innerException)
        {
            object Result = new EUnderflow(message, offendingNumber, innerException);
            return Result;
        }
    }
}
