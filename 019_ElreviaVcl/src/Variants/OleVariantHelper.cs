/*
 * Lets OleVariant values, held as plain objects, take part in arithmetic, comparison, indexing and
 * type conversion by reusing VariantHelper. Nearly every member follows one path: op_Implicit
 * turns each OleVariant argument into its Variant form, the VariantHelper member of the same name
 * does the work, and op_Implicit turns a Variant result back into an OleVariant. Comparisons skip
 * the last step because they yield bool. The two conversions between Variant and OleVariant return
 * the object they receive, so this path adds calls but does not copy the value. Conversions to 8-
 * and 16-bit integers read an int through VariantHelper and range-check it here before narrowing.
 */
namespace Elrevia.Vcl.Variants {

    using System;
    using System.Runtime.InteropServices;
    using Elrevia.Delphi;
    using Elrevia.Delphi.System;

    /// <summary>
    /// DefaultMember names Items, so the get_Items/set_Items pair serves as the default indexed
    /// property. The class is marked as not CLS-compliant and not visible to COM.
    /// </summary>
    [System.CLSCompliantAttribute(false),
     System.Runtime.InteropServices.ComVisibleAttribute(false),
     System.Reflection.DefaultMemberAttribute("Items")]
    public class OleVariantHelper : TClassHelperBase {
        [System.Runtime.CompilerServices.SpecialName()]
        [return : OleVariant()]
        public static object get_Items([OleVariant] object Self, params int[] AIndices) {
            object __result = default(object);
            __result = op_Implicit((VariantHelper.get_Items(op_Implicit(Self), AIndices)));
            return __result;
        }
        
        [System.Runtime.CompilerServices.SpecialName()]
        public static void set_Items([OleVariant()] object Self, int[] AIndices, [In(), OleVariant()] object AValue) {
            VariantHelper.set_Items(op_Implicit(Self), AIndices, op_Implicit(AValue));
        }
        
        [System.Runtime.CompilerServices.SpecialName()]
        [return : OleVariant()]
        public static object op_Increment([In(), OleVariant()] object AValue) {
            object __result = default(object);
            __result = op_Implicit(AValue);
            __result = VariantHelper.op_Increment(__result);
            __result = op_Implicit(__result);
            return __result;
        }
        
        [System.Runtime.CompilerServices.SpecialName()]
        [return : OleVariant()]
        public static object op_Decrement([In(), OleVariant()] object AValue) {
            object __result = default(object);
            __result = op_Implicit(AValue);
            __result = VariantHelper.op_Decrement(__result);
            __result = op_Implicit(__result);
            return __result;
        }
        
        [System.Runtime.CompilerServices.SpecialName()]
        [return : OleVariant()]
        public static object op_Trunc([In(), OleVariant()] object AValue) {
            object __result = default(object);
            __result = op_Implicit((VariantHelper.op_Trunc(op_Implicit(AValue))));
            return __result;
        }
        
        [System.Runtime.CompilerServices.SpecialName()]
        [return : OleVariant()]
        public static object op_Round([In(), OleVariant()] object AValue) {
            object __result = default(object);
            __result = op_Implicit((VariantHelper.op_Round(op_Implicit(AValue))));
            return __result;
        }
        
        [System.Runtime.CompilerServices.SpecialName()]
        [return : OleVariant()]
        public static object op_UnaryNegation([In(), OleVariant()] object AValue) {
            object __result = default(object);
            __result = op_Implicit((VariantHelper.op_UnaryNegation(op_Implicit(AValue))));
            return __result;
        }
        
        [System.Runtime.CompilerServices.SpecialName()]
        [return : OleVariant()]
        public static object op_UnaryPlus([In(), OleVariant()] object AValue) {
            object __result = default(object);
            __result = op_Implicit((VariantHelper.op_UnaryPlus(op_Implicit(AValue))));
            return __result;
        }
        
        [System.Runtime.CompilerServices.SpecialName()]
        [return : OleVariant()]
        public static object op_Addition([In(), OleVariant()] object ALeft, [In(), OleVariant()] object ARight) {
            object __result = default(object);
            __result = op_Implicit((VariantHelper.op_Addition(op_Implicit(ALeft), op_Implicit(ARight))));
            return __result;
        }
        
        [System.Runtime.CompilerServices.SpecialName()]
        [return : OleVariant()]
        public static object op_Subtraction([In(), OleVariant()] object ALeft, [In(), OleVariant()] object ARight) {
            object __result = default(object);
            __result = op_Implicit((VariantHelper.op_Subtraction(op_Implicit(ALeft), op_Implicit(ARight))));
            return __result;
        }
        
        [System.Runtime.CompilerServices.SpecialName()]
        [return : OleVariant()]
        public static object op_Multiply([In(), OleVariant()] object ALeft, [In(), OleVariant()] object ARight) {
            object __result = default(object);
            __result = op_Implicit((VariantHelper.op_Multiply(op_Implicit(ALeft), op_Implicit(ARight))));
            return __result;
        }
        
        [System.Runtime.CompilerServices.SpecialName()]
        [return : OleVariant()]
        public static object op_Division([In(), OleVariant()] object ALeft, [In(), OleVariant()] object ARight) {
            object __result = default(object);
            __result = op_Implicit((VariantHelper.op_Division(op_Implicit(ALeft), op_Implicit(ARight))));
            return __result;
        }
        
        [System.Runtime.CompilerServices.SpecialName()]
        [return : OleVariant()]
        public static object op_IntDivide([In(), OleVariant()] object ALeft, [In(), OleVariant()] object ARight) {
            object __result = default(object);
            __result = op_Implicit((VariantHelper.op_IntDivide(op_Implicit(ALeft), op_Implicit(ARight))));
            return __result;
        }
        
        [System.Runtime.CompilerServices.SpecialName()]
        [return : OleVariant()]
        public static object op_Modulus([In(), OleVariant()] object ALeft, [In(), OleVariant()] object ARight) {
            object __result = default(object);
            __result = op_Implicit((VariantHelper.op_Modulus(op_Implicit(ALeft), op_Implicit(ARight))));
            return __result;
        }
        
        [System.Runtime.CompilerServices.SpecialName()]
        [return : OleVariant()]
        public static object op_LogicalNot([In(), OleVariant()] object AValue) {
            object __result = default(object);
            __result = op_Implicit((VariantHelper.op_LogicalNot(op_Implicit(AValue))));
            return __result;
        }
        
        [System.Runtime.CompilerServices.SpecialName()]
        [return : OleVariant()]
        public static object op_LogicalAnd([In(), OleVariant()] object ALeft, [In(), OleVariant()] object ARight) {
            object __result = default(object);
            __result = op_Implicit((VariantHelper.op_LogicalAnd(op_Implicit(ALeft), op_Implicit(ARight))));
            return __result;
        }
        
        [System.Runtime.CompilerServices.SpecialName()]
        [return : OleVariant()]
        public static object op_LogicalOr([In(), OleVariant()] object ALeft, [In(), OleVariant()] object ARight) {
            object __result = default(object);
            __result = op_Implicit((VariantHelper.op_LogicalOr(op_Implicit(ALeft), op_Implicit(ARight))));
            return __result;
        }
        
        [System.Runtime.CompilerServices.SpecialName()]
        [return : OleVariant()]
        public static object op_ExclusiveOr([In(), OleVariant()] object ALeft, [In(), OleVariant()] object ARight) {
            object __result = default(object);
            __result = op_Implicit((VariantHelper.op_ExclusiveOr(op_Implicit(ALeft), op_Implicit(ARight))));
            return __result;
        }
        
        [System.Runtime.CompilerServices.SpecialName()]
        [return : OleVariant()]
        public static object op_LeftShift([In(), OleVariant()] object ALeft, [In(), OleVariant()] object ARight) {
            object __result = default(object);
            __result = op_Implicit((VariantHelper.op_LeftShift(op_Implicit(ALeft), op_Implicit(ARight))));
            return __result;
        }
        
        [System.Runtime.CompilerServices.SpecialName()]
        [return : OleVariant()]
        public static object op_RightShift([In(), OleVariant()] object ALeft, [In(), OleVariant()] object ARight) {
            object __result = default(object);
            __result = op_Implicit((VariantHelper.op_RightShift(op_Implicit(ALeft), op_Implicit(ARight))));
            return __result;
        }
        
        [System.Runtime.CompilerServices.SpecialName()]
        public static bool op_Equality([In(), OleVariant()] object ALeft, [In(), OleVariant()] object ARight) {
            bool __result = default(bool);
            __result = VariantHelper.op_Equality(op_Implicit(ALeft), op_Implicit(ARight));
            return __result;
        }
        
        [System.Runtime.CompilerServices.SpecialName()]
        public static bool op_Inequality([In(), OleVariant()] object ALeft, [In(), OleVariant()] object ARight) {
            bool __result = default(bool);
            __result = VariantHelper.op_Inequality(op_Implicit(ALeft), op_Implicit(ARight));
            return __result;
        }
        
        [System.Runtime.CompilerServices.SpecialName()]
        public static bool op_LessThan([In(), OleVariant()] object ALeft, [In(), OleVariant()] object ARight) {
            bool __result = default(bool);
            __result = VariantHelper.op_LessThan(op_Implicit(ALeft), op_Implicit(ARight));
            return __result;
        }
        
        [System.Runtime.CompilerServices.SpecialName()]
        public static bool op_LessThanOrEqual([In(), OleVariant()] object ALeft, [In(), OleVariant()] object ARight) {
            bool __result = default(bool);
            __result = VariantHelper.op_LessThanOrEqual(op_Implicit(ALeft), op_Implicit(ARight));
            return __result;
        }
        
        [System.Runtime.CompilerServices.SpecialName()]
        public static bool op_GreaterThan([In(), OleVariant()] object ALeft, [In(), OleVariant()] object ARight) {
            bool __result = default(bool);
            __result = VariantHelper.op_GreaterThan(op_Implicit(ALeft), op_Implicit(ARight));
            return __result;
        }
        
        [System.Runtime.CompilerServices.SpecialName()]
        public static bool op_GreaterThanOrEqual([In(), OleVariant()] object ALeft, [In(), OleVariant()] object ARight) {
            bool __result = default(bool);
            __result = VariantHelper.op_GreaterThanOrEqual(op_Implicit(ALeft), op_Implicit(ARight));
            return __result;
        }
        
        [System.Runtime.CompilerServices.SpecialName()]
        [return : OleVariant()]
        public static object op_Implicit([In()] DBNull AValue) {
            object __result = default(object);
            __result = op_Implicit((VariantHelper.op_Implicit(AValue)));
            return __result;
        }
        
        [System.Runtime.CompilerServices.SpecialName()]
        [return : OleVariant()]
        public static object op_Implicit([In()] short AValue) {
            object __result = default(object);
            __result = op_Implicit((VariantHelper.op_Implicit(AValue)));
            return __result;
        }
        
        [System.Runtime.CompilerServices.SpecialName()]
        [return : OleVariant()]
        public static object op_Implicit([In()] int AValue) {
            object __result = default(object);
            __result = op_Implicit((VariantHelper.op_Implicit(AValue)));
            return __result;
        }
        
        [System.Runtime.CompilerServices.SpecialName()]
        [return : OleVariant()]
        public static object op_Implicit([In()] float AValue) {
            object __result = default(object);
            __result = op_Implicit((VariantHelper.op_Implicit(AValue)));
            return __result;
        }
        
        [System.Runtime.CompilerServices.SpecialName()]
        [return : OleVariant()]
        public static object op_Implicit([In()] double AValue) {
            object __result = default(object);
            __result = op_Implicit((VariantHelper.op_Implicit(AValue)));
            return __result;
        }
        
        [System.Runtime.CompilerServices.SpecialName()]
        [return : OleVariant()]
        public static object op_Implicit([In()] DateTime AValue) {
            object __result = default(object);
            __result = op_Implicit((VariantHelper.op_Implicit(AValue)));
            return __result;
        }
        
        [System.Runtime.CompilerServices.SpecialName()]
        [return : OleVariant()]
        public static object op_Implicit([In()] string AValue) {
            object __result = default(object);
            // The string is handed to VariantHelper as it is, including null. How an empty or null
            // string is represented is decided there.
            __result = op_Implicit((VariantHelper.op_Implicit(AValue)));
            return __result;
        }
        
        [System.Runtime.CompilerServices.SpecialName()]
        [return : OleVariant()]
        public static object op_Implicit([In()] bool AValue) {
            object __result = default(object);
            __result = op_Implicit((VariantHelper.op_Implicit(AValue)));
            return __result;
        }
        
        [System.Runtime.CompilerServices.SpecialName()]
        [return : OleVariant()]
        public static object op_Implicit([In()] decimal AValue) {
            object __result = default(object);
            __result = op_Implicit((VariantHelper.op_Implicit(AValue)));
            return __result;
        }
        
        [System.Runtime.CompilerServices.SpecialName()]
        [return : OleVariant()]
        public static object op_Implicit([In()] sbyte AValue) {
            object __result = default(object);
            __result = op_Implicit((VariantHelper.op_Implicit(AValue)));
            return __result;
        }
        
        [System.Runtime.CompilerServices.SpecialName()]
        [return : OleVariant()]
        public static object op_Implicit([In()] byte AValue) {
            object __result = default(object);
            __result = op_Implicit((VariantHelper.op_Implicit(AValue)));
            return __result;
        }
        
        [System.Runtime.CompilerServices.SpecialName()]
        [return : OleVariant()]
        public static object op_Implicit([In()] ushort AValue) {
            object __result = default(object);
            __result = op_Implicit((VariantHelper.op_Implicit(AValue)));
            return __result;
        }
        
        [System.Runtime.CompilerServices.SpecialName()]
        [return : OleVariant()]
        public static object op_Implicit([In()] uint AValue) {
            object __result = default(object);
            __result = op_Implicit((VariantHelper.op_Implicit(AValue)));
            return __result;
        }
        
        [System.Runtime.CompilerServices.SpecialName()]
        [return : OleVariant()]
        public static object op_Implicit([In()] long AValue) {
            object __result = default(object);
            __result = op_Implicit((VariantHelper.op_Implicit(AValue)));
            return __result;
        }
        
        [System.Runtime.CompilerServices.SpecialName()]
        [return : OleVariant()]
        public static object op_Implicit([In()] ulong AValue) {
            object __result = default(object);
            __result = op_Implicit((VariantHelper.op_Implicit(AValue)));
            return __result;
        }
        
        [System.Runtime.CompilerServices.SpecialName()]
        [return : OleVariant()]
        public static object op_Implicit([In()] char AValue) {
            object __result = default(object);
            __result = op_Implicit((VariantHelper.op_Implicit(AValue)));
            return __result;
        }
        
        [System.Runtime.CompilerServices.SpecialName()]
        [return : OleVariant()]
        public static object op_Implicit([In()] TDateTime AValue) {
            object __result = default(object);
            __result = op_Implicit((VariantHelper.op_Implicit(AValue)));
            return __result;
        }
        
        [System.Runtime.CompilerServices.SpecialName()]
        [return : OleVariant()]
        public static object op_Implicit([In()] Elrevia.Delphi.System.Currency AValue) {
            object __result = default(object);
            __result = op_Implicit((VariantHelper.op_Implicit(AValue)));
            return __result;
        }
        
        [System.Runtime.CompilerServices.SpecialName()]
        [return : OleVariant()]
        public static object op_Implicit([In(), Extended()] double AValue) {
            object __result = default(object);
            __result = op_Implicit((VariantHelper.op_Implicit(AValue)));
            return __result;
        }
        
        [System.Runtime.CompilerServices.SpecialName()]
        [return : OleVariant()]
        public static object op_Implicit([In()] byte[] AValue) {
            object __result = default(object);
            __result = op_Implicit((VariantHelper.op_Implicit(AValue)));
            return __result;
        }
        
        [System.Runtime.CompilerServices.SpecialName()]
        public static DBNull op_Implicit([In(), OleVariant()] object AValue) {
            DBNull __result = default(DBNull);
            __result = VariantHelper.op_Implicit(op_Implicit(AValue));
            return __result;
        }
        
        [System.Runtime.CompilerServices.SpecialName()]
        public static short op_Implicit([In(), OleVariant()] object AValue) {
            short __result = default(short);
            int LResult = 0;
            LResult = VariantHelper.op_Implicit(op_Implicit(AValue));
            if (LResult < -32768 || LResult > 32767) {
                throw ((Exception)Elrevia.Delphi.Units.System.CreateRangeError());
            }
            __result = (short)LResult;
            return __result;
        }
        
        [System.Runtime.CompilerServices.SpecialName()]
        public static int op_Implicit([In(), OleVariant()] object AValue) {
            int __result = default(int);
            __result = VariantHelper.op_Implicit(op_Implicit(AValue));
            return __result;
        }
        
        [System.Runtime.CompilerServices.SpecialName()]
        public static float op_Implicit([In(), OleVariant()] object AValue) {
            float __result = default(float);
            __result = VariantHelper.op_Implicit(op_Implicit(AValue));
            return __result;
        }
        
        [System.Runtime.CompilerServices.SpecialName()]
        public static double op_Implicit([In(), OleVariant()] object AValue) {
            double __result = default(double);
            __result = VariantHelper.op_Implicit(op_Implicit(AValue));
            return __result;
        }
        
        [System.Runtime.CompilerServices.SpecialName()]
        public static DateTime op_Implicit([In(), OleVariant()] object AValue) {
            DateTime __result = default(DateTime);
            __result = VariantHelper.op_Implicit(op_Implicit(AValue));
            return __result;
        }
        
        [System.Runtime.CompilerServices.SpecialName()]
        public static string op_Implicit([In(), OleVariant()] object AValue) {
            string __result = default(string);
            // Which strings come out of numbers, dates or null values is decided by
            // VariantHelper's string conversion, not here.
            __result = VariantHelper.op_Implicit(op_Implicit(AValue));
            return __result;
        }
        
        [System.Runtime.CompilerServices.SpecialName()]
        public static bool op_Implicit([In(), OleVariant()] object AValue) {
            bool __result = default(bool);
            __result = VariantHelper.op_Implicit(op_Implicit(AValue));
            return __result;
        }
        
        [System.Runtime.CompilerServices.SpecialName()]
        public static decimal op_Implicit([In(), OleVariant()] object AValue) {
            decimal __result = default(decimal);
            __result = VariantHelper.op_Implicit(op_Implicit(AValue));
            return __result;
        }
        
        [System.Runtime.CompilerServices.SpecialName()]
        public static sbyte op_Implicit([In(), OleVariant()] object AValue) {
            sbyte __result = default(sbyte);
            int LResult = 0;
            LResult = VariantHelper.op_Implicit(op_Implicit(AValue));
            if (LResult < -128 || LResult > 127) {
                throw ((Exception)Elrevia.Delphi.Units.System.CreateRangeError());
            }
            __result = (sbyte)LResult;
            return __result;
        }
        
        [System.Runtime.CompilerServices.SpecialName()]
        public static byte op_Implicit([In(), OleVariant()] object AValue) {
            byte __result = default(byte);
            int LResult = 0;
            LResult = VariantHelper.op_Implicit(op_Implicit(AValue));
            if (LResult < 0 || LResult > 255) {
                throw ((Exception)Elrevia.Delphi.Units.System.CreateRangeError());
            }
            __result = (byte)LResult;
            return __result;
        }
        
        [System.Runtime.CompilerServices.SpecialName()]
        public static ushort op_Implicit([In(), OleVariant()] object AValue) {
            ushort __result = default(ushort);
            int LResult = 0;
            LResult = VariantHelper.op_Implicit(op_Implicit(AValue));
            if (LResult < 0 || LResult > 65535) {
                throw ((Exception)Elrevia.Delphi.Units.System.CreateRangeError());
            }
            __result = (ushort)LResult;
            return __result;
        }
        
        [System.Runtime.CompilerServices.SpecialName()]
        public static uint op_Implicit([In(), OleVariant()] object AValue) {
            uint __result = default(uint);
            __result = VariantHelper.op_Implicit(op_Implicit(AValue));
            return __result;
        }
        
        [System.Runtime.CompilerServices.SpecialName()]
        public static long op_Implicit([In(), OleVariant()] object AValue) {
            long __result = default(long);
            __result = VariantHelper.op_Implicit(op_Implicit(AValue));
            return __result;
        }
        
        [System.Runtime.CompilerServices.SpecialName()]
        public static ulong op_Implicit([In(), OleVariant()] object AValue) {
            ulong __result = default(ulong);
            __result = VariantHelper.op_Implicit(op_Implicit(AValue));
            return __result;
        }
        
        [System.Runtime.CompilerServices.SpecialName()]
        public static char op_Implicit([In(), OleVariant()] object AValue) {
            char __result = default(char);
            __result = VariantHelper.op_Implicit(op_Implicit(AValue));
            return __result;
        }
        
        [System.Runtime.CompilerServices.SpecialName()]
        public static TDateTime op_Implicit([In(), OleVariant()] object AValue) {
            TDateTime __result = default(TDateTime);
            // TDateTime and Currency come back as the types VariantHelper produces, with nothing
            // added in this class.
            __result = VariantHelper.op_Implicit(op_Implicit(AValue));
            return __result;
        }
        
        [System.Runtime.CompilerServices.SpecialName()]
        public static Elrevia.Delphi.System.Currency op_Implicit([In(), OleVariant()] object AValue) {
            Elrevia.Delphi.System.Currency __result = default(Elrevia.Delphi.System.Currency);
            __result = VariantHelper.op_Implicit(op_Implicit(AValue));
            return __result;
        }
        
        [System.Runtime.CompilerServices.SpecialName()]
        [return : Extended()]
        public static double op_Implicit([In(), OleVariant()] object AValue) {
            double __result = default(double);
            __result = VariantHelper.op_Implicit(op_Implicit(AValue));
            return __result;
        }
        
        [System.Runtime.CompilerServices.SpecialName()]
        public static byte[] op_Implicit([In(), OleVariant()] object AValue) {
            byte[] __result = default(byte[]);
            __result = VariantHelper.op_Implicit(op_Implicit(AValue));
            return __result;
        }
        
        [System.Runtime.CompilerServices.SpecialName()]
        [return : Variant()]
        public static object op_Implicit([In(), OleVariant()] object AValue) {
            object __result = default(object);
            __result = AValue;
            return __result;
        }
        
        [System.Runtime.CompilerServices.SpecialName()]
        [return : OleVariant()]
        public static object op_Implicit([In(), Variant()] object AValue) {
            object __result = default(object);
            __result = AValue;
            return __result;
        }
        
        /// <summary>
        /// SetItems and GetItems are the instance forms of the Items accessors. They pass FInstance
        /// as Self to set_Items and get_Items, so indexing through a helper instance follows the
        /// same path as the static calls.
        /// </summary>
        internal void SetItems(int[] AIndices, [In(), OleVariant()] object AValue) { set_Items((FInstance as object), AIndices, (AValue as object)); }
        
        /// <summary>
        /// AIndices is already an int[], so the cast leaves it unchanged, and get_Items receives it
        /// as its params array.
        /// </summary>
        [return : OleVariant()]
        internal object GetItems(params int[] AIndices) { return get_Items((FInstance as object), (AIndices as int[])); }
    }
}
