/*
 * Hosts one design-time root component and everything the designer does with it. It loads the root
 * from a text or binary resource stream, or creates a new one. It builds a proxy subclass for the
 * root and fills it from an ancestor root when there is one. It writes the root back for saving,
 * copying and undo. The constructor registers the root with the designer, loads or creates it,
 * then calls InitializeRoot. Close and GoDormant tear it down through FinalizeRoot, and Resurrect
 * rebuilds it from the kept dormant stream. Modified is the shared invalidation point: it drops
 * the cached save stream and the dependency lists and notifies the update managers that track
 * inherited content.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using TClass = Elrevia.Delphi.ClassReference;
using Elrevia.Delphi;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Design.DesignIntf;
using Elrevia.Vcl.Design.Update;
using Elrevia.Vcl.TypInfo;
using Elrevia.Vcl.Types;
using IItem = Elrevia.Vcl.Design.Designer.IItem;
using ISurfaceDesigner = Elrevia.Vcl.Design.Designer.ISurfaceDesigner;
using ToolsAPI = Elrevia.Studio.ToolsAPI;
using ClassesUnit = Elrevia.Vcl.Classes.Unit;
using TypesUnit = Elrevia.Vcl.Types.Unit;
using TypInfoUnit = Elrevia.Vcl.TypInfo.Unit;
using DesignerUnit = Elrevia.Vcl.Design.Designer.Unit;
using ProxiesUnit = Elrevia.Vcl.Design.Proxies.Unit;
using DesignEditorsUnit = Elrevia.Vcl.Design.DesignEditors.Unit;
using DelphiUnit = Elrevia.Delphi.Units.System;

namespace Elrevia.Vcl.Design.ComponentDesigner
{
	using SysUtils = Elrevia.Vcl.Units.SysUtils;
	using TTypeKind = Elrevia.Vcl.TypInfo.TTypeKind;
	using TTypeKinds = Elrevia.Vcl.TypInfo.TTypeKinds;
	using TValueType = Elrevia.Vcl.Classes.TValueType;
	using TCustomModuleClass = Elrevia.Vcl.Design.DesignIntf.TBaseCustomModule.bw;
	public abstract partial class TComponentRoot : IUpdateManagerCallback, ToolsAPI.IOTAAlignable, IDisposable
	{
		/// <summary>
		/// Bit masks tested against component state, component style, filer flags and property-kind
		/// sets through HasState, HasStyle and GetPropList; the code relies only on the meaning
		/// given by each name.
		/// </summary>
		private const int StateLoading = 1;
		private const int StateDestroying = 8;
		private const int StateAncestor = 32;
		private const int StateInline = 512;
		private const int StyleInheritable = 1;
		private const int FilerInherited = 1;
		private const int KindsClass = 128;
		private const int KindsClassAndMethod = 384;

		internal IInternalComponentDesigner designer;
		internal IDesignerModule module;
		internal IComponentDesignSurface surface;
		internal ISurfaceDesigner surfaceDesigner;
		internal IUpdateManager rootUpdateManager;
		internal IInterfaceList updateManagers;
		internal IInternalRoot ancestor;
		internal IComponentEditor rootEditor;
		internal ICustomModule customModule;
		internal string fileSystem;
		internal string fileName;
		internal string rootBaseClass;
		internal string lastRootName;
		/// <summary>
		/// Flattened cache of the root's components followed by the children of its frames; an
		/// empty array means stale, so InstanceInserted and InstanceRemoved reset it and
		/// UpdateSelectableComponents rebuilds it on the next read.
		/// </summary>
		internal Component[] selectableComponents;
		/// <summary>
		/// Target rectangle and the copied selection's original bounds for the paste in progress;
		/// ReadStream sets them and PastedComponentReadAdjusted passes both to AdjustComponent for
		/// every pasted component.
		/// </summary>
		internal TRect pasteRect;
		internal TRect pasteBounds;
		internal Component root;
		internal TSelections selections;
		internal IInterfaceList markedItems;
		internal object selectionsRef;
		/// <summary>
		/// Borrowed list that is set only while StreamSelection runs; FindAncestor appends the
		/// module name of every frame root it opens while writing.
		/// </summary>
		internal TStrings unitDependencies;
		internal TStrings importedRoots;
		/// <summary>
		/// Cached serialized root built by GetSaveStream; Modified, InstanceRemoved and the
		/// renaming of a root this root depends on free it and set it to null, so the next save
		/// re-serializes.
		/// </summary>
		internal TStream saveStream;
		/// <summary>
		/// Non-null exactly while the root is dormant, which is what IsDormant tests; Resurrect
		/// reloads the root from it and then frees it.
		/// </summary>
		internal TStream dormantStream;
		/// <summary>
		/// One-level undelete buffer written by DeleteSelection and consumed by DoUndelete;
		/// InstanceInserted discards it unless an undelete is running.
		/// </summary>
		internal TStream undoStream;
		internal Component undoParent;
		internal TList dependencies;
		internal TList dependents;
		/// <summary>
		/// Frame instances created by CreateFrameInstance; IsFrame and ModifiableFrame test
		/// membership, and InstanceRemoved removes entries.
		/// </summary>
		internal TList frames;
		/// <summary>
		/// The renames and events lists exist only during ReadStream, which creates them first and
		/// frees them in its finally block; the paste reader callbacks and method helpers use them
		/// in between.
		/// </summary>
		internal TRenames renames;
		internal TEvents events;
		/// <summary>
		/// modifyTime follows the latest edit and timeAtLoad the file age seen at load or at the
		/// last save; InitializeRoot and Save keep the two in step.
		/// </summary>
		internal int modifyTime;
		internal int timeAtLoad;
		internal bool undeleting;
		internal bool componentCreated;
		internal bool reverting;
		internal bool dependenciesValid;
		/// <summary>
		/// Set by reader errors and by redirected links so that InitializeRoot treats the freshly
		/// loaded root as modified.
		/// </summary>
		internal bool modifiedWhileLoading;
		/// <summary>
		/// textDfm is the wanted save format; streamFormat is the format detected at load, and a
		/// text value there forces a text save as well.
		/// </summary>
		internal bool textDfm;
		internal TStreamOriginalFormat streamFormat;
		/// <summary>
		/// When false, CreateFrameInstance builds frames without creating their own update
		/// managers; it is turned off while ancestor content is streamed into a new root or frame.
		/// </summary>
		internal bool createUpdateManagers;
		/// <summary>
		/// ignoreAllErrors makes ReaderError accept every later error silently; skipNextError
		/// accepts only the next one and is cleared after each error.
		/// </summary>
		internal bool ignoreAllErrors;
		internal bool skipNextError;
		internal bool resurrecting;
		internal bool noSelection;
		internal bool updating;
		internal object formEditorRef;
		/// <summary>
		/// Exists only during WriteSelectionMethods; CollectMethodName adds to it.
		/// </summary>
		internal TStringList methodNames;
		internal bool closing;
		internal TOTAFormEditor formEditor;
		internal TClass rootClass;
		internal TCustomModuleClass customModuleClass;
		protected internal bool Disposed_;

		protected internal abstract void FlipChildren(bool AllLevels);
		protected internal abstract void AddClassProp(TList ClassList, object Obj);
		protected internal abstract void AdjustComponent(Component Component, TRect AdjustmentRect, TRect AdjustmentBounds);
		protected internal abstract void DisableAlignments();
		protected internal abstract void DeinitializeDesigner();
		protected internal abstract void FreeRoot(Component Root);
		protected internal abstract void EnableAlignments();
		protected internal abstract void FinalizeNewRoot(Component Component, string RootName);
		protected internal abstract TRecoveryResult InheritenceRecovery(string RootName, string AncestorName, ref string ComponentName, string Names, bool RecoveringFrame);
		protected internal abstract void InitializeDesigner();
		protected internal abstract bool IsBlankNameInheritenceException(Component Component);
		protected internal abstract TQueryRedirectLinksResult QueryRedirectLinks(string RootName, string ComponentName);
		protected internal abstract void RedirectLinks(Component Root, string LinkName);
		protected internal abstract TRootReadErrorResult RootReadError(string Message);
		protected internal abstract void SetDesignerListenerFor(Component Component);
		protected internal abstract void SetRootDefaults(Component Component, string RootName);
		protected internal abstract void InitCustomModule();
		protected internal abstract Component FindRootOf(MarshalByRefObject Instance);
		protected internal abstract TDeleteWarnResult NonAncestorDeleteWarning(string Name, string NonAncestors);
		protected internal abstract int GetControlCount(MarshalByRefObject APersistent);
		protected internal abstract Component GetControl(MarshalByRefObject APersistent, int Index);
		protected internal abstract bool IsTControl(MarshalByRefObject APersistent);
		protected internal abstract Component GetParent(MarshalByRefObject APersistent);
		protected internal abstract void ForceRefuseChildren(Component Component);
		protected internal abstract bool SendRootComponent();
		protected internal abstract void ClearRootReferences();
		protected internal abstract void SetInstanceParent(Component Instance);

		/// <summary>
		/// Thin wrappers over the component helpers so that the rest of the class reads like
		/// ordinary member access.
		/// </summary>
		private static int ComponentCount(Component owner) => TComponentHelper.get_ComponentCount(owner);
		private static Component ComponentAt(Component owner, int index) => TComponentHelper.get_Components(owner, index);
		private static string NameOf(Component component) => TComponentHelper.get_Name(component);
		private static Component OwnerOf(Component component) => TComponentHelper.get_Owner(component);
		private static void SetComponentName(Component component, string name) => TComponentHelper.set_Name(component, name);
		private static string ClassNameOf(object instance) => TObjectHelper.ClassName(TObjectHelper.ClassType(instance));
		private static bool HasState(Component component, int mask) => ((int)TComponentHelper.get_ComponentState(component) & mask) != 0;
		private static bool HasStyle(Component component, int mask) => ((int)TComponentHelper.get_ComponentStyle(component) & mask) != 0;
		/// <summary>
		/// Ordinal comparison in which null counts as an empty string, so two nulls, or null and
		/// "", compare equal.
		/// </summary>
		private static bool SameString(string a, string b) => string.CompareOrdinal(a ?? "", b ?? "") == 0;
		private static Exception FormattedError(string format, params object[] args) => new Exception(SysUtils.Format(format, args));

		/// <summary>
		/// One-based substring in the style of the Delphi Copy routine, clamped instead of
		/// throwing: Copy("TForm1", 2, 255) clamps the count to 6-2+1=5 and returns "Form1"; an
		/// index past the end or a count of zero or less gives "".
		/// </summary>
		private static string Copy(string s, int index, int count)
		{
			if (s == null) return "";
			if (index < 1) index = 1;
			if (index > s.Length || count <= 0) return "";
			if (count > s.Length - index + 1) count = s.Length - index + 1;
			return s.Substring(index - 1, count);
		}

		/// <summary>
		/// One-based removal that silently ignores out-of-range input: Delete on "Button1.Font"
		/// with index 1 and count 7 leaves ".Font".
		/// </summary>
		private static void Delete(ref string s, int index, int count)
		{
			if (s == null || index < 1 || index > s.Length || count <= 0) return;
			if (count > s.Length - index + 1) count = s.Length - index + 1;
			s = s.Remove(index - 1, count);
		}

		/// <summary>
		/// Callback for IterateMethods while copying: it resolves each assigned handler to a method
		/// name on the root's class and adds each name once; it returns false so iteration visits
		/// every property, and it needs methodNames to have been created by WriteSelectionMethods.
		/// </summary>
		private bool CollectMethodName(object instance, MemberInfo propInfo)
		{
			if (instance != null)
			{
				TMethod method = TypInfoUnit.GetMethodProp(instance, propInfo);
				if (method.Code != null)
				{
					string name = TObjectHelper.MethodName(TObjectHelper.ClassType(root), method.Code);
					if (!string.IsNullOrEmpty(name) && methodNames.IndexOf(name) < 0) methodNames.Add(name);
				}
			}
			return false;
		}

		/// <summary>
		/// Callback for IterateMethods after a paste: it swaps handler code for the value
		/// MapPastedMethod finds in the events list and writes it back; it returns false so every
		/// property is visited.
		/// </summary>
		private bool RemapMethodProp(object instance, MemberInfo propInfo)
		{
			TMethod method = TypInfoUnit.GetMethodProp(instance, propInfo);
			if (method.Code != null)
			{
				method.Code = MapPastedMethod(this, method.Code);
				TypInfoUnit.SetMethodProp(instance, propInfo, method);
			}
			return false;
		}

		/// <summary>
		/// Forgets the ancestor once its module closes; SetupAncestor subscribes this handler.
		/// </summary>
		internal void AncestorModuleClosed(object sender, EventArgs e) => ancestor = null;

		/// <summary>
		/// Each pass clears the last dependent's own dependencies; because this root is in that
		/// dependent's Dependencies list, the call removes the dependent from this Dependents list,
		/// which shrinks the list until the loop ends.
		/// </summary>
		internal void ClearDependents()
		{
			while (Dependents.Count > 0) (Dependents[Dependents.Count - 1] as TComponentRoot).ClearDependencies();
		}

		/// <summary>
		/// Removes this root from the Dependents list of every root it depends on, empties
		/// Dependencies and marks the lists stale so UpdateDependencies rebuilds them.
		/// </summary>
		internal void ClearDependencies()
		{
			dependenciesValid = false;
			int count = Dependencies.Count;
			for (int i = 0; i < count; i++) (Dependencies[i] as TComponentRoot).Dependents.Remove(this);
			Dependencies.Clear();
		}

		/// <summary>
		/// Creates a palette component, places it and names it; an empty rect means no position was
		/// given, so the current container is used and the component is centred in it.
		/// </summary>
		internal Component CreatePaletteComponent(IInternalPaletteItem item, IItem parentItem, TRect rect)
		{
			// Checks that the module may be edited before anything is created.
			Module.ValidateEdit();
			if (item == null) return null;
			Component component;
			// componentCreated stays false while the component is set up and is set to true in the
			// finally block, whether creation succeeds or fails.
			componentCreated = false;
			try
			{
				// With no target rectangle the parent comes from the current selection, not from
				// the parent item passed in.
				if (TypesUnit.IsRectEmpty(rect)) parentItem = FindCurrentParentItem();
				component = item.CreateComponent(Root, DesignerUnit.ExtractComponent(parentItem), Module, rect);
				if (component == null) return null;
				try
				{
					ValidateComponent(component);
					// A component that cannot be inherited is refused while other roots inherit
					// from this one; the catch below frees it before the error propagates.
					if (!HasStyle(component, StyleInheritable) && RootUpdateManager.HasDescendents)
						throw FormattedError(Unit.sCannotInherit, ClassNameOf(component));
					IItem newItem = this.Surface.ItemFor(component);
					IInternalItem itemParent = newItem.Parent as IInternalItem;
					// When the surface put the new item directly under its root item, the
					// rectangle, which is relative to the chosen parent, is shifted by the offset
					// of each nested parent so that it becomes relative to the root.
					if (itemParent != null)
					{
						if (itemParent.Parent == null)
							for (; parentItem != null && parentItem.Parent != null; parentItem = parentItem.Parent)
								TypesUnit.OffsetRect(ref rect, parentItem.BoundsRect.Left, parentItem.BoundsRect.Top);
						parentItem = itemParent;
					}
					// Centres the item in its parent and snaps it to the grid; for example a
					// 400x300 parent and a 75x25 item give Left 200-37=163 and Top 150-12=138
					// before snapping.
					if (TypesUnit.IsRectEmpty(rect))
					{
						TRect itemBounds = newItem.BoundsRect;
						int width = itemBounds.Right - itemBounds.Left;
						int height = itemBounds.Bottom - itemBounds.Top;
						TRect parentBounds = parentItem.BoundsRect;
						rect.Left = (parentBounds.Right - parentBounds.Left) / 2 - width / 2;
						rect.Top = (parentBounds.Bottom - parentBounds.Top) / 2 - height / 2;
						rect.TopLeft = SurfaceDesigner.PointToGrid(rect.TopLeft, false);
						rect.Right = rect.Left + width;
						rect.Bottom = rect.Top + height;
						bool placed = false;
						// Keeps moving the rectangle 10 pixels down and right, snapped to the
						// grid, until no surface item has the same top-left corner, so repeated
						// creations do not stack exactly on top of each other.
						while (!placed)
						{
							placed = true;
							int count = surface.ItemsCount;
							for (int i = 0; i < count; i++)
							{
								TPoint topLeft = surface[i].BoundsRect.TopLeft;
								if (topLeft.X == rect.Left && topLeft.Y == rect.Top)
								{
									placed = false;
									topLeft = SurfaceDesigner.PointToGrid(TypesUnit.Point(rect.Left + 10, rect.Top + 10), false);
									TypesUnit.OffsetRect(ref rect, topLeft.X - rect.Left, topLeft.Y - rect.Top);
									break;
								}
							}
						}
					}
					// The name comes from the class name, so a TButton becomes Button1, or the
					// first free Button number.
					SetComponentName(component, UniqueName(ClassNameOf(component)));
					// A rectangle of at most 9x9, such as the 1x1 rect from CreateComponentPos,
					// takes the item's own size; when that is also at most 9x9 the size becomes
					// 100x40.
					if (rect.Right - rect.Left <= 9 && rect.Bottom - rect.Top <= 9)
					{
						TRect itemBounds = newItem.BoundsRect;
						if (itemBounds.Right - itemBounds.Left <= 9 && itemBounds.Bottom - itemBounds.Top <= 9)
						{
							rect.Right = rect.Left + 100;
							rect.Bottom = rect.Top + 40;
						}
						else
						{
							rect.Right = rect.Left + (itemBounds.Right - itemBounds.Left);
							rect.Bottom = rect.Top + (itemBounds.Bottom - itemBounds.Top);
						}
					}
					newItem.BoundsRect = rect;
					IInternalItem internalItem = newItem as IInternalItem;
					internalItem.Parent = parentItem;
					internalItem.Show();
				}
				catch
				{
					// Any failure after creation frees the half-built component before the
					// exception goes on.
					TObjectHelper.Free(component);
					throw;
				}
			}
			finally
			{
				componentCreated = true;
			}
			// Selection, container order and Modified run only after the finally block, once
			// creation has succeeded.
			Select(component, false);
			this.Surface.MoveContainersFront();
			Modified();
			return component;
		}

		/// <summary>
		/// Rebuilds the cache in two passes, first counting and then filling; the assertion checks
		/// that the fill wrote exactly the number of slots the count reserved.
		/// </summary>
		internal void UpdateSelectableComponents()
		{
			if ((selectableComponents != null ? selectableComponents.Length : 0) == 0)
			{
				int count = CountSelectableComponents(this, root);
				selectableComponents = new Component[count < 0 ? 0 : count];
				int filled = 0;
				CollectSelectableComponents(this, root, ref selectableComponents, ref filled);
				if (filled != selectableComponents.Length) throw new Elrevia.Delphi.EAssertionFailed("Assertion failure");
			}
		}

		/// <summary>
		/// A non-container item gives its first container child when it has one; otherwise the
		/// search climbs parents to the nearest container and falls back to the surface root item,
		/// so a valid container is returned whenever a surface exists.
		/// </summary>
		internal IItem FindContainerItem(IItem item)
		{
			if (item != null && !item.IsContainer())
			{
				object found;
				if (SysUtils.Supports(item, typeof(IInternalItem).TypeHandle, out found))
				{
					IInternalItem internalItem = found as IInternalItem;
					int count = internalItem.ChildCount;
					for (int i = 0; i < count; i++)
					{
						IItem child = internalItem[i];
						if (child.IsContainer()) return child;
					}
				}
			}
			IItem result = item;
			while (result != null && !result.IsContainer()) result = result.Parent;
			if (result == null) result = this.Surface.Root;
			return result;
		}

		/// <summary>
		/// Both lookups ask the designer for an IRoot and return its implementing object, or null
		/// when none matches.
		/// </summary>
		internal TComponentRoot FindComponentRoot(Component component)
		{
			IInternalRoot found = ((IComponentDesigner)designer).FindRoot(component) as IInternalRoot;
			if (found != null) return found.Implementor(); else return null;
		}

		internal TComponentRoot FindRootByName(string name)
		{
			IInternalRoot found = ((IComponentDesigner)designer).FindRoot(name) as IInternalRoot;
			if (found != null) return found.Implementor(); else return null;
		}

		internal IDesignEnvironment GetEnvironment() => this.Designer.Environment;

		/// <summary>
		/// A dormant root returns its dormant stream as is. Otherwise the save stream is built
		/// once, after saving notifications and an update-manager pass, and is kept until Modified
		/// drops it. A failed write discards the partial stream. Position is reset to 0 because
		/// callers share the same cached object.
		/// </summary>
		internal TStream GetSaveStream()
		{
			TStream stream;
			if (dormantStream != null) stream = dormantStream;
			else
			{
				if (saveStream == null)
				{
					if (formEditor != null) formEditor.NotifyFormSaving();
					module.RootSaving();
					module.Notify(TNotifyCode.ncFormSaving);
					if (CustomModule != null) CustomModule.Saving();
					RootUpdateManager.Update();
					saveStream = new TMemoryStream();
					try
					{
						WriteRoot(saveStream);
					}
					catch
					{
						TObjectHelper.Free(saveStream);
						saveStream = null;
						throw;
					}
				}
				stream = saveStream;
			}
			stream.Position = 0L;
			return stream;
		}

		internal void IterateSelectionMethods(TIterateMethodsProc func)
		{
			int count = Selections.Count;
			for (int i = 0; i < count; i++) IterateMethods(this, func, Selections[i]);
		}

		/// <summary>
		/// Writer callback: an instance of a proxy class that is not the writer's root and has no
		/// ancestor yet is treated as a frame, and the opened root of that class becomes its
		/// ancestor, so only differences from the frame are written.
		/// </summary>
		internal void FindAncestor(TWriter writer, Component instance, string name, ref Component ancestorComponent, ref Component rootAncestor)
		{
			if (ancestorComponent == null && !object.Equals(instance, ((TFiler)writer).Root) && ProxiesUnit.IsProxyClass(TObjectHelper.ClassType(instance)))
			{
				IInternalRoot frameRoot = designer.OpenRootClass(ClassNameOf(instance)) as IInternalRoot;
				if (frameRoot != null)
				{
					ancestorComponent = frameRoot.Root;
					rootAncestor = ancestorComponent;
					if (unitDependencies != null) unitDependencies.Add(frameRoot.Module.GetModuleName());
				}
			}
		}

		/// <summary>
		/// Loads the root inside a global loading bracket: convert text to binary, read the header,
		/// create the root from its ancestor and read the properties. Any failure tears down the
		/// designer and frees the partly built root.
		/// </summary>
		internal void LoadRoot(TStream stream)
		{
			ClassesUnit.BeginGlobalLoading();
			TStream binary = null;
			string rootName = null, ancestorName = null;
			try
			{
				binary = ConvertStream(stream, true);
				try
				{
					ReadRootHeader(binary, ref rootName, ref ancestorName);
					root = CreateRoot(rootName, ancestorName);
					ReadObjectFromStream(root, binary);
					NotifyUpdateManagersModified();
					ClassesUnit.NotifyGlobalLoading();
				}
				catch
				{
					DeinitializeDesigner();
					TObjectHelper.Free(root);
					root = null;
					ClearRootReferences();
					throw;
				}
			}
			finally
			{
				// The converted stream is freed only when ConvertStream made a copy; the caller's
				// stream is never freed here.
				if (!object.Equals(binary, stream)) TObjectHelper.Free(binary);
				ClassesUnit.EndGlobalLoading();
			}
		}

		/// <summary>
		/// Text resources are converted into a new binary memory stream, and binary ones are
		/// returned as they are; rememberFormat is true only when loading the root, so a paste
		/// never changes the save format in textDfm.
		/// </summary>
		internal TStream ConvertStream(TStream stream, bool rememberFormat)
		{
			streamFormat = ClassesUnit.TestStreamFormat(stream);
			TStream result;
			if (streamFormat != TStreamOriginalFormat.sofText)
			{
				result = stream;
				if (rememberFormat) textDfm = false;
			}
			else
			{
				result = new TMemoryStream();
				try
				{
					ClassesUnit.ObjectTextToResource(stream, result);
					result.Position = 0L;
					if (rememberFormat) textDfm = true;
				}
				catch
				{
					TObjectHelper.Free(result);
					throw;
				}
			}
			return result;
		}

		/// <summary>
		/// Peeks at the signature, the filer flags and the root class name, then restores the
		/// position so that ReadObjectFromStream later starts at the object data.
		/// </summary>
		internal void ReadRootHeader(TStream stream, ref string rootName, ref string ancestorName)
		{
			stream.ReadResHeader();
			int position = (int)stream.Position;
			TFilerFlags flags = default(TFilerFlags);
			int childPos = 0;
			try
			{
				TReader reader = new TReader(stream, 256);
				try
				{
					reader.ReadSignature();
					reader.ReadPrefix(ref flags, ref childPos);
					rootName = reader.ReadStr();
					ancestorName = Module.GetAncestorClassName(rootName);
					// Without the inherited flag, an ancestor name that the designer does not know
					// as a root base class is replaced by "TFORM".
					if (((int)flags & FilerInherited) == 0 && !this.Designer.IsRootBaseClass(ancestorName)) ancestorName = "TFORM";
				}
				finally
				{
					TObjectHelper.Free(reader);
				}
			}
			finally
			{
				stream.Position = (long)position;
			}
		}

		/// <summary>
		/// Base classes have no ancestor root and give null; any other class must open as a root,
		/// or EClassNotFound is raised with the class name.
		/// </summary>
		internal IRoot OpenAncestorRoot(string className)
		{
			IRoot result;
			if (this.Designer.IsRootBaseClass(className)) result = null;
			else
			{
				result = designer.OpenRootClass(className);
				if (result == null)
					throw new EClassNotFound(SysUtils.Format(Elrevia.Vcl.RTLConsts.Unit.SAncestorNotFound, new object[] { className }));
			}
			return result;
		}

		/// <summary>
		/// With an ancestor root, the base class and custom module class are copied from it and
		/// AncestorModuleClosed is hooked to its module; without one, both are looked up by the
		/// ancestor name.
		/// </summary>
		internal void SetupAncestor(string ancestorName)
		{
			ancestor = OpenAncestorRoot(ancestorName) as IInternalRoot;
			if (ancestor != null)
			{
				rootBaseClass = ancestor.RootBaseClass;
				customModuleClass = ancestor.GetCustomModuleClass();
				ancestor.Module.Module.Closed += new EventHandler(AncestorModuleClosed);
			}
			else
			{
				rootBaseClass = this.Designer.FindBaseClass(ancestorName);
				customModuleClass = this.Designer.FindCustomModuleClass(ancestorName);
			}
		}

		/// <summary>
		/// Builds the root instance. With an ancestor, it creates a proxy subclass of the
		/// ancestor's class, streams the whole ancestor into the new root and sets the ancestor
		/// flag on it. Without one, it subclasses RootClass. On failure the root is freed and
		/// references are cleared.
		/// </summary>
		internal Component CreateRootInstance(string className)
		{
			modifiedWhileLoading = false;
			Component result;
			try
			{
				if (ancestor != null)
				{
					Component ancestorRoot = ancestor.Root;
					CheckInheritable(ancestorRoot);
					// Resolves and caches rootClass before the subclass is created; FindRootClass
					// raises when no registration matches.
					GetRootClass();
					TClass rootType = ProxiesUnit.CreateSubClass(TObjectHelper.ClassType(ancestorRoot), className, module.GetModuleName());
					result = CreateRootComponent(this, rootType);
					ancestorRoot = ancestor.Root;
					CheckInheritable(ancestorRoot);
					// Frames read from the ancestor's stream must not get their own update
					// managers; the flag is set back to true in the finally block.
					createUpdateManagers = false;
					TMemoryStream stream = new TMemoryStream();
					try
					{
						TWriter writer = new TWriter(stream, 4096);
						try
						{
							writer.OnFindAncestor = new TFindAncestorEvent(FindAncestor);
							// Writing the ancestor against no ancestor of its own produces its
							// full content, which is then read into the new root.
							writer.WriteDescendent(ancestorRoot, (Component)null);
						}
						finally
						{
							TObjectHelper.Free(writer);
						}
						stream.Position = 0L;
						ReadObjectFromStream(root, stream);
						new TFilerAccess(root).SetAncestor(true);
					}
					finally
					{
						createUpdateManagers = true;
						TObjectHelper.Free(stream);
					}
				}
				else
				{
					TClass rootType = ProxiesUnit.CreateSubClass(RootClass, className, module.GetModuleName());
					result = CreateRootComponent(this, rootType);
				}
			}
			catch
			{
				TObjectHelper.Free(root);
				root = null;
				ClearRootReferences();
				throw;
			}
			return result;
		}

		/// <summary>
		/// Two passes over the ancestor's components: the first gathers every name that is not
		/// inheritable and raises with a singular or plural message; the second rejects any
		/// blank-named component that IsBlankNameInheritenceException does not allow.
		/// </summary>
		internal void CheckInheritable(Component ancestorRoot)
		{
			TStringList invalidComponents = new TStringList();
			try
			{
				int count = ComponentCount(ancestorRoot);
				for (int i = 0; i < count; i++)
				{
					Component component = ComponentAt(ancestorRoot, i);
					if (!HasStyle(component, StyleInheritable)) invalidComponents.Add(NameOf(component));
				}
				if (invalidComponents.Count > 0)
				{
					if (invalidComponents.Count == 1) RaiseInvalidComponents(ancestorRoot, invalidComponents, Unit.sCannotInheritFrom);
					else RaiseInvalidComponents(ancestorRoot, invalidComponents, Unit.sCannotInheritFroms);
				}
				count = ComponentCount(ancestorRoot);
				for (int i = 0; i < count; i++)
				{
					Component component = ComponentAt(ancestorRoot, i);
					if (string.IsNullOrEmpty(NameOf(component)) && !IsBlankNameInheritenceException(component))
						throw FormattedError(Unit.sBlankName, NameOf(ancestorRoot));
				}
			}
			finally
			{
				TObjectHelper.Free(invalidComponents);
			}
		}

		/// <summary>
		/// The root name is the class name without its first character, so "TForm1" gives the
		/// component name "Form1".
		/// </summary>
		internal Component CreateRoot(string rootName, string ancestorName)
		{
			SetupAncestor(ancestorName);
			Component result = CreateRootInstance(rootName);
			TComponentHelper.ChangeComponentName(root, Copy(rootName, 2, 255));
			return result;
		}

		/// <summary>
		/// Reader callback: a method the reader cannot find on the root's class is created on the
		/// proxy subclass, so the event link survives loading.
		/// </summary>
		internal void ReaderFindMethod(TReader reader, string methodName, ref MemberInfo address, ref bool error)
		{
			if (address == null && object.Equals(((TFiler)reader).Root, root))
			{
				address = ProxiesUnit.CreateSubClassMethod(root, methodName);
				error = false;
			}
		}

		/// <summary>
		/// Every reader error marks the root modified. rerCancel leaves the error unhandled so the
		/// read fails, rerIgnoreAll also handles every later error silently, and skipNextError
		/// covers only one error.
		/// </summary>
		internal void ReaderError(TReader reader, string message, ref bool handled)
		{
			modifiedWhileLoading = true;
			if (ignoreAllErrors || skipNextError) handled = true;
			else
			{
				TRootReadErrorResult result = RootReadError(message);
				handled = !(result == TRootReadErrorResult.rerCancel);
				ignoreAllErrors = result == TRootReadErrorResult.rerIgnoreAll;
			}
			skipNextError = false;
		}

		/// <summary>
		/// Reader callback for an inherited component that is missing from the ancestor; the user
		/// chooses to delete it, rename it to an existing inherited component of a matching class,
		/// or create it anew.
		/// </summary>
		internal void ReaderAncestorNotFound(TReader reader, string componentName, TClass componentClass, ref Component component)
		{
			TStrings candidates = new TStringList();
			try
			{
				Component lookupRoot = ((TFiler)reader).LookupRoot;
				// LookupRoot differs from Root while a frame nested in the root is being read,
				// which selects the frame recovery path and the frame's class name as the ancestor
				// name.
				bool recoveringFrame = !object.Equals(((TFiler)reader).LookupRoot, ((TFiler)reader).Root);
				int count = ComponentCount(lookupRoot);
				for (int i = 0; i < count; i++)
				{
					Component candidate = ComponentAt(lookupRoot, i);
					if (HasState(candidate, StateAncestor) && TObjectHelper.InheritsFrom(TObjectHelper.ClassType(candidate), componentClass))
						candidates.Add(NameOf(candidate));
				}
				string newName = componentName;
				string ancestorName;
				if (ancestor != null && !recoveringFrame) ancestorName = NameOf(ancestor.Root);
				else ancestorName = Copy(ClassNameOf(lookupRoot), 2, 255);
				switch (InheritenceRecovery(NameOf(lookupRoot), ancestorName, ref newName, candidates.CommaText, recoveringFrame))
				{
				case TRecoveryResult.rrDelete:
					// Setting skipNextError makes ReaderError accept the error that follows for
					// the dropped component.
					skipNextError = true;
					component = null;
					break;
				case TRecoveryResult.rrRename:
					component = TComponentHelper.FindComponent(lookupRoot, newName);
					break;
				case TRecoveryResult.rrCreate:
					component = ClassesUnit.CreateDesignComponent(componentClass, lookupRoot, false, false, false);
					TComponentHelper.SetParentComponent(component, reader.Parent);
					SetComponentName(component, newName);
					break;
				}
			}
			finally
			{
				TObjectHelper.Free(candidates);
			}
		}

		/// <summary>
		/// When the reader has no class yet, a designer root of that class name is used only when
		/// it is a proxy class that CanClassBeFrame accepts; otherwise the environment's registered
		/// class is used.
		/// </summary>
		internal void ReaderFindComponentClass(TReader reader, string className, ref TClass componentClass)
		{
			if (componentClass == null)
			{
				IInternalRoot frameRoot = designer.OpenRootClass(className) as IInternalRoot;
				if (frameRoot != null)
				{
					componentClass = TObjectHelper.ClassType(frameRoot.Root);
					if (!ProxiesUnit.IsProxyClass(componentClass) || !CanClassBeFrame(componentClass)) componentClass = null;
				}
				if (componentClass == null) componentClass = Environment.GetComponentClass(className);
			}
		}

		internal void ReaderCreateComponent(TReader reader, TClass componentClass, ref Component component)
		{
			component = CreateFrameInstance(componentClass, reader.Owner);
		}

		/// <summary>
		/// Creates a frame from an open root of the same proxy class: it checks nesting and
		/// inheritability, streams the frame root's content into the new instance and marks that
		/// content as inherited. Non-proxy classes and unopened roots give null.
		/// </summary>
		internal Component CreateFrameInstance(TClass componentClass, Component owner)
		{
			Component result = null;
			if (ProxiesUnit.IsProxyClass(componentClass))
			{
				IInternalRoot frameRoot = designer.OpenRootClass(TObjectHelper.ClassName(componentClass)) as IInternalRoot;
				if (frameRoot != null)
				{
					if (frameRoot.CustomModule.Nestable())
					{
						Component frameAncestor = frameRoot.Root;
						Unit.CheckNotNestedInSelf(frameAncestor, owner);
						CheckInheritable(frameAncestor);
						result = ClassesUnit.CreateDesignComponent(componentClass, owner, true, true, true);
						try
						{
							frames.Add(result);
							// The caller's setting is saved and turned off, so frames nested
							// inside this one get no managers of their own; only this frame gets
							// one, when the saved setting allowed it.
							bool trackUpdates = createUpdateManagers;
							createUpdateManagers = false;
							try
							{
								TMemoryStream stream = new TMemoryStream();
								try
								{
									TWriter writer = new TWriter(stream, 4096);
									try
									{
										writer.OnFindAncestor = new TFindAncestorEvent(FindAncestor);
										writer.WriteDescendent(frameAncestor, (Component)null);
									}
									finally
									{
										TObjectHelper.Free(writer);
									}
									stream.Position = 0L;
									ReadObjectFromStream(result, stream);
									MarkAsAncestor(this, result);
									if (trackUpdates)
									{
										IUpdateManager frameManager = new TUpdateManager(result, frameAncestor, frameRoot.UpdateManager, this as IUpdateManagerCallback) as IUpdateManager;
										updateManagers.Add(frameManager);
									}
								}
								finally
								{
									TObjectHelper.Free(stream);
								}
							}
							finally
							{
								createUpdateManagers = trackUpdates;
							}
						}
						catch
						{
							// A failure frees the frame instance; it stays in the frames list.
							TObjectHelper.Free(result);
							throw;
						}
					}
					else throw new Exception(Unit.sCannotPasteForm);
				}
			}
			return result;
		}

		/// <summary>
		/// Passes the value of every class-typed published property that is set to AddClassProp;
		/// GetUnits uses it to collect the classes of property values.
		/// </summary>
		internal void AddClassProps(TList classList, object instance)
		{
			if (instance != null && TObjectHelper.ClassInfo(TObjectHelper.ClassType(instance)) != null)
			{
				Type classInfo = TObjectHelper.ClassInfo(TObjectHelper.ClassType(instance));
				int count = TypInfoUnit.GetTypeData(classInfo).PropCount();
				if (count > 0)
				{
					MemberInfo[] props = TypInfoUnit.GetPropInfos(classInfo);
					for (int i = 0; i < count; i++)
					{
						MemberInfo prop = props[i];
						if (TTypeInfoHelper.Kind(TPropInfoHelper.PropType(prop)) == TTypeKind.tkClass)
						{
							object value = TypInfoUnit.GetObjectProp(instance, prop, (TClass)null);
							if (value != null) AddClassProp(classList, value);
						}
					}
				}
			}
		}

		/// <summary>
		/// Unresolved cross-root links must be redirected or rejected by CheckFixups before
		/// anything is written.
		/// </summary>
		internal void WriteRoot(TStream stream)
		{
			CheckFixups(this, root);
			Component ancestorRoot = null;
			if (ancestor != null) ancestorRoot = ancestor.Root;
			WriteRootToStream(this, stream, root, ancestorRoot);
		}

		/// <summary>
		/// Opens every root named by an unresolved fixup reference of the instance, so that links
		/// into other modules can resolve.
		/// </summary>
		internal void OpenReferencedRoots(Component instance)
		{
			TStrings names = new TStringList();
			try
			{
				ClassesUnit.GetFixupReferenceNames(instance, names);
				int count = names.Count;
				for (int i = 0; i < count; i++) Environment.OpenRoot(names.get_Strings(i), false);
			}
			finally
			{
				TObjectHelper.Free(names);
			}
		}

		/// <summary>
		/// Brings back every referenced root that is currently open, which matters when those roots
		/// are dormant.
		/// </summary>
		internal void ResurrectReferencedRoots(Component instance)
		{
			TStrings names = new TStringList();
			try
			{
				ClassesUnit.GetFixupReferenceNames(instance, names);
				int count = names.Count;
				for (int i = 0; i < count; i++)
				{
					IInternalRoot referenced = ((IComponentDesigner)designer).FindRoot(names.get_Strings(i)) as IInternalRoot;
					if (referenced != null) referenced.Resurrect();
				}
			}
			finally
			{
				TObjectHelper.Free(names);
			}
		}

		/// <summary>
		/// Clears links to the component from the root and every owned component; the loop runs
		/// backwards because ClearReferences may free the instance it visits.
		/// </summary>
		internal void RemoveReferencesTo(Component component)
		{
			ClearReferences(this, root, component);
			for (int i = ComponentCount(root) - 1; i >= 0; i--) ClearReferences(this, ComponentAt(root, i), component);
		}

		/// <summary>
		/// Renames pasted handlers to follow renamed components and keeps every name unique. For
		/// example, with the rename Button1 to Button2, "Button1Click" becomes "Button2" plus Copy
		/// from position 8, which is "Click". The new name is recorded as a rename and applied to
		/// the proxy method.
		/// </summary>
		internal void RenamePastedMethods()
		{
			int eventCount = events.Count;
			for (int i = 0; i < eventCount; i++)
			{
				TEventItem item = events[i];
				int renameCount = renames.Count;
				for (int j = 0; j < renameCount; j++)
				{
					TRenameItem rename = renames[j];
					if (IsNamePrefix(rename.Source, item.Name))
					{
						item.Name = string.Concat(rename.Target, Copy(item.Name, (rename.Source?.Length ?? 0) + 1, int.MaxValue));
						break;
					}
				}
				item.Name = UniqueMethodName(this, item.Name);
				if (!SameString(item.OriginalName, item.Name)) renames.Add(item.OriginalName, item.Name);
				ProxiesUnit.RenameSubClassMethod(root, item.Value, item.Name);
			}
		}

		/// <summary>
		/// For each pasted handler the module did not add, NewValue becomes the root's existing
		/// method with the original name, which may be null, and the temporary proxy method is
		/// destroyed.
		/// </summary>
		internal void DropUnaddedMethods(TStrings addedMethods)
		{
			int count = events.Count;
			for (int i = 0; i < count; i++)
			{
				TEventItem item = events[i];
				if (addedMethods.IndexOf(item.Name) < 0)
				{
					item.NewValue = TObjectHelper.MethodAddress(TObjectHelper.ClassType(root), item.OriginalName);
					ProxiesUnit.DestroySubClassMethod(root, item.Value);
				}
			}
		}

		/// <summary>
		/// Walks the pasted selection's handlers only when at least one event maps to a different
		/// method.
		/// </summary>
		internal void RemapChangedMethods()
		{
			if (HasRemappedMethods(this)) IterateSelectionMethods(new TIterateMethodsProc(RemapMethodProp));
		}

		/// <summary>
		/// During a paste, a name already used in the root is replaced by a fresh unique name, and
		/// the old-to-new pair is recorded for ReaderReferenceName and the method renaming.
		/// </summary>
		internal void ReaderSetName(TReader reader, Component component, ref string name)
		{
			if (object.Equals(((TFiler)reader).Root, root) && TComponentHelper.FindComponent(root, name) != null)
			{
				string oldName = name;
				name = UniqueName(ClassNameOf(component));
				renames.Add(oldName, name);
			}
		}

		/// <summary>
		/// References read during a paste are rewritten through the renames list, so links between
		/// pasted components follow their new names.
		/// </summary>
		internal void ReaderReferenceName(TReader reader, ref string name)
		{
			if (object.Equals(((TFiler)reader).Root, root)) renames.Rename(ref name);
		}

		/// <summary>
		/// Every handler in pasted data resolves to a placeholder proxy method; error is always
		/// cleared, so unknown methods never stop a paste.
		/// </summary>
		internal void PasteFindMethod(TReader reader, string methodName, ref MemberInfo address, ref bool error)
		{
			if (object.Equals(((TFiler)reader).Root, root)) address = FindPastedMethod(this, methodName);
			error = false;
		}

		/// <summary>
		/// Rejects components with no design icon, except while undeleting, and components that
		/// cannot be inherited when this root has descendants; a rejected component is freed before
		/// the error goes on, and accepted ones are added to the selection.
		/// </summary>
		internal void PastedComponentRead(Component component)
		{
			try
			{
				if (!undeleting && Unit.IsNoIconComponent(component))
					throw FormattedError(Unit.sPasteError, ClassNameOf(component));
				if (RootUpdateManager.HasDescendents && !HasStyle(component, StyleInheritable))
					throw FormattedError(Unit.sCannotInheritControl, ClassNameOf(component));
				ValidateComponent(component);
			}
			catch
			{
				TObjectHelper.Free(component);
				throw;
			}
			SelectComponent(component, true);
		}

		/// <summary>
		/// Moves each pasted component by AdjustComponent, using the paste target and the original
		/// bounds, before the normal checks.
		/// </summary>
		internal void PastedComponentReadAdjusted(Component component)
		{
			AdjustComponent(component, pasteRect, pasteBounds);
			PastedComponentRead(component);
		}

		internal void AddImportedRoot(string name) => importedRoots.Add(name);

		/// <summary>
		/// Sets the modify time, creates the root update manager, tied to the ancestor's manager
		/// when there is one, and gets the root editor. It then tells the design notifications,
		/// last registered first, that the designer opened, with the surface marked as initializing
		/// meanwhile.
		/// </summary>
		internal void InitializeRoot(bool resurrected = false)
		{
			if (modifiedWhileLoading) modifyTime = designer.Environment.GetCurTime(); else modifyTime = timeAtLoad;
			if (ancestor != null) rootUpdateManager = new TUpdateManager(root, ancestor.Root, ancestor.UpdateManager, this as IUpdateManagerCallback) as IUpdateManager;
			else rootUpdateManager = new TUpdateManager(root, null, null, this as IUpdateManagerCallback) as IUpdateManager;
			IDesigner thisDesigner = this as IDesigner;
			rootEditor = DesignEditorsUnit.GetComponentEditor(root, thisDesigner);
			InitializeDesigner();
			if (surface != null) surface.SetInitializing(true);
			try
			{
				for (int i = Unit.designNotifications.GetCount() - 1; i >= 0; i--)
				{
					IDesignNotification notification = Unit.designNotifications.Get(i) as IDesignNotification;
					if (notification != null) notification.DesignerOpened(thisDesigner, resurrected);
				}
			}
			finally
			{
				if (surface != null) surface.SetInitializing(false);
			}
		}

		/// <summary>
		/// Closes the root in a fixed order: notifications first, then dependency lists, surface,
		/// designer, caches, the root instance and finally its proxy class.
		/// </summary>
		internal void FinalizeRoot(bool goingDormant = false)
		{
			IDesigner thisDesigner = this as IDesigner;
			selections.Items.Clear();
			IDesignNotification notification;
			// Listeners are called from a snapshot and skipped when they were removed meanwhile,
			// so a listener that unregisters during the callback is not called afterward.
			IInterfaceList snapshot = new TInterfaceList() as IInterfaceList;
			int count = Unit.designNotifications.GetCount();
			for (int i = 0; i < count; i++) snapshot.Add(Unit.designNotifications.Get(i));
			count = snapshot.GetCount();
			for (int i = 0; i < count; i++)
			{
				notification = snapshot.Get(i) as IDesignNotification;
				if (notification != null && Unit.designNotifications.IndexOf(notification) != -1) notification.DesignerClosed(thisDesigner, goingDormant);
			}
			// A second pass over the live list reaches only the listeners added during the first
			// pass.
			count = Unit.designNotifications.GetCount();
			for (int i = 0; i < count; i++)
			{
				notification = Unit.designNotifications.Get(i) as IDesignNotification;
				if (notification != null && snapshot.IndexOf(notification) == -1) notification.DesignerClosed(thisDesigner, goingDormant);
			}
			if (root != null) lastRootName = NameOf(root);
			ClearDependents();
			ClearDependencies();
			if (surface != null) surface.Close();
			surface = null;
			if (surfaceDesigner != null) surfaceDesigner.Close();
			surfaceDesigner = null;
			DeinitializeDesigner();
			rootEditor = null;
			rootUpdateManager = null;
			TObjectHelper.Free(saveStream);
			saveStream = null;
			// The class is captured before FreeRoot because the proxy subclass can be destroyed
			// only after its instance has been freed.
			TClass rootType = TObjectHelper.ClassType(root);
			FreeRoot(root);
			root = null;
			customModule = null;
			ProxiesUnit.DestroySubClass(rootType);
		}

		/// <summary>
		/// Ignored while closing. With several items selected, each one is marked and grab handles
		/// are hidden; a single item is unmarked and gets the grab handles. Items still selected
		/// are taken out of the previous list so the unmarking pass does not clear them.
		/// </summary>
		internal void SelectionChanged(object sender)
		{
			if (!closing)
			{
				IInterfaceList previous = markedItems;
				IInterfaceList current = null;
				if (Selections.Count > 0)
				{
					noSelection = false;
					if (Selections.Count > 1)
					{
						current = new TInterfaceList() as IInterfaceList;
						int count = Selections.Count;
						for (int i = 0; i < count; i++)
						{
							IInternalItem item = Selections.Items[i] as IInternalItem;
							current.Add(item);
							if (previous != null) previous.Remove(item);
						}
						this.Surface.GrabHandles.Selection = null;
					}
					else
					{
						(Selections.Items[0] as IInternalItem).Marked = false;
						this.Surface.GrabHandles.Selection = Selections.Items[0];
					}
				}
				if (previous != null)
				{
					int count = previous.GetCount();
					for (int i = 0; i < count; i++) (previous.Get(i) as IInternalItem).Marked = false;
				}
				if (current != null)
				{
					int count = current.GetCount();
					for (int i = 0; i < count; i++) (current.Get(i) as IInternalItem).Marked = true;
				}
				this.Designer.UpdateSelections();
				markedItems = current;
			}
		}

		/// <summary>
		/// Tells the root manager and every frame manager that content changed.
		/// </summary>
		internal void NotifyUpdateManagersModified()
		{
			if (RootUpdateManager != null) RootUpdateManager.Modified();
			int count = updateManagers.GetCount();
			for (int i = 0; i < count; i++) (updateManagers.Get(i) as IUpdateManager).Modified();
		}

		protected internal void BringToFront() => ZOrder(true);

		protected internal void SendToBack() => ZOrder(false);

		/// <summary>
		/// Replaces the selection with every root-owned component that has a design icon, inside
		/// one selection batch so observers see a single change.
		/// </summary>
		protected internal void SelectAll()
		{
			Selections.Items.BeginSelections();
			try
			{
				ClearSelection();
				int count = ComponentCount(Root);
				for (int i = 0; i < count; i++)
				{
					Component component = ComponentAt(Root, i);
					if (!Unit.IsNoIconComponent(component)) Select(component, true);
				}
			}
			finally
			{
				Selections.Items.EndSelections();
			}
		}

		/// <summary>
		/// Moves each selected item to the front or back, then puts containers in front again;
		/// Modified runs before and after the moves.
		/// </summary>
		protected internal void ZOrder(bool Front)
		{
			Modified();
			int count = Selections.Count;
			for (int i = 0; i < count; i++) (Selections.Items[i] as IInternalItem).ZOrder(Front);
			this.Surface.MoveContainersFront();
			Modified();
		}

		/// <summary>
		/// Snaps each item's top-left corner to the grid and keeps its size; the selection is first
		/// cut down to items that share one parent.
		/// </summary>
		protected internal void AlignToGrid()
		{
			if (Selections.Count > 0 && !GetLocked())
			{
				ForceCommonParent();
				int count = Selections.Count;
				for (int i = 0; i < count; i++)
				{
					IItem item = Selections.Items[i];
					TRect bounds = item.BoundsRect;
					TRect newBounds = default(TRect);
					newBounds.TopLeft = SurfaceDesigner.PointToGrid(bounds.TopLeft, true);
					newBounds.Bottom = bounds.Bottom - bounds.Top + newBounds.Top;
					newBounds.Right = bounds.Right - bounds.Left + newBounds.Left;
					item.BoundsRect = newBounds;
				}
				Modified();
			}
		}

		/// <summary>
		/// A negative index stands for the root itself; other indices follow the numbering of
		/// CountComponents.
		/// </summary>
		protected internal Component CompIndexToComponent(int Index)
		{
			Component component = root;
			if (Index >= 0) component = ComponentAtIndex(root, ref Index);
			return component;
		}

		protected internal Component FindCurrentParent() => DesignerUnit.ExtractComponent(FindCurrentParentItem());

		/// <summary>
		/// A single selection gives its container item; no selection or a multiple selection gives
		/// the surface root.
		/// </summary>
		protected internal IItem FindCurrentParentItem()
		{
			if (Selections.Count == 1) return FindContainerItem(Selections.Items[0]); else return this.Surface.Root;
		}

		/// <summary>
		/// The parent of the first selected item is the reference; the loop runs backwards so that
		/// removing an item does not shift the ones not yet checked.
		/// </summary>
		protected internal void ForceCommonParent()
		{
			if (Selections.Count > 0)
			{
				Selections.Items.BeginSelections();
				try
				{
					IItem parent = Selections.Items[0].Parent;
					for (int i = Selections.Count - 1; i >= 0; i--)
						if (!DesignerUnit.SameItem(Selections.Items[i].Parent, parent)) Selections.Items.Remove(i);
				}
				finally
				{
					Selections.Items.EndSelections();
				}
			}
		}

		protected internal bool IsRootSelected() => selections.FindItemFor(root) != null;

		/// <summary>
		/// The read components become the new selection in one batch, and containers are resynced
		/// and moved to the front afterward.
		/// </summary>
		protected internal void SelectReadStream(TStream S, Component Parent, bool AdjustPos, TRect Rect)
		{
			ClearSelection();
			Selections.Items.BeginSelections();
			try
			{
				ReadStream(S, Parent, AdjustPos, Rect);
			}
			finally
			{
				Selections.Items.EndSelections();
			}
			this.Surface.ResyncContainers();
			this.Surface.MoveContainersFront();
		}

		/// <summary>
		/// Reads pasted or undeleted data laid out as StreamSelection writes it: optional bounds,
		/// then components, then method source. Reader callbacks rename clashing components and
		/// collect handler placeholders.
		/// </summary>
		protected internal void ReadStream(TStream S, Component Parent, bool AdjustPos, TRect Rect)
		{
			events = null;
			renames = null;
			TStream stream = null;
			TReader reader = null;
			// Activates the root's class group and keeps the previous group, which the finally
			// block restores even when reading fails.
			TClass previousGroup = ClassesUnit.ActivateClassGroup(GetActiveClassGroup());
			try
			{
				events = new TEvents();
				renames = new TRenames();
				stream = ConvertStream(S, false);
				reader = new TReader(stream, 1024);
				reader.OnSetName += new TSetNameEvent(ReaderSetName);
				reader.OnReferenceName += new TReferenceNameEvent(ReaderReferenceName);
				reader.OnFindMethod += new TFindMethodEvent(PasteFindMethod);
				reader.OnFindComponentClass += new TFindComponentClassEvent(ReaderFindComponentClass);
				reader.OnCreateComponent += new TCreateComponentEvent(ReaderCreateComponent);
				pasteRect = Rect;
				// An integer as the first value means WriteSelectionBounds wrote four bounds;
				// anything else means no bounds, and the empty rect is used.
				TValueType valueType = reader.NextValue();
				if (valueType >= TValueType.vaInt8 && valueType <= TValueType.vaInt32)
				{
					pasteBounds.Left = reader.ReadInteger();
					pasteBounds.Top = reader.ReadInteger();
					pasteBounds.Right = reader.ReadInteger();
					pasteBounds.Bottom = reader.ReadInteger();
				}
				else pasteBounds = Unit.EmptyRect;
				DisableAlignments();
				try
				{
					if (AdjustPos) reader.ReadComponents(root, Parent, new TReadComponentsProc(PastedComponentReadAdjusted));
					else reader.ReadComponents(root, Parent, new TReadComponentsProc(PastedComponentRead));
				}
				finally
				{
					EnableAlignments();
				}
				// The method source sits after the components, so it can only be read once
				// ReadComponents has finished.
				ReadPastedMethods(this, stream, reader);
			}
			finally
			{
				TObjectHelper.Free(reader);
				if (!object.Equals(stream, S)) TObjectHelper.Free(stream);
				TObjectHelper.Free(renames);
				renames = null;
				TObjectHelper.Free(events);
				events = null;
				ClassesUnit.ActivateClassGroup(previousGroup);
			}
		}

		/// <summary>
		/// Reads a whole root or frame with the loading callbacks; both error flags are reset so
		/// that an Ignore All choice lasts for one read only.
		/// </summary>
		protected internal virtual void ReadObjectFromStream(Component Instance, TStream Stream)
		{
			TReader reader = new TReader(Stream, 4096);
			try
			{
				ignoreAllErrors = false;
				skipNextError = false;
				reader.OnFindMethod += new TFindMethodEvent(ReaderFindMethod);
				reader.OnError += new TReaderError(ReaderError);
				reader.OnAncestorNotFound += new TAncestorNotFoundEvent(ReaderAncestorNotFound);
				reader.OnFindComponentClass += new TFindComponentClassEvent(ReaderFindComponentClass);
				reader.OnCreateComponent += new TCreateComponentEvent(ReaderCreateComponent);
				SetInstanceParent(Instance);
				TClass previousGroup = ClassesUnit.ActivateClassGroup(GetActiveClassGroup());
				try
				{
					reader.ReadRootComponent(Instance);
				}
				finally
				{
					ClassesUnit.ActivateClassGroup(previousGroup);
				}
			}
			finally
			{
				TObjectHelper.Free(reader);
			}
		}

		protected internal MarshalByRefObject SelectedPersistent()
		{
			if (Selections.Count > 0) return Selections[0]; else return null;
		}

		protected internal Component SelectedComponent()
		{
			MarshalByRefObject persistent = SelectedPersistent();
			if (persistent != null && persistent is Component) return persistent as Component; else return null;
		}

		/// <summary>
		/// Writes optional bounds, each selected component with a signature, an end marker, the
		/// optional method source, and a final end marker; UnitDependencies is borrowed for the
		/// FindAncestor callback only until the finally block.
		/// </summary>
		protected internal void StreamSelection(TStream S, bool CopyMethods, bool CopyBounds, TStrings UnitDependencies)
		{
			TWriter writer = new TWriter(S, 1024);
			try
			{
				unitDependencies = UnitDependencies;
				((TFiler)writer).Root = root;
				writer.OnFindAncestor = new TFindAncestorEvent(FindAncestor);
				if (CopyBounds) WriteSelectionBounds(this, writer);
				int count = Selections.Count;
				for (int i = 0; i < count; i++)
				{
					MarshalByRefObject persistent = Selections[i];
					if (persistent is Component)
					{
						writer.WriteSignature();
						writer.WriteComponent(persistent as Component);
					}
				}
				writer.WriteListEnd();
				if (CopyMethods) WriteSelectionMethods(this, writer);
				writer.WriteListEnd();
			}
			finally
			{
				TObjectHelper.Free(writer);
				unitDependencies = null;
			}
		}

		protected internal void ValidateComponent(Component Component)
		{
			if (customModule != null) customModule.ValidateComponent(Component);
		}

		protected internal IDesignerModule Module
		{
			get => module;
		}

		protected internal TList Dependencies
		{
			get => dependencies;
		}

		protected internal TList Dependents
		{
			get => dependents;
		}

		protected internal IDesignEnvironment Environment
		{
			get => GetEnvironment();
		}

		protected internal Component Root
		{
			get => root;
		}

		protected internal string RootBaseClass
		{
			get => rootBaseClass;
		}

		protected internal IComponentDesignSurface Surface
		{
			get => surface;
			set => surface = value;
		}

		protected internal ISurfaceDesigner SurfaceDesigner
		{
			get => surfaceDesigner;
			set => surfaceDesigner = value;
		}

		protected internal TSelections Selections
		{
			get => selections;
		}

		protected internal IUpdateManager RootUpdateManager
		{
			get => rootUpdateManager;
		}

		protected internal IInterfaceList UpdateManagers
		{
			get => updateManagers;
		}

		protected internal IInternalComponentDesigner Designer
		{
			get => designer;
		}

		protected internal TStream UndoStream
		{
			get => undoStream;
		}

		protected internal TOTAFormEditor OTAFormEditor
		{
			get => formEditor;
		}

		/// <summary>
		/// Returns a stream object tied to this root.
		/// </summary>
		protected internal TStream FormFileOpen() => new TRootStream(this);

		protected internal string GetFileName() => fileName;

		protected internal int GetTimeAtLoad() => timeAtLoad;

		protected internal int GetModifyTime() => modifyTime;

		/// <summary>
		/// Reports true and adopts the new age when the file exists and its age differs from the
		/// age seen at load or at the last save.
		/// </summary>
		protected internal bool CheckFileDate()
		{
			bool changed = designer.FileSystemFileExists(fileSystem, fileName) && timeAtLoad != designer.FileSystemFileAge(fileSystem, fileName);
			if (changed) timeAtLoad = designer.FileSystemFileAge(fileSystem, fileName);
			return changed;
		}

		/// <summary>
		/// The new name keeps the current extension, so "Unit1.dfm" renamed to "Main.pas" becomes
		/// "Main.dfm"; the proxy class is renamed under the new module name.
		/// </summary>
		protected internal void Rename(string NewFileName)
		{
			string extension = SysUtils.ExtractFileExt(fileName);
			fileName = SysUtils.ChangeFileExt(NewFileName, extension);
			if (root != null) ProxiesUnit.RenameSubClass(root, ClassNameOf(root), module.GetModuleName());
		}

		/// <summary>
		/// The time returned by the save becomes both the load time and the modify time, and the
		/// format in use is recorded from textDfm.
		/// </summary>
		protected internal void Save()
		{
			timeAtLoad = Unit.SaveStreamToFile(GetSaveStream(), fileSystem, this.Designer, fileName, modifyTime);
			modifyTime = timeAtLoad;
			if (textDfm) streamFormat = TStreamOriginalFormat.sofText; else streamFormat = TStreamOriginalFormat.sofBinary;
		}

		/// <summary>
		/// closing makes SelectionChanged ignore the selection changes caused by teardown; the
		/// update-manager list is replaced with an empty one after the root has been removed from
		/// the designer.
		/// </summary>
		protected internal void Close()
		{
			closing = true;
			try
			{
				noSelection = true;
				FinalizeRoot(false);
				ClearSelection();
				designer.RootListRemove(this as IRoot);
				updateManagers = new TInterfaceList() as IInterfaceList;
			}
			finally
			{
				closing = false;
			}
		}

		protected internal void CreateComponent(IInternalPaletteItem Item) => CreatePaletteComponent(Item, null, TypesUnit.Rect(0, 0, 0, 0));

		/// <summary>
		/// Finds the container under the point, makes the point relative to it unless it is the
		/// root, and snaps it: X=37 with grid 8 gives 37/8*8=32. The 1x1 rect lets
		/// CreatePaletteComponent choose the size.
		/// </summary>
		protected internal void CreateComponentPos(IInternalPaletteItem Item, int X, int Y)
		{
			IItem parent = surface.ItemAt(X, Y);
			while (parent != null && !parent.IsContainer()) parent = parent.Parent;
			if (parent == null) parent = surface.Root;
			TDesignerOptions options = default(TDesignerOptions);
			if (parent.Parent != null)
			{
				TRect bounds = parent.BoundsRect;
				X -= bounds.Left;
				Y -= bounds.Top;
			}
			Environment.GetDesignerOptions(ref options);
			if (options.SnapToGrid)
			{
				X = X / options.GridSizeX * options.GridSizeX;
				Y = Y / options.GridSizeY * options.GridSizeY;
			}
			CreatePaletteComponent(Item, parent, TypesUnit.Rect(X, Y, X + 1, Y + 1));
		}

		/// <summary>
		/// Returns "" for unknown components and for inherited ones, so only components added in
		/// this root report a class.
		/// </summary>
		protected internal string FindCompClass(string CompName)
		{
			Component component = TComponentHelper.FindComponent(root, CompName);
			if (component != null && !HasState(component, StateAncestor)) return ClassNameOf(component); else return "";
		}

		protected internal string GetAncestorName() => TObjectHelper.ClassName(TObjectHelper.ClassParent(rootClass));

		/// <summary>
		/// Counts the root's components plus, recursively, those of inline children; GetCompName,
		/// GetCompType and GetCompInfo index in the same order.
		/// </summary>
		protected internal int GetCompCount()
		{
			if (root != null) return CountComponents(root); else return 0;
		}

		protected internal ICompInfo GetCompInfo(int Index)
		{
			MarshalByRefObject component = CompIndexToComponent(Index);
			if (component != null) return new TCompInfo(this as IInternalRoot, component) as ICompInfo; else return null;
		}

		protected internal string GetCompName(int Index)
		{
			if (root != null)
			{
				if (Index >= 0) return ComponentNameAtIndex(root, ref Index); else return NameOf(root);
			}
			else return "";
		}

		protected internal string GetCompType(int Index)
		{
			if (Index >= 0) return ComponentTypeAtIndex(root, ref Index); else return ClassNameOf(root);
		}

		/// <summary>
		/// Both methods refresh their list before calling Proc for each root in it.
		/// </summary>
		protected internal void GetDependencies(TGetRootProc Proc)
		{
			UpdateDependencies();
			int count = Dependencies.Count;
			for (int i = 0; i < count; i++) Proc((Dependencies[i] as TComponentRoot) as IRoot);
		}

		protected internal void GetDependentRoots(TGetRootProc Proc)
		{
			this.Designer.UpdateRootDependents();
			int count = Dependents.Count;
			for (int i = 0; i < count; i++) Proc((Dependents[i] as TComponentRoot) as IRoot);
		}

		/// <summary>
		/// Resurrects a dormant root first; a plain "TFORM" base class is reported as "".
		/// </summary>
		protected internal string GetDesignClassName()
		{
			Resurrect();
			if (SysUtils.SameText(rootBaseClass, "TFORM")) return ""; else return rootBaseClass;
		}

		protected internal IDesignerModule GetModule() => module;

		protected internal string GetFileSystem() => fileSystem;

		protected internal Component GetRoot() => root;

		protected internal string GetRootName()
		{
			if (root != null) return NameOf(root); else return lastRootName;
		}

		/// <summary>
		/// Collects each component's class chain up to the base Component class, stopping early at
		/// a class already recorded, then its property value classes; selection editors report
		/// their own units, and class unit names are reported last, latest recorded first.
		/// </summary>
		protected internal void GetUnits(TGetStrProc Proc)
		{
			if (root != null)
			{
				TList classes = null;
				try
				{
					classes = new TList();
					int count = ComponentCount(root);
					for (int i = 0; i < count; i++)
					{
						Component component = ComponentAt(root, i);
						for (TClass componentClass = TObjectHelper.ClassType(component); classes.IndexOf(componentClass) < 0; componentClass = TObjectHelper.ClassParent(componentClass))
						{
							classes.Add(componentClass);
							if (componentClass.InstanceType() == typeof(Component)) break;
						}
						AddClassProps(classes, component);
						ISelectionEditorList editors = DesignEditorsUnit.GetSelectionEditors(this as IDesigner, component);
						int editorCount = editors.Count;
						for (int j = 0; j < editorCount; j++) editors[j].RequiresUnits(Proc);
					}
					for (int i = classes.Count - 1; i >= 0; i--)
						Proc(TypInfoUnit.GetTypeData(TObjectHelper.ClassInfo((TClass)classes[i])).UnitName());
				}
				finally
				{
					TObjectHelper.Free(classes);
				}
			}
		}

		/// <summary>
		/// The dormant stream is the same object as the cached save stream, so saveStream is
		/// cleared first; otherwise FinalizeRoot would free the stream that must be kept. If
		/// teardown fails, the stream is freed and the root stays active.
		/// </summary>
		protected internal void GoDormant()
		{
			dormantStream = GetSaveStream();
			try
			{
				saveStream = null;
				(this as IRoot).Hide();
				FinalizeRoot(true);
			}
			catch
			{
				TObjectHelper.Free(dormantStream);
				dormantStream = null;
				throw;
			}
			this.Designer.RootGoingDormant(this as IRoot);
		}

		protected internal bool IsDormant() => dormantStream != null;

		protected internal bool RenameComponent(string CurName, string NewName)
		{
			Component component = TComponentHelper.FindComponent(root, CurName);
			if (component != null)
			{
				SetComponentName(component, NewName);
				return true;
			}
			else return false;
		}

		/// <summary>
		/// Renames a method of the proxy class only when it exists, and marks the root modified.
		/// </summary>
		protected internal void RenameRootMethod(string CurName, string NewName)
		{
			MemberInfo method = TObjectHelper.MethodAddress(TObjectHelper.ClassType(root), CurName);
			if (method != null)
			{
				ProxiesUnit.RenameSubClassMethod(root, method, NewName);
				Modified();
			}
		}

		protected internal void RemoveDependentLinks() => designer.RemoveDependenciesOn(Root);

		protected internal void SetFileSystem(string FileSystem) => fileSystem = FileSystem;

		protected internal void SetRootName(string AName)
		{
			SetComponentName(root, AName);
			Modified();
		}

		/// <summary>
		/// The root's own name selects the root; any other name selects the owned component with
		/// that name, and a missing name changes nothing.
		/// </summary>
		protected internal void SetSelection(string Name)
		{
			if (SameString(Name, NameOf(root))) SelectComponent(root, false);
			else
			{
				Component component = TComponentHelper.FindComponent(root, Name);
				if (component != null) SelectComponent(component, false);
			}
		}

		/// <summary>
		/// Reports that no special help is available and fills every output with an empty value.
		/// </summary>
		protected internal bool SpecialPropertyHelp(string Member, out string HelpFile, out string Context, out THelpType HelpType)
		{
			HelpFile = "";
			Context = "";
			HelpType = default(THelpType);
			return false;
		}

		/// <summary>
		/// True when the root manager or any frame manager can revert the property on this
		/// instance.
		/// </summary>
		protected internal bool CanRevert(MarshalByRefObject Instance, MemberInfo PropInfo)
		{
			if (RootUpdateManager != null && RootUpdateManager.CanRevert(Instance, PropInfo)) return true;
			int count = updateManagers.GetCount();
			for (int i = 0; i < count; i++)
			{
				IUpdateManager manager = updateManagers.Get(i) as IUpdateManager;
				if (manager.CanRevert(Instance, PropInfo)) return true;
			}
			return false;
		}

		/// <summary>
		/// Cuts the selection to one parent and copies it with method source and bounds.
		/// </summary>
		protected internal void CopySelectionToStream(TMemoryStream S, TStrings UnitDependencies)
		{
			if (Selections.Count > 0)
			{
				ForceCommonParent();
				StreamSelection(S, true, true, UnitDependencies);
			}
		}

		protected internal string GetRootBaseClass() => rootBaseClass;

		/// <summary>
		/// Resolves the class on first use and caches it in rootClass.
		/// </summary>
		protected internal TClass GetRootClass()
		{
			if (rootClass == null) rootClass = FindRootClass(this);
			return rootClass;
		}

		protected internal TCustomModuleClass GetCustomModuleClass() => customModuleClass;

		protected internal IInternalComponentDesigner GetComponentDesigner() => designer;

		protected internal IUpdateManager GetUpdateManager() => rootUpdateManager;

		protected internal TComponentRoot Implementor() => this;

		protected internal bool IsFrame(MarshalByRefObject AInstance) => frames.IndexOf(AInstance) >= 0;

		/// <summary>
		/// Runs the edit notifications and invalidates derived state: dependencies, the cached save
		/// stream and global fixups. While reverting, update managers are not notified, so reverted
		/// values are not recorded as new changes.
		/// </summary>
		protected internal void Modified()
		{
			if (formEditor != null) formEditor.FormModified();
			Module.RootModified();
			Module.Notify(TNotifyCode.ncFormModified);
			this.Designer.RootModified(this as IRoot);
			ClearDependencies();
			if (this.Surface != null) this.Surface.Update();
			modifyTime = Environment.GetCurTime();
			TObjectHelper.Free(saveStream);
			saveStream = null;
			if (!reverting) NotifyUpdateManagersModified();
			if (RootUpdateManager != null && !reverting) RootUpdateManager.Modified();
			ClassesUnit.GlobalFixupReferences();
			if (this.Surface != null) this.Surface.MoveContainersFront();
		}

		/// <summary>
		/// With no parent given, the paste goes into the current container; positions are adjusted
		/// to the target rect.
		/// </summary>
		protected internal void PasteSelectionFromStream(TMemoryStream S, Component Parent, TRect Rect)
		{
			componentCreated = true;
			if (Parent == null) Parent = FindCurrentParent();
			SelectReadStream(S, Parent, true, Rect);
			Modified();
		}

		protected internal void RemoveDependenciesOn(Component Component)
		{
			RemoveReferencesTo(Component);
			ClearDependencies();
		}

		/// <summary>
		/// The resurrecting flag stops re-entry, for example through GetDesignClassName, while the
		/// root is rebuilt. The finally block puts the stream back so that a failed reload leaves
		/// the root dormant. The stream is freed only after a successful reload.
		/// </summary>
		protected internal void Resurrect()
		{
			modifiedWhileLoading = false;
			if (!resurrecting && dormantStream != null)
			{
				resurrecting = true;
				TStream stream = dormantStream;
				try
				{
					UpdateOptions();
					stream.Position = 0L;
					LoadRoot(stream);
					InitializeRoot(true);
					OpenReferencedRoots(Root);
					ResurrectReferencedRoots(Root);
				}
				finally
				{
					dormantStream = stream;
					resurrecting = false;
				}
				TObjectHelper.Free(dormantStream);
				dormantStream = null;
				module.RootResurrected();
			}
		}

		/// <summary>
		/// The root manager takes precedence; otherwise every frame manager that can revert the
		/// property does so, and Modified runs only when something was reverted.
		/// </summary>
		protected internal void Revert(MarshalByRefObject Instance, MemberInfo PropInfo)
		{
			bool reverted = false;
			if (RootUpdateManager.CanRevert(Instance, PropInfo))
			{
				RootUpdateManager.Revert(Instance, PropInfo);
				reverted = true;
			}
			else
			{
				int count = updateManagers.GetCount();
				for (int i = 0; i < count; i++)
				{
					IUpdateManager manager = updateManagers.Get(i) as IUpdateManager;
					if (manager.CanRevert(Instance, PropInfo))
					{
						manager.Revert(Instance, PropInfo);
						reverted = true;
					}
				}
			}
			if (reverted) Modified();
		}

		/// <summary>
		/// Grab handles are active only when asked for and the surface designer is not locked.
		/// </summary>
		protected internal void SetActive(bool Value)
		{
			if (this.Surface != null)
			{
				Elrevia.Vcl.Design.Designer.IGrabHandles grabHandles = this.Surface.GrabHandles;
				grabHandles.SetActive(Value && !SurfaceDesigner.Locked);
			}
		}

		protected internal void SetControlsLocked(bool Value)
		{
			if (Value) SurfaceDesigner.Lock(); else SurfaceDesigner.Unlock();
		}

		/// <summary>
		/// Rebuilds the lists unless they are valid or the root is dormant: roots referenced by the
		/// root or its components, frame roots and the ancestor, which is added once. This root is
		/// then added to each one's Dependents list.
		/// </summary>
		protected internal void UpdateDependencies()
		{
			if (!dependenciesValid && !IsDormant())
			{
				AddDependencies(this, root);
				int count = ComponentCount(root);
				for (int i = 0; i < count; i++) AddDependencies(this, ComponentAt(root, i));
				if (ancestor != null && Dependencies.IndexOf(ancestor.Implementor()) < 0) Dependencies.Add(ancestor.Implementor());
				count = Dependencies.Count;
				for (int i = 0; i < count; i++) (Dependencies[i] as TComponentRoot).Dependents.Add(this);
				dependenciesValid = true;
			}
		}

		/// <summary>
		/// Copies the environment's grid and display options to the surface designer and the
		/// surface; textDfm follows the default format only when no format is known yet, such as
		/// for a new root or after ToggleTextDfm.
		/// </summary>
		protected internal void UpdateOptions()
		{
			TDesignerOptions options = default(TDesignerOptions);
			Environment.GetDesignerOptions(ref options);
			TDesignSurfaceOptions surfaceOptions = default(TDesignSurfaceOptions);
			surfaceOptions.GridSize = TypesUnit.Point(options.GridSizeX, options.GridSizeY);
			if (SurfaceDesigner != null)
			{
				SurfaceDesigner.GridSize = surfaceOptions.GridSize;
				SurfaceDesigner.GridAligned = options.SnapToGrid;
			}
			if (this.Surface != null)
			{
				surfaceOptions.DisplayGrid = options.DisplayGrid;
				surfaceOptions.ShowComponentCaptions = options.ShowComponentCaptions;
				surfaceOptions.ShowDesignerHints = options.ShowDesignerHints;
				surfaceOptions.ShowNonVisualComponents = options.ShowNonVisualComponents;
				surfaceOptions.ShowExtendedControlHints = options.ShowExtendedControlHints;
				this.Surface.SetOptions(surfaceOptions);
				if (streamFormat == TStreamOriginalFormat.sofUnknown) textDfm = options.DFMFormat;
			}
		}

		/// <summary>
		/// Created on first request and kept, with formEditorRef holding a second reference.
		/// </summary>
		protected internal ToolsAPI.IOTAFormEditor GetFormEditor()
		{
			if (formEditor == null)
			{
				formEditor = new TOTAFormEditor(this);
				formEditorRef = formEditor;
			}
			return formEditor as ToolsAPI.IOTAFormEditor;
		}

		/// <summary>
		/// The root uses the root editor; other components use the editor of their selection item
		/// and do nothing when they have none.
		/// </summary>
		protected internal void Edit(Component Component)
		{
			IComponentEditor editor = null;
			if (object.Equals(Component, root)) editor = rootEditor;
			else
			{
				IInternalItem item = selections.FindItemFor(Component) as IInternalItem;
				if (item != null) editor = item.Editor;
			}
			if (editor != null) editor.Edit();
		}

		/// <summary>
		/// Without Extend the selection is replaced; an instance with no surface item is ignored,
		/// but the clear has already happened.
		/// </summary>
		protected internal void Select(MarshalByRefObject Component, bool Extend)
		{
			if (Component != null)
			{
				Selections.Items.BeginSelections();
				try
				{
					if (!Extend) Selections.Items.Clear();
					IInternalItem item = this.Surface.ItemFor(Component) as IInternalItem;
					if (item != null)
					{
						Selections.Items.Add(item);
						item.Show();
					}
				}
				finally
				{
					Selections.Items.EndSelections();
				}
			}
		}

		/// <summary>
		/// Left and Top are relative to Parent's item. When that item is not a container, the point
		/// is converted through global coordinates into the enclosing container before being
		/// snapped.
		/// </summary>
		protected internal Component CreateComponent(TClass ComponentClass, Component Parent, int Left, int Top, int Width, int Height)
		{
			TRect rect = default(TRect);
			IItem parentItem = null;
			if (Parent != null)
			{
				IItem item = this.Surface.ItemFor(Parent);
				parentItem = FindContainerItem(item);
				rect.Left = Left;
				rect.Top = Top;
				if (!object.ReferenceEquals(parentItem, item)) rect.TopLeft = parentItem.GlobalToLocal(item.LocalToGlobal(rect.TopLeft));
				rect.TopLeft = SurfaceDesigner.PointToGrid(rect.TopLeft, false);
				rect.Right = rect.Left + Width;
				rect.Bottom = rect.Top + Height;
			}
			else rect = TypesUnit.Rect(0, 0, 0, 0);
			return CreatePaletteComponent(new TClassPaletteItem(ComponentClass.InstanceType()) as IInternalPaletteItem, parentItem, rect);
		}

		/// <summary>
		/// The environment's current palette class is reset whether creation succeeds or fails.
		/// </summary>
		protected internal Component CreateCurrentComponent(Component Parent, TRect Rect)
		{
			try
			{
				return CreatePaletteComponent(Environment.GetCurCompClass(), this.Surface.ItemFor(Parent), Rect);
			}
			finally
			{
				Environment.ResetCompClass();
			}
		}

		protected internal TMethod CreateMethod(string Name, TTypeData TypeData) => CreateMethod(Name, new TEventInfo(TypeData) as IEventInfo);

		/// <summary>
		/// An empty name gives an empty method with no code or data; otherwise the module creates
		/// the source method and the proxy class gets a matching method bound to the root.
		/// </summary>
		protected internal TMethod CreateMethod(string Name, IEventInfo AEventInfo)
		{
			TMethod method = default(TMethod);
			if (!string.IsNullOrEmpty(Name))
			{
				Module.ValidateEdit();
				Module.CreateMethod(Name, AEventInfo);
				method.Code = ProxiesUnit.CreateSubClassMethod(root, Name);
				method.Data = root;
			}
			else
			{
				method.Code = null;
				method.Data = null;
			}
			return method;
		}

		/// <summary>
		/// Only methods bound to this root resolve to a name; any other method gives "".
		/// </summary>
		protected internal string GetMethodName(TMethod Method)
		{
			if (Method.Code != null && object.Equals(Method.Data, root)) return TObjectHelper.MethodName(TObjectHelper.ClassType(root), Method.Code); else return "";
		}

		protected internal void GetMethods(TTypeData TypeData, TGetStrProc Proc) => Module.GetMethods(new TEventInfo(TypeData) as IEventInfo, Proc);

		protected internal void GetMethods(IEventInfo AEventInfo, TGetStrProc Proc) => Module.GetMethods(AEventInfo, Proc);

		protected internal string GetPathAndBaseExeName() => Environment.GetPathAndBaseExeName();

		protected internal string GetPrivateDirectory() => Environment.GetPrivateDirectory();

		protected internal string GetBaseRegKey() => Environment.GetBaseRegKey();

		protected internal Elrevia.Vcl.IniFiles.TCustomIniFile GetIDEOptions() => Environment.GetIDEOptions();

		/// <summary>
		/// With nothing selected, the root is reported as selected, unless NoSelection was called
		/// or the list already has entries.
		/// </summary>
		protected internal void GetSelections(IDesignerSelections List)
		{
			if (Selections.Count > 0)
			{
				int count = Selections.Count;
				for (int i = 0; i < count; i++) List.Add(Selections[i]);
			}
			else if (!noSelection && List.Count == 0) List.Add(root);
		}

		protected internal bool MethodExists(string Name) => Module.MethodExists(Name);

		/// <summary>
		/// An instance that belongs to another designer's root makes that designer active and
		/// visible, and the selection is handed over to it; otherwise the instance is selected
		/// here, replacing the selection.
		/// </summary>
		protected internal void SelectComponent(MarshalByRefObject Instance)
		{
			object found;
			bool hasDesigner = SysUtils.Supports((object)ClassesUnit.FindRootDesigner(Instance), typeof(IDesigner).TypeHandle, out found);
			IDesigner otherDesigner = found as IDesigner;
			if (hasDesigner && !object.Equals(otherDesigner.Root, Root))
			{
				otherDesigner.Activate();
				object foundRoot;
				if (SysUtils.Supports(otherDesigner, typeof(IRoot).TypeHandle, out foundRoot)) (foundRoot as IRoot).Show();
				((IDesigner60)otherDesigner).SelectComponent(Instance);
			}
			else SelectComponent(Instance, false);
		}

		protected internal void SelectComponent(IDesignObject ADesignObject)
		{
			object found;
			if (SysUtils.Supports(ADesignObject, typeof(IDesignPersistent).TypeHandle, out found))
				SelectComponent((found as IDesignPersistent).Persistent);
		}

		/// <summary>
		/// Ignored while a selection batch is open, so changes made inside one are not fed back in;
		/// the early return on an empty list still closes the batch and leaves the selection
		/// cleared.
		/// </summary>
		protected internal void SetSelections(IDesignerSelections List)
		{
			if (Selections.Items.SelectionLevel <= 0)
			{
				Selections.Items.BeginSelections();
				try
				{
					Selections.Items.Clear();
					if (List == null || List.Count == 0) return;
					int count = List.Count;
					for (int i = 0; i < count; i++) SelectComponent(List[i], true);
				}
				finally
				{
					Selections.Items.EndSelections();
				}
			}
		}

		protected internal void ShowMethod(string Name) => Module.ShowMethod(Name);

		/// <summary>
		/// Reports matching names from this root, with frames expanded one level, then from each
		/// imported root except the ancestor and nestable roots, prefixed by that root's name, for
		/// example "Form2.Button1".
		/// </summary>
		protected internal void GetComponentNames(TTypeData TypeData, TGetStrProc Proc)
		{
			TClass componentClass = TypeData.ClassType();
			EnumComponentNames(Proc, componentClass, Root, "", SendRootComponent(), 0);
			importedRoots.Clear();
			Module.GetImportedRoots(new TGetStrProc(AddImportedRoot));
			try
			{
				int count = importedRoots.Count;
				for (int i = 0; i < count; i++)
				{
					IRoot imported = ((IComponentDesigner)this.Designer).FindRoot(importedRoots.get_Strings(i));
					if (imported != null)
					{
						Component importedRoot = imported.Root;
						if (ancestor == null || !object.Equals(ancestor.Root, importedRoot))
							if (!IsNestable(imported))
								EnumComponentNames(Proc, componentClass, importedRoot, string.Concat(NameOf(importedRoot), TypInfoUnit.DotSep), !object.Equals(root, importedRoot), 1);
					}
				}
			}
			finally
			{
				importedRoots.Clear();
			}
		}

		/// <summary>
		/// Nested lookup first; then a dotted name such as "Form2.Button1" is split into the root
		/// found as "Form2" and the component "Button1". A name equal to the owner's own name
		/// returns the owner.
		/// </summary>
		protected internal Component GetComponent(string Name)
		{
			Component result = ClassesUnit.FindNestedComponent(root, Name);
			if (result == null)
			{
				Component owner;
				string componentName;
				int dot = DelphiUnit.Pos(TypInfoUnit.DotSep, Name);
				if (dot == 0)
				{
					owner = root;
					componentName = Name;
				}
				else
				{
					IRoot otherRoot = ((IComponentDesigner)this.Designer).FindRoot(Copy(Name, 1, dot - 1));
					owner = null;
					if (otherRoot != null) owner = otherRoot.Root;
					componentName = Copy(Name, dot + (TypInfoUnit.DotSep != null ? TypInfoUnit.DotSep.Length : 0), int.MaxValue);
				}
				result = null;
				if (owner != null) result = TComponentHelper.FindComponent(owner, componentName);
				if (result == null && owner != null && SysUtils.SameText(componentName, NameOf(owner))) result = owner;
			}
			return result;
		}

		/// <summary>
		/// Components owned by something other than the root, for example inside a frame, get their
		/// owner's name path and the separator in front of their name.
		/// </summary>
		protected internal string GetComponentName(Component Component)
		{
			string name = "";
			if (Component != null)
			{
				name = NameOf(Component);
				Component owner = OwnerOf(Component);
				if (!object.Equals(Component, root) && owner != null && !object.Equals(owner, Root))
				{
					string ownerPath = TComponentHelper.GetNamePath(owner);
					if ((ownerPath?.Length ?? 0) > 0) name = string.Concat(TComponentHelper.GetNamePath(owner), TypInfoUnit.DotSep, name);
				}
			}
			return name;
		}

		protected internal MarshalByRefObject GetObject(string Name) => GetComponent(Name);

		/// <summary>
		/// The first segment of the name path is resolved as a component and the rest is kept:
		/// "Button1.Font" gives Button1 and ".Font", then "Button1.Font" again, with an owner
		/// prefix if one applies. An unresolved first segment returns the raw path.
		/// </summary>
		protected internal string GetObjectName(MarshalByRefObject Instance)
		{
			string path = TPersistentHelper.GetNamePath(Instance);
			if (DelphiUnit.Pos(".", path) != 0)
			{
				Instance = GetComponent(Copy(path, 1, DelphiUnit.Pos(".", path) - 1));
				if (Instance == null) return path;
				Delete(ref path, 1, DelphiUnit.Pos(".", path) - 1);
			}
			else path = "";
			if (Instance is Component) path = string.Concat(GetComponentName(Instance as Component), path);
			return path;
		}

		protected internal void GetObjectNames(TTypeData TypeData, TGetStrProc Proc) => GetComponentNames(TypeData, Proc);

		/// <summary>
		/// The proxy's parent class is the ancestor class, so a handler it can name was inherited.
		/// </summary>
		protected internal bool MethodFromAncestor(TMethod Method) =>
			!string.IsNullOrEmpty(TObjectHelper.MethodName(TObjectHelper.ClassParent(TObjectHelper.ClassType(root)), Method.Code));

		/// <summary>
		/// A component is linkable when it belongs to this root or to any root the module imports.
		/// </summary>
		protected internal bool IsComponentLinkable(Component Component)
		{
			Component componentRoot = FindRootOf(Component);
			if (object.Equals(componentRoot, root)) return true;
			importedRoots.Clear();
			Module.GetImportedRoots(new TGetStrProc(AddImportedRoot));
			int count = importedRoots.Count;
			for (int i = 0; i < count; i++)
			{
				IRoot imported = ((IComponentDesigner)this.Designer).FindRoot(importedRoots.get_Strings(i));
				if (imported != null && object.Equals(imported.Root, componentRoot)) return true;
			}
			return false;
		}

		protected internal bool IsComponentHidden(Component Component) => Unit.IsNoIconComponent(Component);

		/// <summary>
		/// Importing the component's root into the module makes its components linkable.
		/// </summary>
		protected internal void MakeComponentLinkable(Component Component)
		{
			if (Component != null)
			{
				Component componentRoot = FindRootOf(Component);
				if (componentRoot != null) Module.ImportRoot(NameOf(componentRoot));
			}
		}

		protected internal bool GetIsDormant() => IsDormant();

		protected internal void GetProjectModules(TGetModuleProc Proc) => Module.GetProjectModules(Proc);

		protected internal IDesigner GetAncestorDesigner()
		{
			if (ancestor != null) return ancestor.GetDesigner(); else return null;
		}

		protected internal bool IsSourceReadOnly() => Module.ReadOnly;

		/// <summary>
		/// For each surface item the extended rect is offset by the scroll position, and the
		/// largest right and bottom edges give the range; with no surface the range is 0,0.
		/// </summary>
		protected internal TPoint GetScrollRanges(TPoint ScrollPosition)
		{
			TPoint range = default(TPoint);
			range.X = 0;
			range.Y = 0;
			if (this.Surface != null)
			{
				int count = this.Surface.ItemsCount;
				for (int i = 0; i < count; i++)
				{
					TRect extent = this.Surface[i].ExtendedRect;
					range.X = Elrevia.Vcl.Math.Unit.Max(range.X, ScrollPosition.X + extent.Right);
					range.Y = Elrevia.Vcl.Math.Unit.Max(range.Y, ScrollPosition.Y + extent.Bottom);
				}
			}
			return range;
		}

		protected internal void ChainCall(string MethodName, string InstanceName, string InstanceMethod, TTypeData TypeData) =>
			ChainCall(MethodName, InstanceName, InstanceMethod, new TEventInfo(TypeData) as IEventInfo);

		protected internal void ChainCall(string MethodName, string InstanceName, string InstanceMethod, IEventInfo AEventInfo) =>
			Module.ChainCall(MethodName, InstanceName, InstanceMethod, AEventInfo);

		protected internal void ClearSelection()
		{
			Selections.Items.BeginSelections();
			try
			{
				selections.Items.Clear();
			}
			finally
			{
				Selections.Items.EndSelections();
			}
			noSelection = false;
		}

		/// <summary>
		/// Refused when the root is selected. Each item is checked first: an item that cannot be
		/// deleted as a component aborts the whole delete, or with ADoAll only the undo copy is
		/// dropped. The selection is then saved for undelete, freed item by item, and the next item
		/// is selected.
		/// </summary>
		protected internal void DeleteSelection(bool ADoAll = false)
		{
			SurfaceDesigner.CancelDragging();
			if (selections.Count > 0 && !IsRootSelected())
			{
				if (IsSourceReadOnly()) throw new Exception(Unit.sCantDeleteComponent);
				bool keepUndo = true;
				int count = selections.Count;
				for (int i = 0; i < count; i++)
				{
					try
					{
						selections.Items[i].ValidateDeletable();
					}
					catch (ECannotDeleteNonComponentException)
					{
						if (ADoAll) keepUndo = false; else SysUtils.Abort();
					}
				}
				Module.ValidateEdit();
				TObjectHelper.Free(undoStream);
				undoStream = null;
				if (keepUndo)
				{
					undoStream = new TMemoryStream();
					try
					{
						ForceCommonParent();
						// The common parent is recorded so that DoUndelete restores the components
						// into it.
						undoParent = DesignerUnit.ExtractComponent(Selections.Items[0].Parent);
						StreamSelection(undoStream, false, false, null);
					}
					catch
					{
						TObjectHelper.Free(undoStream);
						undoStream = null;
						throw;
					}
				}
				Selections.Items.BeginSelections();
				try
				{
					IDesigner thisDesigner = this as IDesigner;
					// Each freed instance leaves the selection through InstanceRemoved, so taking
					// index 0 until the list is empty visits every selected item once.
					while (Selections.Count > 0)
					{
						MarshalByRefObject instance = selections.GetPersistent(0);
						Environment.ItemDeleted(thisDesigner, instance);
						if (instance is Component) RemoveFrames(this, instance as Component);
						TObjectHelper.Free(instance);
					}
				}
				finally
				{
					Selections.Items.EndSelections();
				}
				Select(DesignerUnit.ExtractPersistent(this.Surface.FindNextItem(null, false)), false);
				Modified();
			}
		}

		/// <summary>
		/// Unlike ClearSelection, this leaves noSelection set, so GetSelections does not fall back
		/// to the root.
		/// </summary>
		protected internal void NoSelection()
		{
			Selections.Items.BeginSelections();
			try
			{
				selections.Items.Clear();
				noSelection = true;
			}
			finally
			{
				Selections.Items.EndSelections();
			}
		}

		/// <summary>
		/// Editor 0 is the implementation file, editor 1 the form file and editor 2 the interface
		/// file; missing editors give "".
		/// </summary>
		protected internal void ModuleFileNames(ref string ImplFileName, ref string IntfFileName, ref string FormFileName)
		{
			ToolsAPI.IOTAModule otaModule = Module.Module;
			ImplFileName = otaModule.ModuleFileEditors(0).FileName;
			if (otaModule.ModuleFileCount > 1) FormFileName = otaModule.ModuleFileEditors(1).FileName; else FormFileName = "";
			if (otaModule.ModuleFileCount > 2) IntfFileName = otaModule.ModuleFileEditors(2).FileName; else IntfFileName = "";
		}

		protected internal string GetRootClassName() => TObjectHelper.ClassName(rootClass);

		/// <summary>
		/// A leading "T" is dropped and the first free number is added: TButton gives Button1, or
		/// Button2 when Button1 is taken. With a root update manager the manager checks name use;
		/// otherwise the root's owned components are searched.
		/// </summary>
		protected internal string UniqueName(string ClassName)
		{
			string baseName;
			if ((ClassName?.Length ?? 0) > 1 && ClassName[0] == 'T') baseName = Copy(ClassName, 2, 255); else baseName = ClassName;
			int index = 1;
			string name;
			while (true)
			{
				name = SysUtils.Format("%s%d", new object[] { baseName, index });
				if (RootUpdateManager != null && RootUpdateManager.Component != null)
				{
					if (!RootUpdateManager.NameExists(name)) break;
				}
				else if (TComponentHelper.FindComponent(Root, name) == null) break;
				index++;
			}
			return name;
		}

		protected internal void RenameMethod(string CurName, string NewName) => module.RenameMethod(CurName, NewName);

		/// <summary>
		/// Components owned, directly or indirectly, by this root are edited here; otherwise the
		/// designer root of the owner does the selecting and editing, and nothing happens when
		/// there is none.
		/// </summary>
		protected internal void EditComponent(Component Component)
		{
			IInternalRoot target;
			if (IsOwnedBy(Component, Root)) target = this as IInternalRoot;
			else
			{
				if (OwnerOf(Component) == null) return;
				target = ((IComponentDesigner)this.Designer).FindRoot(OwnerOf(Component)) as IInternalRoot;
				if (target == null) return;
			}
			target.Select(Component, false);
			target.Edit(Component);
		}

		protected internal Component FindRootAncestor(string AClassName)
		{
			IRoot found = designer.OpenRootClass(AClassName);
			if (found != null) return found.Root; else return null;
		}

		protected internal Component FindGlobalComponent(string Name) => Environment.FindComponent(Name);

		protected internal ICustomModule GetCustomModule() => customModule;

		protected internal ISelectionEditorList GetSelectionEditors() => DesignEditorsUnit.GetSelectionEditors(this as IDesigner);

		protected internal IComponentEditor GetComponentEditor()
		{
			if (Selections.Count == 1) return (Selections.Items[0] as IInternalItem).Editor; else return null;
		}

		protected internal IItem FindSelection(MarshalByRefObject Instance) => selections.FindItemFor(Instance);

		protected internal IInternalPaletteItem GetPaletteItem(TClass ComponentClass) => Environment.GetPaletteItem(ComponentClass);

		/// <summary>
		/// Checked before a rename takes effect. Inherited components inside a modifiable frame may
		/// not be renamed. Duplicate names and the reserved name "OWNER" are rejected. Source is
		/// renamed for components added here. Descendants, dependents and listeners hear of the
		/// change, and renaming the root goes through RenameRoot.
		/// </summary>
		protected internal void ValidateRename(Component AComponent, string CurName, string NewName)
		{
			if (AComponent != null && OwnerOf(AComponent) != null && !object.Equals(AComponent, root) && !object.Equals(OwnerOf(AComponent), Root))
			{
				if (!HasState(AComponent, StateAncestor) || HasState(AComponent, StateDestroying) || string.IsNullOrEmpty(CurName) || updating || reverting || !ModifiableFrame(OwnerOf(AComponent)))
					return;
				throw FormattedError(Unit.sRenamingAncestor, CurName);
			}
			// A rename of the root while it is loading skips everything below.
			if (AComponent == null || OwnerOf(AComponent) == null || !object.Equals(AComponent, root) || !HasState(root, StateLoading))
			{
				if (AComponent != null && !object.Equals(AComponent, root))
				{
					if (rootUpdateManager != null && SysUtils.CompareText(CurName, NewName) != 0 && rootUpdateManager.NameExists(NewName))
						throw FormattedError(Unit.sComponentAlreadyExists, NewName);
					if (HasState(AComponent, StateAncestor) && !string.IsNullOrEmpty(CurName) && !updating && !reverting)
						throw FormattedError(Unit.sRenamingAncestor, CurName);
					if (SysUtils.CompareText(NewName, "OWNER") == 0)
						throw FormattedError(Unit.sComponentAlreadyExists, NewName);
					if (!HasState(AComponent, StateAncestor))
						if (string.IsNullOrEmpty(NewName) || !updating && OwnerOf(AComponent) != null && object.Equals(OwnerOf(AComponent), root))
						{
							ICompInfo info = new TCompInfo(this as IInternalRoot, AComponent) as ICompInfo;
							Module.RenameComponent(info, CurName, NewName);
						}
					if (rootUpdateManager != null) rootUpdateManager.RenameDescendents(CurName, NewName);
					if (formEditor != null) formEditor.NotifyRenamed(AComponent, CurName, NewName);
				}
				else RenameRoot(this, CurName, NewName);
				// Dependent roots have written this name into their cached save streams, so those
				// caches are dropped and rebuilt on the next save.
				if (!HasState(root, StateLoading) && !string.IsNullOrEmpty(NewName))
					if (object.Equals(AComponent, Root) || AComponent != null && OwnerOf(AComponent) != null)
					{
						designer.UpdateRootDependents();
						int count = Dependents.Count;
						for (int i = 0; i < count; i++)
						{
							TComponentRoot dependent = Dependents[i] as TComponentRoot;
							TObjectHelper.Free(dependent.saveStream);
							dependent.saveStream = null;
						}
					}
				if (Unit.EvComponentRenamedEvent != null) Unit.EvComponentRenamedEvent.Send(this, CurName, NewName);
				Environment.ComponentRenamed(CurName, NewName);
			}
		}

		/// <summary>
		/// Any insert, other than one done by an undelete, invalidates the undo buffer; listeners
		/// are told last registered first, and the selectable cache is reset.
		/// </summary>
		protected internal void InstanceInserted(MarshalByRefObject AInstance)
		{
			if (!undeleting)
			{
				TObjectHelper.Free(undoStream);
				undoStream = null;
			}
			IDesigner thisDesigner = this as IDesigner;
			for (int i = Unit.designNotifications.GetCount() - 1; i >= 0; i--)
			{
				IDesignNotification notification = Unit.designNotifications.Get(i) as IDesignNotification;
				if (notification != null) notification.ItemInserted(thisDesigner, AInstance);
			}
			selectableComponents = new Component[0];
		}

		/// <summary>
		/// Removes every trace of the instance: it leaves the update managers, the selection and
		/// the grab handles. A frame update manager whose component is the instance is deleted. The
		/// children of a frame leave the surface, and the save cache and selectable cache are
		/// reset.
		/// </summary>
		protected internal void InstanceRemoved(MarshalByRefObject AInstance)
		{
			if (RootUpdateManager != null) RootUpdateManager.Notification(AInstance, TOperation.opRemove);
			Selections.Items.BeginSelections();
			try
			{
				IItem item = selections.FindItemFor(AInstance);
				if (item != null)
				{
					if (markedItems != null) markedItems.Remove(item);
					selections.Items.Remove(item);
					IItem grabbed = surface.GrabHandles.Selection;
					if (grabbed != null && grabbed.Equals(item)) surface.GrabHandles.Selection = null;
				}
			}
			finally
			{
				Selections.Items.EndSelections();
			}
			for (int i = UpdateManagers.GetCount() - 1; i >= 0; i--)
			{
				IUpdateManager manager = UpdateManagers.Get(i) as IUpdateManager;
				if (object.Equals(manager.Component, AInstance)) UpdateManagers.Delete(i); else manager.Notification(AInstance, TOperation.opRemove);
			}
			IDesigner thisDesigner = this as IDesigner;
			Environment.ItemDeleted(thisDesigner, AInstance);
			if (AInstance is Component && IsFrame(AInstance))
			{
				Component frame = AInstance as Component;
				int count = ComponentCount(frame);
				for (int i = 0; i < count; i++) this.Surface.InstanceRemoved(ComponentAt(frame, i));
			}
			frames.Remove(AInstance);
			for (int i = Unit.designNotifications.GetCount() - 1; i >= 0; i--)
			{
				IDesignNotification notification = Unit.designNotifications.Get(i) as IDesignNotification;
				if (notification != null) notification.ItemDeleted(thisDesigner, AInstance);
			}
			TObjectHelper.Free(saveStream);
			saveStream = null;
			selectableComponents = new Component[0];
		}

		/// <summary>
		/// True only for instances tracked as frames of this root.
		/// </summary>
		protected internal bool ModifiableFrame(Component AComponent) => !(frames.IndexOf(AComponent) == -1);

		protected internal void ModalEdit(char EditKey, IActivatable ReturnWindow) => Environment.ModalEdit(EditKey, ReturnWindow);

		protected internal void SelectItemName(string PropertyName) => Environment.SelectItemName(PropertyName);

		/// <summary>
		/// A read-only module raises first; otherwise the module validates the edit.
		/// </summary>
		protected internal void ValidateModification()
		{
			if (Module.ReadOnly) throw new Exception(Unit.sReadOnlySource);
			Module.ValidateEdit();
		}

		protected internal bool CanUndelete() => undoStream != null;

		/// <summary>
		/// undeleting keeps InstanceInserted from discarding the buffer while it is being read and
		/// lets no-icon components back in; the components go back under the recorded parent
		/// without position adjustment.
		/// </summary>
		protected internal void DoUndelete()
		{
			if (undoStream != null)
			{
				undeleting = true;
				try
				{
					undoStream.Position = 0L;
					SelectReadStream(undoStream, undoParent, false, Unit.EmptyRect);
					TObjectHelper.Free(undoStream);
					undoStream = null;
					Modified();
				}
				finally
				{
					undeleting = false;
				}
			}
		}

		/// <summary>
		/// When the selected component's parent class is one of the standard root classes, help is
		/// shown for that class and not for the proxy class name.
		/// </summary>
		protected internal void ShowHelp()
		{
			if (SelectedComponent() != null)
			{
				TClass parentClass = TObjectHelper.ClassParent(TObjectHelper.ClassType(SelectedComponent()));
				if (parentClass != null && IsStandardRootClass(parentClass)) Environment.ShowClassHelp(TObjectHelper.ClassName(parentClass));
				else Environment.ShowClassHelp(ClassNameOf(SelectedComponent()));
			}
			else Environment.ShowContextHelp("", 0, 0);
		}

		protected internal bool HasSelectableChildren(Component AComponent) => IsFrame(AComponent);

		protected internal int GetSelectableComponentCount()
		{
			UpdateSelectableComponents();
			return selectableComponents != null ? selectableComponents.Length : 0;
		}

		protected internal Component GetSelectableComponents(int Index)
		{
			UpdateSelectableComponents();
			return selectableComponents[Index];
		}

		/// <summary>
		/// The updating flag relaxes ValidateRename while an update manager applies inherited
		/// changes.
		/// </summary>
		protected internal void Updating(IUpdateManager Context) => updating = true;

		void IUpdateManagerCallback.Updating(IUpdateManager Context)
		{
			this.Updating(Context);
		}

		/// <summary>
		/// Ends the update, resyncs containers, and tells the root manager that content changed
		/// when the update came from a frame manager.
		/// </summary>
		protected internal void Updated(IUpdateManager Context)
		{
			updating = false;
			if (surface != null)
			{
				surface.ResyncContainers();
				surface.MoveContainersFront();
			}
			if (!Unit.SameImplementation(Context, rootUpdateManager)) rootUpdateManager.Modified();
		}

		void IUpdateManagerCallback.Updated(IUpdateManager Context)
		{
			this.Updated(Context);
		}

		/// <summary>
		/// Grab handles on the instance being deleted, or on one of its children, are released
		/// before it goes.
		/// </summary>
		protected internal void Deleting(IUpdateManager Context, MarshalByRefObject Instance)
		{
			IItem grabbed = surface.GrabHandles.Selection;
			if (grabbed != null)
				if (object.Equals(DesignerUnit.ExtractPersistent(grabbed), Instance) || object.Equals(DesignerUnit.ExtractPersistent(grabbed.Parent), Instance))
					surface.GrabHandles.Selection = null;
		}

		void IUpdateManagerCallback.Deleting(IUpdateManager Context, MarshalByRefObject Instance)
		{
			this.Deleting(Context, Instance);
		}

		/// <summary>
		/// Frames that an update manager creates get no managers of their own; afterward the flag
		/// is set to true, not to its earlier value.
		/// </summary>
		protected internal Component UpdateManagerCreateComponent(TClass ComponentClass, Component Owner)
		{
			createUpdateManagers = false;
			try
			{
				return CreateFrameInstance(ComponentClass, Owner);
			}
			finally
			{
				createUpdateManagers = true;
			}
		}

		Component IUpdateManagerCallback.CreateComponent(TClass ComponentClass, Component Owner)
		{
			return this.UpdateManagerCreateComponent(ComponentClass, Owner);
		}

		/// <summary>
		/// The find-ancestor hook lets frames inside the component be written as differences from
		/// their frame roots.
		/// </summary>
		protected internal void WriteComponent(TWriter Writer, Component Component)
		{
			Writer.OnFindAncestor = new TFindAncestorEvent(FindAncestor);
			Writer.WriteComponent(Component);
		}

		void IUpdateManagerCallback.WriteComponent(TWriter Writer, Component Component)
		{
			this.WriteComponent(Writer, Component);
		}

		/// <summary>
		/// Does nothing when the root is selected or controls are locked. The first item in the
		/// selection is the reference edge for the align cases. Modified runs even when nothing was
		/// selected.
		/// </summary>
		protected internal void Align(ToolsAPI.OTAAffect Affect)
		{
			IBounder[] bounders = null;
			if (!IsRootSelected() && !GetLocked())
			{
				if (Selections.Count != 0)
				{
					ForceCommonParent();
					bounders = GetBounders(this);
					if ((bounders != null ? bounders.Length : 0) > 0)
					{
						IBounder first = bounders[0];
						switch (Affect)
						{
						case ToolsAPI.OTAAffect.afLeft:
							AlignBounders(Affect, first.Left, bounders);
							break;
						case ToolsAPI.OTAAffect.afRight:
							AlignBounders(Affect, first.Left + first.Width, bounders);
							break;
						case ToolsAPI.OTAAffect.afHCenter:
							AlignBounders(Affect, first.Left + first.Width / 2, bounders);
							break;
						case ToolsAPI.OTAAffect.afTop:
							AlignBounders(Affect, first.Top, bounders);
							break;
						case ToolsAPI.OTAAffect.afBottom:
							AlignBounders(Affect, first.Top + first.Height, bounders);
							break;
						case ToolsAPI.OTAAffect.afVCenter:
							AlignBounders(Affect, first.Top + first.Height / 2, bounders);
							break;
						case ToolsAPI.OTAAffect.afHSpace:
						case ToolsAPI.OTAAffect.afVSpace:
							SpaceBounders(Affect, bounders);
							break;
						case ToolsAPI.OTAAffect.afHWinCenter:
						case ToolsAPI.OTAAffect.afVWinCenter:
							CenterBounders(Affect, bounders);
							break;
						case ToolsAPI.OTAAffect.afSendToBack:
							SendToBack();
							break;
						case ToolsAPI.OTAAffect.afBringToFront:
							BringToFront();
							break;
						case ToolsAPI.OTAAffect.afAlignToGrid:
							AlignToGrid();
							break;
						case ToolsAPI.OTAAffect.afSnapToGrid:
							SurfaceDesigner.GridAligned = !SurfaceDesigner.GridAligned;
							break;
						}
					}
				}
				Modified();
			}
		}

		void ToolsAPI.IOTAAlignable.Align(ToolsAPI.OTAAffect Affect)
		{
			this.Align(Affect);
		}

		/// <summary>
		/// Shrink and grow use the smallest or largest size in the selection: widths 50, 80 and 65
		/// become all 50 with asHShrink and all 80 with asHGrow; the absolute cases use Value.
		/// </summary>
		protected internal void Size(ToolsAPI.OTASizeAffect Affect, int Value)
		{
			if (Selections.Count > 0 && !GetLocked())
			{
				ForceCommonParent();
				if (Selections.Count != 0)
				{
					int minWidth = int.MaxValue;
					int maxWidth = 0;
					int minHeight = int.MaxValue;
					int maxHeight = 0;
					IBounder[] bounders = GetBounders(this);
					int count = bounders != null ? bounders.Length : 0;
					for (int i = 0; i < count; i++)
					{
						IBounder bounder = bounders[i];
						if (bounder.Width < minWidth) minWidth = bounder.Width;
						if (bounder.Width > maxWidth) maxWidth = bounder.Width;
						if (bounder.Height < minHeight) minHeight = bounder.Height;
						if (bounder.Height > maxHeight) maxHeight = bounder.Height;
					}
					for (int i = 0; i < count; i++)
					{
						IBounder bounder = bounders[i];
						switch (Affect)
						{
						case ToolsAPI.OTASizeAffect.asHShrink:
							bounder.Width = minWidth;
							break;
						case ToolsAPI.OTASizeAffect.asHGrow:
							bounder.Width = maxWidth;
							break;
						case ToolsAPI.OTASizeAffect.asHAbsolute:
							bounder.Width = Value;
							break;
						case ToolsAPI.OTASizeAffect.asVShrink:
							bounder.Height = minHeight;
							break;
						case ToolsAPI.OTASizeAffect.asVGrow:
							bounder.Height = maxHeight;
							break;
						case ToolsAPI.OTASizeAffect.asVAbsolute:
							bounder.Height = Value;
							break;
						}
					}
					Modified();
				}
			}
		}

		void ToolsAPI.IOTAAlignable.Size(ToolsAPI.OTASizeAffect Affect, int Value)
		{
			this.Size(Affect, Value);
		}

		protected internal bool GetTextDFM() => textDfm;

		/// <summary>
		/// Reverting needs an inherited component in the selection, no descendants of this root,
		/// and the root not selected.
		/// </summary>
		protected internal bool CanRevert() => SelectionHasAncestors(this) && !RootUpdateManager.HasDescendents && !IsRootSelected();

		protected internal bool CanModify() => !Module.ReadOnly;

		protected internal IDesignerSelections GetSelection()
		{
			IDesignerSelections list = Elrevia.Vcl.Design.DesignIntf.Unit.CreateSelectionList();
			GetSelections(list);
			return list;
		}

		protected internal bool GetLocked() => designer.ControlsLocked;

		protected internal void Dialog(TDesignDialog Dialog) => Environment.ExecDesignDialog(Dialog);

		/// <summary>
		/// Any command not listed raises an assertion failure.
		/// </summary>
		protected internal void Command(TDesignCommand Command)
		{
			switch (Command)
			{
			case TDesignCommand.dmAlignToGrid:
				AlignSelectionToGrid(this);
				break;
			case TDesignCommand.dmFlipAllChildren:
				FlipChildren(true);
				break;
			case TDesignCommand.dmFlipSelectedChildren:
				FlipChildren(false);
				break;
			case TDesignCommand.dmTextDFM:
				ToggleTextDfm(this);
				break;
			case TDesignCommand.dmViewAsText:
				DoViewAsText();
				break;
			case TDesignCommand.dmRevert:
				RevertToInherited(this);
				break;
			default:
				throw new Elrevia.Delphi.EAssertionFailed("Unhandled design command");
			}
		}

		protected internal void DoViewAsText() => Module.SwapSourceVisualView();

		protected internal virtual void SelectComponent(MarshalByRefObject Component, bool Extend) => Select(Component, Extend);

		protected internal ICustomModule CustomModule
		{
			get => customModule;
		}

		protected internal TCustomModuleClass CustomModuleClass
		{
			get => customModuleClass;
		}

		protected internal TClass RootClass
		{
			get => GetRootClass();
		}

		/// <summary>
		/// Registers the root with the designer before anything else, so the catch can always
		/// remove it. A given RootStream is used before the file named by AFileName, and with
		/// neither a new root is created. A failure after the root was built runs FinalizeRoot
		/// before the exception goes on.
		/// </summary>
		public TComponentRoot(IComponentDesigner Designer, IDesignerModule AModule, string AFileName, bool Existing, IDatedStream RootStream, IDatedStream DesignStream, string ARootName, string AAncestor, string AFileSystem)
		{
			designer = Designer as IInternalComponentDesigner;
			if (Unit.internalDesigners != null) Unit.internalDesigners.ActivateDesigner(designer);
			module = AModule;
			bool rootCreated = false;
			designer.RootListAdd(this as IRoot);
			try
			{
				fileSystem = AFileSystem;
				fileName = AFileName;
				selections = new TSelections(new Elrevia.Vcl.Design.Designer.TSimpleSelections() as Elrevia.Vcl.Design.Designer.ISelections);
				selections.set_OnChanged(new TNotifyEvent(SelectionChanged));
				selectionsRef = selections;
				dependents = new TList();
				dependencies = new TList();
				frames = new TList();
				importedRoots = new TStringList();
				updateManagers = new TInterfaceList() as IInterfaceList;
				createUpdateManagers = true;
				UpdateOptions();
				TStream stream = null;
				try
				{
					// The root stream is freed in the finally block whether it was passed in or
					// opened here, after InitializeRoot has run.
					if (Existing || RootStream != null)
					{
						if (RootStream != null)
						{
							stream = RootStream as TStream;
							timeAtLoad = RootStream.GetModifyTime();
						}
						else
						{
							stream = designer.FileSystemFileOpen(fileSystem, fileName, 0);
							timeAtLoad = designer.FileSystemFileAge(fileSystem, fileName);
						}
						LoadRoot(stream);
					}
					else
					{
						CreateNewRoot(this, ARootName, AAncestor);
						timeAtLoad = designer.Environment.GetCurTime();
					}
					rootCreated = true;
					InitializeRoot(false);
				}
				finally
				{
					TObjectHelper.Free(stream);
				}
				// Options are applied again once the surface exists, and roots referenced by
				// unresolved links are opened.
				UpdateOptions();
				OpenReferencedRoots(Root);
			}
			catch
			{
				if (rootCreated)
				{
					noSelection = true;
					FinalizeRoot(false);
				}
				designer.RootListRemove(this as IRoot);
				customModule = null;
				throw;
			}
		}

		/// <summary>
		/// Releases the owned lists and streams once; Disposed_ makes later calls do nothing.
		/// </summary>
		public virtual void Dispose()
		{
			if (!Disposed_)
			{
				if (formEditor != null) formEditor.NotifyDestruct();
				selectionsRef = null;
				TObjectHelper.Free(unitDependencies);
				TObjectHelper.Free(saveStream);
				TObjectHelper.Free(dependencies);
				TObjectHelper.Free(dependents);
				TObjectHelper.Free(frames);
				TObjectHelper.Free(dormantStream);
				TObjectHelper.Free(saveStream);
				TObjectHelper.Free(importedRoots);
				Disposed_ = true;
			}
		}

		/// <summary>
		/// Clears every class property of the instance that points at the target or at a component
		/// the target owns. An instance other than the root whose class is exactly the target's
		/// class is then deselected, unregistered if it is a frame, and freed.
		/// </summary>
		private static void ClearReferences(TComponentRoot owner, Component instance, Component target)
		{
			MemberInfo[] props = TypInfoUnit.GetPropList(TObjectHelper.ClassInfo(TObjectHelper.ClassType(instance)), (TTypeKinds)KindsClass, true);
			int count = props != null ? props.Length : 0;
			for (int i = 0; i < count; i++)
			{
				object value = TypInfoUnit.GetObjectProp(instance, props[i], (TClass)null);
				if (value != null && value is Component)
					if (object.Equals(value, target) || object.Equals(OwnerOf(value as Component), target))
						TypInfoUnit.SetObjectProp(instance, props[i], null, true);
			}
			if (!object.Equals(instance, owner.root) && object.Equals(TObjectHelper.ClassType(instance), TObjectHelper.ClassType(target)))
			{
				if (owner.selections.FindItemFor(instance) != null) owner.ClearSelection();
				if (owner.IsFrame(instance)) owner.InstanceRemoved(instance);
				TObjectHelper.Free(instance);
			}
		}

		/// <summary>
		/// Indices below the owner's component count pick a direct child. Larger ones are reduced
		/// by that count and passed on to each inline child in turn: with 3 components and an
		/// inline frame of 2, index 4 becomes 1 and gives the frame's second child.
		/// </summary>
		private static Component ComponentAtIndex(Component owner, ref int index)
		{
			if (index < ComponentCount(owner)) return ComponentAt(owner, index);
			Component result = null;
			index = index - ComponentCount(owner);
			int count = ComponentCount(owner);
			for (int i = 0; i < count; i++)
			{
				Component child = ComponentAt(owner, i);
				if (HasState(child, StateInline))
				{
					result = ComponentAtIndex(child, ref index);
					if (result != null) break;
				}
			}
			return result;
		}

		/// <summary>
		/// Adds "T" to a non-empty name; an empty or null name gives "".
		/// </summary>
		private static string PrefixT(string name)
		{
			string result = "";
			if (!string.IsNullOrEmpty(name)) result = string.Concat("T", name);
			return result;
		}

		/// <summary>
		/// Builds a new root from names given without the "T" prefix. A root with no ancestor gets
		/// its defaults; an inherited one, if the root supports it, is told its items changed. Both
		/// cases are finished by FinalizeNewRoot.
		/// </summary>
		private static void CreateNewRoot(TComponentRoot target, string rootName, string ancestorName)
		{
			target.CreateRoot(PrefixT(rootName), PrefixT(ancestorName));
			if (target.ancestor == null) target.SetRootDefaults(target.root, rootName);
			else
			{
				object found;
				if (SysUtils.Supports(target.root, typeof(IDesignNotification).TypeHandle, out found))
					(found as IDesignNotification).ItemsModified(target as IDesigner);
			}
			target.FinalizeNewRoot(target.root, rootName);
		}

		/// <summary>
		/// root is set before the listener and custom module are created, because both work through
		/// target.root.
		/// </summary>
		private static Component CreateRootComponent(TComponentRoot target, TClass rootType)
		{
			target.root = ClassesUnit.CreateDesignComponent(rootType, (Component)null, true, true, false);
			Component result = target.root;
			target.SetDesignerListenerFor(target.root);
			if (target.CustomModuleClass != null)
				target.customModule = target.CustomModuleClass.__n44d8890f883820620ec58307(target.Root, target as IDesigner) as ICustomModule;
			target.InitCustomModule();
			return result;
		}

		/// <summary>
		/// Same order as ComponentAtIndex: direct components, plus the full count of every inline
		/// child.
		/// </summary>
		private static int CountComponents(Component owner)
		{
			int total = ComponentCount(owner);
			int count = ComponentCount(owner);
			for (int i = 0; i < count; i++)
			{
				Component child = ComponentAt(owner, i);
				if (HasState(child, StateInline)) total += CountComponents(child);
			}
			return total;
		}

		/// <summary>
		/// Uses the same index walk as ComponentAtIndex, but returns the name with each inline
		/// owner's name and the separator in front, so a name inside a frame comes back as
		/// "Frame1.Button1".
		/// </summary>
		private static string ComponentNameAtIndex(Component owner, ref int index)
		{
			if (index < ComponentCount(owner)) return NameOf(ComponentAt(owner, index));
			string result = "";
			index = index - ComponentCount(owner);
			int count = ComponentCount(owner);
			for (int i = 0; i < count; i++)
			{
				Component child = ComponentAt(owner, i);
				if (HasState(child, StateInline))
				{
					result = ComponentNameAtIndex(child, ref index);
					if (!string.IsNullOrEmpty(result))
					{
						result = string.Concat(NameOf(child), TypInfoUnit.DotSep, result);
						break;
					}
				}
			}
			return result;
		}

		private static string ComponentTypeAtIndex(Component owner, ref int index)
		{
			if (index < ComponentCount(owner)) return ClassNameOf(ComponentAt(owner, index));
			string result = "";
			index = index - ComponentCount(owner);
			int count = ComponentCount(owner);
			for (int i = 0; i < count; i++)
			{
				Component child = ComponentAt(owner, i);
				if (HasState(child, StateInline))
				{
					result = ComponentTypeAtIndex(child, ref index);
					if (!string.IsNullOrEmpty(result)) break;
				}
			}
			return result;
		}

		/// <summary>
		/// Searches the registrations from last to first, so the most recent registration for the
		/// base class name wins; no valid match raises sRootClassNotFound.
		/// </summary>
		private static TClass FindRootClass(TComponentRoot target)
		{
			for (int i = Unit.customModules.Count - 1; i >= 0; i--)
			{
				TCustomModuleReg registration = Unit.customModules[i] as TCustomModuleReg;
				if (TObjectHelper.ClassNameIs(registration.BaseClass, target.rootBaseClass) && target.Designer.ValidBaseClass(registration.BaseClass))
					return registration.BaseClass;
			}
			throw FormattedError(Unit.sRootClassNotFound, target.rootBaseClass);
		}

		/// <summary>
		/// Calls func for each method property and recurses into class-typed values that are
		/// persistent objects but not components. For components it then visits child components. A
		/// true result from func stops the property loop; results from child components are not
		/// passed up.
		/// </summary>
		private static bool IterateMethods(TComponentRoot target, TIterateMethodsProc func, object instance)
		{
			bool done = false;
			MemberInfo[] props = TypInfoUnit.GetPropList(TObjectHelper.ClassInfo(TObjectHelper.ClassType(instance)), (TTypeKinds)KindsClassAndMethod, true);
			int count = props != null ? props.Length : 0;
			if (count > 0)
			{
				for (int i = 0; i < count; i++)
				{
					MemberInfo prop = props[i];
					if (TTypeInfoHelper.Kind(TPropInfoHelper.PropType(prop)) == TTypeKind.tkMethod) done = func(instance, prop);
					else if (typeof(MarshalByRefObject).IsAssignableFrom(TypInfoUnit.GetTypeData(TPropInfoHelper.PropType(prop)).ClassType().InstanceType()))
					{
						object value = TypInfoUnit.GetObjectProp(instance, props[i], (TClass)null);
						if (value != null && !(value is Component)) done = IterateMethods(target, func, value);
					}
					if (done) return true;
				}
				if (instance is Component)
				{
					TChildList children = new TChildList();
					try
					{
						new TFilerAccess(instance as Component).GetChildren(new TGetChildProc(children.AddChild), target.root);
						int childCount = children.Count;
						for (int i = 0; i < childCount; i++) IterateMethods(target, func, children[i]);
					}
					finally
					{
						TObjectHelper.Free(children);
					}
				}
			}
			return done;
		}

		/// <summary>
		/// Marks every component of the frame as inherited and makes the frame and each such
		/// component refuse children.
		/// </summary>
		private static void MarkAsAncestor(TComponentRoot target, Component frame)
		{
			target.ForceRefuseChildren(frame);
			int count = ComponentCount(frame);
			for (int i = 0; i < count; i++)
			{
				Component child = ComponentAt(frame, i);
				new TFilerAccess(child).SetAncestor(true);
				target.ForceRefuseChildren(child);
			}
		}

		private static MemberInfo FindPastedMethod(TComponentRoot target, string methodName)
		{
			int count = target.events.Count;
			for (int i = 0; i < count; i++)
			{
				TEventItem item = target.events[i];
				if (SysUtils.CompareText(methodName, item.OriginalName) == 0) return item.Value;
			}
			Unit.counter++;
			MemberInfo method = ProxiesUnit.CreateSubClassMethod(target.root, SysUtils.Format("@%d", new object[] { Unit.counter }));
			target.events.Add(method, methodName);
			return method;
		}

		/// <summary>
		/// Order matters: handler names are settled first, then component and method renames are
		/// turned into a name-value map. The rest of the stream is method source, which the module
		/// adds while reporting what it added. Unadded handlers fall back and the selection's
		/// handlers are remapped.
		/// </summary>
		private static void ReadPastedMethods(TComponentRoot target, TStream stream, TReader reader)
		{
			target.RenamePastedMethods();
			TStringList addedMethods = new TStringList();
			try
			{
				TStringList renameMap = new TStringList();
				try
				{
					int count = target.renames.Count;
					for (int i = 0; i < count; i++)
					{
						TRenameItem rename = target.renames[i];
						renameMap.set_Values(rename.Source, rename.Target);
					}
					// Everything after the reader's position is method source; a negative
					// remainder gives an empty buffer.
					int size = (int)(stream.Size - reader.Position);
					byte[] buffer = new byte[size < 0 ? 0 : size];
					reader.Read(ref buffer, buffer.Length);
					target.module.AddMethods(buffer, renameMap, addedMethods);
				}
				finally
				{
					TObjectHelper.Free(renameMap);
				}
				target.DropUnaddedMethods(addedMethods);
			}
			finally
			{
				TObjectHelper.Free(addedMethods);
			}
			target.RemapChangedMethods();
		}

		/// <summary>
		/// True when name starts with prefix, is longer, and the next character is not a digit, so
		/// "Button1" matches "Button1Click" but not "Button12Click", whose next character is '2'.
		/// </summary>
		private static bool IsNamePrefix(string prefix, string name)
		{
			int prefixLength = prefix?.Length ?? 0;
			if ((name?.Length ?? 0) > prefixLength)
			{
				for (int i = 0; i < prefixLength; i++)
					if (prefix[i] != name[i]) return false;
				char next = name[prefixLength];
				if (next < '0' || next > '9') return true;
			}
			return false;
		}

		/// <summary>
		/// A taken name gets a number starting at 2: if "Button1Click" exists the result is
		/// "Button1Click2", then "Button1Click3".
		/// </summary>
		private static string UniqueMethodName(TComponentRoot target, string name)
		{
			string result = name;
			int index = 1;
			while (TObjectHelper.MethodAddress(TObjectHelper.ClassType(target.root), result) != null)
			{
				index++;
				result = SysUtils.Format("%s%d", new object[] { name, index });
			}
			return result;
		}

		/// <summary>
		/// Writes the union of the selected items' bounds as four integers; with nothing selected
		/// the starting rect stays empty and nothing is written, which ReadStream detects from the
		/// type of the next value.
		/// </summary>
		private static void WriteSelectionBounds(TComponentRoot target, TWriter writer)
		{
			TRect bounds = TypesUnit.Rect(int.MaxValue, int.MaxValue, -int.MaxValue, -int.MaxValue);
			int count = target.Selections.Count;
			for (int i = 0; i < count; i++)
			{
				TRect itemBounds = target.Selections.Items[i].BoundsRect;
				if (itemBounds.Left < bounds.Left) bounds.Left = itemBounds.Left;
				if (itemBounds.Top < bounds.Top) bounds.Top = itemBounds.Top;
				if (itemBounds.Right > bounds.Right) bounds.Right = itemBounds.Right;
				if (itemBounds.Bottom > bounds.Bottom) bounds.Bottom = itemBounds.Bottom;
			}
			if (!TypesUnit.IsRectEmpty(bounds))
			{
				writer.WriteInteger(bounds.Left);
				writer.WriteInteger(bounds.Top);
				writer.WriteInteger(bounds.Right);
				writer.WriteInteger(bounds.Bottom);
			}
		}

		/// <summary>
		/// Collects the sorted, unique handler names of the selection and writes each method's
		/// source as UTF-8 bytes; methods with no source are skipped, and methodNames is released
		/// in the finally block.
		/// </summary>
		private static void WriteSelectionMethods(TComponentRoot target, TWriter writer)
		{
			target.methodNames = new TStringList();
			try
			{
				target.methodNames.Sorted = true;
				target.IterateSelectionMethods(new TIterateMethodsProc(target.CollectMethodName));
				int count = target.methodNames.Count;
				for (int i = 0; i < count; i++)
				{
					string source = target.module.GetMethod(target.methodNames.get_Strings(i));
					if (!string.IsNullOrEmpty(source))
					{
						byte[] bytes = System.Text.Encoding.UTF8.GetBytes(source);
						writer.Write(bytes, bytes != null ? bytes.Length : 0);
					}
				}
			}
			finally
			{
				TObjectHelper.Free(target.methodNames);
				target.methodNames = null;
			}
		}

		/// <summary>
		/// Follows the owner chain upward, so a component owned through a frame still counts as
		/// owned by the root.
		/// </summary>
		private static bool IsOwnedBy(Component component, Component owner)
		{
			return component != null && (object.Equals(component, owner) || IsOwnedBy(OwnerOf(component), owner));
		}

		private static bool IsForeign(TComponentRoot target, Component rootComponent, MarshalByRefObject instance) =>
			!object.Equals(target.FindRootOf(instance), rootComponent);

		private static string StripT(string name)
		{
			if (!string.IsNullOrEmpty(name) && name[0] == 'T') return Copy(name, 2, int.MaxValue); else return name;
		}

		/// <summary>
		/// Records roots this instance depends on: for each class-typed property holding a
		/// component in another top-level root, skipping components owned by the instance,
		/// siblings, the instance's own owner and unowned components. Instances of proxy classes
		/// other than the root also add the frame's root, found by class name without its "T".
		/// </summary>
		private static void AddDependencies(TComponentRoot target, Component instance)
		{
			if (!HasState(instance, StateDestroying))
			{
				MemberInfo[] props = TypInfoUnit.GetPropList(TObjectHelper.ClassInfo(TObjectHelper.ClassType(instance)), (TTypeKinds)KindsClass, true);
				int count = props != null ? props.Length : 0;
				if (count > 0)
				{
					Component topRoot = target.FindRootOf(instance);
					if (topRoot != null)
					{
						while (OwnerOf(topRoot) != null) topRoot = OwnerOf(topRoot);
						for (int i = 0; i < count; i++)
						{
							object value = TypInfoUnit.GetObjectProp(instance, props[i], (TClass)null);
							Component referenced = value as Component;
							if (referenced != null && !object.Equals(OwnerOf(referenced), instance) && !object.Equals(OwnerOf(referenced), OwnerOf(instance))
								&& !object.Equals(OwnerOf(instance), referenced) && OwnerOf(referenced) != null && IsForeign(target, topRoot, referenced))
							{
								Component referencedRoot = target.FindRootOf(referenced);
								if (referencedRoot != null) target.Dependencies.Add(target.FindComponentRoot(referencedRoot));
							}
						}
					}
				}
				if (!object.Equals(instance, target.root) && ProxiesUnit.IsProxyClass(TObjectHelper.ClassType(instance)))
				{
					TComponentRoot frameRoot = target.FindRootByName(StripT(ClassNameOf(instance)));
					if (frameRoot != null) target.Dependencies.Add(frameRoot);
				}
			}
		}

		/// <summary>
		/// Returns the NewValue of the event whose placeholder matches code, or code itself when
		/// none matches.
		/// </summary>
		private static MemberInfo MapPastedMethod(TComponentRoot target, MemberInfo code)
		{
			MemberInfo result = code;
			if (code != null)
			{
				int count = target.events.Count;
				for (int i = 0; i < count; i++)
				{
					TEventItem item = target.events[i];
					if (object.Equals(code, item.Value))
					{
						result = item.NewValue;
						break;
					}
				}
			}
			return result;
		}

		/// <summary>
		/// True when any pasted handler ended up pointing at a different method than its
		/// placeholder.
		/// </summary>
		private static bool HasRemappedMethods(TComponentRoot target)
		{
			int count = target.events.Count;
			for (int i = 0; i < count; i++)
			{
				TEventItem item = target.events[i];
				if (!object.Equals(item.Value, item.NewValue)) return true;
			}
			return false;
		}

		private static void RaiseInvalidComponents(Component ancestorRoot, TStringList invalidComponents, string format)
		{
			throw FormattedError(format, NameOf(ancestorRoot), invalidComponents.CommaText);
		}

		/// <summary>
		/// Repeats until no unresolved reference is left: qrYes redirects the first name and marks
		/// the root modified, while qrNo and qrCancel raise with every unresolved name listed.
		/// </summary>
		private static void CheckFixups(TComponentRoot target, Component rootComponent)
		{
			TStringList names = new TStringList();
			try
			{
				do
				{
					names.Clear();
					ClassesUnit.GetFixupReferenceNames(rootComponent, names);
					if (names.Count != 0)
					{
						switch (target.QueryRedirectLinks(NameOf(rootComponent), names.get_Strings(0)))
						{
						case TQueryRedirectLinksResult.qrYes:
							target.RedirectLinks(rootComponent, names.get_Strings(0));
							target.modifiedWhileLoading = true;
							break;
						case TQueryRedirectLinksResult.qrNo:
						case TQueryRedirectLinksResult.qrCancel:
							throw FormattedError(FixupMessage(names), NameOf(rootComponent), names.CommaText);
						}
					}
				} while (names.Count != 0);
			}
			finally
			{
				TObjectHelper.Free(names);
			}
		}

		/// <summary>
		/// Picks the singular message for one unresolved name and the plural one otherwise.
		/// </summary>
		private static string FixupMessage(TStringList names)
		{
			if (names.Count == 1) return Unit.sCantSaveModuleWithAFixup; else return Unit.sCantSaveModuleWithFixups;
		}

		/// <summary>
		/// Writes the binary resource header, the root as differences from its ancestor, and the
		/// fixed-up header; a text save writes the binary form to a temporary stream and converts
		/// it into the target stream.
		/// </summary>
		private static void WriteRootToStream(TComponentRoot target, TStream stream, Component rootComponent, Component ancestorComponent)
		{
			bool asText = target.textDfm || target.streamFormat == TStreamOriginalFormat.sofText;
			TStream binary;
			if (asText) binary = new TMemoryStream(); else binary = stream;
			try
			{
				int headerPosition;
				binary.WriteResourceHeader(ClassNameOf(rootComponent), out headerPosition);
				TWriter writer = new TWriter(binary, 4096);
				try
				{
					writer.OnFindAncestor = new TFindAncestorEvent(target.FindAncestor);
					writer.WriteDescendent(rootComponent, ancestorComponent);
				}
				finally
				{
					TObjectHelper.Free(writer);
				}
				binary.FixupResourceHeader(headerPosition);
				if (asText)
				{
					binary.Position = 0L;
					ClassesUnit.ObjectResourceToText(binary, stream);
				}
			}
			finally
			{
				if (!object.Equals(binary, stream)) TObjectHelper.Free(binary);
			}
		}

		/// <summary>
		/// Used by ShowHelp to choose the standard parent class for help instead of the proxy
		/// class.
		/// </summary>
		private static bool IsStandardRootClass(TClass componentClass)
		{
			return TObjectHelper.ClassNameIs(componentClass, "TForm") || TObjectHelper.ClassNameIs(componentClass, "TFrame")
				|| TObjectHelper.ClassNameIs(componentClass, "TDataModule") || TObjectHelper.ClassNameIs(componentClass, "TWebAppPageModule")
				|| TObjectHelper.ClassNameIs(componentClass, "TWebAppDataModule") || TObjectHelper.ClassNameIs(componentClass, "TWebPageModule")
				|| TObjectHelper.ClassNameIs(componentClass, "TWebDataModule");
		}

		/// <summary>
		/// Reports named components of the given class with the prefix; at level 0, children of
		/// proxy classes are expanded once more with their own name and the separator added to the
		/// prefix.
		/// </summary>
		private static void EnumComponentNames(TGetStrProc proc, TClass componentClass, Component owner, string prefix, bool includeOwner, int level)
		{
			string name = NameOf(owner);
			if (includeOwner && !string.IsNullOrEmpty(name) && componentClass.InstanceType().IsInstanceOfType(owner)) proc(name);
			int count = ComponentCount(owner);
			for (int i = 0; i < count; i++)
			{
				Component child = ComponentAt(owner, i);
				name = NameOf(child);
				if (!string.IsNullOrEmpty(name) && componentClass.InstanceType().IsInstanceOfType(child)) proc(string.Concat(prefix, name));
				if (level == 0 && ProxiesUnit.IsProxyClass(TObjectHelper.ClassType(child)))
					EnumComponentNames(proc, componentClass, child, string.Concat(prefix, name, TypInfoUnit.DotSep), false, level + 1);
			}
		}

		/// <summary>
		/// Roots that do not expose IInternalRoot count as not nestable.
		/// </summary>
		private static bool IsNestable(IRoot otherRoot)
		{
			bool result = false;
			object found;
			if (SysUtils.Supports(otherRoot, typeof(IInternalRoot).TypeHandle, out found)) result = (found as IInternalRoot).CustomModule.Nestable();
			return result;
		}

		/// <summary>
		/// A frame instance is removed directly; otherwise each frame among its TChildrenList
		/// entries is removed.
		/// </summary>
		private static void RemoveFrames(TComponentRoot target, Component instance)
		{
			if (target.IsFrame(instance)) target.InstanceRemoved(instance);
			else
			{
				TChildrenList children = new TChildrenList(instance);
				try
				{
					int count = children.Count;
					for (int i = 0; i < count; i++)
					{
						Component child = children[i] as Component;
						if (target.IsFrame(child)) target.InstanceRemoved(child);
					}
				}
				finally
				{
					TObjectHelper.Free(children);
				}
			}
		}

		/// <summary>
		/// True when at least one selected item is a component that was inherited from an ancestor.
		/// </summary>
		private static bool SelectionHasAncestors(TComponentRoot target)
		{
			int count = target.Selections.Count;
			for (int i = 0; i < count; i++)
			{
				Component component = DesignerUnit.ExtractComponent(target.Selections.Items[i]);
				if (component != null && HasState(component, StateAncestor)) return true;
			}
			return false;
		}

		/// <summary>
		/// Same effect as AlignToGrid, but through the surface designer field and with the size
		/// kept by TRect.Bounds.
		/// </summary>
		private static void AlignSelectionToGrid(TComponentRoot target)
		{
			if (target.Selections.Count > 0 && !target.Designer.ControlsLocked)
			{
				target.ForceCommonParent();
				int count = target.Selections.Count;
				for (int i = 0; i < count; i++)
				{
					IItem item = target.Selections.Items[i];
					TRect bounds = item.BoundsRect;
					TPoint topLeft = target.surfaceDesigner.PointToGrid(TypesUnit.Point(bounds.Left, bounds.Top), true);
					item.BoundsRect = TRect.Bounds(topLeft.X, topLeft.Y, bounds.Right - bounds.Left, bounds.Bottom - bounds.Top);
				}
				target.Modified();
			}
		}

		/// <summary>
		/// Clearing the detected format lets the next save follow textDfm alone.
		/// </summary>
		private static void ToggleTextDfm(TComponentRoot target)
		{
			target.textDfm = !target.textDfm;
			target.streamFormat = TStreamOriginalFormat.sofUnknown;
			target.Modified();
		}

		/// <summary>
		/// Gathers the selected inherited components. When one has non-inherited children, the user
		/// may keep it (dwNo) or cancel everything (dwCancel). The rest are freed while reverting
		/// is set, and every update manager is then updated and told of the change so inherited
		/// content is restored from the ancestors.
		/// </summary>
		private static void RevertToInherited(TComponentRoot target)
		{
			if (target.RootUpdateManager != null)
			{
				TList toDelete = new TList();
				try
				{
					int count = target.Selections.Count;
					for (int i = 0; i < count; i++)
					{
						Component component = DesignerUnit.ExtractComponent(target.Selections.Items[i]);
						if (component != null && HasState(component, StateAncestor))
						{
							toDelete.Add(component);
							string nonAncestors = Unit.NonAncestorNames(component);
							if (!string.IsNullOrEmpty(nonAncestors))
								switch (target.NonAncestorDeleteWarning(NameOf(component), nonAncestors))
								{
								case TDeleteWarnResult.dwNo:
									toDelete.Remove(component);
									break;
								case TDeleteWarnResult.dwCancel:
									return;
								}
						}
					}
					if (toDelete.Count > 0)
					{
						target.reverting = true;
						try
						{
							target.Selections.Items.BeginSelections();
							try
							{
								target.surface.GrabHandles.Selection = null;
								int deleteCount = toDelete.Count;
								for (int i = 0; i < deleteCount; i++) TObjectHelper.Free(toDelete[i] as Component);
							}
							finally
							{
								target.Selections.Items.EndSelections();
							}
							target.RootUpdateManager.Update();
							int managerCount = target.updateManagers.GetCount();
							for (int i = 0; i < managerCount; i++) (target.updateManagers.Get(i) as IUpdateManager).Update();
							target.RootUpdateManager.Modified();
							managerCount = target.updateManagers.GetCount();
							for (int i = 0; i < managerCount; i++) (target.updateManagers.Get(i) as IUpdateManager).Modified();
						}
						finally
						{
							target.reverting = false;
						}
						target.Modified();
					}
				}
				finally
				{
					TObjectHelper.Free(toDelete);
				}
			}
		}

		/// <summary>
		/// The new class name is "T" plus the new name and may not match any ancestor class: naming
		/// a root "Form" under a TForm ancestor gives "TForm" and is rejected.
		/// </summary>
		private static void RenameRoot(TComponentRoot target, string curName, string newName)
		{
			if (string.IsNullOrEmpty(newName)) throw new Exception(Unit.sRootMustHaveName);
			string newClassName = string.Concat("T", newName);
			for (TClass ancestorClass = TObjectHelper.ClassParent(TObjectHelper.ClassType(target.root)); ancestorClass != null; ancestorClass = TObjectHelper.ClassParent(ancestorClass))
			{
				if (SysUtils.CompareText(newClassName, TObjectHelper.ClassName(ancestorClass)) == 0)
					throw FormattedError(Unit.sAncestorClassName, newClassName);
			}
			ICompInfo info = new TCompInfo(target as IInternalRoot, target.root) as ICompInfo;
			target.module.RenameRoot(info, newName);
			ProxiesUnit.RenameSubClass(target.root, newClassName, "");
			if (target.formEditor != null) target.formEditor.NotifyRenamed(target.GetRoot(), curName, newName);
		}

		/// <summary>
		/// Quicksort of bounders by Left for horizontal spacing and by Top for vertical spacing, in
		/// place between low and high inclusive.
		/// </summary>
		private static void SortBounders(ToolsAPI.OTAAffect affect, int low, int high, IBounder[] bounders)
		{
			int i = low;
			int j = high;
			IBounder pivot = bounders[(low + high) / 2];
			do
			{
				if (affect == ToolsAPI.OTAAffect.afHSpace)
				{
					while (bounders[i].Left < pivot.Left) i++;
					while (bounders[j].Left > pivot.Left) j--;
				}
				else if (affect == ToolsAPI.OTAAffect.afVSpace)
				{
					while (bounders[i].Top < pivot.Top) i++;
					while (bounders[j].Top > pivot.Top) j--;
				}
				if (i <= j)
				{
					IBounder swap = bounders[i];
					bounders[i] = bounders[j];
					bounders[j] = swap;
					i++;
					j--;
				}
			} while (i <= j);
			if (low < j) SortBounders(affect, low, j, bounders);
			if (i < high) SortBounders(affect, i, high, bounders);
		}

		/// <summary>
		/// Moves each bounder so its chosen edge or centre sits at position; right and bottom
		/// subtract the size, and centres subtract half of it.
		/// </summary>
		private static void AlignBounders(ToolsAPI.OTAAffect affect, int position, IBounder[] bounders)
		{
			int count = bounders != null ? bounders.Length : 0;
			for (int i = 0; i < count; i++)
			{
				IBounder bounder = bounders[i];
				switch (affect)
				{
				case ToolsAPI.OTAAffect.afLeft:
					bounder.Left = position;
					break;
				case ToolsAPI.OTAAffect.afRight:
					bounder.Left = position - bounder.Width;
					break;
				case ToolsAPI.OTAAffect.afTop:
					bounder.Top = position;
					break;
				case ToolsAPI.OTAAffect.afBottom:
					bounder.Top = position - bounder.Height;
					break;
				case ToolsAPI.OTAAffect.afHCenter:
					bounder.Left = position - bounder.Width / 2;
					break;
				case ToolsAPI.OTAAffect.afVCenter:
					bounder.Top = position - bounder.Height / 2;
					break;
				}
			}
		}

		/// <summary>
		/// Needs at least two bounders. After sorting, the first and last stay fixed and the inner
		/// ones are spread evenly: lefts 0, 30 and 100 become 0, 50 and 100, since 0+100*1/2=50.
		/// </summary>
		private static void SpaceBounders(ToolsAPI.OTAAffect affect, IBounder[] bounders)
		{
			int count = bounders != null ? bounders.Length : 0;
			if (count - 1 >= 1)
			{
				SortBounders(affect, 0, count - 1, bounders);
				if (affect == ToolsAPI.OTAAffect.afHSpace)
				{
					int first = bounders[0].Left;
					int span = bounders[count - 1].Left - first;
					for (int i = 1; i <= count - 2; i++) bounders[i].Left = first + span * i / (count - 1);
				}
				else if (affect == ToolsAPI.OTAAffect.afVSpace)
				{
					int first = bounders[0].Top;
					int span = bounders[count - 1].Top - first;
					for (int i = 1; i <= count - 2; i++) bounders[i].Top = first + span * i / (count - 1);
				}
			}
		}

		/// <summary>
		/// Centres the union of all bounders in the first one's parent: with client width 400 and
		/// union edges 50 and 150, offset is (400-50-150)/2=100 and the union moves to 150 to 250.
		/// </summary>
		private static void CenterBounders(ToolsAPI.OTAAffect affect, IBounder[] bounders)
		{
			IBounder parent = bounders[0].Parent;
			if (parent != null)
			{
				TRect bounds = bounders[0].Bounds;
				int count = bounders != null ? bounders.Length : 0;
				for (int i = 1; i < count; i++) TypesUnit.UnionRect(out bounds, bounds, bounders[i].Bounds);
				int offset;
				if (affect == ToolsAPI.OTAAffect.afVWinCenter) offset = (parent.ClientHeight - bounds.Top - bounds.Bottom) / 2;
				else offset = (parent.ClientWidth - bounds.Left - bounds.Right) / 2;
				for (int i = 0; i < count; i++)
				{
					IBounder bounder = bounders[i];
					if (affect == ToolsAPI.OTAAffect.afHWinCenter) bounder.Left = bounder.Left + offset;
					else if (affect == ToolsAPI.OTAAffect.afVWinCenter) bounder.Top = bounder.Top + offset;
				}
			}
		}

		/// <summary>
		/// Wraps each selected item in a bounder, in selection order.
		/// </summary>
		private static IBounder[] GetBounders(TComponentRoot target)
		{
			int count = target.Selections.Count;
			IBounder[] bounders = new IBounder[count < 0 ? 0 : count];
			for (int i = 0; i < count; i++) bounders[i] = new TBounder(target.Selections.Items[i]) as IBounder;
			return bounders;
		}

		/// <summary>
		/// Counts direct components plus, recursively, the components of each child that has
		/// selectable children, which are frames.
		/// </summary>
		private static int CountSelectableComponents(TComponentRoot target, Component owner)
		{
			int count = ComponentCount(owner);
			int total = count;
			for (int i = 0; i < count; i++)
			{
				Component child = ComponentAt(owner, i);
				if (target.HasSelectableChildren(child)) total += CountSelectableComponents(target, child);
			}
			return total;
		}

		/// <summary>
		/// Each owner's components fill a contiguous block first, and the blocks for its frames
		/// follow, matching the count from CountSelectableComponents.
		/// </summary>
		private static void CollectSelectableComponents(TComponentRoot target, Component owner, ref Component[] list, ref int filled)
		{
			int start = filled;
			int count = ComponentCount(owner);
			for (int i = 0; i < count; i++) list[i + start] = ComponentAt(owner, i);
			filled = start + count;
			for (int i = 0; i < count; i++)
			{
				Component child = ComponentAt(owner, i);
				if (target.HasSelectableChildren(child)) CollectSelectableComponents(target, child, ref list, ref filled);
			}
		}
	}
}
