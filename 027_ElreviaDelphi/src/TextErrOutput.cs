/*
 * Holds the process-wide error-output Text. After forcing Units.System's initializer, the static
 * constructor builds a Text that writes to Console.Error, with no reader and Mode fmOutput. Reads
 * that check Mode therefore record code 104 before they would touch the null Reader. The instance
 * members forward to TObjectHelper. MetaTextErrOutput is the class reference, and its Create
 * builds a TextErrOutput wrapper, not a new Text.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

using MetaClass = Elrevia.Delphi.ClassReference;
namespace Elrevia.Delphi;

[TUnitName("Elrevia.Delphi.System")]
public class TextErrOutput
{
    /// <summary>
    /// Created once by the static constructor, so the first access to ErrOutput triggers the setup.
    /// </summary>
    public static Text ErrOutput;

    static TextErrOutput()
    {
        RuntimeHelpers.RunClassConstructor(typeof(Units.System).TypeHandle);
        ErrOutput = new Text();
        ErrOutput.Writer = Console.Error;
        // With no reader, Eof and Eoln return false for this file.
        ErrOutput.Reader = null;
        // fmOutput passes the write mask, so WriteLn and the Write methods go straight to
        // Console.Error.
        ErrOutput.Mode = Text.fmOutput;
    }

    public void Free()
    {
        TObjectHelper.Free(this);
    }

    [return: TAliasType(typeof(MetaClass))]
    public MetaClass ClassType()
    {
        MetaClass Result = TObjectHelper.ClassType(this);
        return Result;
    }

    /// <summary>
    /// Class methods take the class reference as Self, mirroring Delphi class methods, and forward
    /// to TObjectHelper.
    /// </summary>
    [TMethodAttribute(4u)]
    public static string ClassName(TextErrOutput.MetaTextErrOutput Self)
    {
        string Result = TObjectHelper.ClassName(Self);
        return Result;
    }

    [TMethodAttribute(4u)]
    public static bool ClassNameIs(TextErrOutput.MetaTextErrOutput Self, [In] string Name)
    {
        bool Result = TObjectHelper.ClassNameIs(Self, Name);
        return Result;
    }

    [TMethodAttribute(4u)]
    [return: TAliasType(typeof(MetaClass))]
    public static MetaClass ClassParent(TextErrOutput.MetaTextErrOutput Self)
    {
        MetaClass Result = TObjectHelper.ClassParent(Self);
        return Result;
    }

    [TMethodAttribute(4u)]
    public static Type ClassInfo(TextErrOutput.MetaTextErrOutput Self)
    {
        Type Result = TObjectHelper.ClassInfo(Self);
        return Result;
    }

    [TMethodAttribute(4u)]
    public static bool InheritsFrom(TextErrOutput.MetaTextErrOutput Self, MetaClass AClass)
    {
        bool Result = TObjectHelper.InheritsFrom(Self, AClass);
        return Result;
    }

    [TMethodAttribute(4u)]
    public static MemberInfo MethodAddress(TextErrOutput.MetaTextErrOutput Self, [In] string AName)
    {
        MemberInfo Result = TObjectHelper.MethodAddress(Self, AName);
        return Result;
    }

    [TMethodAttribute(4u)]
    public static string MethodName(TextErrOutput.MetaTextErrOutput Self, MemberInfo ACode)
    {
        string Result = TObjectHelper.MethodName(Self, ACode);
        return Result;
    }

    public object FieldAddress([In] string AName)
    {
        object Result = TObjectHelper.FieldAddress(this, AName);
        return Result;
    }

    public void Dispatch(ref object Message)
    {
        TObjectHelper.Dispatch(this, ref Message);
    }

    [ComVisible(false)]
    [CLSCompliant(false)]
    public class MetaTextErrOutput : MetaClass
    {
        public static MetaTextErrOutput Instance;

        public MetaTextErrOutput()
        {
            FInstanceTypeHandle = typeof(TextErrOutput).TypeHandle;
        }

        /// <summary>
        /// Creates the singleton reference, then forces TextErrOutput's static constructor, so
        /// ErrOutput exists once the reference is in use.
        /// </summary>
        static MetaTextErrOutput()
        {
            Instance = new TextErrOutput.MetaTextErrOutput();
            RuntimeHelpers.RunClassConstructor(typeof(TextErrOutput).TypeHandle);
        }

        public virtual object Create()
        {
            object Result = new TextErrOutput();
            return Result;
        }
    }
}
