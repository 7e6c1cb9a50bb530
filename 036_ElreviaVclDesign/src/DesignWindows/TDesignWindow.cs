/*
 * A design-time form that copies and pastes components through the clipboard as a streamed
 * component list, tracks whether it is active, and receives designer notifications. The main
 * constructor captures the active component designer and registers the window for design
 * notifications, and Destroy unregisters it. PasteComponents stores the paste owner and the
 * caller's selection list before reading. This lets the reader callbacks ReaderSetName and
 * ReadComponent rename clashing components and gather every pasted component into that list. The
 * edit-handler and notification methods are empty defaults that subclasses can override.
 */
using global::Elrevia.Delphi;
using global::Elrevia.Vcl.Classes;
using global::Elrevia.Vcl.Clipbrd;
using global::Elrevia.Vcl.Controls;
using global::Elrevia.Vcl.Design.ComponentDesigner;
using global::Elrevia.Vcl.Design.DesignEditors;
using global::Elrevia.Vcl.Design.DesignIntf;
using global::Elrevia.Vcl.Design.VCLEditors;
using global::Elrevia.Vcl.Forms;
using global::Elrevia.Vcl.Messages;
using global::Elrevia.Vcl.SysUtils;
using global::Elrevia.Vcl.Types;
using global::Elrevia.Vcl.Windows;
namespace Elrevia.Vcl.Design.DesignWindows
{
    using global::System;
    using global::System.ComponentModel;
    using global::System.Runtime.CompilerServices;
    using global::System.Runtime.InteropServices;
	public partial class TDesignWindow : global::Elrevia.Vcl.Forms.TForm, IDesignWindow, IDesignNotification, IEditHandler, IActivatable
	{
        /// <summary>
        /// Selection list handed in by PasteComponents. ReadComponent appends each component the
        /// reader creates, so after a paste it holds the pasted components. It stays assigned once
        /// the paste is over.
        /// </summary>
        internal IDesignerSelections FSelections;
        /// <summary>
        /// Owner of the paste in progress. ReaderSetName compares the reader's root against it.
        /// </summary>
        internal Component FPasteOwner;
        internal IDesigner FDesigner;
        internal IComponentDesigner FComponentDesigner;
        internal bool FActive;
        internal void ReadComponent(Component AComponent)
		{
			FSelections.Add(AComponent);
		}
		internal void ReaderSetName(TReader AReader, Component AComponent, ref string AName)
		{
			// Renames only when the reader's root is the paste owner and that owner already holds
			// a component with the incoming name. For example, pasting Button1 into an owner that
			// already has Button1 replaces the name with one from UniqueName.
			if (object.Equals((object)((global::Elrevia.Vcl.Classes.TFiler)AReader).Root, (object)FPasteOwner) && (object)global::Elrevia.Vcl.Classes.TComponentHelper.FindComponent(FPasteOwner, (string)AName) != null) AName = UniqueName(AComponent);
		}
		[global::Elrevia.Delphi.MessageMethodAttribute((int)6)]
		public virtual void WMActivate(ref TWMActivate Msg)
		{
			base.WMActivate(ref Msg);
			// Any nonzero Active value counts as activation and zero as deactivation. The
			// Activated hook runs only on activation, after the base handler.
			FActive = (int)((global::Elrevia.Vcl.Messages.TWMActivate)Msg).Active != 0;
			if (FActive) Activated();
		}
		protected internal virtual void Activated()
		{
		}
		protected internal void ActivateInspector(char Ch)
		{
			Designer.ModalEdit((char)Ch, this);
		}
		protected internal bool ClipboardComponents()
		{
			bool result = default;
            try
            {
                bool hasComponents = false;
                // True when the clipboard holds the component format, or holds format 1, standard
                // text, whose contents PossibleStream accepts.
                if (global::Elrevia.Vcl.Clipbrd.Unit.Clipboard().HasFormat((ushort)global::Elrevia.Vcl.Design.VCLEditors.Unit.CF_COMPONENTS) ? true : (global::Elrevia.Vcl.Clipbrd.Unit.Clipboard().HasFormat((ushort)1) ? global::Elrevia.Vcl.Design.DesignEditors.Unit.PossibleStream(global::Elrevia.Vcl.Clipbrd.Unit.Clipboard().AsText) : false))
                {
                    hasComponents = true;
                }
                result = hasComponents;
            }
            catch (global::System.Exception exception)
            {
                // Any exception makes the result false. The raised object, unwrapped from
                // RuntimeWrappedException when needed, is published as the current exception only
                // briefly and then cleared.
                object raisedObject = exception is global::System.Runtime.CompilerServices.RuntimeWrappedException ? ((global::System.Runtime.CompilerServices.RuntimeWrappedException)exception).WrappedException : exception;
                global::Elrevia.Delphi.Units.System.CurrentException = raisedObject;
                result = false;
                global::Elrevia.Delphi.Units.System.CurrentException = null;
            }
            return result;
		}
		protected internal void CopyComponents(Component Root, [In] IDesignerSelections Components)
		{
			TWriter writer = default;
			TMemoryStream stream = new global::Elrevia.Vcl.Classes.TMemoryStream();
			try
			{
				// The writer uses a 1024-byte buffer over the memory stream. The clipboard copy
				// below runs only after the writer has been freed.
				writer = new global::Elrevia.Vcl.Classes.TWriter(stream, (int)1024);
				try
				{
					((global::Elrevia.Vcl.Classes.TFiler)writer).Root = Root;
					int lastIndex = (Components.Count - 1);
					// Each selected component is written with its own signature before it, and one
					// list end closes the whole sequence. With an empty selection, only the list
					// end is written.
					for (int index = 0; index <= lastIndex; index++)
					{
						writer.WriteSignature();
						writer.WriteComponent((object)Components[index] as Component);
					}
					writer.WriteListEnd();
				}
				finally
				{
					((global::Elrevia.Vcl.Classes.TFiler)writer).Free();
				}
				global::Elrevia.Vcl.Design.VCLEditors.Unit.CopyStreamToClipboard(stream);
			}
			finally
			{
				((global::Elrevia.Vcl.Classes.TStream)stream).Free();
			}
		}
		protected internal void PasteComponents(Component AOwner, Component AParent, [In] IDesignerSelections Components)
		{
			TReader reader = default;
			// The stream comes from the clipboard and is freed in the outer finally, even if the
			// reader fails.
			TStream stream = global::Elrevia.Vcl.Design.VCLEditors.Unit.GetClipboardStream();
			try
			{
				reader = new global::Elrevia.Vcl.Classes.TReader(stream, (int)1024);
				try
				{
					// The name hook and both fields must be set before ReadComponents, because the
					// reader calls ReaderSetName and ReadComponent while it reads.
					reader.set_OnSetName(new TSetNameEvent(ReaderSetName));
					FPasteOwner = AOwner;
					FSelections = Components;
					reader.ReadComponents(AOwner, AParent, new TReadComponentsProc(ReadComponent));
				}
				finally
				{
					((global::Elrevia.Vcl.Classes.TFiler)reader).Free();
				}
			}
			finally
			{
				stream.Free();
			}
		}
		protected internal void SetSelection([In] IDesignerSelections Components)
		{
			ComponentDesigner.SetSelection(Designer, this, Components);
		}
		protected internal virtual string UniqueName(Component Component)
		{
			// Asks the designer for a unique name based on the component's class name.
			return Designer.UniqueName(global::Elrevia.Delphi.TObjectHelper.ClassName(global::Elrevia.Delphi.Units.System.ClassOfObject((object)Component)));
		}
		public TDesignWindow(Component AOwner) : base(AOwner)
		{
			// FComponentDesigner has to be assigned first, because the ComponentDesigner property
			// used below reads it.
			FComponentDesigner = global::Elrevia.Vcl.Design.ComponentDesigner.Unit.ActiveDesigner();
			global::Elrevia.Vcl.Design.DesignIntf.Unit.RegisterDesignNotification(this);
			// Places the window at left 200 and two pixels below the bottom of the main window,
			// keeping its current width and height.
			SetBounds((int)200, (ComponentDesigner.Environment.GetMainWindowSize().Bottom + 2), (int)Width, (int)Height);
		}
		public override void Destroy()
		{
			// Disposed_ makes repeated calls do nothing. The window unregisters from design
			// notifications before base destruction.
			if (!Disposed_)
			{
				FComponentDesigner = null;
				global::Elrevia.Vcl.Design.DesignIntf.Unit.UnregisterDesignNotification(this);
				base.Destroy();
				Disposed_ = true;
			}
		}
		public virtual TEditState GetEditState()
		{
			// Default edit handling reports an empty edit state and handles no action. Subclasses
			// override these.
			return default(TEditState);
		}
		public virtual bool EditAction(TEditAction Action)
		{
			return false;
		}
		/// <summary>
		/// The notification callbacks do nothing here. Subclasses override the ones they need.
		/// </summary>
		public virtual void ItemDeleted([In] IDesigner ADesigner, MarshalByRefObject Item)
		{
		}
		public virtual void ItemInserted([In] IDesigner ADesigner, MarshalByRefObject Item)
		{
		}
		public virtual void SelectionChanged([In] IDesigner ADesigner, [In] IDesignerSelections ASelection)
		{
		}
		public virtual void DesignerOpened([In] IDesigner Designer, bool AResurrecting)
		{
		}
		public virtual void DesignerClosed([In] IDesigner Designer, bool AGoingDormant)
		{
		}
		public virtual void ItemsModified([In] IDesigner Designer)
		{
		}
		public virtual void WindowHide()
		{
			// Acts only when Visible is set, and hides the window handle with show command 0.
			if (Visible) global::Elrevia.Vcl.Windows.Unit.ShowWindow(Handle, (int)0);
		}
		public virtual void WindowShow()
		{
			// Shows the handle with the show command that ShowCommands maps from the current
			// WindowState.
			if (Visible) global::Elrevia.Vcl.Windows.Unit.ShowWindow(Handle, (int)ShowCommands[((int)WindowState)]);
		}
        [BrowsableAttribute(false)]
        public bool Active
        {
            get
            {
                return FActive;
            }
        }
        [BrowsableAttribute(false)]
        public IDesigner Designer
        {
            get
            {
                return FDesigner;
            }
            set
            {
                FDesigner = value;
            }
        }
        [BrowsableAttribute(false)]
        public IComponentDesigner ComponentDesigner
        {
            get
            {
                return FComponentDesigner;
            }
        }
        static TDesignWindow()
        {
            // Forces the DesignWindows unit's static initialization to run before this class is
            // used.
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Design.DesignWindows.Unit).TypeHandle);
        }
		/// <summary>
		/// Unlike the single-argument constructor, this one does not capture the active designer or
		/// register for design notifications.
		/// </summary>
		public TDesignWindow(Component AOwner, [DefaultParameterValue(0)] int Dummy, [In(), DefaultParameterValue((global::Elrevia.Vcl.Forms.va)0)] global::Elrevia.Vcl.Forms.va Options) : base(AOwner, (int)Dummy, Options)
		{
		}
		public override void Activate()
		{
			base.Activate();
		}
	}
}
