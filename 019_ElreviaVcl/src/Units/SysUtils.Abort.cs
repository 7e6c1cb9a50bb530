namespace Elrevia.Vcl.Units
{
    public sealed partial class SysUtils
    {
        /// <summary>Ends the current operation with the silent exception (EAbort), which callers
        /// catch to stop a walk or a command without an error message.</summary>
        public static void Abort()
        {
            throw new Elrevia.Vcl.SysUtils.EAbort(Elrevia.Delphi.Units.System.LoadResString(typeof(SysConst), SysConst.SOperationAborted));
        }
    }
}
