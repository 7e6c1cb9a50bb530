/*
 * Carries a window handle to event handlers, which can report back through the settable
 * IsVCLControl flag whether that handle belongs to a VCL control. The handle itself is fixed at
 * construction.
 */
namespace Elrevia.Studio.Interop
{
  using System;
  using System.Windows.Forms;
  using System.Runtime.InteropServices;

  [ComVisible(false)]
  public class IsVCLControlEventArgs : EventArgs
  {
        public IsVCLControlEventArgs(int aHandle)
        {
            this.fHandle = aHandle; 
        }
        
        private bool fIsVCLControl;
	    public bool IsVCLControl 
	    {
		    get { return fIsVCLControl; }
		    set { fIsVCLControl = value; }
	    }
        private int fHandle;
        public int Handle
        {
            get {return fHandle;}
        }
  }
}
