/*
 * Keeps an image list whose slots are reused: a bit set records which indexes hold a live glyph,
 * AddMasked writes a bitmap into the first free slot, and Delete only marks a slot free without
 * removing its image. A new blank image is added to the list only when no free slot exists. Count
 * tracks live glyphs, so it can be smaller than the number of images the list holds.
 */
using System;
using System.Drawing;
using System.Drawing.Text;
using System.Runtime.InteropServices;
using System.ComponentModel;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using Elrevia.Vcl.Windows;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.Variants;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.TypInfo;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.ImgList;

namespace Elrevia.Vcl.Buttons
{
	internal partial class TGlyphList : TImageList
	{
		/// <summary>
		/// Makes the unit-level static initialization run before this type is first used.
		/// </summary>
		static TGlyphList()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
		
		/// <summary>
		/// Returns the lowest free slot and marks it taken; the caller must then fill that slot
		/// with an image.
		/// </summary>
		internal int AllocateIndex()
		{
			int result = 0;
			result = FUsed.OpenBit();
			// If the first open bit is at or past Size, every tracked slot is in use. For example,
			// with slots 0 to 2 set, OpenBit gives 3, a blank image is appended at index 3 and
			// Size grows to 4.
			if (result >= FUsed.Size)
			{
				result = Add(null, null);
				FUsed.Size = result + 1;
			}
			FUsed[result] = true;
			return result;
		}
		
		/// <summary>
		/// Number of live glyphs, kept by AddMasked and Delete, not the number of images stored.
		/// </summary>
		[BrowsableAttribute( false)]
		public int Count
		{
			get { return FCount; }
		}
		
		public TGlyphList(int AWidth, int AHeight, [In][DefaultParameterValue((Elrevia.Vcl.ImgList.TImageType) 0)]Elrevia.Vcl.ImgList.TImageType i)
			: base(AWidth, AHeight, Elrevia.Vcl.ImgList.TImageType.itImage)
		{
			// Slot-usage bits, one per image index; true means the slot holds a live glyph.
			FUsed = new TBits();
		}
		
		[ComVisible(false)]
        [CLSCompliantAttribute(false)]
		protected internal class MetaClass : Elrevia.Vcl.Controls.TImageList.MetaTImageList
		{
			/// <summary>
			/// Shared metaclass object; its static constructor creates it and runs TGlyphList's
			/// class constructor.
			/// </summary>
			public static MetaClass Instance;
			
			public MetaClass()
			{
				FInstanceTypeHandle = typeof(TGlyphList).TypeHandle;
				FClassParent = Elrevia.Vcl.Controls.TImageList.MetaTImageList.Instance;
			}
			static MetaClass()
			{
			    Instance = new MetaClass();
			    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TGlyphList).TypeHandle);
			}
			public override object __nac2c6e581de7d46666fbfc87( int AWidth, int AHeight,  [In][DefaultParameterValue((Elrevia.Vcl.ImgList.TImageType) 0)] Elrevia.Vcl.ImgList.TImageType i)
			{
				return new TGlyphList(AWidth, AHeight, i);
			}
			public override object __n44d8890f883820620ec58307( System.ComponentModel.Component AOwner)
			{
				return new TGlyphList(AOwner);
			}
		}

		public TGlyphList(System.ComponentModel.Component AOwner)
			: base(AOwner)
		{
		}

		/// <summary>
		/// The Disposed_ flag makes repeated calls do nothing; the usage bits are freed before the
		/// base image list is disposed.
		/// </summary>
		public override void Dispose()
		{
			if (!Disposed_)
			{
				FUsed.Free();
				base.Dispose();
				Disposed_ = true;
			}
		}
		
		/// <summary>
		/// Reuses a freed slot when one exists, so the returned index can be one that Delete
		/// released earlier.
		/// </summary>
		public int AddMasked(TBitmap Image, TColor MaskColor)
		{
			int result = 0;
			result = AllocateIndex();
			ReplaceMasked(result, Image, MaskColor);
			FCount++;
			return result;
		}
		
		/// <summary>
		/// The image stays in the list and only the slot is freed for the next AddMasked; deleting
		/// an already free index changes nothing.
		/// </summary>
		public void Delete(int Index)
		{
			if (FUsed[Index])
			{
				FCount--;
				FUsed[Index] = false;
			}
		}
		
	}
}
