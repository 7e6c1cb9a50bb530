using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.Windows;

namespace Elrevia.Vcl.Graphics
{
	/// <summary>
	/// An icon graphic, written from its callers (TPicture.Icon, the message dialog's image, the
	/// task dialog's custom icons): a Win32 icon handle (HICON) or the icon file image it was read
	/// from. Making, copying, drawing and freeing the handle are user32 calls.
	/// </summary>
	[TUnitName("Elrevia.Vcl.Graphics")]
	public partial class TIcon : TGraphic, IDisposable
	{
		private uint FHandle;
		private byte[] FImage;

		[DllImport("user32.dll")]
		private static extern int DestroyIcon(uint hIcon);
		[DllImport("user32.dll")]
		private static extern uint CopyIcon(uint hIcon);
		[DllImport("user32.dll")]
		private static extern int DrawIconEx(uint hdc, int xLeft, int yTop, uint hIcon, int cxWidth, int cyWidth, uint istepIfAniCur, uint hbrFlickerFreeDraw, uint diFlags);

		[HICON]
		public uint Handle
		{
			get { return FHandle; }
			set
			{
				if (value == FHandle)
					return;
				ReleaseHandle();
				FImage = null;
				FHandle = value;
				Changed(this);
			}
		}

		public bool HandleAllocated()
		{
			return FHandle != 0;
		}

		private void ReleaseHandle()
		{
			if (FHandle != 0)
				DestroyIcon(FHandle);
			FHandle = 0;
		}

		protected internal override bool GetEmpty()
		{
			return FHandle == 0 && FImage == null;
		}

		/// <summary>
		/// The size of the first image of an icon file (a 0 byte is 256), else the system's icon
		/// size for a handle, else 0.
		/// </summary>
		private int GetSize(int Offset, int Metric)
		{
			if (FImage != null && FImage.Length >= 8)
				return FImage[Offset] == 0 ? 256 : FImage[Offset];
			if (FHandle != 0)
				return Elrevia.Vcl.Windows.Unit.GetSystemMetrics(Metric);
			return 0;
		}

		protected internal override int GetWidth()
		{
			return GetSize(6, 11);
		}

		protected internal override int GetHeight()
		{
			return GetSize(7, 12);
		}

		protected internal override void SetWidth(int Value)
		{
			if (Value != Width)
				Elrevia.Vcl.Graphics.Unit.InvalidOperation(Elrevia.Vcl.Consts.Unit.SChangeIconSize);
		}

		protected internal override void SetHeight(int Value)
		{
			if (Value != Height)
				Elrevia.Vcl.Graphics.Unit.InvalidOperation(Elrevia.Vcl.Consts.Unit.SChangeIconSize);
		}

		protected internal override void Draw(TCanvas ACanvas, [In] TRect Rect)
		{
			if (FHandle != 0)
				DrawIconEx(ACanvas.Handle, Rect.Left, Rect.Top, FHandle, 0, 0, 0, 0, 3);
		}

		/// <summary>
		/// Reads the rest of the stream as an icon file: reserved word 0, type 1, then the image
		/// count; anything else is no icon.
		/// </summary>
		public override void LoadFromStream(TStream Stream)
		{
			byte[] data = new byte[(int)(Stream.Size - Stream.Position)];
			Stream.ReadBuffer(data, data.Length);
			if (data.Length < 6 || data[0] != 0 || data[1] != 0 || data[2] != 1 || data[3] != 0 || (data[4] | data[5]) == 0)
				Elrevia.Vcl.Graphics.Unit.InvalidIcon();
			ReleaseHandle();
			FImage = data;
			Changed(this);
		}

		public override void SaveToStream(TStream Stream)
		{
			if (FImage != null)
				Stream.WriteBuffer(FImage, FImage.Length);
		}

		public override void SaveToClipboardFormat(ref ushort AFormat, ref int AData, [HPALETTE] ref uint APalette)
		{
			Elrevia.Vcl.Graphics.Unit.InvalidOperation(Elrevia.Vcl.Consts.Unit.SIconToClipboard);
		}

		public override void Assign(MarshalByRefObject Source)
		{
			if (Source == null || Source is TIcon)
			{
				ReleaseHandle();
				FImage = null;
				if (Source != null)
				{
					TIcon icon = (TIcon)Source;
					FImage = icon.FImage;
					if (icon.FHandle != 0)
						FHandle = CopyIcon(icon.FHandle);
				}
				Changed(this);
			}
			else
				base.Assign(Source);
		}

		public virtual void Dispose()
		{
			ReleaseHandle();
			FImage = null;
		}

		[ComVisible(false)]
		[CLSCompliant(false)]
		public class MetaClass : TGraphic.MetaTGraphic
		{
			internal static readonly MetaClass Instance = new MetaClass();

			public MetaClass()
			{
				FInstanceTypeHandle = typeof(TIcon).TypeHandle;
				FClassParent = TGraphic.MetaTGraphic.cjp;
			}

			public override object Create()
			{
				return new TIcon();
			}
		}
	}
}
