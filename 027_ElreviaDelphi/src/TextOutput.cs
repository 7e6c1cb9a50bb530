/*
 * Holds the process-wide standard-output Text. After forcing Units.System's initializer, the
 * static constructor builds a Text that writes to Console.Out, with no reader and Mode fmOutput.
 * Reads that check Mode record code 104 before they would touch the null Reader. The instance
 * members forward to TObjectHelper. MetaTextOutput is the class reference, and its Create builds a
 * TextOutput wrapper, not a new Text.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

using MetaClass = Elrevia.Delphi.ClassReference;
namespace Elrevia.Delphi;

[TUnitName("Elrevia.Delphi.System")]
public class TextOutput
{
    /// <summary>
    /// Created once by the static constructor, so the first access to Output triggers the setup.
    /// </summary>
    public static Text Output;

    static TextOutput()
    {
        RuntimeHelpers.RunClassConstructor(typeof(Units.System).TypeHandle);
        Output = new Text();
        Output.Writer = Console.Out;
        // With no reader, Eof and Eoln return false for this file.
        Output.Reader = null;
        // fmOutput passes the write mask, and WriteLn flushes Console.Out after each line.
        Output.Mode = Text.fmOutput;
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
    public static string ClassName(TextOutput.MetaTextOutput Self)
    {
        string Result = TObjectHelper.ClassName(Self);
        return Result;
    }

    [TMethodAttribute(4u)]
    public static bool ClassNameIs(TextOutput.MetaTextOutput Self, [In] string Name)
    {
        bool Result = TObjectHelper.ClassNameIs(Self, Name);
        return Result;
    }

    [TMethodAttribute(4u)]
    [return: TAliasType(typeof(MetaClass))]
    public static MetaClass ClassParent(TextOutput.MetaTextOutput Self)
    {
        MetaClass Result = TObjectHelper.ClassParent(Self);
        return Result;
    }

    [TMethodAttribute(4u)]
    public static Type ClassInfo(TextOutput.MetaTextOutput Self)
    {
        Type Result = TObjectHelper.ClassInfo(Self);
        return Result;
    }

    [TMethodAttribute(4u)]
    public static bool InheritsFrom(TextOutput.MetaTextOutput Self, MetaClass AClass)
    {
        bool Result = TObjectHelper.InheritsFrom(Self, AClass);
        return Result;
    }

    [TMethodAttribute(4u)]
    public static MemberInfo MethodAddress(TextOutput.MetaTextOutput Self, [In] string AName)
    {
        MemberInfo Result = TObjectHelper.MethodAddress(Self, AName);
        return Result;
    }

    [TMethodAttribute(4u)]
    public static string MethodName(TextOutput.MetaTextOutput Self, MemberInfo ACode)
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

    [CLSCompliant(false)]
    [ComVisible(false)]
    public class MetaTextOutput : MetaClass
    {
        public static MetaTextOutput Instance;

        public MetaTextOutput()
        {
            FInstanceTypeHandle = typeof(TextOutput).TypeHandle;
        }

        /// <summary>
        /// Creates the singleton reference, then forces TextOutput's static constructor, so Output
        /// exists once the reference is in use.
        /// </summary>
        static MetaTextOutput()
        {
            Instance = new TextOutput.MetaTextOutput();
            RuntimeHelpers.RunClassConstructor(typeof(TextOutput).TypeHandle);
        }

        public virtual object Create()
        {
            object Result = new TextOutput();
            return Result;
        }
    }
}
