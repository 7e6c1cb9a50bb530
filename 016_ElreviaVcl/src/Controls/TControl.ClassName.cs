using Elrevia.Delphi;

namespace Elrevia.Vcl.Controls
{
    /// <summary>The class name of a control's class reference, as the controls name themselves in their errors.</summary>
    public partial class TControl
    {
        public static string ClassName(ClassReference Self) { return TObjectHelper.ClassName(Self); }
    }
}
