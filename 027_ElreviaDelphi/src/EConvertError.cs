/*
 * Defines the conversion-error exception, derived directly from Exception, along with a nested
 * class-reference type. Its singleton Instance represents the class at run time. Its three Create
 * overloads mirror the constructors and return the new exception as object, so callers must cast
 * it.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

using MetaClass = Elrevia.Delphi.ClassReference;
namespace Elrevia.Delphi;

[TUnitName("Elrevia.Delphi.System")]
public class EConvertError : Exception
{
    /// <summary>
    /// Forces the Units.System initializer before this exception is used.
    /// </summary>
    static EConvertError()
    {
        RuntimeHelpers.RunClassConstructor(typeof(Units.System).TypeHandle);
    }

    public EConvertError()
    {
    }

    public EConvertError(string message) : base(message)
    {
    }

    public EConvertError(string message, Exception innerException) : base(message, innerException)
    {
    }

    [CLSCompliant(false)]
    [ComVisible(false)]
    public class MetaEConvertError : MetaClass
    {
        public static MetaEConvertError Instance;

        public MetaEConvertError() 
        { 
            // Ties the reference to EConvertError's runtime type. No class parent is recorded.
            FInstanceTypeHandle = typeof(EConvertError).TypeHandle; 
        }

        /// <summary>
        /// Creates the singleton first, then runs EConvertError's static constructor.
        /// </summary>
        static MetaEConvertError() 
        { 
            Instance = new EConvertError.MetaEConvertError();
            RuntimeHelpers.RunClassConstructor(typeof(EConvertError).TypeHandle);
        }

        public virtual object Create()
        {
            object Result = new EConvertError();
            return Result;
        }

        public virtual object Create(string message)
        {
            object Result = new EConvertError(message);
            return Result;
        }

        public virtual object Create(string message, Exception innerException)
        {
            object Result = new EConvertError(message, innerException);
            return Result;
        }
    }
}
