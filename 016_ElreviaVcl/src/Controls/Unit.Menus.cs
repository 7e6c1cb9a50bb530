namespace Elrevia.Vcl.Controls
{
    using Elrevia.Vcl.Types;
    using System.Runtime.InteropServices;
    
    
    public partial class Unit
    {
        
        internal static System.Collections.Hashtable WindowControls;
        
        /// <summary>
        /// Returns null for a handle that was never registered, and also when no window has been
        /// created yet.
        /// </summary>
        public static TWinControl FindControl([Elrevia.Vcl.Windows.HWND()] uint Handle)
        {
            if (WindowControls != null)
            {
                return WindowControls[((object)(Handle))] as TWinControl;
            }
            else
            {
                return null;
            }
        }
        
        /// <summary>
        /// The text after the first "|" is the long hint. With no "|", the whole text is returned.
        /// Later "|" characters stay in the result.
        /// </summary>
        public static string GetLongHint([In()] string Hint)
        {
            int Pos = Elrevia.Delphi.Units.System.Pos("|", Hint);
            if (Pos == 0)
            {
                return Hint;
            }
            return Elrevia.Delphi.Units.System.Copy(Hint, Pos + 1, int.MaxValue);
        }
        
        /// <summary>
        /// Returns the nearest registered control at or above the window under the point, or null.
        /// </summary>
        public static TWinControl FindVCLWindow([In()] TPoint Pos)
        {
            uint Window = Elrevia.Vcl.Windows.Unit.WindowFromPoint(Pos);
            TWinControl Result = null;
            if (Window != 0)
            {
                do
                {
                    Result = FindControl(Window);
                    if (Result != null)
                    {
                        break;
                    }
                    Window = Elrevia.Vcl.Windows.Unit.GetParent(Window);
                }
                while(Window != 0);
            }
            return Result;
        }
    }
}
