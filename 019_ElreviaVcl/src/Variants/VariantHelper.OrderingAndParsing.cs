/*
 * Implements the less-or-equal, greater-than and greater-or-equal comparisons for variant
 * operands, plus a set of parsers that turn a string into a double, bool, decimal, Int32, UInt32,
 * Int64, UInt64 or Currency. Each comparison step tries one numeric reading of both operands and,
 * when that reading throws, hands the same operands to a wider or different reading. Every chain
 * ends in a text comparison that reports the failure through UnhandledOperationException. The
 * parsers work the same way, trying their own numeric format first, then other numeric formats,
 * then a date, and finally a boolean reading. While a fallback runs, the caught exception is held
 * in the shared Elrevia.Delphi.Units.System.CurrentException, which is set back to null once the
 * fallback returns.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
#pragma warning disable 0436

namespace Elrevia.Vcl.Variants {
  public partial class VariantHelper : Elrevia.Delphi.TClassHelperBase {
    /// <summary>
    /// Last step of every less-or-equal chain, reached only after each numeric reading has thrown.
    /// It compares the two values as text, as the equal and less-than chains end; if that comparison throws too, the
    /// failure is reported as "LessThanOrEqual" with both operands, and the result is false if that
    /// call returns.
    /// </summary>
    private static bool CompareLessEq([In, Variant] object L, [In, Variant] object R) {
      bool __Result;
      try {
        __Result = Elrevia.Delphi.Units.System.CompareStr(AsString(L), AsString(R)) <= 0;
      } catch (System.Exception E) {
        // The caught exception stays visible through CurrentException while
        // UnhandledOperationException runs; it is cleared only after that call returns.
        Elrevia.Delphi.Units.System.CurrentException = E;
        UnhandledOperationException(E, "LessThanOrEqual", L, R);
        __Result = default(bool);
        Elrevia.Delphi.Units.System.CurrentException = null;
      }
      return __Result;
      ;
    }

    /// <summary>
    /// Less-or-equal chains try one numeric reading per step and move to the next step when a read
    /// throws. The order is Int32 → Decimal → Int64 → Double → text comparison, and Currency →
    /// UInt64 → Int64 → Double → text comparison. A step is reached only when the step before it
    /// could not read both operands.
    /// </summary>
    private static bool _CmpLessEq1([In, Variant] object L, [In, Variant] object R) {
      bool __Result;
      try {
        __Result = AsDouble(L) <= AsDouble(R);
      } catch (System.Exception W) {
        // catch (System.Exception) also receives non-Exception throws wrapped in
        // RuntimeWrappedException; this unwraps them so CurrentException holds the object that was
        // actually thrown.
        object E = (W is RuntimeWrappedException) ? ((RuntimeWrappedException) W).WrappedException : W;
        Elrevia.Delphi.Units.System.CurrentException = E;
        // Reached only when both the Double reading and every numeric step before it failed, so
        // the operands are compared as strings.
        __Result = CompareLessEq(L, R);
        Elrevia.Delphi.Units.System.CurrentException = null;
      }
      return __Result;
      ;
    }

    /// <summary>
    /// Int64 step, where both chains meet. The Decimal step of the Int32-first chain and the UInt64
    /// step of the Currency-first chain both fall through to here.
    /// </summary>
    private static bool _CmpLessEq2([In, Variant] object L, [In, Variant] object R) {
      bool __Result;
      try {
        __Result = AsInt64(L) <= AsInt64(R);
      } catch (System.Exception W) {
        object E = (W is RuntimeWrappedException) ? ((RuntimeWrappedException) W).WrappedException : W;
        Elrevia.Delphi.Units.System.CurrentException = E;
        __Result = _CmpLessEq1(L, R);
        Elrevia.Delphi.Units.System.CurrentException = null;
      }
      return __Result;
      ;
    }

    /// <summary>
    /// UInt64 step, reached only from the Currency step. For example, with L = -1, reading L as
    /// UInt64 may throw, which sends both operands on to the Int64 step.
    /// </summary>
    private static bool _CmpLessEq3([In, Variant] object L, [In, Variant] object R) {
      bool __Result;
      try {
        __Result = AsUInt64(L) <= AsUInt64(R);
      } catch (System.Exception W) {
        object E = (W is RuntimeWrappedException) ? ((RuntimeWrappedException) W).WrappedException : W;
        Elrevia.Delphi.Units.System.CurrentException = E;
        __Result = _CmpLessEq2(L, R);
        Elrevia.Delphi.Units.System.CurrentException = null;
      }
      return __Result;
      ;
    }

    /// <summary>
    /// Decimal step, which falls through straight to Int64 and so skips UInt64. Only the
    /// Currency-first chain passes through UInt64.
    /// </summary>
    private static bool _CmpLessEq4([In, Variant] object L, [In, Variant] object R) {
      bool __Result;
      try {
        __Result = AsDecimal(L) <= AsDecimal(R);
      } catch (System.Exception W) {
        object E = (W is RuntimeWrappedException) ? ((RuntimeWrappedException) W).WrappedException : W;
        Elrevia.Delphi.Units.System.CurrentException = E;
        __Result = _CmpLessEq2(L, R);
        Elrevia.Delphi.Units.System.CurrentException = null;
      }
      return __Result;
      ;
    }

    /// <summary>
    /// Entry point of the Currency-first chain. Both operands are read again at each later step, so
    /// an operand that read fine here is still re-read when the other one fails.
    /// </summary>
    private static bool _CmpLessEq5([In, Variant] object L, [In, Variant] object R) {
      bool __Result;
      try {
        __Result = AsCurrency(L) <= AsCurrency(R);
      } catch (System.Exception W) {
        object E = (W is RuntimeWrappedException) ? ((RuntimeWrappedException) W).WrappedException : W;
        Elrevia.Delphi.Units.System.CurrentException = E;
        __Result = _CmpLessEq3(L, R);
        Elrevia.Delphi.Units.System.CurrentException = null;
      }
      return __Result;
      ;
    }

    /// <summary>
    /// Entry point of the Int32-first chain. The step fails when either AsInt32 call throws, not
    /// only when both do.
    /// </summary>
    private static bool _CmpLessEq6([In, Variant] object L, [In, Variant] object R) {
      bool __Result;
      try {
        __Result = AsInt32(L) <= AsInt32(R);
      } catch (System.Exception W) {
        object E = (W is RuntimeWrappedException) ? ((RuntimeWrappedException) W).WrappedException : W;
        Elrevia.Delphi.Units.System.CurrentException = E;
        // If an Int32 read fails, the next reading tried is Decimal.
        __Result = _CmpLessEq4(L, R);
        Elrevia.Delphi.Units.System.CurrentException = null;
      }
      return __Result;
      ;
    }

    /// <summary>
    /// Text step that closes every greater-than chain. A positive CompareStr result means L orders
    /// after R. If reading either operand as a string throws, the failure is reported as
    /// "GreaterThan" and false is returned, provided the report call returns.
    /// </summary>
    private static bool CompareGreater([In, Variant] object L, [In, Variant] object R) {
      bool __Result;
      try {
        __Result = Elrevia.Delphi.Units.System.CompareStr(AsString(L), AsString(R)) > 0;
      } catch (System.Exception E) {
        Elrevia.Delphi.Units.System.CurrentException = E;
        UnhandledOperationException(E, "GreaterThan", L, R);
        __Result = default(bool);
        Elrevia.Delphi.Units.System.CurrentException = null;
      }
      return __Result;
      ;
    }

    /// <summary>
    /// Double step of the greater-than chain. It follows the same order as the less-or-equal chain:
    /// Int32 → Decimal → Int64 → Double → text, and Currency → UInt64 → Int64 → Double → text.
    /// </summary>
    private static bool _CmpGreater1([In, Variant] object L, [In, Variant] object R) {
      bool __Result;
      try {
        __Result = AsDouble(L) > AsDouble(R);
      } catch (System.Exception W) {
        object E = (W is RuntimeWrappedException) ? ((RuntimeWrappedException) W).WrappedException : W;
        Elrevia.Delphi.Units.System.CurrentException = E;
        __Result = CompareGreater(L, R);
        Elrevia.Delphi.Units.System.CurrentException = null;
      }
      return __Result;
      ;
    }

    private static bool _CmpGreater2([In, Variant] object L, [In, Variant] object R) {
      bool __Result;
      try {
        __Result = AsInt64(L) > AsInt64(R);
      } catch (System.Exception W) {
        object E = (W is RuntimeWrappedException) ? ((RuntimeWrappedException) W).WrappedException : W;
        Elrevia.Delphi.Units.System.CurrentException = E;
        __Result = _CmpGreater1(L, R);
        Elrevia.Delphi.Units.System.CurrentException = null;
      }
      return __Result;
      ;
    }

    private static bool _CmpGreater3([In, Variant] object L, [In, Variant] object R) {
      bool __Result;
      try {
        __Result = AsUInt64(L) > AsUInt64(R);
      } catch (System.Exception W) {
        object E = (W is RuntimeWrappedException) ? ((RuntimeWrappedException) W).WrappedException : W;
        Elrevia.Delphi.Units.System.CurrentException = E;
        __Result = _CmpGreater2(L, R);
        Elrevia.Delphi.Units.System.CurrentException = null;
      }
      return __Result;
      ;
    }

    private static bool _CmpGreater4([In, Variant] object L, [In, Variant] object R) {
      bool __Result;
      try {
        __Result = AsDecimal(L) > AsDecimal(R);
      } catch (System.Exception W) {
        object E = (W is RuntimeWrappedException) ? ((RuntimeWrappedException) W).WrappedException : W;
        Elrevia.Delphi.Units.System.CurrentException = E;
        // As in the less-or-equal chain, a failed Decimal reading goes straight to Int64.
        __Result = _CmpGreater2(L, R);
        Elrevia.Delphi.Units.System.CurrentException = null;
      }
      return __Result;
      ;
    }

    private static bool _CmpGreater5([In, Variant] object L, [In, Variant] object R) {
      bool __Result;
      try {
        __Result = AsCurrency(L) > AsCurrency(R);
      } catch (System.Exception W) {
        object E = (W is RuntimeWrappedException) ? ((RuntimeWrappedException) W).WrappedException : W;
        Elrevia.Delphi.Units.System.CurrentException = E;
        __Result = _CmpGreater3(L, R);
        Elrevia.Delphi.Units.System.CurrentException = null;
      }
      return __Result;
      ;
    }

    /// <summary>
    /// Entry point of the Int32-first greater-than chain.
    /// </summary>
    private static bool _CmpGreater6([In, Variant] object L, [In, Variant] object R) {
      bool __Result;
      try {
        __Result = AsInt32(L) > AsInt32(R);
      } catch (System.Exception W) {
        object E = (W is RuntimeWrappedException) ? ((RuntimeWrappedException) W).WrappedException : W;
        Elrevia.Delphi.Units.System.CurrentException = E;
        __Result = _CmpGreater4(L, R);
        Elrevia.Delphi.Units.System.CurrentException = null;
      }
      return __Result;
      ;
    }

    /// <summary>
    /// Text step that closes every greater-or-equal chain. Failures are reported as
    /// "GreaterThanOrEqual" and give false if the report call returns.
    /// </summary>
    private static bool CompareGreaterEq([In, Variant] object L, [In, Variant] object R) {
      bool __Result;
      try {
        __Result = Elrevia.Delphi.Units.System.CompareStr(AsString(L), AsString(R)) >= 0;
      } catch (System.Exception E) {
        Elrevia.Delphi.Units.System.CurrentException = E;
        UnhandledOperationException(E, "GreaterThanOrEqual", L, R);
        __Result = default(bool);
        Elrevia.Delphi.Units.System.CurrentException = null;
      }
      return __Result;
      ;
    }

    /// <summary>
    /// Double step of the greater-or-equal chain, which is the last numeric attempt before the
    /// operands are compared as text.
    /// </summary>
    private static bool _CmpGreaterEq1([In, Variant] object L, [In, Variant] object R) {
      bool __Result;
      try {
        __Result = AsDouble(L) >= AsDouble(R);
      } catch (System.Exception W) {
        object E = (W is RuntimeWrappedException) ? ((RuntimeWrappedException) W).WrappedException : W;
        Elrevia.Delphi.Units.System.CurrentException = E;
        __Result = CompareGreaterEq(L, R);
        Elrevia.Delphi.Units.System.CurrentException = null;
      }
      return __Result;
      ;
    }

    private static bool _CmpGreaterEq2([In, Variant] object L, [In, Variant] object R) {
      bool __Result;
      try {
        __Result = AsInt64(L) >= AsInt64(R);
      } catch (System.Exception W) {
        object E = (W is RuntimeWrappedException) ? ((RuntimeWrappedException) W).WrappedException : W;
        Elrevia.Delphi.Units.System.CurrentException = E;
        __Result = _CmpGreaterEq1(L, R);
        Elrevia.Delphi.Units.System.CurrentException = null;
      }
      return __Result;
      ;
    }

    private static bool _CmpGreaterEq3([In, Variant] object L, [In, Variant] object R) {
      bool __Result;
      try {
        __Result = AsUInt64(L) >= AsUInt64(R);
      } catch (System.Exception W) {
        object E = (W is RuntimeWrappedException) ? ((RuntimeWrappedException) W).WrappedException : W;
        Elrevia.Delphi.Units.System.CurrentException = E;
        __Result = _CmpGreaterEq2(L, R);
        Elrevia.Delphi.Units.System.CurrentException = null;
      }
      return __Result;
      ;
    }

    private static bool _CmpGreaterEq4([In, Variant] object L, [In, Variant] object R) {
      bool __Result;
      try {
        __Result = AsDecimal(L) >= AsDecimal(R);
      } catch (System.Exception W) {
        object E = (W is RuntimeWrappedException) ? ((RuntimeWrappedException) W).WrappedException : W;
        Elrevia.Delphi.Units.System.CurrentException = E;
        __Result = _CmpGreaterEq2(L, R);
        Elrevia.Delphi.Units.System.CurrentException = null;
      }
      return __Result;
      ;
    }

    /// <summary>
    /// Entry point of the Currency-first greater-or-equal chain, continuing through UInt64, Int64
    /// and Double.
    /// </summary>
    private static bool _CmpGreaterEq5([In, Variant] object L, [In, Variant] object R) {
      bool __Result;
      try {
        __Result = AsCurrency(L) >= AsCurrency(R);
      } catch (System.Exception W) {
        object E = (W is RuntimeWrappedException) ? ((RuntimeWrappedException) W).WrappedException : W;
        Elrevia.Delphi.Units.System.CurrentException = E;
        __Result = _CmpGreaterEq3(L, R);
        Elrevia.Delphi.Units.System.CurrentException = null;
      }
      return __Result;
      ;
    }

    /// <summary>
    /// Entry point of the Int32-first greater-or-equal chain, continuing through Decimal, Int64 and
    /// Double.
    /// </summary>
    private static bool _CmpGreaterEq6([In, Variant] object L, [In, Variant] object R) {
      bool __Result;
      try {
        __Result = AsInt32(L) >= AsInt32(R);
      } catch (System.Exception W) {
        object E = (W is RuntimeWrappedException) ? ((RuntimeWrappedException) W).WrappedException : W;
        Elrevia.Delphi.Units.System.CurrentException = E;
        __Result = _CmpGreaterEq4(L, R);
        Elrevia.Delphi.Units.System.CurrentException = null;
      }
      return __Result;
      ;
    }

    /// <summary>
    /// Parses a string as a double in this order: float, then Int64, then date, then boolean. A
    /// later reading is tried only when the earlier one fails. Only the date parse is inside a try;
    /// a failure of the boolean reading propagates to the caller.
    /// </summary>
    private static double StrToFloat2([In] string S) {
      double __Result;
      if (!Elrevia.Vcl.Units.SysUtils.TryStrToFloat(S, out __Result)) {
        long I;
        if (Elrevia.Vcl.Units.SysUtils.TryStrToInt64(S, out I)) {
          // Integers above 2^53 lose precision when cast to double. For example, 9007199254740993
          // becomes 9007199254740992.
          __Result = ((double) ((System.Double.IsInfinity(((double) I))) ? throw new System.OverflowException() : (((double) I))));
        }
        else {
          try {
            // The date is returned as its numeric TDateTime value.
            __Result = (double) TDateTime.Parse(S);
          } catch (System.Exception W) {
            object E = (W is RuntimeWrappedException) ? ((RuntimeWrappedException) W).WrappedException : W;
            Elrevia.Delphi.Units.System.CurrentException = E;
            // Last resort. If StrToBool rejects the text, its exception leaves this method.
            __Result = BoolToInt(Elrevia.Vcl.Units.SysUtils.StrToBool(S, true));
            Elrevia.Delphi.Units.System.CurrentException = null;
          }

        }

      }

      return __Result;
      ;
    }

    /// <summary>
    /// Tries a boolean reading first, then an integer where any non-zero value is true, then a
    /// date. It has no boolean-parse fallback and no try, so text that fits none of these throws
    /// from TDateTime.Parse.
    /// </summary>
    private static bool StrToBool2([In] string S) {
      bool __Result;
      if (!Elrevia.Vcl.Units.SysUtils.TryStrToBool(S, out __Result, false)) {
        long I;
        if (Elrevia.Vcl.Units.SysUtils.TryStrToInt64(S, out I)) {
          __Result = I != 0;
        }
        else {
          // A date whose numeric value is zero yields false.
          __Result = TDateTime.Parse(S) != (TDateTime) 0;
        }

      }

      return __Result;
      ;
    }

    /// <summary>
    /// Unlike the Try-based parsers, this starts with Decimal.Parse, which uses the current
    /// culture. Any exception it throws, such as a format or overflow error, moves on to the float,
    /// Int64, date and boolean readings in turn.
    /// </summary>
    private static decimal StrToDecimal2([In] string S) {
      decimal __Result;
      try {
        __Result = Decimal.Parse(S);
      } catch (System.Exception W) {
        object E = (W is RuntimeWrappedException) ? ((RuntimeWrappedException) W).WrappedException : W;
        Elrevia.Delphi.Units.System.CurrentException = E;
        double F;
        if (Elrevia.Vcl.Units.SysUtils.TryStrToFloat(S, out F)) {
          // new decimal(double) throws OverflowException for NaN, infinity, or a magnitude beyond
          // the decimal range. This code runs inside the catch block, so that exception
          // propagates.
          __Result = new decimal(F);
        }
        else {
          long I;
          if (Elrevia.Vcl.Units.SysUtils.TryStrToInt64(S, out I)) {
            __Result = ((decimal) I);
          }
          else {
            try {
              // The date value goes through double before becoming a decimal, so the same overflow
              // rules as the float path apply.
              __Result = new decimal((double) TDateTime.Parse(S));
            } catch (System.Exception W1) {
              object E1 = (W1 is RuntimeWrappedException) ? ((RuntimeWrappedException) W1).WrappedException : W1;
              Elrevia.Delphi.Units.System.CurrentException = E1;
              __Result = ((decimal) BoolToInt(Elrevia.Vcl.Units.SysUtils.StrToBool(S, true)));
              Elrevia.Delphi.Units.System.CurrentException = null;
            }

          }

        }

        // Clears CurrentException again after the whole fallback sequence. The nested handler
        // above clears it only on its own path.
        Elrevia.Delphi.Units.System.CurrentException = null;
      }
      return __Result;
      ;
    }

    /// <summary>
    /// Parses a string as Int32 in this order: integer, then float rounded, then date rounded, then
    /// boolean.
    /// </summary>
    private static int StrToInteger2([In] string S) {
      int __Result;
      if (!Elrevia.Vcl.Units.SysUtils.TryStrToInt(S, out __Result)) {
        double F;
        if (Elrevia.Vcl.Units.SysUtils.TryStrToFloat(S, out F)) {
          // Math.Round uses round-half-to-even, so 2.5 gives 2 and 3.5 gives 4. The checked cast
          // throws OverflowException for NaN or values outside the long range.
          long I = checked((long) System.Math.Round(F));
          // Adding 2^31 shifts the Int32 range onto 0..0xffffffff. For example, -2147483648 maps
          // to 0 and passes, -2147483649 maps to -1, which becomes a huge ulong and fails, and
          // 2147483648 maps to 4294967296, which fails. This range error is outside any try, so it
          // propagates.
          if (((ulong) (I + 2147483648)) > 0xffffffff) throw (System.Exception) Elrevia.Delphi.Units.System.CreateRangeError();
          __Result = ((int) I);
        }
        else {
          try {
            long J = TDateTime.op_Round(TDateTime.Parse(S));
            // This range error is raised inside the try, so the handler below catches it. An
            // out-of-range date therefore falls through to the boolean reading instead of failing.
            if (((ulong) (J + 2147483648)) > 0xffffffff) throw (System.Exception) Elrevia.Delphi.Units.System.CreateRangeError();
            __Result = ((int) J);
          } catch (System.Exception W) {
            object E = (W is RuntimeWrappedException) ? ((RuntimeWrappedException) W).WrappedException : W;
            Elrevia.Delphi.Units.System.CurrentException = E;
            __Result = BoolToInt(Elrevia.Vcl.Units.SysUtils.StrToBool(S, true));
            Elrevia.Delphi.Units.System.CurrentException = null;
          }

        }

      }

      return __Result;
      ;
    }

    /// <summary>
    /// Parses a string as UInt32 in this order: unsigned integer, then float rounded, then date
    /// rounded, then boolean.
    /// </summary>
    private static uint StrToCardinal2([In] string S) {
      uint __Result;
      if (!Elrevia.Vcl.Units.SysUtils.TryStrToLongWord(S, out __Result)) {
        double F;
        if (Elrevia.Vcl.Units.SysUtils.TryStrToFloat(S, out F)) {
          long I = checked((long) System.Math.Round(F));
          if (((ulong) I) > 0xffffffff) throw (System.Exception) Elrevia.Delphi.Units.System.CreateRangeError();
          __Result = ((uint) I);
        }
        else {
          try {
            long J = TDateTime.op_Round(TDateTime.Parse(S));
            // As in StrToInteger2, this range error is caught by the handler below, so an
            // out-of-range date leads to the boolean reading.
            if (((ulong) J) > 0xffffffff) throw (System.Exception) Elrevia.Delphi.Units.System.CreateRangeError();
            __Result = ((uint) J);
          } catch (System.Exception W) {
            object E = (W is RuntimeWrappedException) ? ((RuntimeWrappedException) W).WrappedException : W;
            Elrevia.Delphi.Units.System.CurrentException = E;
            int K = System.Math.Abs(BoolToInt(Elrevia.Vcl.Units.SysUtils.StrToBool(S, true)));
            if (K < 0) throw (System.Exception) Elrevia.Delphi.Units.System.CreateRangeError();
            __Result = ((uint) K);
            Elrevia.Delphi.Units.System.CurrentException = null;
          }

        }

      }

      return __Result;
      ;
    }

    /// <summary>
    /// Parses a string as Int64 in this order: integer, then float rounded, then date rounded, then
    /// boolean. The float path's only bound is the checked cast, which throws OverflowException
    /// past the long range.
    /// </summary>
    private static long StrToInt64_2([In] string S) {
      long __Result;
      if (!Elrevia.Vcl.Units.SysUtils.TryStrToInt64(S, out __Result)) {
        double F;
        if (Elrevia.Vcl.Units.SysUtils.TryStrToFloat(S, out F)) {
          __Result = checked((long) System.Math.Round(F));
        }
        else {
          try {
            // The date is rounded by TDateTime's own rounding operator; any failure here leads to
            // the boolean reading.
            __Result = TDateTime.op_Round(TDateTime.Parse(S));
          } catch (System.Exception W) {
            object E = (W is RuntimeWrappedException) ? ((RuntimeWrappedException) W).WrappedException : W;
            Elrevia.Delphi.Units.System.CurrentException = E;
            __Result = BoolToInt(Elrevia.Vcl.Units.SysUtils.StrToBool(S, true));
            Elrevia.Delphi.Units.System.CurrentException = null;
          }

        }

      }

      return __Result;
      ;
    }

    /// <summary>
    /// global::System.Convert.ToUInt64 throws OverflowException for negative or too-large inputs. For example,
    /// -0.4 rounds to 0 and passes, but -0.6 rounds to -1 and throws.
    /// </summary>
    private static ulong Round([In] double D) {
      return global::System.Convert.ToUInt64(System.Math.Round(D));
    }

    /// <summary>
    /// Parses a string as UInt64 in this order: unsigned integer, then float, then date, then
    /// boolean. The float and date values are converted through Round.
    /// </summary>
    private static ulong StrToUInt64_2([In] string S) {
      ulong __Result;
      if (!Elrevia.Vcl.Units.SysUtils.TryStrToUInt64(S, out __Result)) {
        double F;
        if (Elrevia.Vcl.Units.SysUtils.TryStrToFloat(S, out F)) {
          // Here Round is outside any try, so an OverflowException leaves the method. For example,
          // text read as the float -3.2 rounds to -3 and throws.
          __Result = Round(F);
        }
        else {
          try {
            // Here Round is inside the try, so a date that rounds negative or overflows is caught
            // and falls through to the boolean reading.
            __Result = Round((double) TDateTime.Parse(S));
          } catch (System.Exception W) {
            object E = (W is RuntimeWrappedException) ? ((RuntimeWrappedException) W).WrappedException : W;
            Elrevia.Delphi.Units.System.CurrentException = E;
            long I = System.Math.Abs(BoolToInt(Elrevia.Vcl.Units.SysUtils.StrToBool(S, true)));
            if (((ulong) I) > 0x7fffffffffffffff) throw (System.Exception) Elrevia.Delphi.Units.System.CreateRangeError();
            __Result = ((ulong) I);
            Elrevia.Delphi.Units.System.CurrentException = null;
          }

        }

      }

      return __Result;
      ;
    }

    /// <summary>
    /// Parses a string as Currency in this order: currency text, then Int64, then date, then
    /// boolean.
    /// </summary>
    private static Currency StrToCurrency2([In] string S) {
      Currency __Result;
      if (!Elrevia.Vcl.Units.SysUtils.TryStrToCurr(S, out __Result)) {
        long I;
        if (Elrevia.Vcl.Units.SysUtils.TryStrToInt64(S, out I)) {
          // The integer is converted to Currency through decimal.
          __Result = ((Currency) (decimal) I);
        }
        else {
          try {
            // ToOADate turns the date into a double, which is then converted to Currency. Any
            // exception from parsing or converting leads to the boolean reading.
            __Result = ((Currency) TDateTime.Parse(S).ToOADate());
          } catch (System.Exception W) {
            object E = (W is RuntimeWrappedException) ? ((RuntimeWrappedException) W).WrappedException : W;
            Elrevia.Delphi.Units.System.CurrentException = E;
            __Result = ((Currency) (decimal) BoolToInt(Elrevia.Vcl.Units.SysUtils.StrToBool(S, true)));
            Elrevia.Delphi.Units.System.CurrentException = null;
          }

        }

      }

      return __Result;
      ;
    }

    /// <summary>
    /// Uses the same float → Int64 → date → boolean sequence as StrToFloat2, with the same
    /// precision loss for integers beyond 2^53.
    /// </summary>
    private static double StrToDouble2([In] string S) {
      double __Result;
      if (!Elrevia.Vcl.Units.SysUtils.TryStrToFloat(S, out __Result)) {
        long I;
        if (Elrevia.Vcl.Units.SysUtils.TryStrToInt64(S, out I)) {
          // The integer is cast to double. For example, 9007199254740993 becomes 9007199254740992.
          __Result = ((double) ((System.Double.IsInfinity(((double) I))) ? throw new System.OverflowException() : (((double) I))));
        }
        else {
          try {
            __Result = (double) TDateTime.Parse(S);
          } catch (System.Exception W) {
            object E = (W is RuntimeWrappedException) ? ((RuntimeWrappedException) W).WrappedException : W;
            Elrevia.Delphi.Units.System.CurrentException = E;
            // The boolean reading is the last resort, and a text that StrToBool rejects throws out
            // of the method.
            __Result = BoolToInt(Elrevia.Vcl.Units.SysUtils.StrToBool(S, true));
            Elrevia.Delphi.Units.System.CurrentException = null;
          }

        }

      }

      return __Result;
      ;
    }
  }

}
