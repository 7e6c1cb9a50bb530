using Elrevia.Delphi;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.RichEdit;
using Elrevia.Vcl.Types;

namespace Elrevia.Vcl.ComCtrls
{
	/// <summary>The fields the rich edit's members use under their hashed names; no file held them.</summary>
	public partial class TCustomRichEdit
	{
		internal bool bnh;                             // HideScrollBars
		internal TTextAttributes bni;                  // SelAttributes
		internal TTextAttributes bnj;                  // DefAttributes
		internal TParaAttributes bnk;                  // Paragraph
		internal Elrevia.Vcl.Classes.TAlignment bnl;   // the alignment when made
		internal int bnm;                              // the screen's pixels per inch (height)
		internal TRichEditStrings bnn;                 // Lines
		internal TMemoryStream bno;                    // the text kept while the window is made again
		internal TNotifyEvent bnp;                     // OnSelectionChange
		internal bool bnq;                             // HideSelection
		internal bool bnr;                             // Modified, kept with the text
		internal TConversion.hr bns;                   // DefaultConverter
		internal TRichEditResizeEvent bnt;             // OnResizeRequest
		internal TRichEditProtectChange bnu;           // OnProtectChange
		internal TRichEditSaveClipboard bnv;           // OnSaveClipboard
		internal TRect bnw;                            // PageRect

		public partial class og
		{
			public static og ctc;
		}
	}

	internal partial class TRichEditStrings
	{
		/// <summary>The rich edit whose lines these are.</summary>
		internal TCustomRichEdit bob;
	}

	public partial class TTextAttributes
	{
		internal TCustomRichEdit FRichEdit;
		internal TAttributeType FType;

		public partial class of
		{
			public static of FInstance;
		}
	}

	/// <summary>The paragraph formatting read from and sent to the rich edit's window.</summary>
	public partial class TParaAttributes
	{
		internal TCustomRichEdit boa;

		/// <summary>The paragraph's formatting as the window has it (the window made first; the record stays empty without one).</summary>
		internal void GetStruct(ref PARAFORMAT2 sPara)
		{
			InitPara(ref sPara);
			boa.HandleNeeded();
			if (boa.HandleAllocated())
			{
				object Boxed = sPara;
				Elrevia.Vcl.Messages.Unit.SendGetStructMessage(boa.Handle, (uint)Elrevia.Vcl.RichEdit.Unit.EM_GETPARAFORMAT, 0, ref Boxed, true);
				sPara = (PARAFORMAT2)Boxed;
			}
		}

		/// <summary>GetAttributes, as the rich edit calls it.</summary>
		internal void a(ref PARAFORMAT2 sPara) { GetStruct(ref sPara); }

		/// <summary>SetAttributes, as the rich edit calls it.</summary>
		internal void c(ref PARAFORMAT2 sPara) { SetStruct(ref sPara); }
	}
}
