/*
 * Provides a designer property editor for set-typed properties, whose ordinal value holds one bit
 * per possible element. GetValue and GetProperties both look up the set's element type and its
 * minimum and maximum ordinals. GetValue walks the bits to build a bracketed, comma-separated list
 * of element names. GetProperties creates one element editor per possible member so each can be
 * toggled as a sub-property.
 */
namespace Elrevia.Vcl.Design
{
    using System;
    using Elrevia.Delphi;
    using Elrevia.Vcl;
    using Elrevia.Vcl.Design.Units;
    using Elrevia.Vcl.Units;

    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.Design.DesignEditors")]
    public class TSetProperty : Elrevia.Vcl.Design.TOrdinalProperty
    {
        /// <remarks>
        ///   <para>Original signature is <c>function GetAttributes: TPropertyAttributes; override;</c></para>
        /// </remarks>
        public override Elrevia.Vcl.TPropertyAttributes GetAttributes()
        {
            Elrevia.Vcl.TPropertyAttributes Result = Elrevia.Vcl.TPropertyAttributes.paSubProperties | Elrevia.Vcl.TPropertyAttributes.paMultiSelect | Elrevia.Vcl.TPropertyAttributes.paReadOnly | Elrevia.Vcl.TPropertyAttributes.paRevertable;
            // Only the first selected instance is checked. Because paReadOnly is already set, a
            // non-writable property in effect adds only paDisplayReadOnly.
            if (sr[0].PropInfo is System.Reflection.PropertyInfo && !Elrevia.Vcl.Units.TypInfo.CanWrite(sr[0].PropInfo))
            {
                Result |= Elrevia.Vcl.TPropertyAttributes.paReadOnly | Elrevia.Vcl.TPropertyAttributes.paDisplayReadOnly;
            }
            return Result;
        }

        /// <remarks>
        ///   <para>Original signature is <c>procedure GetProperties(Proc: TGetPropProc); override;</c></para>
        /// </remarks>
        public override void GetProperties(Elrevia.Vcl.Design.TGetPropProc Proc)
        {
            int i;
            int iLast;
            Elrevia.Vcl.Types.TTypeData SetType;
            int MinSetValue;
            int MaxSetValue;
            // The inner call gives the set's type data, whose CompType is the element type; the
            // outer call gives that element type's ordinal range.
            SetType = Elrevia.Vcl.Units.TypInfo.GetTypeData(Elrevia.Vcl.Units.TypInfo.GetTypeData(GetPropType()).CompType());
            MinSetValue = SetType.MinValue();
            MaxSetValue = SetType.MaxValue();
            i = MinSetValue;
            iLast = MaxSetValue;
            if (iLast >= i)
            {
                ++iLast;
                do
                {
                    // Each editor gets the element ordinal and its zero-based bit index. With
                    // MinValue 2 and MaxValue 4, the calls receive (2,0), (3,1) and (4,2).
                    Proc(new TSetElementProperty(this, (int)(i), (int)(i - SetType.MinValue())));
                    ++i;
                }
                while (i != iLast);
            }
        }

        /// <remarks>
        ///   <para>Original signature is <c>function GetValue: String; override;</c></para>
        /// </remarks>
        public override string GetValue()
        {
            int i;
            int iLast;
            int Value;
            System.Type TypeInfo;
            string S;
            int MinSetValue;
            int MaxSetValue;
            Elrevia.Vcl.Types.TTypeData SetType;
            Value = GetOrdValue();
            TypeInfo = Elrevia.Vcl.Units.TypInfo.GetTypeData(GetPropType()).CompType();
            SetType = Elrevia.Vcl.Units.TypInfo.GetTypeData(TypeInfo);
            MinSetValue = SetType.MinValue();
            MaxSetValue = SetType.MaxValue();
            S = "[";
            {
                i = 0;
                iLast = MaxSetValue - MinSetValue;
                if (iLast >= i)
                {
                    ++iLast;
                    do
                    {
                        // Bit i stands for element MinSetValue + i, matching the offsets given to
                        // TSetElementProperty.
                        int Mask = (1 << (i));
                        if ((Value & Mask) != 0)
                        {
                            // S has length 1 only while it is still just the opening bracket, so
                            // commas go between names but not before the first.
                            if ((S?.Length ?? 0) != 1)
                            {
                                S += ",";
                            }
                            // With MinSetValue 0 and elements named A, B, C, Value 5 sets bits 0
                            // and 2 and gives [A,C].
                            S += Elrevia.Vcl.Units.TypInfo.GetSetElementName(TypeInfo, i + MinSetValue);
                        }
                        ++i;
                    }
                    while (i != iLast);
                }
            }
            S += "]";
            return S;
        }

        /// <remarks>
        ///   <para>Original signature is <c>constructor Create(const ADesigner: IDesigner; APropCount: Integer)</c></para>
        /// </remarks>
        public TSetProperty(IDesigner ADesigner, int APropCount) : 
                base(ADesigner, APropCount)
        {
        }

        static TSetProperty()
        {
            // Forces the DesignEditors unit class constructor to run before this type is used.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.DesignEditors).TypeHandle);
        }
    }
}
