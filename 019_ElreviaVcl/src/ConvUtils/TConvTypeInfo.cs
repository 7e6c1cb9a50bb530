/*
 * Abstract base for one unit within a conversion family. Subclasses implement ToCommon and
 * FromCommon to map values to and from the family's common unit. The constructor stores the family
 * and the description only after GetConvFamilyInfo accepts the family. TConvTypeFactor implements
 * the mapping with a constant factor and TConvTypeProcs with delegates. The remaining members
 * forward to TObjectHelper with this instance or a class reference.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.RTLConsts;
using Elrevia.Vcl.SysUtils;
using System;
using static Elrevia.Vcl.Units.SysUtils;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using static Elrevia.Delphi.Units.System;

namespace Elrevia.Vcl.ConvUtils
{
    public abstract partial class TConvTypeInfo
    {
        /// <summary>
        /// The constructor writes these and no other shown code changes them.
        /// </summary>
        internal string? Description_;
        internal ushort ConvFamily_;
        internal ushort ConvType_;
        /// <summary>
        /// Converts a value in this unit into the family's common unit; FromCommon is the inverse
        /// mapping.
        /// </summary>
        public abstract double ToCommon([In] double AValue);
        public abstract double FromCommon([In] double AValue);
        public TConvTypeInfo([In, TConvFamily] ushort AConvFamily, [In] string ADescription)
        {
            // Info receives the family record, but only the success flag is used.
            TConvFamilyInfo Info;
            // The family must already be found by GetConvFamilyInfo. Otherwise RaiseConversionError
            // is called before any field is set, with the family number shown in hex in the
            // message.
            if (!Unit.GetConvFamilyInfo(AConvFamily, out Info))
                Unit.RaiseConversionError(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.RTLConsts.Unit), "Elrevia.Vcl.RTLConsts:SConvUnknownFamily"), new object[] { Format(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.RTLConsts.Unit), "Elrevia.Vcl.RTLConsts:SConvUnknownDescriptionWithPrefix"), new object[] { Elrevia.Vcl.Units.SysUtils.HexDisplayPrefix, AConvFamily }) });
            this.ConvFamily_ = AConvFamily;
            this.Description_ = ADescription;
        }
        /// <summary>
        /// Read-only views of the fields; Browsable(false) keeps them out of designer property
        /// lists.
        /// </summary>
        [Browsable(false)]
        public ushort ConvFamily { [return: TConvFamily] get => this.ConvFamily_; }
        [Browsable(false)]
        public ushort ConvType { [return: TConvType] get => this.ConvType_; }
        [Browsable(false)]
        public string? Description => this.Description_;
        public void Free() => TObjectHelper.Free(this);
        [return: TAliasType(typeof(TClass))]
        public ClassReference ClassType() => TObjectHelper.ClassType(this);
        public static string ClassName(TConvTypeInfo.MetaClass Self) => TObjectHelper.ClassName(Self);
        public static bool ClassNameIs(TConvTypeInfo.MetaClass Self, [In] string Name) => TObjectHelper.ClassNameIs(Self, Name);
        [return: TAliasType(typeof(TClass))]
        public static ClassReference ClassParent(TConvTypeInfo.MetaClass Self) => TObjectHelper.ClassParent(Self);
        public static Type ClassInfo(TConvTypeInfo.MetaClass Self) => TObjectHelper.ClassInfo(Self);
        public static bool InheritsFrom(TConvTypeInfo.MetaClass Self, ClassReference AClass) => TObjectHelper.InheritsFrom(Self, AClass);
        public static MemberInfo MethodAddress(TConvTypeInfo.MetaClass Self, [In] string AName) => TObjectHelper.MethodAddress(Self, AName);
        public static string MethodName(TConvTypeInfo.MetaClass Self, MemberInfo ACode) => TObjectHelper.MethodName(Self, ACode);
        public object FieldAddress([In] string AName) => TObjectHelper.FieldAddress(this, AName);
        public void Dispatch(ref object Message) => TObjectHelper.Dispatch(this, ref Message);
        /// <summary>
        /// Runs Unit's static constructor before this type is first used.
        /// </summary>
        static TConvTypeInfo()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }
    }
}
