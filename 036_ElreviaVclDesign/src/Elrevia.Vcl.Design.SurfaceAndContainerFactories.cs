/*
 * Supplies the class-reference factories for the designer's drag helpers, container hosts,
 * property filters, form container, custom modules and sprigs, each nested in the class it builds.
 * Every factory's instance constructor records the type handle of the class it produces. Factories
 * that derive from another factory also store that base factory's Instance in FClassParent,
 * linking the factories into a parent chain. Each static constructor creates the factory stored in
 * Instance and forces the built class's own static constructor to run first. Callers obtain a
 * factory and call a CreateInstance overload, which passes its arguments unchanged to the matching
 * constructor.
 */
using System;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia;
using Elrevia.Delphi;
using Elrevia.Studio.Host;
using Elrevia.Studio.Interop;
using Elrevia.Studio.ToolsAPI;
using Elrevia.Vcl;
using Elrevia.Vcl.Design;

namespace Elrevia.Vcl.Design {
	internal partial class DragImage2 : IDragImage, System.IDisposable {
		[CLSCompliant(false)] [ComVisible(false)] public partial class DragImageFactory : Elrevia.Delphi.ClassReference {
			/// <summary>
			/// Derives directly from ClassReference, so only the produced type is recorded and no
			/// FClassParent link is set.
			/// </summary>
			public DragImageFactory() { FInstanceTypeHandle = typeof(DragImage2).TypeHandle; }
			/// <summary>
			/// RunClassConstructor runs DragImage2's type initializer now, if it has not already
			/// run, so its static state exists before any factory call builds an instance.
			/// </summary>
			static DragImageFactory() { Instance = new DragImageFactory(); RuntimeHelpers.RunClassConstructor(typeof(DragImage2).TypeHandle); }

			/// <summary>
			/// The three overloads are chosen by argument type: a control with its surface, a
			/// component container with its surface, or no arguments at all.
			/// </summary>
			public virtual object CreateInstance(TControl Control, DesignSurface2 ASurface) {
				return new DragImage2(Control, ASurface);
			}

			public virtual object CreateInstance(ComponentContainer Container, DesignSurface2 ASurface) {
				return new DragImage2(Container, ASurface);
			}

			/// <summary>
			/// Uses DragImage2's parameterless constructor, so any setup normally done from a
			/// control or container is skipped here.
			/// </summary>
			public virtual object CreateInstance() {
				return new DragImage2();
			}
		}
	}

	internal partial class DragImageControl : TCustomControl {
		[CLSCompliant(false)] [ComVisible(false)] public partial class DragImageControlFactory : TCustomControl.ControlFactoryBase {
			/// <summary>
			/// The body runs after the base factory constructor, so the handle set here replaces
			/// whatever the base recorded, and FClassParent points at the generic custom-control
			/// factory.
			/// </summary>
			public DragImageControlFactory() { FInstanceTypeHandle = typeof(DragImageControl).TypeHandle; FClassParent = TCustomControl.ControlFactoryBase.Instance; }
			/// <summary>
			/// The factory is created inside the static constructor, so Instance is set as soon as
			/// this factory type is first used.
			/// </summary>
			static DragImageControlFactory() { Instance = new DragImageControlFactory(); RuntimeHelpers.RunClassConstructor(typeof(DragImageControl).TypeHandle); }

			/// <summary>
			/// The drag image is passed straight to the constructor; it is not checked for null
			/// here.
			/// </summary>
			public virtual object CreateInstance(DragImage2 ADragImage) {
				return new DragImageControl(ADragImage);
			}

		}
	}

	internal partial class DragObjectGroup {
		[CLSCompliant(false)] [ComVisible(false)] public partial class DragObjectGroupFactory : Elrevia.Delphi.ClassReference {
			/// <summary>
			/// Records DragObjectGroup as the produced type; no parent factory is linked.
			/// </summary>
			public DragObjectGroupFactory() { FInstanceTypeHandle = typeof(DragObjectGroup).TypeHandle; }
			static DragObjectGroupFactory() { Instance = new DragObjectGroupFactory(); RuntimeHelpers.RunClassConstructor(typeof(DragObjectGroup).TypeHandle); }

			/// <summary>
			/// The drag object class and group number are passed unchanged, so this factory places
			/// no limit on the group value.
			/// </summary>
			public virtual object CreateInstance([TAliasType(typeof(TDragObject.DragObjectClass2))] TDragObject.DragObjectClass2 AClass, int AGroup) {
				return new DragObjectGroup(AClass, AGroup);
			}
		}
	}

	internal partial class DragRoute {
		[CLSCompliant(false)] [ComVisible(false)] public partial class DragRouteFactory : Elrevia.Delphi.ClassReference {
			/// <summary>
			/// Records DragRoute as the produced type, with no parent link.
			/// </summary>
			public DragRouteFactory() { FInstanceTypeHandle = typeof(DragRoute).TypeHandle; }
			static DragRouteFactory() { Instance = new DragRouteFactory(); RuntimeHelpers.RunClassConstructor(typeof(DragRoute).TypeHandle); }

			/// <summary>
			/// ASourceName is marked [In] for marshalling and, like the target class, reaches the
			/// constructor unchanged.
			/// </summary>
			public virtual object CreateInstance(TDragTarget.DragTargetClass ATargetClass, [In] string ASourceName) {
				return new DragRoute(ATargetClass, ASourceName);
			}
		}
	}

	internal partial class DesignerDragTarget : TDragTarget {
		[CLSCompliant(false)] [ComVisible(false)] public partial class DesignerDragTargetFactory : TDragTarget.DragTargetClass {
			/// <summary>
			/// Links to the drag-target class factory so the parent chain runs from this designer
			/// target up to TDragTarget.
			/// </summary>
			public DesignerDragTargetFactory() { FInstanceTypeHandle = typeof(DesignerDragTarget).TypeHandle; FClassParent = TDragTarget.DragTargetClass.Instance; }
			static DesignerDragTargetFactory() { Instance = new DesignerDragTargetFactory(); RuntimeHelpers.RunClassConstructor(typeof(DesignerDragTarget).TypeHandle); }

			/// <summary>
			/// An override, so a caller holding only the base drag-target factory still gets a
			/// DesignerDragTarget when it calls through this instance.
			/// </summary>
			public override object CreateInstance([In] IDesigner ADesigner) {
				return new DesignerDragTarget(ADesigner);
			}
		}
	}

	internal partial class XorDragBoxesWindow : TXorDragBoxes, IDragBoxes, IDragBoxesEx, IGuidelinePainter, System.IDisposable {
		[CLSCompliant(false)] [ComVisible(false)] public partial class XorDragBoxesWindowFactory : TXorDragBoxes.XorDragBoxesFactoryBase {
			/// <summary>
			/// Replaces the handle recorded by the base XOR drag-box factory and links to that
			/// factory's Instance as parent.
			/// </summary>
			public XorDragBoxesWindowFactory() { FInstanceTypeHandle = typeof(XorDragBoxesWindow).TypeHandle; FClassParent = TXorDragBoxes.XorDragBoxesFactoryBase.Instance; }
			static XorDragBoxesWindowFactory() { Instance = new XorDragBoxesWindowFactory(); RuntimeHelpers.RunClassConstructor(typeof(XorDragBoxesWindow).TypeHandle); }

			/// <summary>
			/// Declared virtual rather than override, so it adds a new control-and-surface
			/// signature instead of replacing a base one.
			/// </summary>
			public virtual object CreateInstance(TWinControl Control, DesignSurface2 Surface) {
				return new XorDragBoxesWindow(Control, Surface);
			}

		}
	}

	internal partial class ContainerHost : System.IDisposable {
		[CLSCompliant(false)] [ComVisible(false)] public partial class ContainerHostFactory : Elrevia.Delphi.ClassReference {
			/// <summary>
			/// Records ContainerHost; ContainerHostGuideFactory below derives from this factory and
			/// overrides its CreateInstance.
			/// </summary>
			public ContainerHostFactory() { FInstanceTypeHandle = typeof(ContainerHost).TypeHandle; }
			static ContainerHostFactory() { Instance = new ContainerHostFactory(); RuntimeHelpers.RunClassConstructor(typeof(ContainerHost).TypeHandle); }

			/// <summary>
			/// Virtual so that a derived factory can return a subclass through the same
			/// container-only signature.
			/// </summary>
			public virtual object CreateInstance(TWinControl AContainer) {
				return new ContainerHost(AContainer);
			}
		}
	}

	internal partial class ComponentControl : TCustomControl {
		[CLSCompliant(false)] [ComVisible(false)] public partial class ComponentControlFactory : TCustomControl.ControlFactoryBase {
			public ComponentControlFactory() { FInstanceTypeHandle = typeof(ComponentControl).TypeHandle; FClassParent = TCustomControl.ControlFactoryBase.Instance; }
			static ComponentControlFactory() { Instance = new ComponentControlFactory(); RuntimeHelpers.RunClassConstructor(typeof(ComponentControl).TypeHandle); }

			/// <summary>
			/// Overrides the owner-based creation of the custom-control factory, so creating
			/// through this instance yields a ComponentControl.
			/// </summary>
			public override object CreateInstance(System.ComponentModel.Component AOwner) {
				return new ComponentControl(AOwner);
			}

		}
	}

	internal partial class RootDesignerContainer : AbstractComponentItem, IItem, IInternalItem, IDragController, IWinControlProvider, IItemEx, IItemGuidelines {
		[CLSCompliant(false)] [ComVisible(false)] public partial class RootDesignerContainerFactory : AbstractComponentItem.AbstractComponentItemFactory {
			/// <summary>
			/// Chains to the abstract component item factory so the root container sits under that
			/// parent factory.
			/// </summary>
			public RootDesignerContainerFactory() { FInstanceTypeHandle = typeof(RootDesignerContainer).TypeHandle; FClassParent = AbstractComponentItem.AbstractComponentItemFactory.Instance; }
			static RootDesignerContainerFactory() { Instance = new RootDesignerContainerFactory(); RuntimeHelpers.RunClassConstructor(typeof(RootDesignerContainer).TypeHandle); }

			/// <summary>
			/// The root component, designer and container are forwarded in that order; no argument
			/// is validated here.
			/// </summary>
			public virtual object CreateInstance(System.ComponentModel.Component Root, IDesigner Designer, TWinControl Container) {
				return new RootDesignerContainer(Root, Designer, Container);
			}

		}
	}

	internal partial class ContainerHostGuide : ContainerHost, IGuidelinePainter {
		[CLSCompliant(false)] [ComVisible(false)] public partial class ContainerHostGuideFactory : ContainerHost.ContainerHostFactory {
			/// <summary>
			/// ContainerHostFactory's constructor runs first and records ContainerHost; this body
			/// then records ContainerHostGuide instead, so the derived type wins only because its
			/// assignment comes second.
			/// </summary>
			public ContainerHostGuideFactory() { FInstanceTypeHandle = typeof(ContainerHostGuide).TypeHandle; FClassParent = ContainerHost.ContainerHostFactory.Instance; }
			static ContainerHostGuideFactory() { Instance = new ContainerHostGuideFactory(); RuntimeHelpers.RunClassConstructor(typeof(ContainerHostGuide).TypeHandle); }

			/// <summary>
			/// With this override, a ContainerHostFactory reference that actually holds this
			/// factory returns a ContainerHostGuide from CreateInstance(container), through
			/// ordinary virtual dispatch.
			/// </summary>
			public override object CreateInstance(TWinControl AContainer) {
				return new ContainerHostGuide(AContainer);
			}

		}
	}

	internal partial class DropTargetAdapter {
		[CLSCompliant(false)] [ComVisible(false)] public partial class DropTargetAdapterFactory : Elrevia.Delphi.ClassReference {
			public DropTargetAdapterFactory() { FInstanceTypeHandle = typeof(DropTargetAdapter).TypeHandle; }
			static DropTargetAdapterFactory() { Instance = new DropTargetAdapterFactory(); RuntimeHelpers.RunClassConstructor(typeof(DropTargetAdapter).TypeHandle); }

			/// <summary>
			/// The drop target is passed through unchanged for the adapter to wrap.
			/// </summary>
			public virtual object CreateInstance([In] IDropTarget ADropTarget) {
				return new DropTargetAdapter(ADropTarget);
			}
		}
	}

	internal partial class OwnedControl : TCustomControl {
		[CLSCompliant(false)] [ComVisible(false)] public partial class OwnedControlFactory : TCustomControl.ControlFactoryBase {
			public OwnedControlFactory() { FInstanceTypeHandle = typeof(OwnedControl).TypeHandle; FClassParent = TCustomControl.ControlFactoryBase.Instance; }
			static OwnedControlFactory() { Instance = new OwnedControlFactory(); RuntimeHelpers.RunClassConstructor(typeof(OwnedControl).TypeHandle); }

			/// <summary>
			/// Overrides the custom-control factory's owner-based creation so an OwnedControl is
			/// produced for the given owner.
			/// </summary>
			public override object CreateInstance(System.ComponentModel.Component AOwner) {
				return new OwnedControl(AOwner);
			}

		}
	}

	internal partial class DeviceContextHost {
		[CLSCompliant(false)] [ComVisible(false)] public partial class DeviceContextHostFactory : Elrevia.Delphi.ClassReference {
			/// <summary>
			/// Records DeviceContextHost as the produced type with no parent factory.
			/// </summary>
			public DeviceContextHostFactory() { FInstanceTypeHandle = typeof(DeviceContextHost).TypeHandle; }
			static DeviceContextHostFactory() { Instance = new DeviceContextHostFactory(); RuntimeHelpers.RunClassConstructor(typeof(DeviceContextHost).TypeHandle); }

			/// <summary>
			/// Both handles are native-sized integers; the parent handle and the device context are
			/// passed through in that order without checks.
			/// </summary>
			public virtual object CreateInstance([THandle] nint AParent, [THandle] nint ADC) {
				return new DeviceContextHost(AParent, ADC);
			}
		}
	}

	internal partial class FilterCollection : IInteropPropertyFilter, System.IDisposable {
		[CLSCompliant(false)] [ComVisible(false)] public partial class FilterCollectionClass : Elrevia.Delphi.ClassReference {
			/// <summary>
			/// Records FilterCollection as the produced type, directly under ClassReference.
			/// </summary>
			public FilterCollectionClass() { FInstanceTypeHandle = typeof(FilterCollection).TypeHandle; }
			static FilterCollectionClass() { Instance = new FilterCollectionClass(); RuntimeHelpers.RunClassConstructor(typeof(FilterCollection).TypeHandle); }

			/// <summary>
			/// The collection name reaches the constructor as given, including null or an empty
			/// string.
			/// </summary>
			public virtual object CreateInstance([In] string AName) {
				return new FilterCollection(AName);
			}
		}
	}

	internal partial class PropertyNameFilter : System.IDisposable {
		[CLSCompliant(false)] [ComVisible(false)] public partial class PropertyNameFilterFactory : Elrevia.Delphi.ClassReference {
			/// <summary>
			/// Records PropertyNameFilter, with no parent factory link.
			/// </summary>
			public PropertyNameFilterFactory() { FInstanceTypeHandle = typeof(PropertyNameFilter).TypeHandle; }
			static PropertyNameFilterFactory() { Instance = new PropertyNameFilterFactory(); RuntimeHelpers.RunClassConstructor(typeof(PropertyNameFilter).TypeHandle); }

			/// <summary>
			/// The property name is forwarded unchanged to the filter's constructor.
			/// </summary>
			public virtual object CreateInstance([In] string APropertyName) {
				return new PropertyNameFilter(APropertyName);
			}
		}
	}

	internal partial class CategoryRegistry : System.IDisposable {
		[CLSCompliant(false)] [ComVisible(false)] public partial class CategoryRegistryClass : Elrevia.Delphi.ClassReference {
			/// <summary>
			/// Records CategoryRegistry as the produced type.
			/// </summary>
			public CategoryRegistryClass() { FInstanceTypeHandle = typeof(CategoryRegistry).TypeHandle; }
			static CategoryRegistryClass() { Instance = new CategoryRegistryClass(); RuntimeHelpers.RunClassConstructor(typeof(CategoryRegistry).TypeHandle); }

			/// <summary>
			/// Parameterless, so every registry made here starts from its default constructor.
			/// </summary>
			public virtual object CreateInstance() {
				return new CategoryRegistry();
			}
		}
	}

	internal partial class DesignEnvironmentAdapter : IDesignEnvironment {
		[CLSCompliant(false)] [ComVisible(false)] public partial class DesignEnvironmentAdapterFactory : Elrevia.Delphi.ClassReference {
			/// <summary>
			/// Records DesignEnvironmentAdapter as the produced type, directly under
			/// ClassReference.
			/// </summary>
			public DesignEnvironmentAdapterFactory() { FInstanceTypeHandle = typeof(DesignEnvironmentAdapter).TypeHandle; }
			static DesignEnvironmentAdapterFactory() { Instance = new DesignEnvironmentAdapterFactory(); RuntimeHelpers.RunClassConstructor(typeof(DesignEnvironmentAdapter).TypeHandle); }

			/// <summary>
			/// The interop design environment is forwarded for the adapter to wrap.
			/// </summary>
			public virtual object CreateInstance([In] IInteropDesignEnvironment AInteropDesignEnvironment) {
				return new DesignEnvironmentAdapter(AInteropDesignEnvironment);
			}
		}
	}

	internal partial class DependencyList : IInteropDependencies {
		[CLSCompliant(false)] [ComVisible(false)] public partial class DependencyListFactory : Elrevia.Delphi.ClassReference {
			public DependencyListFactory() { FInstanceTypeHandle = typeof(DependencyList).TypeHandle; }
			static DependencyListFactory() { Instance = new DependencyListFactory(); RuntimeHelpers.RunClassConstructor(typeof(DependencyList).TypeHandle); }

			/// <summary>
			/// The string list is passed to DependencyList's constructor unchanged.
			/// </summary>
			public virtual object CreateInstance(TStrings ADependencies) {
				return new DependencyList(ADependencies);
			}
		}
	}

	[Elrevia.Delphi.TUnitName("Elrevia.Vcl.Design.VclFormContainer")]
	public partial class TControlSizer : TGraphicControl {
		[CLSCompliant(false)] [ComVisible(false)] public partial class ControlSizerFactory : TGraphicControl.GraphicControlFactoryBase {
			/// <summary>
			/// Chains to the graphic-control factory, since TControlSizer derives from
			/// TGraphicControl.
			/// </summary>
			public ControlSizerFactory() { FInstanceTypeHandle = typeof(TControlSizer).TypeHandle; FClassParent = TGraphicControl.GraphicControlFactoryBase.Instance; }
			static ControlSizerFactory() { Instance = new ControlSizerFactory(); RuntimeHelpers.RunClassConstructor(typeof(TControlSizer).TypeHandle); }

			/// <summary>
			/// Overrides the owner-based creation so the graphic-control factory signature yields a
			/// TControlSizer.
			/// </summary>
			public override object CreateInstance(System.ComponentModel.Component AOwner) {
				return new TControlSizer(AOwner);
			}

		}
	}

	[Elrevia.Delphi.TUnitName("Elrevia.Vcl.Design.VclFormContainer")]
	public partial class TFormShape : TShape {
		[CLSCompliant(false)] [ComVisible(false)] public partial class FormShapeFactory : TShape.ShapeFactoryBase {
			/// <summary>
			/// Links to the shape factory's Instance as parent and records TFormShape in place of
			/// the base type.
			/// </summary>
			public FormShapeFactory() { FInstanceTypeHandle = typeof(TFormShape).TypeHandle; FClassParent = TShape.ShapeFactoryBase.Instance; }
			static FormShapeFactory() { Instance = new FormShapeFactory(); RuntimeHelpers.RunClassConstructor(typeof(TFormShape).TypeHandle); }

			/// <summary>
			/// Owner-based creation, overriding the shape factory's version.
			/// </summary>
			public override object CreateInstance(System.ComponentModel.Component AOwner) {
				return new TFormShape(AOwner);
			}

		}
	}

	[Elrevia.Delphi.TUnitName("Elrevia.Vcl.Design.VclFormContainer")]
	public partial class TVirtualDisplay : TWinControl {
		[CLSCompliant(false)] [ComVisible(false)] public partial class VirtualDisplayFactory : TWinControl.WinControlFactoryBase {
			/// <summary>
			/// Chains to the windowed-control factory because TVirtualDisplay derives from
			/// TWinControl.
			/// </summary>
			public VirtualDisplayFactory() { FInstanceTypeHandle = typeof(TVirtualDisplay).TypeHandle; FClassParent = TWinControl.WinControlFactoryBase.Instance; }
			static VirtualDisplayFactory() { Instance = new VirtualDisplayFactory(); RuntimeHelpers.RunClassConstructor(typeof(TVirtualDisplay).TypeHandle); }

			/// <summary>
			/// Overrides owner-based creation so it returns a TVirtualDisplay.
			/// </summary>
			public override object CreateInstance(System.ComponentModel.Component AOwner) {
				return new TVirtualDisplay(AOwner);
			}

		}
	}

	[Elrevia.Delphi.TUnitName("Elrevia.Vcl.Design.VclFormContainer")]
	public partial class TFormContainerForm : TForm, IDesignNotification {
		[CLSCompliant(false)] [ComVisible(false)] public partial class FormContainerFormFactory : TForm.FormFactoryBase {
			/// <summary>
			/// Chains to the form factory so the container form is reachable as a TForm class
			/// reference.
			/// </summary>
			public FormContainerFormFactory() { FInstanceTypeHandle = typeof(TFormContainerForm).TypeHandle; FClassParent = TForm.FormFactoryBase.Instance; }
			static FormContainerFormFactory() { Instance = new FormContainerFormFactory(); RuntimeHelpers.RunClassConstructor(typeof(TFormContainerForm).TypeHandle); }

			/// <summary>
			/// Adds a designer-based signature; the owner-based path below stays available as well.
			/// </summary>
			public virtual object CreateInstance([In] IDesigner ADesigner) {
				return new TFormContainerForm(ADesigner);
			}

			/// <summary>
			/// Overrides the form factory's owner-based creation; when the defaults are used, Dummy
			/// is 0 and d is the default flags value, and all three reach the constructor
			/// unchanged.
			/// </summary>
			public override object CreateInstanceWithOwner(System.ComponentModel.Component AOwner, [DefaultParameterValue(0)] int Dummy, [DefaultParameterValue(default(TCustomForm.CustomFormFlags))] [In] TCustomForm.CustomFormFlags 
			d) {
				return new TFormContainerForm(AOwner, Dummy, d);
			}
		}
	}

	internal partial class FormContainerWrapper : IInteropFormDesignerWrapper, IInteropEditHandler, System.IDisposable {
		[CLSCompliant(false)] [ComVisible(false)] public partial class FormContainerClassRef : Elrevia.Delphi.ClassReference {
			public FormContainerClassRef() { FInstanceTypeHandle = typeof(FormContainerWrapper).TypeHandle; }
			static FormContainerClassRef() { Instance = new FormContainerClassRef(); RuntimeHelpers.RunClassConstructor(typeof(FormContainerWrapper).TypeHandle); }

			/// <summary>
			/// Wraps an existing container form; the form is passed through, not created here.
			/// </summary>
			public virtual object CreateInstance(TFormContainerForm AContainerForm) {
				return new FormContainerWrapper(AContainerForm);
			}
		}
	}

	internal partial class NativeVclForm : TCustomForm {
		[CLSCompliant(false)] [ComVisible(false)] public partial class NativeVclFormFactory : TCustomForm.CustomFormFactoryBase {
			/// <summary>
			/// Chains to the custom-form factory since NativeVclForm derives from TCustomForm.
			/// </summary>
			public NativeVclFormFactory() { FInstanceTypeHandle = typeof(NativeVclForm).TypeHandle; FClassParent = TCustomForm.CustomFormFactoryBase.Instance; }
			static NativeVclFormFactory() { Instance = new NativeVclFormFactory(); RuntimeHelpers.RunClassConstructor(typeof(NativeVclForm).TypeHandle); }

			/// <summary>
			/// Builds the form around an interop native windowed control instead of an owner
			/// component.
			/// </summary>
			public virtual object CreateInstance([In] IInteropNativeVCLWinControl AInteropVCLWinControl) {
				return new NativeVclForm(AInteropVCLWinControl);
			}

			/// <summary>
			/// Overrides owner-based form creation; Dummy and d pass through exactly as received,
			/// defaulting to 0 and the default flags value.
			/// </summary>
			public override object CreateInstanceWithOwner(System.ComponentModel.Component AOwner, [DefaultParameterValue(0)] int Dummy, [DefaultParameterValue(default(TCustomForm.CustomFormFlags))] [In] TCustomForm.CustomFormFlags 
			d) {
				return new NativeVclForm(AOwner, Dummy, d);
			}
		}
	}

	internal partial class NativeFormList : TObjectList {
		[CLSCompliant(false)] [ComVisible(false)] public partial class OwnedObjectListFactory : TObjectList.ObjectListFactoryBase {
			/// <summary>
			/// Chains to the object-list factory, recording NativeFormList as the produced list
			/// type.
			/// </summary>
			public OwnedObjectListFactory() { FInstanceTypeHandle = typeof(NativeFormList).TypeHandle; FClassParent = TObjectList.ObjectListFactoryBase.Instance; }
			static OwnedObjectListFactory() { Instance = new OwnedObjectListFactory(); RuntimeHelpers.RunClassConstructor(typeof(NativeFormList).TypeHandle); }

			/// <summary>
			/// Two overloads: this one uses the list's default constructor, the next passes
			/// AOwnsObjects explicitly.
			/// </summary>
			public virtual object CreateInstance() {
				return new NativeFormList();
			}

			/// <summary>
			/// The flag goes to the list's constructor unchanged; what it controls is settled by
			/// NativeFormList, not here.
			/// </summary>
			public virtual object CreateInstance(bool AOwnsObjects) {
				return new NativeFormList(AOwnsObjects);
			}
		}
	}

	[Elrevia.Delphi.TUnitName("Elrevia.Vcl.Design.VclFormContainer")]
	public partial class TCustomFormCustomModule : TCustomModule, ICustomDesignForm80 {
		[CLSCompliant(false)] [ComVisible(false)] public partial class CustomFormModuleFactory : TCustomModule.CustomModuleFactoryBase {
			/// <summary>
			/// Chains to the custom-module factory and records TCustomFormCustomModule as the
			/// produced type.
			/// </summary>
			public CustomFormModuleFactory() { FInstanceTypeHandle = typeof(TCustomFormCustomModule).TypeHandle; FClassParent = TCustomModule.CustomModuleFactoryBase.Instance; }
			static CustomFormModuleFactory() { Instance = new CustomFormModuleFactory(); RuntimeHelpers.RunClassConstructor(typeof(TCustomFormCustomModule).TypeHandle); }

			/// <summary>
			/// Overrides the custom-module signature of root plus designer, so the base factory
			/// reference yields this module type.
			/// </summary>
			public override object CreateInstance(System.ComponentModel.Component ARoot, [In] IDesigner ADesigner) {
				return new TCustomFormCustomModule(ARoot, ADesigner);
			}
		}
	}

	internal partial class HostForm : IHostForm, System.IDisposable {
		[CLSCompliant(false)] [ComVisible(false)] public partial class HostFormClassRef : Elrevia.Delphi.ClassReference {
			/// <summary>
			/// Records HostForm as the produced type with no parent link.
			/// </summary>
			public HostFormClassRef() { FInstanceTypeHandle = typeof(HostForm).TypeHandle; }
			static HostFormClassRef() { Instance = new HostFormClassRef(); RuntimeHelpers.RunClassConstructor(typeof(HostForm).TypeHandle); }

			/// <summary>
			/// The container form is forwarded to HostForm's constructor as the form it hosts.
			/// </summary>
			public virtual object CreateInstance(TFormContainerForm AForm) {
				return new HostForm(AForm);
			}

		}
	}

	[Elrevia.Delphi.TUnitName("Elrevia.Vcl.Design.VclFormContainer")]
	public partial class TEmbeddedDataModuleCustomModule : TCustomModule, ICustomDesignForm80 {
		[CLSCompliant(false)] [ComVisible(false)] public partial class EmbeddedDataModuleFactory : TCustomModule.CustomModuleFactoryBase {
			/// <summary>
			/// Chains to the custom-module factory and records the embedded data-module type.
			/// </summary>
			public EmbeddedDataModuleFactory() { FInstanceTypeHandle = typeof(TEmbeddedDataModuleCustomModule).TypeHandle; FClassParent = TCustomModule.CustomModuleFactoryBase.Instance; }
			static EmbeddedDataModuleFactory() { Instance = new EmbeddedDataModuleFactory(); RuntimeHelpers.RunClassConstructor(typeof(TEmbeddedDataModuleCustomModule).TypeHandle); }

			/// <summary>
			/// Reports the form factory's Instance as the design class rather than this factory, so
			/// callers asking for the design class receive the TForm class reference.
			/// </summary>
			[return: TAliasType(typeof(Elrevia.Delphi.ClassReference))]
			public override Elrevia.Delphi.ClassReference DesignClass() { return TForm.FormFactoryBase.Instance; }

			/// <summary>
			/// Root and designer reach the module's constructor unchanged.
			/// </summary>
			public override object CreateInstance(System.ComponentModel.Component ARoot, [In] IDesigner ADesigner) {
				return new TEmbeddedDataModuleCustomModule(ARoot, ADesigner);
			}

		}
	}

	[Elrevia.Delphi.TUnitName("Elrevia.Vcl.Design.VclFormContainer")]
	public partial class TIDESourceModuleCustomModule : TCustomModule, ICustomDesignForm80 {
		[CLSCompliant(false)] [ComVisible(false)] public partial class IdeSourceModuleFactory : TCustomModule.CustomModuleFactoryBase {
			/// <summary>
			/// Chains to the custom-module factory, recording the IDE source-module type.
			/// </summary>
			public IdeSourceModuleFactory() { FInstanceTypeHandle = typeof(TIDESourceModuleCustomModule).TypeHandle; FClassParent = TCustomModule.CustomModuleFactoryBase.Instance; }
			static IdeSourceModuleFactory() { Instance = new IdeSourceModuleFactory(); RuntimeHelpers.RunClassConstructor(typeof(TIDESourceModuleCustomModule).TypeHandle); }

			/// <summary>
			/// Like the embedded data module, answers DesignClass with the form factory's Instance
			/// instead of its own.
			/// </summary>
			[return: TAliasType(typeof(Elrevia.Delphi.ClassReference))]
			public override Elrevia.Delphi.ClassReference DesignClass() { return TForm.FormFactoryBase.Instance; }

			/// <summary>
			/// Overrides module creation so a TIDESourceModuleCustomModule is produced.
			/// </summary>
			public override object CreateInstance(System.ComponentModel.Component ARoot, [In] IDesigner ADesigner) {
				return new TIDESourceModuleCustomModule(ARoot, ADesigner);
			}

		}
	}

	[Elrevia.Delphi.TUnitName("Elrevia.Vcl.Design.VclFormContainer")]
	public partial class TEmbeddedWinControlCustomModule : TCustomModule, ICustomDesignForm80 {
		[CLSCompliant(false)] [ComVisible(false)] public partial class EmbeddedWinControlModuleFactory : TCustomModule.CustomModuleFactoryBase {
			/// <summary>
			/// Recorded as a custom-module factory; TFrameModule's factory derives from this one
			/// and overrides its CreateInstance in turn.
			/// </summary>
			public EmbeddedWinControlModuleFactory() { FInstanceTypeHandle = typeof(TEmbeddedWinControlCustomModule).TypeHandle; FClassParent = TCustomModule.CustomModuleFactoryBase.Instance; }
			static EmbeddedWinControlModuleFactory() { Instance = new EmbeddedWinControlModuleFactory(); RuntimeHelpers.RunClassConstructor(typeof(TEmbeddedWinControlCustomModule).TypeHandle); }

			/// <summary>
			/// Overrides module creation for embedded windowed controls; the frame factories below
			/// override it again.
			/// </summary>
			public override object CreateInstance(System.ComponentModel.Component ARoot, [In] IDesigner ADesigner) {
				return new TEmbeddedWinControlCustomModule(ARoot, ADesigner);
			}
		}
	}

	[Elrevia.Delphi.TUnitName("Elrevia.Vcl.Design.VclFormContainer")]
	public partial class TFrameModule : TEmbeddedWinControlCustomModule {
		[CLSCompliant(false)] [ComVisible(false)] public partial class FrameModuleFactory : TEmbeddedWinControlCustomModule.EmbeddedWinControlModuleFactory {
			/// <summary>
			/// Runs after the embedded-module factory constructor, so TFrameModule replaces the
			/// recorded handle and the parent link points at that factory's Instance.
			/// </summary>
			public FrameModuleFactory() { FInstanceTypeHandle = typeof(TFrameModule).TypeHandle; FClassParent = TEmbeddedWinControlCustomModule.EmbeddedWinControlModuleFactory.Instance; }
			static FrameModuleFactory() { Instance = new FrameModuleFactory(); RuntimeHelpers.RunClassConstructor(typeof(TFrameModule).TypeHandle); }

			/// <summary>
			/// A reference typed as the embedded-module factory but holding this instance returns a
			/// TFrameModule.
			/// </summary>
			public override object CreateInstance(System.ComponentModel.Component ARoot, [In] IDesigner ADesigner) {
				return new TFrameModule(ARoot, ADesigner);
			}
		}
	}

	[Elrevia.Delphi.TUnitName("Elrevia.Vcl.Design.VclFormContainer")]
	public partial class TIDEFrameModule : TFrameModule {
		[CLSCompliant(false)] [ComVisible(false)] public partial class IdeFrameModuleFactory : TFrameModule.FrameModuleFactory {
			/// <summary>
			/// Third level of the module chain: the IDE frame factory links to the frame factory's
			/// Instance as its parent.
			/// </summary>
			public IdeFrameModuleFactory() { FInstanceTypeHandle = typeof(TIDEFrameModule).TypeHandle; FClassParent = TFrameModule.FrameModuleFactory.Instance; }
			static IdeFrameModuleFactory() { Instance = new IdeFrameModuleFactory(); RuntimeHelpers.RunClassConstructor(typeof(TIDEFrameModule).TypeHandle); }

			/// <summary>
			/// Overrides frame-module creation, so every factory level in this chain dispatches to
			/// its own type.
			/// </summary>
			public override object CreateInstance(System.ComponentModel.Component ARoot, [In] IDesigner ADesigner) {
				return new TIDEFrameModule(ARoot, ADesigner);
			}
		}
	}

	[Elrevia.Delphi.TUnitName("Elrevia.Vcl.Design.VCLSprigs")]
	public partial class TControlSprig : TComponentSprig {
		[CLSCompliant(false)] [ComVisible(false)] public partial class ControlSprigFactory : TComponentSprig.ComponentSprigClass {
			/// <summary>
			/// Chains to the component-sprig class and records TControlSprig as the produced type.
			/// </summary>
			public ControlSprigFactory() { FInstanceTypeHandle = typeof(TControlSprig).TypeHandle; FClassParent = TComponentSprig.ComponentSprigClass.Instance; }
			static ControlSprigFactory() { Instance = new ControlSprigFactory(); RuntimeHelpers.RunClassConstructor(typeof(TControlSprig).TypeHandle); }

			/// <summary>
			/// Overrides the single-item creation of the component-sprig class.
			/// </summary>
			public override object CreateInstance(System.MarshalByRefObject AItem) {
				return new TControlSprig(AItem);
			}

			/// <summary>
			/// Type tests come first and &amp;&amp; short-circuits, so a null parent or one of
			/// another kind returns false without reading Item; for a matching parent, a
			/// non-TControl Item makes the cast throw InvalidCastException.
			/// </summary>
			public override bool PaletteOverTo(TSprig AParent, [TAliasType(typeof(Elrevia.Delphi.ClassReference))] Elrevia.Delphi.ClassReference 
			AClass) {
				// The test looks only at the lowest bit of ControlStyle as an int: a value of 5
				// gives 5 & 1 = 1 > 0 and returns true, while 4 gives 0 and returns false.
				return ((AParent is TControlSprig || AParent is TWinControlRootSprig) && ((int) ((TControl)(AParent.Item)).ControlStyle & 
				1) > 0);
			}

			/// <summary>
			/// Virtual so the windowed and frame sprig factories can override the item-plus-owner
			/// signature, as they do below.
			/// </summary>
			public virtual object CreateInstance(System.MarshalByRefObject AItem, TSprig AOwner) {
				return new TControlSprig(AItem, AOwner);
			}

			/// <summary>
			/// Parameterless overload, also virtual and overridden by the derived sprig factories.
			/// </summary>
			public virtual object CreateInstance() {
				return new TControlSprig();
			}
		}
	}

	[Elrevia.Delphi.TUnitName("Elrevia.Vcl.Design.VCLSprigs")]
	public partial class TWinControlRootSprig : TRootSprig {
		[CLSCompliant(false)] [ComVisible(false)] public partial class WinControlRootSprigFactory : TRootSprig.RootSprigClass {
			/// <summary>
			/// Chains to the root-sprig class, recording TWinControlRootSprig.
			/// </summary>
			public WinControlRootSprigFactory() { FInstanceTypeHandle = typeof(TWinControlRootSprig).TypeHandle; FClassParent = TRootSprig.RootSprigClass.Instance; }
			static WinControlRootSprigFactory() { Instance = new WinControlRootSprigFactory(); RuntimeHelpers.RunClassConstructor(typeof(TWinControlRootSprig).TypeHandle); }

			/// <summary>
			/// Overrides single-item creation inherited from the root-sprig class.
			/// </summary>
			public override object CreateInstance(System.MarshalByRefObject AItem) {
				return new TWinControlRootSprig(AItem);
			}

			/// <summary>
			/// Adds a parameterless overload that the root-sprig base does not override here.
			/// </summary>
			public virtual object CreateInstance() {
				return new TWinControlRootSprig();
			}
		}
	}

	[Elrevia.Delphi.TUnitName("Elrevia.Vcl.Design.VCLSprigs")]
	public partial class TWinControlSprig : TControlSprig {
		[CLSCompliant(false)] [ComVisible(false)] public partial class WinControlSprigFactory : TControlSprig.ControlSprigFactory {
			/// <summary>
			/// Derives from the control sprig factory, so its parent link is TControlSprig's
			/// factory Instance and the recorded handle becomes TWinControlSprig.
			/// </summary>
			public WinControlSprigFactory() { FInstanceTypeHandle = typeof(TWinControlSprig).TypeHandle; FClassParent = TControlSprig.ControlSprigFactory.Instance; }
			static WinControlSprigFactory() { Instance = new WinControlSprigFactory(); RuntimeHelpers.RunClassConstructor(typeof(TWinControlSprig).TypeHandle); }

			/// <summary>
			/// Overrides the single-item, item-plus-owner and parameterless overloads in turn, so
			/// each path through a control-sprig reference yields a TWinControlSprig.
			/// </summary>
			public override object CreateInstance(System.MarshalByRefObject AItem) {
				return new TWinControlSprig(AItem);
			}

			/// <summary>
			/// Item and owner sprig are forwarded unchanged.
			/// </summary>
			public override object CreateInstance(System.MarshalByRefObject AItem, TSprig AOwner) {
				return new TWinControlSprig(AItem, AOwner);
			}

			/// <summary>
			/// Replaces the control sprig factory's parameterless creation.
			/// </summary>
			public override object CreateInstance() {
				return new TWinControlSprig();
			}
		}
	}

	[Elrevia.Delphi.TUnitName("Elrevia.Vcl.Design.VCLSprigs")]
	public partial class TFrameSprig : TWinControlSprig {
		[CLSCompliant(false)] [ComVisible(false)] public partial class FrameSprigFactory : TWinControlSprig.WinControlSprigFactory {
			/// <summary>
			/// Fourth level of the sprig chain: links to the windowed-control sprig factory's
			/// Instance and records TFrameSprig.
			/// </summary>
			public FrameSprigFactory() { FInstanceTypeHandle = typeof(TFrameSprig).TypeHandle; FClassParent = TWinControlSprig.WinControlSprigFactory.Instance; }
			static FrameSprigFactory() { Instance = new FrameSprigFactory(); RuntimeHelpers.RunClassConstructor(typeof(TFrameSprig).TypeHandle); }

			/// <summary>
			/// Overrides all three sprig overloads, so a reference at any higher level of this
			/// chain produces a TFrameSprig.
			/// </summary>
			public override object CreateInstance(System.MarshalByRefObject AItem) {
				return new TFrameSprig(AItem);
			}

			/// <summary>
			/// Item and owner sprig are forwarded in that order to the frame sprig's constructor.
			/// </summary>
			public override object CreateInstance(System.MarshalByRefObject AItem, TSprig AOwner) {
				return new TFrameSprig(AItem, AOwner);
			}

			/// <summary>
			/// Replaces the parameterless creation inherited from the windowed-control sprig
			/// factory.
			/// </summary>
			public override object CreateInstance() {
				return new TFrameSprig();
			}
		}
	}
}
