// ECommonCalendarError's class reference, which no file held: its class methods take it as Self.
namespace Elrevia.Vcl.ComCtrls
{
    public partial class ECommonCalendarError
    {
        public class oy : Elrevia.Delphi.ClassReference {
            
            public oy() {
                FInstanceTypeHandle = typeof(ECommonCalendarError).TypeHandle;
            }
        }
    }
}
