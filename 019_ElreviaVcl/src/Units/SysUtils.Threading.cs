namespace Elrevia.Vcl.Units
{
    public sealed partial class SysUtils
    {
        /// <summary>
        /// Raises an exception (SThreadingModel) unless the calling thread runs in the given
        /// apartment, as the controls that hold COM objects need (written from its callers).
        /// </summary>
        public static void CheckThreadingModel(System.Threading.ApartmentState Model)
        {
            if (System.Threading.Thread.CurrentThread.GetApartmentState() != Model)
                throw new System.Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(SysConst), SysConst.SThreadingModel));
        }
    }
}
