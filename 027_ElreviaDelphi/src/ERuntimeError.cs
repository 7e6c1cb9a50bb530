/*
 * Defines the base runtime-error exception, with a nested class-reference type whose singleton
 * Instance represents the class at run time. The file-error exceptions use this Instance as their
 * class parent. The Create overloads mirror the three constructors and return the new exception as
 * object, so callers cast it.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

using MetaClass = Elrevia.Delphi.ClassReference;
namespace Elrevia.Delphi;

[TUnitName("Elrevia.Delphi.System")]
public class ERuntimeError : Exception
{
    static ERuntimeError()
    {
        // Forces the Units.System initializer before this type is used.
        RuntimeHelpers.RunClassConstructor(typeof(Units.System).TypeHandle);
    }

    public ERuntimeError()
    {
    }

    public ERuntimeError(string message) : base(message)
    {
    }

    public ERuntimeError(string message, Exception innerException) : base(message, innerException)
    {
    }

    [CLSCompliant(false)]
    [ComVisible(false)]
    public class MetaERuntimeError : MetaClass
    {
        public static MetaERuntimeError Instance;

        public MetaERuntimeError() 
        { 
            // Ties the reference to ERuntimeError's runtime type. No parent is set here.
            FInstanceTypeHandle = typeof(ERuntimeError).TypeHandle; 
        }

        /// <summary>
        /// Creates Instance first, then forces ERuntimeError's own static constructor.
        /// </summary>
        static MetaERuntimeError() 
        { 
            Instance = new ERuntimeError.MetaERuntimeError();
            RuntimeHelpers.RunClassConstructor(typeof(ERuntimeError).TypeHandle);
        }

        public virtual object Create()
        {
            object Result = new ERuntimeError();
            return Result;
        }

        public virtual object Create(string message)
        {
            object Result = new ERuntimeError(message);
            return Result;
        }

        public virtual object Create(string message, Exception innerException)
        {
            object Result = new ERuntimeError(message, innerException);
            return Result;
        }
    }
}
