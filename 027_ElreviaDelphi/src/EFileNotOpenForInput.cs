/*
 * Defines the exception for input operations on a file that is not open for input. It is a subtype
 * of ERuntimeError, with a nested class reference whose parent is ERuntimeError's reference. The
 * singleton Instance comes from the nested static constructor. The Create overloads construct the
 * exception through the matching constructor and return it as object.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Elrevia.Delphi;

[TUnitName("Elrevia.Delphi.System")]
public class EFileNotOpenForInput : ERuntimeError
{
    static EFileNotOpenForInput()
    {
        // Forces the Units.System initializer before the type is used.
        RuntimeHelpers.RunClassConstructor(typeof(Units.System).TypeHandle);
    }

    public EFileNotOpenForInput()
    {
    }

    public EFileNotOpenForInput(string message) : base(message)
    {
    }

    public EFileNotOpenForInput(string message, Exception innerException) : base(message, innerException)
    {
    }

    [ComVisible(false)]
    [CLSCompliant(false)]
    public class MetaEFileNotOpenForInput : ERuntimeError.MetaERuntimeError
    {
        public static MetaEFileNotOpenForInput Instance;

        public MetaEFileNotOpenForInput() 
        { 
            FInstanceTypeHandle = typeof(EFileNotOpenForInput).TypeHandle; 
            // Reading MetaERuntimeError.Instance triggers that type's static constructor, so the
            // parent is a constructed singleton.
            FClassParent = ERuntimeError.MetaERuntimeError.Instance; 
        }

        /// <summary>
        /// Assigns the singleton, then forces EFileNotOpenForInput's own initializer.
        /// </summary>
        static MetaEFileNotOpenForInput() 
        { 
            Instance = new EFileNotOpenForInput.MetaEFileNotOpenForInput();
            RuntimeHelpers.RunClassConstructor(typeof(EFileNotOpenForInput).TypeHandle);
        }

        public virtual object Create()
        {
            object Result = new EFileNotOpenForInput();
            return Result;
        }

        public virtual object Create(string message)
        {
            object Result = new EFileNotOpenForInput(message);
            return Result;
        }

        public virtual object Create(string message, Exception innerException)
        {
            object Result = new EFileNotOpenForInput(message, innerException);
            return Result;
        }
    }
}
