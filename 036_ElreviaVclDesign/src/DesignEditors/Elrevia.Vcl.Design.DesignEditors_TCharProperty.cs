/*
 * Edits a character-typed ordinal property as text. Printable codes are shown through a System
 * helper and all others as a hash sign followed by the decimal code. Text in those forms is parsed
 * back, checked against the type's range and written with SetOrdValue.
 */
namespace Elrevia.Vcl.Design.DesignEditors
{
    using Elrevia.Delphi;
    using Elrevia.Delphi.System;
    using Elrevia.Vcl;
    using Elrevia.Vcl.Design.DesignIntf;
    using Elrevia.Vcl.RTLConsts;
    using Elrevia.Vcl.SysUtils;
    using Elrevia.Vcl.TypInfo;
    using Elrevia.Vcl.Windows;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    public partial class TCharProperty : TOrdinalProperty
    {
        public override string GetValue()
        {
            char c = (char)(GetOrdValue());
            string Result_ = null;
            // Codes 33 to 127 go through the helper; every other code, including space, becomes
            // "#" and its number, e.g. tab (9) gives "#9".
            if ((c >= 33) && (c < 128))
                Result_ = Elrevia.Delphi.Units.System.__n52585a4b315c98648166f32b(c);
            else
                Elrevia.Vcl.Units.SysUtils.FmtStr(ref Result_, "#%d", new object[] { (object)(ushort)(c) });
            return Result_;
        }
        
        /// <summary>
        /// Parses the text: empty gives 0, one character gives its code, and "#" with digits gives
        /// that number, e.g. "#65" gives 65 because Copy starts at position 2. Any other longer
        /// text throws EPropertyError.
        /// </summary>
        public override void SetValue([In] string Value)
        {
            int n;
            if ((Value?.Length ?? 0) == 0)
                n = 0;
            else if (((Value?.Length ?? 0) == 1))
                n = ((int)(Value[0]));
            else if (((char)(Value[0] & 0xFFFF) == '#'))
                n = Elrevia.Vcl.Units.SysUtils.StrToInt(Elrevia.Delphi.Units.System.Copy(Value, 2, int.MaxValue));
            else
                throw new EPropertyError(Elrevia.Delphi.Units.System.LoadResString(typeof(global::Elrevia.Vcl.RTLConsts.Unit), "Elrevia.Vcl.RTLConsts:SInvalidPropertyValue"));
            TTypeData typeData = Elrevia.Vcl.TypInfo.Unit.GetTypeData(GetPropType());
            // A code outside the property type's MinValue..MaxValue throws the SOutOfRange error,
            // formatted with both bounds.
            if ((n < typeData.MinValue()) || (n > typeData.MaxValue()))
                throw EPropertyError.CreateFmt(Elrevia.Delphi.Units.System.GetClassReference(typeof(EPropertyError).TypeHandle), Elrevia.Delphi.Units.System.LoadResString(typeof(global::Elrevia.Vcl.Design.DesignEditors.Unit), "Elrevia.Vcl.Design.DesignEditors:SOutOfRange"), new object[] { (object)(typeData.MinValue()), (object)(typeData.MaxValue()) });
            SetOrdValue(n);
        }

        static TCharProperty()
        {
            RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Design.DesignEditors.Unit).TypeHandle);
        }
        
        public TCharProperty(IDesigner ADesigner, int APropCount) : 
                base(ADesigner, APropCount)
        {
        }
    }
}
