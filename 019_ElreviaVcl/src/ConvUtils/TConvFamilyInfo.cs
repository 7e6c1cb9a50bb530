/*
 * Holds a conversion family number and its description. The constructor sets both once, and they
 * are exposed read-only. The remaining helpers forward to TObjectHelper with this instance or a
 * class reference.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.RTLConsts;
using Elrevia.Vcl.SysUtils;
using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using static Elrevia.Delphi.Units.System;
using static Elrevia.Vcl.Units.SysUtils;

namespace Elrevia.Vcl.ConvUtils
{
    internal partial class TConvFamilyInfo
    {
        internal string? Description_;
        internal ushort ConvFamily_;
        /// <summary>
        /// Stores the arguments without any check. Neither the family value nor the description is
        /// validated here.
        /// </summary>
        public TConvFamilyInfo([In, TConvFamily] ushort AConvFamily, [In] string ADescription)
        {
            this.ConvFamily_ = AConvFamily;
            this.Description_ = ADescription;
        }
        /// <summary>
        /// Browsable(false) keeps these read-only properties out of designer property lists.
        /// </summary>
        [Browsable(false)]
        public ushort ConvFamily { [return: TConvFamily] get => this.ConvFamily_; }
        [Browsable(false)]
        public string? Description => this.Description_;
        /// <summary>
        /// Forwards to TObjectHelper, passing this instance.
        /// </summary>
        public void Free() => TObjectHelper.Free(this);
        [return: TAliasType(typeof(TClass))]
        public ClassReference ClassType() => TObjectHelper.ClassType(this);
        /// <summary>
        /// The class-level helpers take the class reference as Self and forward it to
        /// TObjectHelper.
        /// </summary>
        public static string ClassName(TConvFamilyInfo.MetaClass Self) => TObjectHelper.ClassName(Self);
        public static bool ClassNameIs(TConvFamilyInfo.MetaClass Self, [In] string Name) => TObjectHelper.ClassNameIs(Self, Name);
        [return: TAliasType(typeof(TClass))]
        public static ClassReference ClassParent(TConvFamilyInfo.MetaClass Self) => TObjectHelper.ClassParent(Self);
        public static Type ClassInfo(TConvFamilyInfo.MetaClass Self) => TObjectHelper.ClassInfo(Self);
        public static bool InheritsFrom(TConvFamilyInfo.MetaClass Self, ClassReference AClass) => TObjectHelper.InheritsFrom(Self, AClass);
        public static MemberInfo MethodAddress(TConvFamilyInfo.MetaClass Self, [In] string AName) => TObjectHelper.MethodAddress(Self, AName);
        public static string MethodName(TConvFamilyInfo.MetaClass Self, MemberInfo ACode) => TObjectHelper.MethodName(Self, ACode);
        public object FieldAddress([In] string AName) => TObjectHelper.FieldAddress(this, AName);
        public void Dispatch(ref object Message) => TObjectHelper.Dispatch(this, ref Message);
        /// <summary>
        /// Runs Unit's static constructor before this type is first used.
        /// </summary>
        static TConvFamilyInfo()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }
    }
}
