namespace Elrevia.Vcl.Units
{
    public sealed partial class SysUtils
    {
        /// <summary>The unit's RPR, which the remote client driver (004) calls first in its
        /// constructors. Written: no file holds it or says what it does; it takes and gives nothing,
        /// and has nothing to do here.</summary>
        public static void RPR()
        {
        }
    }
}
