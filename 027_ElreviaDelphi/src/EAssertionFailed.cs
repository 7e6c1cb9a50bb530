/*
 * Defines the assertion-failure exception together with a nested class-reference type. The
 * singleton MetaEAssertionFailed.Instance stands for the class at run time, and its Create
 * overloads build instances matching the three constructors, returned as object. Both static
 * constructors force another type's initializer first, so unit-level state is ready before any
 * instance exists.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

using MetaClass = Elrevia.Delphi.ClassReference;
namespace Elrevia.Delphi;

[TUnitName("Elrevia.Delphi.System")]
public class EAssertionFailed : Exception
{
    /// <summary>
    /// Details of the failed assertion. None of the constructors here fills them in, so they stay
    /// null or 0 until assigned.
    /// </summary>
    public string ShortMessage;
    public string Filename;
    public int LineNumber;

    /// <summary>
    /// Runs the Units.System class constructor before this type is first used, so unit-level state
    /// is initialized first.
    /// </summary>
    static EAssertionFailed()
    {
        RuntimeHelpers.RunClassConstructor(typeof(Units.System).TypeHandle);
    }

    public EAssertionFailed()
    {
    }

    public EAssertionFailed(string message) : base(message)
    {
    }

    public EAssertionFailed(string message, Exception innerException) : base(message, innerException)
    {
    }

    [CLSCompliant(false)]
    [ComVisible(false)]
    public class MetaEAssertionFailed : MetaClass
    {
        public static MetaEAssertionFailed Instance;

        public MetaEAssertionFailed() 
        { 
            // Binds this class reference to EAssertionFailed's runtime type. Unlike the
            // ERuntimeError descendants, it sets no class parent.
            FInstanceTypeHandle = typeof(EAssertionFailed).TypeHandle; 
        }

        /// <summary>
        /// Builds the singleton reference, then forces the exception type's own static constructor.
        /// </summary>
        static MetaEAssertionFailed() 
        { 
            Instance = new EAssertionFailed.MetaEAssertionFailed();
            RuntimeHelpers.RunClassConstructor(typeof(EAssertionFailed).TypeHandle);
        }

        public virtual object Create()
        {
            object Result = new EAssertionFailed();
            return Result;
        }

        public virtual object Create(string message)
        {
            object Result = new EAssertionFailed(message);
            return Result;
        }

        public virtual object Create(string message, Exception innerException)
        {
            object Result = new EAssertionFailed(message, innerException);
            return Result;
        }
    }
}
