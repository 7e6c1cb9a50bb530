using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Consts;
using Elrevia.Vcl.Windows;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.SysUtils;

namespace Elrevia.Vcl.Graphics
{
    #region TMetafileCanvas
    /// <summary>
    /// TMetafileCanvas class.
    /// 
    /// </summary>
    /// <remarks>
    /// Original type: TMetafileCanvas
    /// </remarks>
    public partial class TMetafileCanvas : TCanvas
    {
        private const int HORZSIZE = 4;
        private const int VERTSIZE = 6;
        private const int HORZRES = 8;
        private const int VERTRES = 10;

        #region Constructor / destructor

        static TMetafileCanvas()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }

        public TMetafileCanvas(TMetafile AMetafile, [HDC] uint ReferenceDevice) : this(AMetafile, ReferenceDevice, AMetafile.CreatedBy, AMetafile.Description, default(ur))
        {
        }

        public TMetafileCanvas(TMetafile AMetafile, [HDC] uint ReferenceDevice, [In] string CreatedBy, [In] string Description, [In] [DefaultParameterValue(default(ur))] ur Enhanced)
        {
            a = AMetafile;
            uint RefDC = ReferenceDevice;
            // Without a reference device the screen DC is borrowed for the measurements and for
            // CreateEnhMetaFile. The finally block releases it only in this case, so a caller's DC
            // is never released here.
            if (ReferenceDevice == 0)
                RefDC = Elrevia.Vcl.Windows.Unit.GetDC((uint)0);
            try
            {
                if (a.MMWidth == 0)
                {
                    if (a.Width == 0)
                        a.MMWidth = Elrevia.Vcl.Windows.Unit.GetDeviceCaps(RefDC, HORZSIZE) * (int)100;
                    else
                        a.MMWidth = Elrevia.Vcl.Windows.Unit.MulDiv((int)a.Width, Elrevia.Vcl.Windows.Unit.GetDeviceCaps(RefDC, HORZSIZE) * (int)100, Elrevia.Vcl.Windows.Unit.GetDeviceCaps(RefDC, HORZRES));
                }
                if (a.MMHeight == 0)
                {
                    if (a.Height == 0)
                        a.MMHeight = Elrevia.Vcl.Windows.Unit.GetDeviceCaps(RefDC, VERTSIZE) * 100;
                    else
                        a.MMHeight = Elrevia.Vcl.Windows.Unit.MulDiv(a.Height, Elrevia.Vcl.Windows.Unit.GetDeviceCaps(RefDC, VERTSIZE) * 100, Elrevia.Vcl.Windows.Unit.GetDeviceCaps(RefDC, VERTRES));
                }
                StringBuilder sb;
                // The frame rectangle is in hundredths of a millimetre, so it uses MMWidth and
                // MMHeight, not pixel sizes.
                TRect Rect = Elrevia.Vcl.Types.Unit.Rect((int)0, (int)0, (int)a.MMWidth, (int)a.MMHeight);
                // Both strings go in one buffer: CreatedBy, a null, Description, then two nulls.
                // With both empty, null is passed so the metafile stores no description.
                if ( ( CreatedBy != null ? CreatedBy.Length : 0 ) > 0 || ( Description != null ? Description.Length : 0 ) > 0 )
                {
                    sb = new StringBuilder( 1024 );
                    sb.Append( CreatedBy );
                    sb.Append( '\0' );
                    sb.Append( Description );
                    sb.Append( "\0\0" );
                }
                else
                    sb = null;
                xr = new TMetafileDC();
                xr.Handle = (int)Elrevia.Vcl.Windows.Unit.CreateEnhMetaFile(RefDC, System.IntPtr.Zero, ref Rect, sb);
                // A zero handle means the metafile could not be created, and Unit.g is called
                // before the canvas takes the handle.
                if (xr.Handle == 0)
                    Unit.g();
                Handle = (uint)xr.Handle;
            }
            finally
            {
                if (ReferenceDevice == 0)
                    Elrevia.Vcl.Windows.Unit.ReleaseDC((uint)0, RefDC);
            }
        }

        public override void Dispose() // From TObject
        {
            if ( Disposed_ == true ) 
                return;
            // The canvas handle is cleared before the recording DC is closed. Closing turns the
            // recording into the metafile handle that the TMetafile then owns.
            if (xr.Handle != 0)
            {
                Handle = 0;
                a.Handle = (int)Elrevia.Vcl.Windows.Unit.CloseEnhMetaFile((uint)xr.Handle);
                xr.Handle = 0;
            }
            System.GC.SuppressFinalize((xr));
            base.Dispose();
            Disposed_ = true;
        }
        #endregion

        #region Helpers
        [CLSCompliant(false)]
        [ComVisible(false)]
        public new partial class fv : TCanvas.eq
        {
            #region Constructor / destructor

            public fv()
            {
                FInstanceTypeHandle = typeof(TMetafileCanvas).TypeHandle;
                FClassParent = TCanvas.eq.cjq;
            }

            static fv() 
            {
                ckv = new TMetafileCanvas.fv();

                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TMetafileCanvas).TypeHandle);
            }
            #endregion

            #region Factory methods

            public override object __n44d8890f883820620ec58307(TMetafile AMetafile, [HDC] uint ReferenceDevice)
            {
                return new TMetafileCanvas(AMetafile, ReferenceDevice);
            }

            public virtual object __n55df70c3abead7746d2c2cff(TMetafile AMetafile, [HDC] uint ReferenceDevice, [In] string CreatedBy, [In] string Description, [In] [DefaultParameterValue(default(ur))] ur Enhanced)
            {
                return new TMetafileCanvas(AMetafile, ReferenceDevice, CreatedBy, Description, Enhanced);
            }
            #endregion
        }

        #endregion
    }
    #endregion
}
