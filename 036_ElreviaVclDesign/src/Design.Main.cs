/*
 * Three palette item classes adapt different sources to the palette interfaces: a frame item, a
 * component template and a registered component class. Frame and template items get a stream from
 * their source, copy it into a memory stream and paste it into the active designer, so their
 * CreateComponent returns null and the pasted components reach the form through the designer. The
 * registered-class item creates one component itself, parents it when it is not a windowed
 * control, and adds its assembly as a reference to each owning project. Each explicit interface
 * member forwards to a protected internal method of the same name, and Dispose clears the wrapped
 * source once, guarded by Disposed_.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Studio.Host;
using Elrevia.Studio.Interop;
using Elrevia.Studio.ToolsAPI;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Elrevia.Vcl.Design.Units;

namespace Elrevia.Vcl.Design
{
	internal partial class FramePaletteItem2 : System.IDisposable, IInteropComponentPaletteItem, IInternalPaletteItem
	{
		/// <summary>
		/// Source of the frame stream; CreateComponent calls it without a null check, so the item
		/// must be used before Dispose clears it.
		/// </summary>
		internal IInteropFramePaletteItem FrameItem;

		/// <summary>
		/// Set by the first Dispose call so that later calls do nothing.
		/// </summary>
		protected internal bool Disposed_;
		/// <summary>
		/// Pastes a frame instead of returning a component: the stream is asked for by the owner's
		/// Name and the drop rectangle, and the result is always null.
		/// </summary>
		protected internal System.ComponentModel.Component CreateComponent([In] System.ComponentModel.Component Owner, [In] System.ComponentModel.Component Parent, [In] IDesignerModule Module, [In] TRect Rect)
		{
			IStream stream;
			TMemoryStream str;
			// TRect holds edges while Rectangle holds a size, so width and height are derived:
			// Rect (10, 20, 110, 70) becomes Rectangle(10, 20, 100, 50).
			stream = FrameItem.GetFrameStream(System.Convert.ToString(Elrevia.Vcl.TComponentHelper.get_Name(Owner)), new System.Drawing.Rectangle(Rect.Left, Rect.Top, Rect.Right - Rect.Left, Rect.Bottom - Rect.Top));
			// When the frame item gives no stream, nothing is pasted and the method still returns
			// null.
			if (stream != null)
			{
				str = new TMemoryStream();
				// The nested try blocks free the adapter and then the memory stream, even when the
				// copy or the paste throws.
				try
				{
					TStream adapter;
					// Wraps the COM IStream as a TStream so that CopyFrom can read from it.
					adapter = new TComIStreamAdapter(stream);
					try
					{
						str.CopyFrom(adapter, 0);
						// Writing leaves the memory stream positioned at its end, so it is rewound
						// before pasting; without this the paste would read no data.
						str.Position = 0;
						Elrevia.Vcl.Design.Units.ComponentDesigner.ActiveDesigner().PasteSelectionFromStream(str, Parent, Rect);
					}
					finally
					{
						// Only the adapter is freed here; the memory stream is freed by the outer
						// finally.
						adapter.Free();
					}
				}
				finally
				{
					((TStream)str).Free();
				}
			}
			// The pasted components are placed by the designer, so the caller receives no
			// component.
			return null;
		}

		System.ComponentModel.Component IInternalPaletteItem.CreateComponent(System.ComponentModel.Component Owner, System.ComponentModel.Component Parent, IDesignerModule Module, TRect Rect)
		{
			return CreateComponent(Owner, Parent, Module, Rect);
		}

		/// <summary>
		/// Frame items supply no bitmap, so a zero handle is returned for every size.
		/// </summary>
		protected internal System.IntPtr GetImage(TInteropIconSize ASize)
		{
			System.IntPtr result;
			result = (System.IntPtr)(0L);
			return result;
		}

		System.IntPtr IInteropComponentPaletteItem.GetImage(TInteropIconSize ASize)
		{
			return GetImage(ASize);
		}

		/// <summary>
		/// True only when a module is given, a designer is active and its extension matches "nfm"
		/// ignoring case, so "NFM" also passes; any other extension, or no active designer, gives
		/// false.
		/// </summary>
		protected internal bool CheckValid([In] IInteropCustomModule CustomModule)
		{
			bool result;
			if (((CustomModule != null) && (ComponentDesigner.ActiveDesigner() != null)) && SysUtils.SameText("nfm", System.Convert.ToString(ComponentDesigner.ActiveDesigner().GetExtension())))
			{
				result = true;
			}
			else
			{
				result = false;
			}
			return result;
		}

		bool IInteropComponentPaletteItem.CheckValid(IInteropCustomModule CustomModule)
		{
			return CheckValid(CustomModule);
		}

		/// <summary>
		/// Nothing is cached, so there is nothing to refresh.
		/// </summary>
		protected internal void Invalidate()
		{
		}

		void IInteropComponentPaletteItem.Invalidate()
		{
			Invalidate();
		}

		public FramePaletteItem2([In] IInteropFramePaletteItem AFramePaletteItem)
		{
			// The frame item is kept until Dispose sets the field to null.
			FrameItem = AFramePaletteItem;
		}

		/// <summary>
		/// Drops the reference to the frame item; calling it again has no effect because of
		/// Disposed_.
		/// </summary>
		public virtual void Dispose()
		{
			if (!Disposed_)
			{
				FrameItem = null;
				Disposed_ = true;
			}
		}

		/// <summary>
		/// Forwards to TObjectHelper.Free instead of calling Dispose directly.
		/// </summary>
		public void Free()
		{
			Elrevia.Delphi.TObjectHelper.Free(this);
		}

		[return: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.ClassReference))]
		public Elrevia.Delphi.ClassReference ClassType()
		{
			return Elrevia.Delphi.TObjectHelper.ClassType(this);
		}

		/// <summary>
		/// These static helpers take the class reference type and cast it to ClassReference before
		/// forwarding to TObjectHelper.
		/// </summary>
		[Elrevia.Delphi.TMethodAttribute(4u)]
		public static string ClassName(FramePaletteItemRef Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassName((Elrevia.Delphi.ClassReference)Self);
		}

		[Elrevia.Delphi.TMethodAttribute(4u)]
		public static bool ClassNameIs(FramePaletteItemRef Self, [In] string Name)
		{
			return Elrevia.Delphi.TObjectHelper.ClassNameIs((Elrevia.Delphi.ClassReference)Self, Name);
		}

		[Elrevia.Delphi.TMethodAttribute(4u)]
		[return: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.ClassReference))]
		public static Elrevia.Delphi.ClassReference ClassParent(FramePaletteItemRef Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassParent((Elrevia.Delphi.ClassReference)Self);
		}

		[Elrevia.Delphi.TMethodAttribute(4u)]
		public static System.Type ClassInfo(FramePaletteItemRef Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassInfo((Elrevia.Delphi.ClassReference)Self);
		}

		[Elrevia.Delphi.TMethodAttribute(4u)]
		public static bool InheritsFrom(FramePaletteItemRef Self, Elrevia.Delphi.ClassReference AClass)
		{
			return Elrevia.Delphi.TObjectHelper.InheritsFrom((Elrevia.Delphi.ClassReference)Self, AClass);
		}

		[Elrevia.Delphi.TMethodAttribute(4u)]
		public static System.Reflection.MemberInfo MethodAddress(FramePaletteItemRef Self, [In] string AName)
		{
			return Elrevia.Delphi.TObjectHelper.MethodAddress((Elrevia.Delphi.ClassReference)Self, AName);
		}

		[Elrevia.Delphi.TMethodAttribute(4u)]
		public static string MethodName(FramePaletteItemRef Self, System.Reflection.MemberInfo ACode)
		{
			return Elrevia.Delphi.TObjectHelper.MethodName((Elrevia.Delphi.ClassReference)Self, ACode);
		}

		public object FieldAddress([In] string AName)
		{
			return Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
		}

		public void Dispatch(ref object Message)
		{
			Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
		}
	}

	internal partial class TemplatePaletteItem : System.IDisposable, IInteropComponentPaletteItem, IInternalPaletteItem
	{
		/// <summary>
		/// Source of the template stream; it is used without a null check, so CreateComponent needs
		/// it to be set.
		/// </summary>
		internal IInteropComponentTemplateItem TemplateItem;

		protected internal bool Disposed_;
		/// <summary>
		/// Unlike the frame item, it checks for an active designer before asking for the stream, so
		/// with no designer nothing is created and null is returned.
		/// </summary>
		protected internal System.ComponentModel.Component CreateComponent([In] System.ComponentModel.Component Owner, [In] System.ComponentModel.Component Parent, [In] IDesignerModule Module, [In] TRect Rect)
		{
			if (((Elrevia.Vcl.Design.Units.ComponentDesigner.ActiveDesigner()) != null))
			{
				TMemoryStream str;
				TStream stm;
				str = new TMemoryStream();
				try
				{
					// The template stream is wrapped directly without a null check, and the owner,
					// module and rectangle are not used to fetch it.
					stm = new TComIStreamAdapter(TemplateItem.GetTemplateStream());
					try
					{
						str.CopyFrom(stm, 0);
						// Rewinds after the copy so that the paste reads the template from its
						// first byte.
						str.Position = 0;
						Elrevia.Vcl.Design.Units.ComponentDesigner.ActiveDesigner().PasteSelectionFromStream(str, Parent, Rect);
					}
					finally
					{
						// Freed before the outer finally frees the memory stream, whether the
						// paste succeeds or throws.
						stm.Free();
					}
				}
				finally
				{
					((TStream)str).Free();
				}
			}
			// The template's components arrive by paste, so no single component is returned.
			return null;
		}

		System.ComponentModel.Component IInternalPaletteItem.CreateComponent(System.ComponentModel.Component Owner, System.ComponentModel.Component Parent, IDesignerModule Module, TRect Rect)
		{
			return CreateComponent(Owner, Parent, Module, Rect);
		}

		/// <summary>
		/// Templates supply no bitmap, so a zero handle is returned for every size.
		/// </summary>
		protected internal System.IntPtr GetImage(TInteropIconSize ASize)
		{
			System.IntPtr result;
			result = (System.IntPtr)(0L);
			return result;
		}

		System.IntPtr IInteropComponentPaletteItem.GetImage(TInteropIconSize ASize)
		{
			return GetImage(ASize);
		}

		/// <summary>
		/// Same rule as the frame item: a module must be given and the active designer's extension
		/// must equal "nfm" ignoring case.
		/// </summary>
		protected internal bool CheckValid([In] IInteropCustomModule CustomModule)
		{
			bool result;
			if (((CustomModule != null) && (ComponentDesigner.ActiveDesigner() != null)) && SysUtils.SameText("nfm", System.Convert.ToString(ComponentDesigner.ActiveDesigner().GetExtension())))
			{
				result = true;
			}
			else
			{
				result = false;
			}
			return result;
		}

		bool IInteropComponentPaletteItem.CheckValid(IInteropCustomModule CustomModule)
		{
			return CheckValid(CustomModule);
		}

		protected internal void Invalidate()
		{
		}

		void IInteropComponentPaletteItem.Invalidate()
		{
			Invalidate();
		}

		/// <summary>
		/// The template item is kept until Dispose clears it.
		/// </summary>
		public TemplatePaletteItem([In] IInteropComponentTemplateItem AComponentTemplateItem)
		{
			TemplateItem = AComponentTemplateItem;
		}

		/// <summary>
		/// Clears the template reference once; further calls are no-ops.
		/// </summary>
		public virtual void Dispose()
		{
			if (!Disposed_)
			{
				TemplateItem = null;
				Disposed_ = true;
			}
		}

		public void Free()
		{
			Elrevia.Delphi.TObjectHelper.Free(this);
		}

		[return: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.ClassReference))]
		public Elrevia.Delphi.ClassReference ClassType()
		{
			return Elrevia.Delphi.TObjectHelper.ClassType(this);
		}

		[Elrevia.Delphi.TMethodAttribute(4u)]
		public static string ClassName(TemplatePaletteItemRef Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassName((Elrevia.Delphi.ClassReference)Self);
		}

		[Elrevia.Delphi.TMethodAttribute(4u)]
		public static bool ClassNameIs(TemplatePaletteItemRef Self, [In] string Name)
		{
			return Elrevia.Delphi.TObjectHelper.ClassNameIs((Elrevia.Delphi.ClassReference)Self, Name);
		}

		[Elrevia.Delphi.TMethodAttribute(4u)]
		[return: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.ClassReference))]
		public static Elrevia.Delphi.ClassReference ClassParent(TemplatePaletteItemRef Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassParent((Elrevia.Delphi.ClassReference)Self);
		}

		[Elrevia.Delphi.TMethodAttribute(4u)]
		public static System.Type ClassInfo(TemplatePaletteItemRef Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassInfo((Elrevia.Delphi.ClassReference)Self);
		}

		[Elrevia.Delphi.TMethodAttribute(4u)]
		public static bool InheritsFrom(TemplatePaletteItemRef Self, Elrevia.Delphi.ClassReference AClass)
		{
			return Elrevia.Delphi.TObjectHelper.InheritsFrom((Elrevia.Delphi.ClassReference)Self, AClass);
		}

		[Elrevia.Delphi.TMethodAttribute(4u)]
		public static System.Reflection.MemberInfo MethodAddress(TemplatePaletteItemRef Self, [In] string AName)
		{
			return Elrevia.Delphi.TObjectHelper.MethodAddress((Elrevia.Delphi.ClassReference)Self, AName);
		}

		[Elrevia.Delphi.TMethodAttribute(4u)]
		public static string MethodName(TemplatePaletteItemRef Self, System.Reflection.MemberInfo ACode)
		{
			return Elrevia.Delphi.TObjectHelper.MethodName((Elrevia.Delphi.ClassReference)Self, ACode);
		}

		public object FieldAddress([In] string AName)
		{
			return Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
		}

		public void Dispatch(ref object Message)
		{
			Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
		}
	}

	internal partial class RegClassPaletteItem : Elrevia.Studio.ToolsAPI.INTAPalettePaintIcon, System.IDisposable, IInteropComponentPaletteItem, IInternalPaletteItem
	{
		/// <summary>
		/// Registration that supplies the class reference and images; GetImage and Paint use it
		/// without a null check, so they must not be called after Dispose.
		/// </summary>
		internal Vcl.Design.TRegClass ClassRegistration;

		protected internal bool Disposed_;
		/// <summary>
		/// Creates the component directly and returns it, unlike the paste-based items; a failure
		/// after creation frees the component before the exception propagates.
		/// </summary>
		protected internal System.ComponentModel.Component CreateComponent([In] System.ComponentModel.Component Owner, [In] System.ComponentModel.Component Parent, [In] IDesignerModule Module, [In] TRect Rect)
		{
			System.ComponentModel.Component comp;
			// This runs before the try block, so if creation itself throws, the catch below is
			// skipped and nothing is freed.
			comp = Elrevia.Vcl.TComponentHelper.__n3eada2db3f2bc2d8d8817314(ClassRegistration.ClassRef, Owner);
			try
			{
				// Windowed controls are excluded, so SetParentComponent runs only for a
				// non-windowed component when a parent is given.
				if ((((comp != null) && !(Parent == null)) && !(comp is Elrevia.Vcl.TWinControl)))
				{
					(Elrevia.Delphi.Units.System.GetClassHelper(comp, typeof(Elrevia.Vcl.TComponentHelper)) as Elrevia.Vcl.IComponentLifecycle).SetParentComponent(Parent);
				}
				// Needs a designer module with an underlying module; otherwise no references are
				// added and the component is still returned.
				if ((((comp != null) && (Module != null)) && ((Module.Module != null))))
				{
					System.Reflection.AssemblyName CurrentAssemblyName;
					int OwnerIndex;
					int forStop;
					CurrentAssemblyName = comp.GetType().Assembly.GetName();
					// With zero owner modules forStop is -1 and the loop body never runs; with two
					// it runs for indices 0 and 1.
					forStop = (Module.Module.OwnerModuleCount - 1);
					for (OwnerIndex = 0; OwnerIndex <= forStop; OwnerIndex++)
					{
						// Each owner module is cast with as, so an owner that is not a project is
						// passed as null.
						ComponentDesigner.AddReferencesToProject(Module.Module.GetOwnerModule(OwnerIndex) as Elrevia.Studio.ToolsAPI.IOTAProject, CurrentAssemblyName);
					}
				}
			}
			catch (System.Exception e)
			{
				object exceptObject;
				// A non-Exception object thrown from other code arrives wrapped, so it is
				// unwrapped to make CurrentException hold the object that was actually thrown.
				exceptObject = ((e is System.Runtime.CompilerServices.RuntimeWrappedException) ? ((System.Runtime.CompilerServices.RuntimeWrappedException)e).WrappedException : e);
				Elrevia.Delphi.Units.System.CurrentException = exceptObject;
				Elrevia.Delphi.TObjectHelper.Free(comp);
				// A bare throw rethrows the caught exception with its stack trace kept, after the
				// partly set-up component has been freed.
				throw;
			}
			return comp;
		}

		System.ComponentModel.Component IInternalPaletteItem.CreateComponent(System.ComponentModel.Component Owner, System.ComponentModel.Component Parent, IDesignerModule Module, TRect Rect)
		{
			return CreateComponent(Owner, Parent, Module, Rect);
		}

		protected internal System.IntPtr GetImage(TInteropIconSize ASize)
		{
			System.IntPtr result;
			// The image for the requested size is looked up twice, once to test for null and once
			// to convert it.
			if ((ClassRegistration.ComponentImage((Elrevia.Studio.ToolsAPI.OTAComponentImageSize)ASize) != null))
			{
				// GetHbitmap creates a new GDI bitmap handle, which the caller then owns.
				result = ClassRegistration.ComponentImage((Elrevia.Studio.ToolsAPI.OTAComponentImageSize)ASize).GetHbitmap();
			}
			else
			{
				result = System.IntPtr.Zero;
			}
			return result;
		}

		System.IntPtr IInteropComponentPaletteItem.GetImage(TInteropIconSize ASize)
		{
			return GetImage(ASize);
		}

		/// <summary>
		/// False when there is no registration or class reference, or when no module is given;
		/// otherwise the module must expose ICustomModuleHost and its module must accept the class.
		/// </summary>
		protected internal bool CheckValid([In] IInteropCustomModule CustomModule)
		{
			bool result;
			if (((ClassRegistration == null) || ((ClassRegistration.ClassRef) == null)))
			{
				result = false;
			}
			else
			{
				result = false;
				if (CustomModule != null)
				{
					object moduleHost;
					// Both parts must hold: Supports finds the host interface, and the host's
					// module validates this class reference.
					if (Elrevia.Vcl.Units.SysUtils.Supports((object)CustomModule, typeof(ICustomModuleHost).TypeHandle, out moduleHost) && (moduleHost as ICustomModuleHost).CustomModule.ValidateComponentClass(ClassRegistration.ClassRef))
					{
						result = true;
					}
				}
			}
			return result;
		}

		bool IInteropComponentPaletteItem.CheckValid(IInteropCustomModule CustomModule)
		{
			return CheckValid(CustomModule);
		}

		protected internal void Invalidate()
		{
		}

		void IInteropComponentPaletteItem.Invalidate()
		{
			Invalidate();
		}

		/// <summary>
		/// Maps the size to a square side in pixels: small 16, medium 24, large 32, and any other
		/// value 16; for example, medium at (4, 4) draws a 24 by 24 image.
		/// </summary>
		protected internal void Paint(System.Drawing.Graphics graphics, int x, int y, Elrevia.Studio.ToolsAPI.NTAPaintIconSize iconSize)
		{
			int iconDimension;
			switch (iconSize)
			{
				case Elrevia.Studio.ToolsAPI.NTAPaintIconSize.picoNFSmall:
				{
					iconDimension = 16;
					break;
				}
				case Elrevia.Studio.ToolsAPI.NTAPaintIconSize.picoNFMedium:
				{
					iconDimension = 24;
					break;
				}
				case Elrevia.Studio.ToolsAPI.NTAPaintIconSize.picoNFLarge:
				{
					iconDimension = 32;
					break;
				}
				default:
				{
					iconDimension = 16;
					break;
				}
			}
			// With no image for that size, nothing is drawn and the call still returns normally.
			if ((ClassRegistration.ComponentImage(iconSize) != null))
			{
				graphics.DrawImage(ClassRegistration.ComponentImage(iconSize), x, y, iconDimension, iconDimension);
			}
		}

		void Elrevia.Studio.ToolsAPI.INTAPalettePaintIcon.Paint(System.Drawing.Graphics graphics, int x, int y, Elrevia.Studio.ToolsAPI.NTAPaintIconSize iconSize)
		{
			Paint(graphics, x, y, iconSize);
		}

		public RegClassPaletteItem(Vcl.Design.TRegClass ARegClass)
		{
			// The registration is kept until Dispose clears it.
			ClassRegistration = ARegClass;
		}

		/// <summary>
		/// Clears the registration once; later calls do nothing because Disposed_ is already set.
		/// </summary>
		public virtual void Dispose()
		{
			if (!Disposed_)
			{
				ClassRegistration = null;
				Disposed_ = true;
			}
		}

		/// <summary>
		/// Read-only access to the registration, hidden from property browsers, and null after
		/// Dispose.
		/// </summary>
		[Browsable(false)]
		public Vcl.Design.TRegClass RegClass
		{
			get
			{
				Vcl.Design.TRegClass result;
				result = ClassRegistration;
				return result;
			}
		}

		public void Free()
		{
			Elrevia.Delphi.TObjectHelper.Free(this);
		}

		[return: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.ClassReference))]
		public Elrevia.Delphi.ClassReference ClassType()
		{
			return Elrevia.Delphi.TObjectHelper.ClassType(this);
		}

		[Elrevia.Delphi.TMethodAttribute(4u)]
		public static string ClassName(RegClassPaletteItemRef Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassName((Elrevia.Delphi.ClassReference)Self);
		}

		[Elrevia.Delphi.TMethodAttribute(4u)]
		public static bool ClassNameIs(RegClassPaletteItemRef Self, [In] string Name)
		{
			return Elrevia.Delphi.TObjectHelper.ClassNameIs((Elrevia.Delphi.ClassReference)Self, Name);
		}

		[Elrevia.Delphi.TMethodAttribute(4u)]
		[return: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.ClassReference))]
		public static Elrevia.Delphi.ClassReference ClassParent(RegClassPaletteItemRef Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassParent((Elrevia.Delphi.ClassReference)Self);
		}

		[Elrevia.Delphi.TMethodAttribute(4u)]
		public static System.Type ClassInfo(RegClassPaletteItemRef Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassInfo((Elrevia.Delphi.ClassReference)Self);
		}

		[Elrevia.Delphi.TMethodAttribute(4u)]
		public static bool InheritsFrom(RegClassPaletteItemRef Self, Elrevia.Delphi.ClassReference AClass)
		{
			return Elrevia.Delphi.TObjectHelper.InheritsFrom((Elrevia.Delphi.ClassReference)Self, AClass);
		}

		[Elrevia.Delphi.TMethodAttribute(4u)]
		public static System.Reflection.MemberInfo MethodAddress(RegClassPaletteItemRef Self, [In] string AName)
		{
			return Elrevia.Delphi.TObjectHelper.MethodAddress((Elrevia.Delphi.ClassReference)Self, AName);
		}

		[Elrevia.Delphi.TMethodAttribute(4u)]
		public static string MethodName(RegClassPaletteItemRef Self, System.Reflection.MemberInfo ACode)
		{
			return Elrevia.Delphi.TObjectHelper.MethodName((Elrevia.Delphi.ClassReference)Self, ACode);
		}

		public object FieldAddress([In] string AName)
		{
			return Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
		}

		public void Dispatch(ref object Message)
		{
			Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
		}
	}
}
