/*
 * Holds the lead-byte set of the default locale's code page as a static 32-byte bit set of 256
 * members, shared by every TLeadBytes value, which itself carries no data. The static constructor
 * fills it once from GetCPInfo on far-east locales; the operators add, remove, compare and test
 * members against that shared set, and GetEnumerator walks it.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl
{
    [StructLayout(LayoutKind.Sequential, Pack = 1, Size = 1), TUnitName("Elrevia.Vcl.SysUtils")]
    public struct TLeadBytes
    {
        internal static byte[] FLeadBytes;
        static TLeadBytes()
        {
            // SysLocale and LCIDToCodePage are read below, so the SysUtils type initializer must
            // run first.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Units.SysUtils).TypeHandle);
            byte i_, l_; int n_; Windows._cpinfo p_ = new Windows._cpinfo(); p_.__Initialize__();
            if (Units.SysUtils.SysLocale.FarEast)
            {
                Windows.Unit.GetCPInfo((uint)Units.SysUtils.LCIDToCodePage((uint)Units.SysUtils.SysLocale.DefaultLCID), out p_);
                // Walks up to six start/end pairs; a pair whose two bytes are both zero ends the
                // list early.
                for (n_ = 0; n_ < 12 && p_.LeadByte[n_] + p_.LeadByte[n_ + 1] != 0; n_ += 2)
                {
                    {
                        byte v_ = p_.LeadByte[n_]; i_ = p_.LeadByte[n_ + 1];
                        // Adds every byte from v_ to i_, for example 129 to 159 gives 31 members;
                        // if v_ exceeds i_, none is added.
                        for (l_ = v_; l_ <= i_; l_++)
                        {
                            Elrevia.Delphi.Units.System.Include(ref FLeadBytes, l_, 32);
                            // Leaving at i_ keeps l_++ from wrapping past 255 back to 0, which
                            // would loop forever when a range ends at 255.
                            if (l_ == i_) break;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Each operator writes to the shared FLeadBytes and returns default, so the Left operand
        /// is ignored and the change is seen through every TLeadBytes value.
        /// </summary>
        public static implicit operator TLeadBytes([In] byte[] AValue)
        {
            Elrevia.Delphi.Units.System.__ndb8827b9a3a58a4c9f8879b9(ref FLeadBytes, AValue, 32);
            return default;
        }
        public static implicit operator byte[]([In] TLeadBytes AValue)
        {
            byte[] Result = default;
            Elrevia.Delphi.Units.System.__ndb8827b9a3a58a4c9f8879b9(ref Result, FLeadBytes, 32);
            return Result;
        }
        [SpecialName]
        public static TLeadBytes op_Include([In] TLeadBytes Left, AnsiChar Right)
        {
            Elrevia.Delphi.Units.System.Include(ref FLeadBytes, (byte)Right, 32);
            return default;
        }
        [SpecialName]
        public static TLeadBytes op_Exclude([In] TLeadBytes Left, AnsiChar Right)
        {
            Elrevia.Delphi.Units.System.Exclude(ref FLeadBytes, (byte)Right, 32);
            return default;
        }
        public static TLeadBytes operator +([In] TLeadBytes Left, AnsiChar Right)
        {
            Elrevia.Delphi.Units.System.Include(ref FLeadBytes, (byte)Right, 32);
            return default;
        }
        public static TLeadBytes operator +([In] TLeadBytes Left, byte[] Right)
        {
            Elrevia.Delphi.Units.System.__nbe32fdd6695499eda9bd64ae(ref FLeadBytes, Right, 32);
            return default;
        }
        public static TLeadBytes operator -([In] TLeadBytes Left, AnsiChar Right)
        {
            Elrevia.Delphi.Units.System.Exclude(ref FLeadBytes, (byte)Right, 32);
            return default;
        }
        public static TLeadBytes operator -([In] TLeadBytes Left, byte[] Right)
        {
            Elrevia.Delphi.Units.System.__n49b18a375d8b7f209bd542fc(ref FLeadBytes, Right, 32);
            return default;
        }
        [SpecialName]
        public static bool op_Equality([In] TLeadBytes Left, byte[] Right)
        {
            return Elrevia.Delphi.Units.System.__ndcfe6adab9b003a7cbd8a20c(FLeadBytes, Right, 32);
        }
        [SpecialName]
        public static bool op_In(AnsiChar Left, [In] TLeadBytes Right)
        {
            bool Result = default;
            Result = Elrevia.Delphi.Units.System.__n46ad78fe9814556cf167f535(FLeadBytes, (byte)Left, 32);
            return Result;
        }
        [SpecialName]
        public static bool op_In(char Left, [In] TLeadBytes Right)
        {
            int v_;
            // Chars at or above 256 cannot be members and give false; smaller ones are narrowed to
            // a byte before the test.
            if (Left >= 256) v_ = 0; else if ((Elrevia.Delphi.Units.System.__n46ad78fe9814556cf167f535(Elrevia.Delphi.Units.System.__ndd0bc984e99de013e47bfd4b(FLeadBytes, 32, 0, 32, 0), (byte)Left, 32))) v_ = 1; else v_ = 0;
            return v_ != 0;
        }
        public TLeadBytesEnumerator GetEnumerator()
        {
            // The enumerator is given the shared set itself, not a per-instance value.
            return new TLeadBytesEnumerator(FLeadBytes);
        }
    }
}
