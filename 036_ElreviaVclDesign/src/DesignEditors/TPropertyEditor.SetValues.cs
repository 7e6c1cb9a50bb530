/*
 * Writes one value into a property on every selected instance, then notifies the designer once.
 * Each setter walks the first FPropCount entries of FPropList, hands each entry's Instance and
 * PropInfo to the matching TypInfo setter, and calls Modified only after the whole loop.
 */
using System;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Design.DesignEditors
{
    /// <summary>
    /// The writers beside TPropertyEditor's Get*Value readers: each puts the value into the
    /// property of every selected instance, then tells the designer the form was modified.
    /// Written from the editors that call them.
    /// </summary>
    public partial class TPropertyEditor
    {
        protected internal void SetOrdValue(int Value)
        {
            // With a count of 0 the loop body never runs, and Modified is still called. If a
            // setter throws on, say, the second of three instances, the first keeps the new value,
            // the others are left untouched, and Modified is skipped.
            for (int I = 0; I < FPropCount; I++)
                Elrevia.Vcl.TypInfo.Unit.SetOrdProp(FPropList[I].Instance, FPropList[I].PropInfo, Value);
            // Modified is called once after the loop, so a selection of five components produces
            // one modification notice, not five.
            Modified();
        }

        protected internal void SetInt64Value(long Value)
        {
            for (int I = 0; I < FPropCount; I++)
                Elrevia.Vcl.TypInfo.Unit.SetInt64Prop(FPropList[I].Instance, FPropList[I].PropInfo, Value);
            Modified();
        }

        protected internal void SetFloatValue(double Value)
        {
            for (int I = 0; I < FPropCount; I++)
                Elrevia.Vcl.TypInfo.Unit.SetFloatProp(FPropList[I].Instance, FPropList[I].PropInfo, Value);
            Modified();
        }

        protected internal void SetStrValue(string Value)
        {
            for (int I = 0; I < FPropCount; I++)
                Elrevia.Vcl.TypInfo.Unit.SetWideStrProp(FPropList[I].Instance, FPropList[I].PropInfo, Value);
            Modified();
        }

        protected internal void SetObjValue(object Value)
        {
            for (int I = 0; I < FPropCount; I++)
                Elrevia.Vcl.TypInfo.Unit.SetObjectProp(FPropList[I].Instance, FPropList[I].PropInfo, Value, true);
            Modified();
        }

        protected internal void SetVarValue(object Value)
        {
            for (int I = 0; I < FPropCount; I++)
                Elrevia.Vcl.TypInfo.Unit.SetVariantProp(FPropList[I].Instance, FPropList[I].PropInfo, Value);
            Modified();
        }

        protected internal void SetIntfValue(object Value)
        {
            for (int I = 0; I < FPropCount; I++)
                Elrevia.Vcl.TypInfo.Unit.SetVariantProp(FPropList[I].Instance, FPropList[I].PropInfo, Value);
            Modified();
        }

        protected internal void SetMethodValue(TMethod Value)
        {
            for (int I = 0; I < FPropCount; I++)
                Elrevia.Vcl.TypInfo.Unit.SetMethodProp(FPropList[I].Instance, FPropList[I].PropInfo, Value);
            Modified();
        }
    }
}
