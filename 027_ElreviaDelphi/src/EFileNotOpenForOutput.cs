/*
 * Defines the exception for output operations on a file that is not open for output. It is a
 * subtype of ERuntimeError, with a nested class reference whose parent is ERuntimeError's
 * reference. The singleton Instance is built by the nested static constructor. The Create
 * overloads build instances through the matching constructor and return them as object.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Elrevia.Delphi;

[TUnitName("Elrevia.Delphi.System")]
public class EFileNotOpenForOutput : ERuntimeError
{
    static EFileNotOpenForOutput()
    {
        // Forces the Units.System initializer before the type is used.
        RuntimeHelpers.RunClassConstructor(typeof(Units.System).TypeHandle);
    }

    public EFileNotOpenForOutput()
    {
    }

    public EFileNotOpenForOutput(string message) : base(message)
    {
    }

    public EFileNotOpenForOutput(string message, Exception innerException) : base(message, innerException)
    {
    }

    [ComVisible(false)]
    [CLSCompliant(false)]
    public class MetaEFileNotOpenForOutput : ERuntimeError.MetaERuntimeError
    {
        public static MetaEFileNotOpenForOutput Instance;

        public MetaEFileNotOpenForOutput()
        {
            FInstanceTypeHandle = typeof(EFileNotOpenForOutput).TypeHandle;
            // Accessing MetaERuntimeError.Instance runs that class's static constructor, so the
            // parent link is already built.
            FClassParent = ERuntimeError.MetaERuntimeError.Instance;
        }

        /// <summary>
        /// Assigns the singleton, then forces EFileNotOpenForOutput's initializer.
        /// </summary>
        static MetaEFileNotOpenForOutput() 
        { 
            Instance = new EFileNotOpenForOutput.MetaEFileNotOpenForOutput();
            RuntimeHelpers.RunClassConstructor(typeof(EFileNotOpenForOutput).TypeHandle);
        }

        public virtual object Create()
        {
            object Result = new EFileNotOpenForOutput();
            return Result;
        }

        public virtual object Create(string message)
        {
            object Result = new EFileNotOpenForOutput(message);
            return Result;
        }

        public virtual object Create(string message, Exception innerException)
        {
            object Result = new EFileNotOpenForOutput(message, innerException);
            return Result;
        }
    }
}
