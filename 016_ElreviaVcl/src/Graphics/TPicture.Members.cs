/*
 * Declares TPicture's private fields, of types TGraphic, TNotifyEvent, IChangeNotifier,
 * TProgressEvent and bool, plus ft's static ckt field and the PictureFilerData struct.
 */
using Elrevia.Delphi;
using Elrevia.Vcl.Classes;

namespace Elrevia.Vcl.Graphics
{
	public partial class TPicture
	{
		private TGraphic xn;
		private TNotifyEvent xo;
		private IChangeNotifier xp;
		private TProgressEvent xq;
		private bool Disposed_;

		public partial class ft
		{
			internal static ft ckt;
		}

		/// <summary>What DefineProperties hands DoWrite: the filer, whose ancestor it compares.</summary>
		private struct PictureFilerData
		{
			public TFiler Filer;
		}
	}

	public partial class EInvalidGraphic
	{
		internal static class fh
		{
			/// <summary>
			/// Looked up once from EInvalidGraphic's type handle, when fh's static fields are first
			/// initialized.
			/// </summary>
			internal static readonly ClassReference ckh = Elrevia.Delphi.Units.System.GetClassReference(typeof(EInvalidGraphic).TypeHandle);
		}
	}
}
