/*
 * Holds the process-wide standard-input Text. After forcing Units.System's initializer, the static
 * constructor builds a Text that reads from Console.In, with no writer and Mode fmInput. Write
 * methods fail the mode mask and record code 105 before they would touch the null Writer. The
 * instance members forward to TObjectHelper. MetaTextInput is the class reference, and its Create
 * builds a TextInput wrapper, not a new Text.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

using MetaClass = Elrevia.Delphi.ClassReference;
namespace Elrevia.Delphi;

[TUnitName("Elrevia.Delphi.System")]
public class TextInput
{
    /// <summary>
    /// Created once by the static constructor, so the first access to Input triggers the setup.
    /// </summary>
    public static Text Input;

    static TextInput()
    {
        RuntimeHelpers.RunClassConstructor(typeof(Units.System).TypeHandle);
        Input = new Text();
        Input.Reader = Console.In;
        // With no writer, Flush does nothing for this file.
        Input.Writer = null;
        // fmInput satisfies every read method's mode test, so reads go straight to Console.In.
        Input.Mode = Text.fmInput;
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
    public static string ClassName(TextInput.MetaTextInput Self)
    {
        string Result = TObjectHelper.ClassName(Self);
        return Result;
    }

    [TMethodAttribute(4u)]
    public static bool ClassNameIs(TextInput.MetaTextInput Self, [In] string Name)
    {
        bool Result = TObjectHelper.ClassNameIs(Self, Name);
        return Result;
    }

    [TMethodAttribute(4u)]
    [return: TAliasType(typeof(MetaClass))]
    public static MetaClass ClassParent(TextInput.MetaTextInput Self)
    {
        MetaClass Result = TObjectHelper.ClassParent(Self);
        return Result;
    }

    [TMethodAttribute(4u)]
    public static Type ClassInfo(TextInput.MetaTextInput Self)
    {
        Type Result = TObjectHelper.ClassInfo(Self);
        return Result;
    }

    [TMethodAttribute(4u)]
    public static bool InheritsFrom(TextInput.MetaTextInput Self, MetaClass AClass)
    {
        bool Result = TObjectHelper.InheritsFrom(Self, AClass);
        return Result;
    }

    [TMethodAttribute(4u)]
    public static MemberInfo MethodAddress(TextInput.MetaTextInput Self, [In] string AName)
    {
        MemberInfo Result = TObjectHelper.MethodAddress(Self, AName);
        return Result;
    }

    [TMethodAttribute(4u)]
    public static string MethodName(TextInput.MetaTextInput Self, MemberInfo ACode)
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
    public class MetaTextInput : MetaClass
    {
        public static MetaTextInput Instance;

        public MetaTextInput()
        {
            FInstanceTypeHandle = typeof(TextInput).TypeHandle;
        }

        /// <summary>
        /// Creates the singleton reference, then forces TextInput's static constructor, so Input is
        /// built once the reference is in use.
        /// </summary>
        static MetaTextInput()
        {
            Instance = new TextInput.MetaTextInput();
            RuntimeHelpers.RunClassConstructor(typeof(TextInput).TypeHandle);
        }

        public virtual object Create()
        {
            object Result = new TextInput();
            return Result;
        }
    }
}
