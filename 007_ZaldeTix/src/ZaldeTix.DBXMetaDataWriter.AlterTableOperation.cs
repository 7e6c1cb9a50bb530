/*
 * Declares bit flags for ALTER TABLE capabilities and gives the class object helpers that pass
 * their work to TObjectHelper. Each flag except NoSupport is a distinct power of two. Flags
 * therefore combine with bitwise OR and are tested with bitwise AND, for example (mask &
 * RenameColumn) != 0. The static constructor makes sure the DBXMetaDataWriter type is initialised
 * first.
 */
using ZaldeTix;
using ZaldeTix.Units;
using Elrevia.Delphi;
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ZaldeTix
{
  [TUnitName("ZaldeTix.DBXMetaDataWriter")]
  public partial class TDBXAlterTableOperation
  {
    /// <summary>
    /// NoSupport is zero and sets no bit, so ANDing any mask with it gives zero.
    /// </summary>
    public const byte NoSupport = 0;
    public const byte RenameTable = 1;
    public const byte RenameTableTo = 2;
    public const byte DropColumn = 4;
    public const byte AddColumn = 8;
    public const byte AddColumnWithPosition = 16;
    public const byte ChangeDefaultValue = 32;
    public const byte DropDefaultValue = 64;
    public const byte SetNullable = 128;
    /// <summary>
    /// From here the values exceed 255, the largest byte value, so the constants switch to ushort.
    /// </summary>
    public const ushort DropNullable = 256;
    public const ushort ChangeColumnType = 512;
    public const ushort AddAutoincrement = 1024;
    public const ushort DropAutoincrement = 2048;
    public const ushort ChangeColumnPosition = 4096;
    public const ushort RenameColumn = 8192;
    /// <summary>
    /// This is the sum of all fourteen flags from 1 through 8192, which is 2^14 - 1 = 16383, so
    /// every capability bit is set.
    /// </summary>
    public const ushort FullAlterSupport = 16383;

    public void Free()
    {
      TObjectHelper.Free((object) this);
    }

    [return: TAliasType(typeof (ClassReference))]
    public ClassReference ClassType()
    {
      ClassReference classType = TObjectHelper.ClassType((object) this);
      return classType;
    }

    /// <summary>
    /// The static class-level helpers cast Self to ClassReference and return TObjectHelper's answer
    /// unchanged.
    /// </summary>
    [TMethod(4U)]
    public static string ClassName(TDBXAlterTableOperation.ab Self)
    {
      string str = TObjectHelper.ClassName((ClassReference) Self);
      return str;
    }

    [TMethod(4U)]
    public static bool ClassNameIs(TDBXAlterTableOperation.ab Self, [In] string Name)
    {
      bool flag = TObjectHelper.ClassNameIs((ClassReference) Self, Name);
      return flag;
    }

    [TMethod(4U)]
    [return: TAliasType(typeof (ClassReference))]
    public static ClassReference ClassParent(TDBXAlterTableOperation.ab Self)
    {
      ClassReference naab = TObjectHelper.ClassParent((ClassReference) Self);
      return naab;
    }

    [TMethod(4U)]
    public static Type ClassInfo(TDBXAlterTableOperation.ab Self)
    {
      Type type = TObjectHelper.ClassInfo((ClassReference) Self);
      return type;
    }

    [TMethod(4U)]
    public static bool InheritsFrom(TDBXAlterTableOperation.ab Self, ClassReference AClass)
    {
      bool flag = TObjectHelper.InheritsFrom((ClassReference) Self, AClass);
      return flag;
    }

    [TMethod(4U)]
    public static MemberInfo MethodAddress(TDBXAlterTableOperation.ab Self, [In] string AName)
    {
      MemberInfo memberInfo = TObjectHelper.MethodAddress((ClassReference) Self, AName);
      return memberInfo;
    }

    [TMethod(4U)]
    public static string MethodName(TDBXAlterTableOperation.ab Self, MemberInfo ACode)
    {
      string str = TObjectHelper.MethodName((ClassReference) Self, ACode);
      return str;
    }

    public object FieldAddress([In] string AName)
    {
      object obj = TObjectHelper.FieldAddress((object) this, AName);
      return obj;
    }

    public void Dispatch(ref object Message)
    {
      TObjectHelper.Dispatch((object) this, ref Message);
    }

    /// <summary>
    /// RunClassConstructor makes DBXMetaDataWriter's static constructor run before this type's
    /// members are used, and it does nothing if that constructor has already run.
    /// </summary>
    static TDBXAlterTableOperation()
    {
      RuntimeHelpers.RunClassConstructor(typeof (DBXMetaDataWriter).TypeHandle);
    }
  }
}
