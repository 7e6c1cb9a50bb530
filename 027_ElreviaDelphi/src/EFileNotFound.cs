/*
 * Defines the file-not-found exception as a subtype of ERuntimeError. Its nested class reference
 * derives from ERuntimeError's and records that class as its parent. The nested static constructor
 * builds the singleton Instance and then forces the exception's own initializer. The Create
 * overloads mirror the three constructors.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Elrevia.Delphi;

[TUnitName("Elrevia.Delphi.System")]
public class EFileNotFound : ERuntimeError
{
    static EFileNotFound()
    {
        // Forces the Units.System initializer before this exception is used.
        RuntimeHelpers.RunClassConstructor(typeof(Units.System).TypeHandle);
    }

    public EFileNotFound()
    {
    }

    public EFileNotFound(string message) : base(message)
    {
    }

    public EFileNotFound(string message, Exception innerException) : base(message, innerException)
    {
    }

    [ComVisible(false)]
    [CLSCompliant(false)]
    public class MetaEFileNotFound : ERuntimeError.MetaERuntimeError
    {
        public static MetaEFileNotFound Instance;

        public MetaEFileNotFound() 
        { 
            FInstanceTypeHandle = typeof(EFileNotFound).TypeHandle; 
            // Reading MetaERuntimeError.Instance runs that class's static constructor first, so
            // the parent link points at an already built instance.
            FClassParent = ERuntimeError.MetaERuntimeError.Instance; 
        }

        /// <summary>
        /// Assigns Instance, then runs EFileNotFound's static constructor.
        /// </summary>
        static MetaEFileNotFound() 
        { 
            Instance = new EFileNotFound.MetaEFileNotFound();
            RuntimeHelpers.RunClassConstructor(typeof(EFileNotFound).TypeHandle);
        }

        public virtual object Create()
        {
            object Result = new EFileNotFound();
            return Result;
        }

        public virtual object Create(string message)
        {
            object Result = new EFileNotFound(message);
            return Result;
        }

        public virtual object Create(string message, Exception innerException)
        {
            object Result = new EFileNotFound(message, innerException);
            return Result;
        }
    }
}
