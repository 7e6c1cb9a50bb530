namespace Elrevia.Vcl.Variants {

    using System.Runtime.InteropServices;

    /// <summary>
    /// The OleVariant helper as its callers use it: an OleVariant seen as a Variant. Both hold the
    /// value as an object, so the value is handed on as it is. (OleVariantHelper.cs, the helper's
    /// full translation, overloads op_Implicit(object) by return type alone, which C# cannot
    /// declare, and stays out.)
    /// </summary>
    public class OleVariantHelper : Elrevia.Delphi.TClassHelperBase {
        [return: Variant]
        public static object op_Implicit([In] object AValue) {
            return AValue;
        }
    }
}
