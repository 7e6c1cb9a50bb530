/*
 * Registers metadata objects for a family of action classes and one help viewer class. Each nested
 * xRTTI stores its outer class's type handle; for the actions it also sets FClassParent to the
 * base class's metadata. This gives chains such as TRichEditBold to TRichEditAction to
 * TEditAction, or TListControlMoveSelection to TListControlCopySelection to TListControlAction to
 * TCustomAction. Each static constructor creates Instance and then runs the outer class's static
 * constructor. Every action's CreateInstance takes the owning Component and returns a new object
 * of exactly its outer class, so a caller holding any of these metadata objects can create the
 * matching action without naming its type.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl
{
	[TUnitName("Elrevia.Vcl.ExtActns")]
	public partial class TFileRun : TCustomFileRun
	{
		[CLSCompliant(false)][ComVisible(false)]
		public partial class xRTTI : TCustomFileRun.xRTTI
		{
			/// <summary>
			/// The type handle is set first and then the parent link; the parent value is whatever
			/// TCustomFileRun.xRTTI.Instance holds when this object is constructed.
			/// </summary>
			public xRTTI()
			{
				FInstanceTypeHandle = typeof(TFileRun).TypeHandle;
				FClassParent = TCustomFileRun.xRTTI.Instance;
			}
			static xRTTI()
			{
				// Instance is assigned before RunClassConstructor, so code in TFileRun's static
				// constructor that reads this metadata finds it already set.
				Instance = new TFileRun.xRTTI();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TFileRun).TypeHandle);
			}

			public override object CreateInstance(Component AOwner)
			{
				// This method adds no check of its own on AOwner; whatever the TFileRun
				// constructor does with it, including with null, applies.
				object obj = new TFileRun(AOwner);
				return obj;
			}
		}
	}

	[TUnitName("Elrevia.Vcl.ExtActns")]
	public partial class TRichEditAction : TEditAction
	{
		[CLSCompliant(false)][ComVisible(false)]
		public partial class xRTTI : TEditAction.xRTTI
		{
			public xRTTI()
			{
				// TRichEditAction's metadata hangs under TEditAction's, and the eight rich edit
				// subclasses below all name this class's Instance as their parent.
				FInstanceTypeHandle = typeof(TRichEditAction).TypeHandle;
				FClassParent = TEditAction.xRTTI.Instance;
			}
			static xRTTI()
			{
				Instance = new TRichEditAction.xRTTI();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TRichEditAction).TypeHandle);
			}

			public override object CreateInstance(Component AOwner)
			{
				// Returns a plain TRichEditAction, not one of its subclasses; each subclass
				// overrides CreateInstance again to return its own type.
				object obj = new TRichEditAction(AOwner);
				return obj;
			}
		}
	}

	[TUnitName("Elrevia.Vcl.ExtActns")]
	public partial class TRichEditBold : TRichEditAction
	{
		[CLSCompliant(false)][ComVisible(false)]
		public partial class xRTTI : TRichEditAction.xRTTI
		{
			public xRTTI()
			{
				// Bold sits one level below TRichEditAction, so walking FClassParent from here
				// reaches TRichEditAction and then TEditAction.
				FInstanceTypeHandle = typeof(TRichEditBold).TypeHandle;
				FClassParent = TRichEditAction.xRTTI.Instance;
			}
			static xRTTI()
			{
				Instance = new TRichEditBold.xRTTI();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TRichEditBold).TypeHandle);
			}

			public override object CreateInstance(Component AOwner)
			{
				// This override is needed even though its signature matches the parent's; without
				// it, this metadata would inherit the parent's method and build a TRichEditAction
				// instead of a TRichEditBold.
				object obj = new TRichEditBold(AOwner);
				return obj;
			}
		}
	}

	[TUnitName("Elrevia.Vcl.ExtActns")]
	public partial class TRichEditItalic : TRichEditAction
	{
		[CLSCompliant(false)][ComVisible(false)]
		public partial class xRTTI : TRichEditAction.xRTTI
		{
			public xRTTI()
			{
				// Italic follows the same pattern as Bold: it records the type handle of
				// TRichEditItalic and uses TRichEditAction's metadata as its parent.
				FInstanceTypeHandle = typeof(TRichEditItalic).TypeHandle;
				FClassParent = TRichEditAction.xRTTI.Instance;
			}
			static xRTTI()
			{
				Instance = new TRichEditItalic.xRTTI();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TRichEditItalic).TypeHandle);
			}

			public override object CreateInstance(Component AOwner)
			{
				// Each CreateInstance here starts from a fresh object and nothing is cached in the
				// metadata, so two calls give two distinct actions.
				object obj = new TRichEditItalic(AOwner);
				return obj;
			}
		}
	}

	[TUnitName("Elrevia.Vcl.ExtActns")]
	public partial class TRichEditUnderline : TRichEditAction
	{
		[CLSCompliant(false)][ComVisible(false)]
		public partial class xRTTI : TRichEditAction.xRTTI
		{
			public xRTTI()
			{
				// Underline reads the same parent Instance as its siblings, so all of them share
				// one FClassParent value.
				FInstanceTypeHandle = typeof(TRichEditUnderline).TypeHandle;
				FClassParent = TRichEditAction.xRTTI.Instance;
			}
			static xRTTI()
			{
				Instance = new TRichEditUnderline.xRTTI();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TRichEditUnderline).TypeHandle);
			}

			public override object CreateInstance(Component AOwner)
			{
				object obj = new TRichEditUnderline(AOwner);
				return obj;
			}
		}
	}

	[TUnitName("Elrevia.Vcl.ExtActns")]
	public partial class TRichEditStrikeOut : TRichEditAction
	{
		[CLSCompliant(false)][ComVisible(false)]
		public partial class xRTTI : TRichEditAction.xRTTI
		{
			public xRTTI()
			{
				// StrikeOut repeats the sibling pattern; only the recorded type handle and the
				// constructed class differ.
				FInstanceTypeHandle = typeof(TRichEditStrikeOut).TypeHandle;
				FClassParent = TRichEditAction.xRTTI.Instance;
			}
			static xRTTI()
			{
				Instance = new TRichEditStrikeOut.xRTTI();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TRichEditStrikeOut).TypeHandle);
			}

			public override object CreateInstance(Component AOwner)
			{
				object obj = new TRichEditStrikeOut(AOwner);
				return obj;
			}
		}
	}

	[TUnitName("Elrevia.Vcl.ExtActns")]
	public partial class TRichEditBullets : TRichEditAction
	{
		[CLSCompliant(false)][ComVisible(false)]
		public partial class xRTTI : TRichEditAction.xRTTI
		{
			public xRTTI()
			{
				FInstanceTypeHandle = typeof(TRichEditBullets).TypeHandle;
				FClassParent = TRichEditAction.xRTTI.Instance;
			}
			static xRTTI()
			{
				// As with every xRTTI here, this metadata object exists before TRichEditBullets'
				// own static constructor is forced to run.
				Instance = new TRichEditBullets.xRTTI();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TRichEditBullets).TypeHandle);
			}

			public override object CreateInstance(Component AOwner)
			{
				// Bullets is built exactly like the formatting actions above: the caller supplies
				// the owner and gets back a new TRichEditBullets.
				object obj = new TRichEditBullets(AOwner);
				return obj;
			}
		}
	}

	[TUnitName("Elrevia.Vcl.ExtActns")]
	public partial class TRichEditAlignLeft : TRichEditAction
	{
		[CLSCompliant(false)][ComVisible(false)]
		public partial class xRTTI : TRichEditAction.xRTTI
		{
			public xRTTI()
			{
				// The three alignment actions are siblings under TRichEditAction, not a chain
				// among themselves; each one sets the same parent.
				FInstanceTypeHandle = typeof(TRichEditAlignLeft).TypeHandle;
				FClassParent = TRichEditAction.xRTTI.Instance;
			}
			static xRTTI()
			{
				Instance = new TRichEditAlignLeft.xRTTI();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TRichEditAlignLeft).TypeHandle);
			}

			public override object CreateInstance(Component AOwner)
			{
				object obj = new TRichEditAlignLeft(AOwner);
				return obj;
			}
		}
	}

	[TUnitName("Elrevia.Vcl.ExtActns")]
	public partial class TRichEditAlignRight : TRichEditAction
	{
		[CLSCompliant(false)][ComVisible(false)]
		public partial class xRTTI : TRichEditAction.xRTTI
		{
			public xRTTI()
			{
				FInstanceTypeHandle = typeof(TRichEditAlignRight).TypeHandle;
				FClassParent = TRichEditAction.xRTTI.Instance;
			}
			static xRTTI()
			{
				Instance = new TRichEditAlignRight.xRTTI();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TRichEditAlignRight).TypeHandle);
			}

			public override object CreateInstance(Component AOwner)
			{
				object obj = new TRichEditAlignRight(AOwner);
				return obj;
			}
		}
	}

	[TUnitName("Elrevia.Vcl.ExtActns")]
	public partial class TRichEditAlignCenter : TRichEditAction
	{
		[CLSCompliant(false)][ComVisible(false)]
		public partial class xRTTI : TRichEditAction.xRTTI
		{
			public xRTTI()
			{
				FInstanceTypeHandle = typeof(TRichEditAlignCenter).TypeHandle;
				FClassParent = TRichEditAction.xRTTI.Instance;
			}
			static xRTTI()
			{
				Instance = new TRichEditAlignCenter.xRTTI();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TRichEditAlignCenter).TypeHandle);
			}

			public override object CreateInstance(Component AOwner)
			{
				// Returns a new TRichEditAlignCenter built with AOwner; the caller receives it
				// typed as object and must cast it.
				object obj = new TRichEditAlignCenter(AOwner);
				return obj;
			}
		}
	}

	[TUnitName("Elrevia.Vcl.ExtActns")]
	public partial class TTabAction : TCustomAction
	{
		[CLSCompliant(false)][ComVisible(false)]
		public partial class xRTTI : TCustomAction.xRTTI
		{
			public xRTTI()
			{
				// TTabAction goes directly under TCustomAction, and TPreviousTab and TNextTab link
				// to it in turn.
				FInstanceTypeHandle = typeof(TTabAction).TypeHandle;
				FClassParent = TCustomAction.xRTTI.Instance;
			}
			static xRTTI()
			{
				Instance = new TTabAction.xRTTI();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TTabAction).TypeHandle);
			}

			public override object CreateInstance(Component AOwner)
			{
				object obj = new TTabAction(AOwner);
				// Returns a plain TTabAction; the TPreviousTab and TNextTab metadata override this
				// method so they do not fall back to it.
				return obj;
			}
		}
	}

	[TUnitName("Elrevia.Vcl.ExtActns")]
	public partial class TPreviousTab : TTabAction
	{
		[CLSCompliant(false)][ComVisible(false)]
		public partial class xRTTI : TTabAction.xRTTI
		{
			public xRTTI()
			{
				FInstanceTypeHandle = typeof(TPreviousTab).TypeHandle;
				FClassParent = TTabAction.xRTTI.Instance;
			}
			static xRTTI()
			{
				Instance = new TPreviousTab.xRTTI();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPreviousTab).TypeHandle);
			}

			public override object CreateInstance(Component AOwner)
			{
				// Builds a TPreviousTab; the metadata of its sibling TNextTab differs only in the
				// type it records and constructs.
				object obj = new TPreviousTab(AOwner);
				return obj;
			}
		}
	}

	[TUnitName("Elrevia.Vcl.ExtActns")]
	public partial class TNextTab : TTabAction
	{
		[CLSCompliant(false)][ComVisible(false)]
		public partial class xRTTI : TTabAction.xRTTI
		{
			public xRTTI()
			{
				FInstanceTypeHandle = typeof(TNextTab).TypeHandle;
				FClassParent = TTabAction.xRTTI.Instance;
			}
			static xRTTI()
			{
				Instance = new TNextTab.xRTTI();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TNextTab).TypeHandle);
			}

			public override object CreateInstance(Component AOwner)
			{
				object obj = new TNextTab(AOwner);
				return obj;
			}
		}
	}

	[TUnitName("Elrevia.Vcl.ExtActns")]
	public partial class TOpenPicture : TCommonDialogAction
	{
		[CLSCompliant(false)][ComVisible(false)]
		public partial class xRTTI : TCommonDialogAction.xRTTI
		{
			public xRTTI()
			{
				// TOpenPicture and TSavePicture both link to TCommonDialogAction's metadata rather
				// than to each other.
				FInstanceTypeHandle = typeof(TOpenPicture).TypeHandle;
				FClassParent = TCommonDialogAction.xRTTI.Instance;
			}
			static xRTTI()
			{
				Instance = new TOpenPicture.xRTTI();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TOpenPicture).TypeHandle);
			}

			public override object CreateInstance(Component AOwner)
			{
				object obj = new TOpenPicture(AOwner);
				return obj;
			}
		}
	}

	[TUnitName("Elrevia.Vcl.ExtActns")]
	public partial class TSavePicture : TCommonDialogAction
	{
		[CLSCompliant(false)][ComVisible(false)]
		public partial class xRTTI : TCommonDialogAction.xRTTI
		{
			public xRTTI()
			{
				FInstanceTypeHandle = typeof(TSavePicture).TypeHandle;
				FClassParent = TCommonDialogAction.xRTTI.Instance;
			}
			static xRTTI()
			{
				Instance = new TSavePicture.xRTTI();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TSavePicture).TypeHandle);
			}

			public override object CreateInstance(Component AOwner)
			{
				// Overrides the CreateInstance inherited from TCommonDialogAction's metadata, so
				// the object built is a TSavePicture.
				object obj = new TSavePicture(AOwner);
				return obj;
			}
		}
	}

	[TUnitName("Elrevia.Vcl.ExtActns")]
	public partial class TURLAction : TCustomAction
	{
		[CLSCompliant(false)][ComVisible(false)]
		public partial class xRTTI : TCustomAction.xRTTI
		{
			public xRTTI()
			{
				// TURLAction's metadata is the parent for TBrowseURL and TDownLoadURL.
				FInstanceTypeHandle = typeof(TURLAction).TypeHandle;
				FClassParent = TCustomAction.xRTTI.Instance;
			}
			static xRTTI()
			{
				Instance = new TURLAction.xRTTI();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TURLAction).TypeHandle);
			}

			public override object CreateInstance(Component AOwner)
			{
				// Builds a plain TURLAction; the TBrowseURL and TDownLoadURL metadata each
				// override this method with their own type.
				object obj = new TURLAction(AOwner);
				return obj;
			}
		}
	}

	[TUnitName("Elrevia.Vcl.ExtActns")]
	public partial class TBrowseURL : TURLAction
	{
		[CLSCompliant(false)][ComVisible(false)]
		public partial class xRTTI : TURLAction.xRTTI
		{
			public xRTTI()
			{
				FInstanceTypeHandle = typeof(TBrowseURL).TypeHandle;
				FClassParent = TURLAction.xRTTI.Instance;
			}
			static xRTTI()
			{
				Instance = new TBrowseURL.xRTTI();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TBrowseURL).TypeHandle);
			}

			public override object CreateInstance(Component AOwner)
			{
				object obj = new TBrowseURL(AOwner);
				return obj;
			}
		}
	}

	[TUnitName("Elrevia.Vcl.ExtActns")]
	public partial class TDownLoadURL : TURLAction, IBindStatusCallback
	{
		[CLSCompliant(false)][ComVisible(false)]
		public partial class xRTTI : TURLAction.xRTTI
		{
			/// <summary>
			/// TDownLoadURL also implements IBindStatusCallback, but FClassParent holds a single
			/// link, so only the TURLAction base appears in this chain and the interface is not
			/// recorded here.
			/// </summary>
			public xRTTI()
			{
				FInstanceTypeHandle = typeof(TDownLoadURL).TypeHandle;
				FClassParent = TURLAction.xRTTI.Instance;
			}
			static xRTTI()
			{
				Instance = new TDownLoadURL.xRTTI();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TDownLoadURL).TypeHandle);
			}

			public override object CreateInstance(Component AOwner)
			{
				// Returns the download action typed as object; a caller that needs the
				// IBindStatusCallback view can cast the result to that interface.
				object obj = new TDownLoadURL(AOwner);
				return obj;
			}
		}
	}

	[TUnitName("Elrevia.Vcl.ExtActns")]
	public partial class TSendMail : TCustomAction
	{
		[CLSCompliant(false)][ComVisible(false)]
		public partial class xRTTI : TCustomAction.xRTTI
		{
			public xRTTI()
			{
				// TSendMail hangs directly under TCustomAction, beside TTabAction, TURLAction and
				// TListControlAction.
				FInstanceTypeHandle = typeof(TSendMail).TypeHandle;
				FClassParent = TCustomAction.xRTTI.Instance;
			}
			static xRTTI()
			{
				Instance = new TSendMail.xRTTI();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TSendMail).TypeHandle);
			}

			public override object CreateInstance(Component AOwner)
			{
				// Creates a TSendMail with AOwner and does no further setup in this method.
				object obj = new TSendMail(AOwner);
				return obj;
			}
		}
	}

	[TUnitName("Elrevia.Vcl.ExtActns")]
	public partial class TListControlAction : TCustomAction
	{
		[CLSCompliant(false)][ComVisible(false)]
		public partial class xRTTI : TCustomAction.xRTTI
		{
			public xRTTI()
			{
				// TListControlAction is the parent for four list actions;
				// TListControlMoveSelection reaches it only through TListControlCopySelection.
				FInstanceTypeHandle = typeof(TListControlAction).TypeHandle;
				FClassParent = TCustomAction.xRTTI.Instance;
			}
			static xRTTI()
			{
				Instance = new TListControlAction.xRTTI();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TListControlAction).TypeHandle);
			}

			public override object CreateInstance(Component AOwner)
			{
				object obj = new TListControlAction(AOwner);
				return obj;
			}
		}
	}

	[TUnitName("Elrevia.Vcl.ExtActns")]
	public partial class TListControlSelectAll : TListControlAction
	{
		[CLSCompliant(false)][ComVisible(false)]
		public partial class xRTTI : TListControlAction.xRTTI
		{
			public xRTTI()
			{
				FInstanceTypeHandle = typeof(TListControlSelectAll).TypeHandle;
				FClassParent = TListControlAction.xRTTI.Instance;
			}
			static xRTTI()
			{
				// The select-all metadata is created in this static constructor, and only after
				// that is TListControlSelectAll's own type initializer triggered.
				Instance = new TListControlSelectAll.xRTTI();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TListControlSelectAll).TypeHandle);
			}

			public override object CreateInstance(Component AOwner)
			{
				object obj = new TListControlSelectAll(AOwner);
				return obj;
			}
		}
	}

	[TUnitName("Elrevia.Vcl.ExtActns")]
	public partial class TListControlClearSelection : TListControlAction
	{
		[CLSCompliant(false)][ComVisible(false)]
		public partial class xRTTI : TListControlAction.xRTTI
		{
			public xRTTI()
			{
				// Clear-selection shares TListControlAction as its parent with select-all, delete
				// and copy.
				FInstanceTypeHandle = typeof(TListControlClearSelection).TypeHandle;
				FClassParent = TListControlAction.xRTTI.Instance;
			}
			static xRTTI()
			{
				Instance = new TListControlClearSelection.xRTTI();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TListControlClearSelection).TypeHandle);
			}

			public override object CreateInstance(Component AOwner)
			{
				object obj = new TListControlClearSelection(AOwner);
				return obj;
			}
		}
	}

	[TUnitName("Elrevia.Vcl.ExtActns")]
	public partial class TListControlDeleteSelection : TListControlAction
	{
		[CLSCompliant(false)][ComVisible(false)]
		public partial class xRTTI : TListControlAction.xRTTI
		{
			public xRTTI()
			{
				FInstanceTypeHandle = typeof(TListControlDeleteSelection).TypeHandle;
				FClassParent = TListControlAction.xRTTI.Instance;
			}
			static xRTTI()
			{
				Instance = new TListControlDeleteSelection.xRTTI();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TListControlDeleteSelection).TypeHandle);
			}

			public override object CreateInstance(Component AOwner)
			{
				// Builds a TListControlDeleteSelection; the owner is the only input this metadata
				// passes on.
				object obj = new TListControlDeleteSelection(AOwner);
				return obj;
			}
		}
	}

	[TUnitName("Elrevia.Vcl.ExtActns")]
	public partial class TListControlCopySelection : TListControlAction
	{
		[CLSCompliant(false)][ComVisible(false)]
		public partial class xRTTI : TListControlAction.xRTTI
		{
			public xRTTI()
			{
				// Copy-selection is both a child of TListControlAction and the parent of
				// move-selection, so its Instance must already be set when the move-selection
				// metadata reads it.
				FInstanceTypeHandle = typeof(TListControlCopySelection).TypeHandle;
				FClassParent = TListControlAction.xRTTI.Instance;
			}
			static xRTTI()
			{
				Instance = new TListControlCopySelection.xRTTI();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TListControlCopySelection).TypeHandle);
			}

			public override object CreateInstance(Component AOwner)
			{
				object obj = new TListControlCopySelection(AOwner);
				return obj;
			}
		}
	}

	[TUnitName("Elrevia.Vcl.ExtActns")]
	public partial class TListControlMoveSelection : TListControlCopySelection
	{
		[CLSCompliant(false)][ComVisible(false)]
		public partial class xRTTI : TListControlCopySelection.xRTTI
		{
			public xRTTI()
			{
				// Move links to Copy's metadata instead of TListControlAction's, matching its
				// declared base class; walking FClassParent from here visits
				// TListControlCopySelection, then TListControlAction, then TCustomAction.
				FInstanceTypeHandle = typeof(TListControlMoveSelection).TypeHandle;
				FClassParent = TListControlCopySelection.xRTTI.Instance;
			}
			static xRTTI()
			{
				Instance = new TListControlMoveSelection.xRTTI();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TListControlMoveSelection).TypeHandle);
			}

			public override object CreateInstance(Component AOwner)
			{
				// Returns a TListControlMoveSelection, which by inheritance is also a
				// TListControlCopySelection.
				object obj = new TListControlMoveSelection(AOwner);
				return obj;
			}
		}
	}

	internal partial class HelpViewer : ICustomHelpViewer, IExtendedHelpViewer, IExtendedHelpViewer2, ISpecialWinHelpViewer, IDisposable
	{
		[CLSCompliant(false)][ComVisible(false)]
		public partial class xRTTI : Delphi.xRTTI
		{
			public xRTTI()
			{
				// HelpViewer's metadata derives from Delphi.xRTTI and sets no FClassParent, and
				// unlike the actions above, the class carries no TUnitName.
				FInstanceTypeHandle = typeof(HelpViewer).TypeHandle;
			}
			static xRTTI()
			{
				Instance = new HelpViewer.xRTTI();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(HelpViewer).TypeHandle);
			}

			/// <summary>
			/// This method is declared virtual rather than override and takes no arguments, because
			/// HelpViewer is built with a parameterless constructor.
			/// </summary>
			public virtual object CreateInstance()
			{
				// Each call returns a new HelpViewer typed as object; the class implements
				// IDisposable, so the object can be disposed through that interface.
				object obj = new HelpViewer();
				return obj;
			}
		}
	}
}
