/*
 * Keeps the designer-side state of one root component (a form, module or frame class) and drives
 * its whole life. It loads the root from a binary or text stream into a proxy subclass built over
 * its ancestor, opens and closes a design surface for it, and can go dormant, keeping only a saved
 * stream that it later resurrects from. Most work runs through RootComponent, the selection list
 * and a set of flags that reader and writer callbacks read while streaming, so those flags are set
 * before a read or write starts and restored after it. Copy, paste and undelete share one stream
 * layout: StreamSelection writes it and ReadStream reads it back, with event handler source
 * carried after the components. Most edits end in Modified, which drops the cached form stream and
 * the dependency lists and tells the module, the designer and the update managers. Abstract
 * members such as FreeRoot, AdjustComponent and the error and recovery prompts are left to
 * subclasses.
 */
using Elrevia.Delphi;
using Elrevia.Studio.ToolsAPI;
using Elrevia.Vcl;
using Elrevia.Vcl.Design.Units;
using Elrevia.Vcl.Units;
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using Component = System.ComponentModel.Component;
using RtlSystem = Elrevia.Delphi.Units.System;

namespace Elrevia.Vcl.Design
{
    /// <summary>
    /// Mimic Delphi's TComponentRoot class
    /// </summary>
    [TUnitName("Elrevia.Vcl.Design.ComponentDesigner")]
    public abstract partial class TComponentRoot : IUpdateManagerCallback, IOTAAlignable, IFlipChildren, IDisposable
    {
#pragma warning disable 649
        /// <summary>
        /// Designer that owns this root. It is used to open, find and list other roots and for all
        /// file-system access. It is set first in the constructor and never cleared here.
        /// </summary>
        internal IInternalComponentDesigner DesignerHost;

        /// <summary>
        /// Module this root belongs to. It receives save, modify and rename notifications, and it
        /// holds the method source that pasted handlers are merged into.
        /// </summary>
        internal IDesignerModule ModuleHost;

        /// <summary>
        /// Design surface that shows the root's items. It is null before OpenDesigner and after
        /// CloseDesigner, so most surface calls check it first.
        /// </summary>
        internal IComponentDesignSurface ComponentSurface;

        /// <summary>
        /// Controller for grid snapping, locking and drag cancelling on the surface. CloseDesigner
        /// closes and clears it.
        /// </summary>
        internal ISurfaceDesigner SurfaceController;

        /// <summary>
        /// Update manager for the root itself. OpenDesigner creates it and chains it to the
        /// ancestor root's manager when there is an ancestor; it is null while the designer is
        /// closed.
        /// </summary>
        internal IUpdateManager RootUpdates;

        /// <summary>
        /// Update managers for embedded frame instances. CreateProxyComponent adds one per instance
        /// it creates while fixups are enabled. InstanceRemoved deletes the manager of a removed
        /// frame, and Close replaces the list with a fresh empty one.
        /// </summary>
        internal IInterfaceList UpdateManagerList;

        /// <summary>
        /// Open designer root of the ancestor class, or null when the root descends straight from a
        /// base class. ClearAncestorRoot clears it when the ancestor's module closes.
        /// </summary>
        internal IInternalRoot AncestorRoot;

        /// <summary>
        /// Component editor for the root component itself. Edit uses it when the root is the
        /// target, because the root has no selection item to ask.
        /// </summary>
        internal IComponentEditor ComponentEditorRef;

        /// <summary>
        /// Custom module instance that CreateRootInstance creates when a custom module class is
        /// known. ValidateComponent defers to it, and it is cleared on close.
        /// </summary>
        internal ICustomModule CustomModuleRef;

        /// <summary>
        /// File system name that is passed, together with SourceFileName, to every file existence,
        /// age and open call.
        /// </summary>
        internal string FileSystemName;

        /// <summary>
        /// Path of the form file. Rename replaces its base name and keeps its extension.
        /// </summary>
        internal string SourceFileName;

        /// <summary>
        /// Name of the base class the root ultimately derives from. It is taken from the ancestor
        /// root or looked up from the ancestor name. FindRootClassForAncestor matches it against
        /// the registered groups.
        /// </summary>
        internal string RootBaseClassName;

        /// <summary>
        /// Root name copied in CloseDesigner, so that GetRootName can still answer after
        /// RootComponent has been freed.
        /// </summary>
        internal string RootNameSnapshot;

        /// <summary>
        /// Flattened cache of the root's components plus the contents of its frames, built by
        /// BuildSelectableComponents. InstanceInserted, InstanceRemoved and CloseDesigner reset it
        /// to an empty array, which forces a rebuild on next use.
        /// </summary>
        internal Component[] SelectableComponents;

        /// <summary>
        /// Target rectangle handed to ReadStream by a paste. AdjustAndPasteComponent passes it to
        /// AdjustComponent together with DefaultBounds.
        /// </summary>
        internal TRect PasteBounds;

        /// <summary>
        /// Bounding box of the copied selection, read from the head of a clipboard stream. It is
        /// ComponentDesigner.EmptyRect when the stream carried no bounds, as with the undo stream.
        /// </summary>
        internal TRect DefaultBounds;

        /// <summary>
        /// The root component being designed. Every search, save, rename and dependency scan starts
        /// from it.
        /// </summary>
        internal Component RootComponent;

        /// <summary>
        /// Selection list. The constructor wires its OnChanged event to UpdateSelectionMarks.
        /// </summary>
        internal TSelections SelectionList;

        /// <summary>
        /// Items that UpdateSelectionMarks marked for the last multi-selection. They are kept so
        /// they can be unmarked when the selection changes.
        /// </summary>
        internal IInterfaceList PreviousSelectionItems;

        /// <summary>
        /// Second reference to the selection list. It is set in the constructor and cleared in
        /// Dispose.
        /// </summary>
        internal object SelectionsHolder;

        /// <summary>
        /// Receives the module names of frame roots that FindAncestorForWriter finds while writing.
        /// It is non-null only for the duration of StreamSelection.
        /// </summary>
        internal TStrings UnitDependencyList;

        /// <summary>
        /// Scratch list that AddUnitName fills from Module.GetImportedRoots. It is cleared before
        /// each use.
        /// </summary>
        internal TStrings UnitNameList;

        /// <summary>
        /// Cached saved form stream built by GetFormStream. Modified, InstanceRemoved and
        /// CloseDesigner free it, so the next request saves the root afresh.
        /// </summary>
        internal TStream DesignStreamCache;

        /// <summary>
        /// Saved form stream kept while the root is dormant. IsDormant reports true exactly when
        /// this field is non-null.
        /// </summary>
        internal TStream DormantStream;

        /// <summary>
        /// Stream of the last deleted selection, used by DoUndelete. InstanceInserted drops it
        /// whenever something is inserted outside an undelete.
        /// </summary>
        internal TStream UndoStreamCache;

        /// <summary>
        /// Parent the deleted selection had, so that DoUndelete puts the components back under it.
        /// </summary>
        internal Component UndoParent;

        /// <summary>
        /// Roots this root refers to, filled lazily by UpdateDependencies. Each root listed here
        /// also lists this root in its Dependents.
        /// </summary>
        internal TList DependencyRoots;

        /// <summary>
        /// Roots that refer to this root; this is the reverse side of other roots' Dependencies.
        /// </summary>
        internal TList DependentRoots;

        /// <summary>
        /// Embedded frame instances created by CreateProxyComponent. IsFrame, ModifiableFrame and
        /// HasSelectableChildren test membership here.
        /// </summary>
        internal TList FrameInstances;

        /// <summary>
        /// Maps old component and method names to new ones while a paste is read. It exists only
        /// during ReadStream.
        /// </summary>
        internal TRenames RenameTable;

        /// <summary>
        /// Handler names met while a paste is read, each mapped to a placeholder method on the root
        /// class. It exists only during ReadStream.
        /// </summary>
        internal TEvents EventTable;

        /// <summary>
        /// Time of the last modification. Modified sets it to the current time, and Save sets it to
        /// the new load time.
        /// </summary>
        internal int ModifyTime2;

        /// <summary>
        /// File age or stream time recorded when the form was loaded or last saved. CheckFileDate
        /// compares the file's current age with it.
        /// </summary>
        internal int TimeAtLoad2;

        /// <summary>
        /// True only while DoUndelete reads the undo stream back.
        /// </summary>
        internal bool UndeleteInProgress;

        internal bool PasteInProgress;

        /// <summary>
        /// Set while ConfirmDeleteSelection frees components. Meanwhile Modified skips its
        /// per-change update-manager calls and ValidateRename relaxes its inherited-name checks;
        /// the managers are then updated once at the end.
        /// </summary>
        internal bool BatchUpdating;

        /// <summary>
        /// True once UpdateDependencies has filled Dependencies. ClearDependencies resets it.
        /// </summary>
        internal bool DependenciesUpdated;

        /// <summary>
        /// Set when a read error is handled or links are redirected during loading. OpenDesigner
        /// then stamps the modify time with the current time instead of the load time.
        /// </summary>
        internal bool LoadingRoot;

        /// <summary>
        /// True when the form is to be saved as text. It is set from the loaded format, from the
        /// designer options or by ToggleTextDfm.
        /// </summary>
        internal bool TextDfmFlag;

        /// <summary>
        /// Format detected on the last load or paste, or written by Save. The value sofUnknown lets
        /// UpdateOptions take the text flag from the designer options.
        /// </summary>
        internal TStreamOriginalFormat StreamFormat;

        /// <summary>
        /// When false, CreateProxyComponent does not register an update manager for a new frame
        /// instance. It is switched off while an ancestor is streamed into a fresh root or frame.
        /// </summary>
        internal bool FixupEnabled;

        /// <summary>
        /// Set when the user chose to ignore all read errors. Every later error in the same read is
        /// then marked handled without asking.
        /// </summary>
        internal bool IgnoreAllReadErrors;

        /// <summary>
        /// Set after a missing inherited component was deleted, so that the next read error is
        /// swallowed once.
        /// </summary>
        internal bool SkipRootError;

        /// <summary>
        /// Guards Resurrect against re-entry while it loads the dormant stream.
        /// </summary>
        internal bool ResurrectInProgress;

        /// <summary>
        /// True after NoSelection. It stops GetSelections from reporting the root as the implicit
        /// selection.
        /// </summary>
        internal bool SelectionCleared;

        /// <summary>
        /// True between the update manager's Updating and Updated callbacks. Meanwhile
        /// ValidateRename lets inherited components be renamed.
        /// </summary>
        internal bool UpdatingFlag;

        /// <summary>
        /// Holds the same form editor object that GetFormEditor creates.
        /// </summary>
        internal object FormEditorHandle;

        /// <summary>
        /// Sorted list of distinct handler names collected while copying. It exists only during
        /// WriteMethodNames.
        /// </summary>
        internal TStringList MethodNameList;

        /// <summary>
        /// Set by Close so that UpdateSelectionMarks and Resurrect do nothing while the designer
        /// tears down.
        /// </summary>
        internal bool ClosingFlag;

        internal bool HasPendingFlag;

        /// <summary>
        /// Guards Dispose so that its cleanup runs only once.
        /// </summary>
        protected internal bool Disposed_;
#pragma warning restore 649

        #region protected internal member declarations

        protected internal abstract void FlipChildren(bool AllLevels);
        protected internal abstract void AddClassProp(TList ClassList, object Obj);
        protected internal abstract void AdjustComponent(Component Component, [In] TRect AdjustmentRect, [In] TRect AdjustmentBounds);
        /// <summary>
        /// Called together with EnableAlignments around ReadComponents in ReadStream, so layout
        /// does not run while pasted components arrive.
        /// </summary>
        protected internal abstract void DisableAlignments();
        protected internal abstract void DeinitializeDesigner();
        /// <summary>
        /// Frees the root instance. CloseDesigner calls it after reading the instance's class,
        /// because DestroySubClass needs that class afterwards.
        /// </summary>
        protected internal abstract void FreeRoot(Component Root);
        protected internal abstract void EnableAlignments();
        protected internal abstract void FinalizeNewRoot(Component Component, [In] string RootName);
        /// <summary>
        /// Asks how to handle an inherited component that is missing from the ancestor: delete it,
        /// bind to another candidate whose name comes back through ComponentName, or create it.
        /// RecoverInheritedComponent acts on the answer.
        /// </summary>
        protected internal abstract TRecoveryResult InheritenceRecovery([In] string RootName, [In] string AncestorName, ref string ComponentName, [In] string Names, bool RecoveringFrame);
        protected internal abstract void InitializeDesigner();
        protected internal abstract bool IsBlankNameInheritenceException(Component Component);
        /// <summary>
        /// Asks whether unresolved references from a component should be redirected.
        /// RecoverFixupReferences keeps asking until none remain or the answer is no or cancel.
        /// </summary>
        protected internal abstract TQueryRedirectLinksResult QueryRedirectLinks([In] string RootName, [In] string ComponentName);
        protected internal abstract void RedirectLinks(Component Root, [In] string LinkName);
        /// <summary>
        /// Reports a read error to the user and returns cancel, ignore or ignore-all.
        /// HandleRootReadError maps the answer onto the reader.
        /// </summary>
        protected internal abstract TRootReadErrorResult RootReadError([In] string Message);
        protected internal abstract void SetDesignerListenerFor(Component Component);
        protected internal abstract void SetRootDefaults(Component Component, [In] string RootName);
        protected internal abstract void InitCustomModule();
        /// <summary>
        /// Finds the root that designs an instance. Dependency collection and linkability checks
        /// compare its result with RootComponent.
        /// </summary>
        protected internal abstract Component FindRootOf(MarshalByRefObject Instance);
        /// <summary>
        /// Warns that deleting an inherited component also affects components not taken from the
        /// ancestor. ConfirmDeleteSelection acts on yes, no or cancel.
        /// </summary>
        protected internal abstract TDeleteWarnResult NonAncestorDeleteWarning([In] string Name, [In] string NonAncestors);
        protected internal abstract int GetControlCount(MarshalByRefObject APersistent);
        protected internal abstract Component GetControl(MarshalByRefObject APersistent, int Index);
        protected internal abstract bool IsTControl(MarshalByRefObject APersistent);
        protected internal abstract Component GetParent(MarshalByRefObject APersistent);
        protected internal abstract void ForceRefuseChildren(Component Component);
        /// <summary>
        /// Decides whether GetComponentNames offers the root itself as a value.
        /// </summary>
        protected internal abstract bool SendRootComponent();
        protected internal abstract void ClearRootReferences();
        /// <summary>
        /// Called by ReadObjectFromStream before reading into Instance.
        /// </summary>
        protected internal abstract void SetInstanceParent(Component Instance);

        #endregion

        /// <summary>
        /// Callback for ForEachSelectionMethod during a copy. It adds the name of the root-class
        /// method that a handler points at to MethodNameList, skipping null handlers, empty names
        /// and duplicates. It always returns false, so the walk visits every property.
        /// </summary>
        private bool CollectMethodNames(object instance, MemberInfo propInfo)
        {
            bool result = false;
            if (instance != null)
            {
                TMethod method = TypInfo.GetMethodProp(instance, propInfo);
                if (method.Code != null)
                {
                    string methodName = TObjectHelper.MethodName(TObjectHelper.ClassType(RootComponent), method.Code);
                    if (!string.IsNullOrEmpty(methodName) && MethodNameList.IndexOf(methodName) < 0)
                    {
                        MethodNameList.Add(methodName);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Callback that ApplyMethodChanges uses after a paste. A handler that points at a
        /// placeholder recorded in EventTable is switched to that entry's NewValue and written
        /// back; other handlers are written back unchanged. Returning false lets the walk visit
        /// every selected object.
        /// </summary>
        private bool RebindMethodProp(object instance, MemberInfo propInfo)
        {
            bool result;
            TMethod method = TypInfo.GetMethodProp(instance, propInfo);
            if (method.Code != null)
            {
                method.Code = MapReplacedMethod(this, method.Code);
                TypInfo.SetMethodProp(instance, propInfo, method);
            }
            result = false;
            return result;
        }

        /// <summary>
        /// Handler for the ancestor module's Closed event, hooked up in LoadAncestorRoot. It drops
        /// the reference so a closed root is never used as an ancestor.
        /// </summary>
        internal void ClearAncestorRoot(object sender, EventArgs e)
        {
            AncestorRoot = null;
        }

        /// <summary>
        /// Detaches every root that depends on this one. Each dependent's ClearDependencies walks
        /// its own Dependencies, which include this root as UpdateDependencies set up, and takes
        /// itself out of this root's Dependents. The list therefore shrinks with each pass and the
        /// loop ends.
        /// </summary>
        internal void ClearDependents()
        {
            while (Dependents.Count > 0)
            {
                (Dependents.get_Items(Dependents.Count - 1) as TComponentRoot).ClearDependencies();
            }
        }

        /// <summary>
        /// Undoes UpdateDependencies. It removes this root from the Dependents list of every root
        /// it depends on, empties Dependencies and clears the flag so the next UpdateDependencies
        /// recomputes everything. Modified calls it after each change, because any edit may add or
        /// remove a cross-root reference.
        /// </summary>
        internal void ClearDependencies()
        {
            DependenciesUpdated = false;
            int last = Dependencies.Count - 1;
            for (int i = 0; i <= last; i++)
            {
                (Dependencies.get_Items(i) as TComponentRoot).Dependents.Remove(this);
            }
            Dependencies.Clear();
        }

        /// <summary>
        /// Creates a component from a palette item, places it and selects it. An empty rectangle
        /// means no position was given: the parent comes from the current selection and the item is
        /// centred in it, stepping away from items that already sit there. A rectangle of at most 9
        /// by 9, such as the 1 by 1 click rectangle from CreateComponentPos, keeps its top-left
        /// corner but takes a default size. The component also gets a unique name from its class. A
        /// null palette item returns null with no changes.
        /// </summary>
        internal Component CreateComponentInSurface([In] IInternalPaletteItem paletteItem, IItem parentItem, TRect bounds)
        {
            // Fails before anything is created when the module refuses to be edited.
            Module.ValidateEdit();
            Component component;
            Component result = null;
            if (paletteItem != null)
            {
                PasteInProgress = false;
                try
                {
                    // With no rectangle given, the new component goes into the container of the
                    // single selected item, or into the surface root.
                    if (Types.IsRectEmpty(bounds))
                    {
                        parentItem = FindCurrentParentItem();
                    }

                    Component parentComponent = Elrevia.Vcl.Design.Units.Designer.ExtractComponent(parentItem);
                    component = paletteItem.CreateComponent(Root, parentComponent, Module, bounds);
                    // The palette item may decline to create anything. Returning here skips
                    // selection and Modified; the finally block below still runs.
                    if (component == null)
                    {
                        return null;
                    }

                    try
                    {
                        ValidateComponent(component);
                        // A component without bit 1 of its component style is refused while
                        // descendant roots exist. The message is sCannotInherit; the catch below
                        // frees the new component before the error continues.
                        if (((int)TComponentHelper.get_ComponentStyle(component) & 1) == 0 && RootUpdateManager.HasDescendents)
                        {
                            string message = RtlSystem.LoadResString(typeof(Elrevia.Vcl.Design.Units.ComponentDesigner), "Elrevia.Vcl.Design.ComponentDesigner:sCannotInherit");
                            object[] args = new object[1];
                            args[0] = TObjectHelper.ClassName(TObjectHelper.ClassType(component));
                            throw new Exception(SysUtils.Format(message, args));
                        }

                        IItem item = Surface.ItemFor(component);
                        IInternalItem itemParent = (IInternalItem)item.Parent;
                        if (itemParent != null)
                        {
                            // When the created item sits directly under a top-level parent, the
                            // requested rectangle was relative to parentItem. Adding the offsets
                            // of parentItem and each of its ancestors below the top turns it into
                            // the top parent's coordinates.
                            if (itemParent.Parent == null)
                            {
                                for (; parentItem != null && parentItem.Parent != null; parentItem = parentItem.Parent)
                                {
                                    TRect parentBounds = parentItem.BoundsRect;
                                    int left = parentBounds.Left;
                                    parentBounds = parentItem.BoundsRect;
                                    Types.OffsetRect(ref bounds, left, parentBounds.Top);
                                }
                            }

                            // From here on the item's real parent is used, both for centring and
                            // as the parent assigned below.
                            parentItem = itemParent;
                        }

                        // Centres the item in its parent and snaps it to the grid. Example: a
                        // parent of 400 by 300 and an item of 75 by 25 give Left 200 - 37 = 163
                        // and Top 150 - 12 = 138 before snapping.
                        if (Types.IsRectEmpty(bounds))
                        {
                            TRect itemRect = item.BoundsRect;
                            int width = itemRect.Right - itemRect.Left;
                            int height = itemRect.Bottom - itemRect.Top;
                            TRect parentRect = parentItem.BoundsRect;
                            bounds.Left = (parentRect.Right - parentRect.Left) / 2 - width / 2;
                            bounds.Top = (parentRect.Bottom - parentRect.Top) / 2 - height / 2;
                            bounds.TopLeft = SurfaceDesigner.PointToGrid(bounds.TopLeft, false);
                            bounds.Right = bounds.Left + width;
                            bounds.Bottom = bounds.Top + height;
                            bool placed = false;
                            // Repeats until no surface item has its top-left corner exactly on the
                            // proposed one. Each clash moves the rectangle 10 pixels right and 10
                            // down and snaps again, so repeated inserts cascade.
                            while (!placed)
                            {
                                placed = true;
                                int last = ComponentSurface.ItemsCount - 1;
                                for (int i = 0; i <= last; i++)
                                {
                                    TRect otherRect = ComponentSurface[i].BoundsRect;
                                    TPoint topLeft = otherRect.TopLeft;
                                    if (topLeft.X == bounds.Left && topLeft.Y == bounds.Top)
                                    {
                                        placed = false;
                                        topLeft = Types.Point(bounds.Left + 10, bounds.Top + 10);
                                        topLeft = SurfaceDesigner.PointToGrid(topLeft, false);
                                        Types.OffsetRect(ref bounds, topLeft.X - bounds.Left, topLeft.Y - bounds.Top);
                                        break;
                                    }
                                }
                            }
                        }

                        (RtlSystem.GetClassHelper(component, typeof(TComponentHelper)) as IComponentLifecycle).Name = UniqueName(TObjectHelper.ClassName(TObjectHelper.ClassType(component)));
                        // Treats a tiny rectangle as a click. The position is kept and the size is
                        // taken from the item's default bounds, or 100 by 40 when those are also 9
                        // by 9 or smaller.
                        if (bounds.Right - bounds.Left <= 9 && bounds.Bottom - bounds.Top <= 9)
                        {
                            TRect defaultRect = item.BoundsRect;
                            if (defaultRect.Right - defaultRect.Left <= 9 && defaultRect.Bottom - defaultRect.Top <= 9)
                            {
                                bounds.Right = bounds.Left + 100;
                                bounds.Bottom = bounds.Top + 40;
                            }
                            else
                            {
                                bounds.Right = bounds.Left + (defaultRect.Right - defaultRect.Left);
                                bounds.Bottom = bounds.Top + (defaultRect.Bottom - defaultRect.Top);
                            }
                        }

                        item.BoundsRect = bounds;
                        IInternalItem internalItem = (IInternalItem)item;
                        // The parent is assigned and the item shown only after its bounds and name
                        // are final.
                        internalItem.Parent = parentItem;
                        internalItem.Show();
                    }
                    catch (Exception)
                    {
                        // Any failure after creation frees the component, so no half-built
                        // instance stays in the root.
                        TObjectHelper.Free(component);
                        component = null;
                        throw;
                    }
                }
                finally
                {
                    PasteInProgress = true;
                }

                // Only a successful creation reaches this point. The new component becomes the
                // only selection, containers go to the front again and the root is marked
                // modified.
                Select(component, false);
                Surface.MoveContainersFront();
                Modified();
                result = component;
            }
            return result;
        }

        /// <summary>
        /// Fills the selectable cache on demand. CountSelectableTree gives the array size, then
        /// CollectSelectableComponents writes the root's components followed by the contents of
        /// each frame instance. A null or empty cache means it must be rebuilt.
        /// </summary>
        internal void BuildSelectableComponents()
        {
            Component[] current = SelectableComponents;
            if ((current != null ? current.Length : 0) == 0)
            {
                SelectableComponents = new Component[CountSelectableTree(this, RootComponent)];
                int index = 0;
                CollectSelectableComponents(this, RootComponent, ref SelectableComponents, ref index);
            }
        }

        /// <summary>
        /// Finds the item that new components should go into. A non-container with a container
        /// child returns the first such child. Otherwise the item itself, if it is a container, or
        /// its nearest container ancestor is used. When the item is null or has no container above
        /// it, the surface root is returned.
        /// </summary>
        internal IItem FindContainerItem([In] IItem item)
        {
            IItem result;
            if (item != null && !item.IsContainer())
            {
                object found;
                bool isInternal = SysUtils.Supports(item, typeof(IInternalItem).TypeHandle, out found);
                IInternalItem internalItem = found as IInternalItem;
                if (isInternal)
                {
                    int last = internalItem.ChildCount - 1;
                    for (int i = 0; i <= last; i++)
                    {
                        result = internalItem[i];
                        if (result.IsContainer())
                        {
                            return result;
                        }
                    }
                }
            }

            result = item;
            for (; result != null && !result.IsContainer(); result = result.Parent)
            {
            }

            if (result == null)
            {
                result = Surface.Root;
            }

            return result;
        }

        /// <summary>
        /// Maps a component to the TComponentRoot that designs it, through the designer's root
        /// lookup. It returns null when no open root owns the component.
        /// </summary>
        internal TComponentRoot FindRootOfComponent([In] Component component)
        {
            TComponentRoot result;
            IInternalRoot root = (IInternalRoot)((IComponentDesigner)DesignerHost).FindRoot(component);
            if (root != null)
            {
                result = root.Implementor();
            }
            else
            {
                result = null;
            }

            return result;
        }

        /// <summary>
        /// Same lookup by root name. CollectDependencies passes a proxy class name with its leading
        /// T stripped.
        /// </summary>
        internal TComponentRoot FindRootByName([In] string name)
        {
            TComponentRoot result;
            IInternalRoot root = (IInternalRoot)((IComponentDesigner)DesignerHost).FindRoot(name);
            if (root != null)
            {
                result = root.Implementor();
            }
            else
            {
                result = null;
            }

            return result;
        }

        internal IDesignEnvironment ResolveEnvironment()
        {
            IDesignEnvironment result = Designer.Environment;
            return result;
        }

        /// <summary>
        /// Returns the saved form with its position at 0. A dormant root hands back its kept
        /// stream. Otherwise the cached stream is reused; when there is none, the saving listeners
        /// are told, the root update manager runs its update and the root is written into a new
        /// memory stream. That stream stays cached until Modified or another invalidation frees it.
        /// </summary>
        internal TStream GetFormStream()
        {
            TStream result;
            if (DormantStream != null)
            {
                result = DormantStream;
            }
            else
            {
                if (DesignStreamCache == null)
                {
                    // Listeners hear about the save before anything is written.
                    if (aac != null)
                    {
                        aac.NotifyFormSaving();
                    }

                    ModuleHost.RootSaving();
                    ModuleHost.Notify(TNotifyCode.ncFormSaving);
                    if (CustomModule != null)
                    {
                        CustomModule.Saving();
                    }

                    RootUpdateManager.Update();
                    DesignStreamCache = new TMemoryStream();
                    try
                    {
                        SaveRootStream(DesignStreamCache);
                    }
                    catch (Exception)
                    {
                        // A failed save leaves no half-written cache behind, so the next call
                        // starts over.
                        object stream = DesignStreamCache;
                        SysUtils.FreeAndNil(ref stream);
                        DesignStreamCache = stream as TStream;
                        throw;
                    }
                }

                result = DesignStreamCache;
            }

            // Callers always read from the start, whether the stream was kept for dormancy, cached
            // or just written.
            result.Position = 0L;
            return result;
        }

        /// <summary>
        /// Runs proc over every method-typed property of each selected object. IterateObjectMethods
        /// also descends into nested non-component objects and child components. WriteMethodNames
        /// uses it to collect handlers, and ApplyMethodChanges uses it to rebind them.
        /// </summary>
        internal void ForEachSelectionMethod(TIterateMethodsProc proc)
        {
            IterateFuncHolder holder;
            holder.Func = proc;
            int last = Selections.Count - 1;
            for (int i = 0; i <= last; i++)
            {
                IterateObjectMethods(this, ref holder, Selections[i]);
            }
        }

        /// <summary>
        /// Writer callback for embedded frame instances. When a component other than the writer's
        /// root has a proxy class and no ancestor yet, the designed root of that class becomes its
        /// ancestor, so only the differences from it are written. While StreamSelection runs, that
        /// root's module name is also recorded as a unit dependency.
        /// </summary>
        internal void FindAncestorForWriter(TWriter writer, Component component, [In] string name, ref Component ancestor, ref Component rootAncestor)
        {
            if (ancestor == null && !Object.Equals(component, ((TFiler)writer).Root) && Elrevia.Vcl.Design.Units.Proxies.IsProxyClass(TObjectHelper.ClassType(component)))
            {
                IInternalRoot root = (IInternalRoot)DesignerHost.OpenRootClass(TObjectHelper.ClassName(TObjectHelper.ClassType(component)));
                if (root != null)
                {
                    ancestor = root.Root;
                    rootAncestor = ancestor;
                    if (UnitDependencyList != null)
                    {
                        UnitDependencyList.Add(root.Module.GetModuleName());
                    }
                }
            }
        }

        /// <summary>
        /// Loads the root from a form stream. The stream is converted from text to binary if
        /// needed, the root and ancestor class names are read from the header, the inherited root
        /// is built and its properties and children are read into it. Global loading brackets the
        /// whole read. On failure the designer state is undone, the root is freed and references
        /// are cleared before the exception continues.
        /// </summary>
        internal void LoadFromStream([In] TStream stream)
        {
            Classes.BeginGlobalLoading();
            TStream resourceStream = null;
            string rootName = default, ancestorName = default;
            try
            {
                // Only a text stream yields a new memory stream. A binary stream comes back as the
                // same object, which the finally block relies on so it never frees the caller's
                // stream.
                resourceStream = ConvertStreamFormat(stream, true);
                try
                {
                    ReadRootHeader(resourceStream, ref rootName, ref ancestorName);
                    RootComponent = LoadInheritedRoot(rootName, ancestorName);
                    ReadObjectFromStream(RootComponent, resourceStream);
                    // Frame instances created during the read have update managers, and they are
                    // told about the change here.
                    NotifyUpdateManagersModified();
                    Classes.NotifyGlobalLoading();
                }
                catch (Exception)
                {
                    DeinitializeDesigner();
                    TObjectHelper.Free(RootComponent);
                    RootComponent = null;
                    ClearRootReferences();
                    throw;
                }
            }
            finally
            {
                if (!Object.Equals(resourceStream, stream))
                {
                    resourceStream.Free();
                }

                Classes.EndGlobalLoading();
            }
        }

        /// <summary>
        /// Returns a binary form stream for the reader. A text stream is converted into a new
        /// memory stream at position 0, which the caller must free; any other format returns the
        /// input object itself. StreamFormat is updated on every call. With updateTextFlag the text
        /// flag is also set, so Save writes the same format back; ReadStream passes false, so
        /// pasting text leaves the root's save format alone.
        /// </summary>
        internal TStream ConvertStreamFormat([In] TStream stream, bool updateTextFlag)
        {
            StreamFormat = Classes.TestStreamFormat(stream);
            TStream result;
            if (StreamFormat != TStreamOriginalFormat.sofText)
            {
                result = stream;
                if (updateTextFlag)
                {
                    TextDfmFlag = false;
                }
            }
            else
            {
                result = new TMemoryStream();
                try
                {
                    Classes.ObjectTextToResource(stream, result);
                    result.Position = 0L;
                    if (updateTextFlag)
                    {
                        TextDfmFlag = true;
                    }
                }
                catch (Exception)
                {
                    result.Free();
                    throw;
                }
            }

            return result;
        }

        /// <summary>
        /// Peeks at the root's class name and its inherited flag without consuming the stream. The
        /// position after the resource header is saved and restored, so ReadObjectFromStream later
        /// starts at the signature. The ancestor name comes from the module. A root not marked
        /// inherited whose ancestor is not a known base class falls back to TFORM.
        /// </summary>
        internal void ReadRootHeader([In] TStream stream, ref string rootName, ref string ancestorName)
        {
            stream.ReadResHeader();
            TReader reader;
            int position = (int)stream.Position;
            TFilerFlags flags = default;
            int childPos = default;
            try
            {
                reader = new TReader(stream, 256);
                try
                {
                    reader.ReadSignature();
                    reader.ReadPrefix(ref flags, ref childPos);
                    rootName = reader.ReadStr();
                    ancestorName = Module.GetAncestorClassName(rootName);
                    if ((flags & TFilerFlags.ffInherited) == 0 && !Designer.IsRootBaseClass(ancestorName))
                    {
                        ancestorName = "TFORM";
                    }
                }
                finally
                {
                    reader.Free();
                }
            }
            finally
            {
                stream.Position = position;
            }
        }

        /// <summary>
        /// Base classes have no designer root, so a null result means the root inherits straight
        /// from a base class. Any other name must open as a root; if it cannot, a stream error with
        /// the SAncestorNotFound message is raised.
        /// </summary>
        internal IRoot OpenAncestorRoot([In] string ancestorName)
        {
            IRoot result;
            if (Designer.IsRootBaseClass(ancestorName))
            {
                result = null;
            }
            else
            {
                result = DesignerHost.OpenRootClass(ancestorName);
                if (result == null)
                {
                    EClassNotFound.ClassNotFoundKind kind = EClassNotFound.ClassNotFoundKind.Instance;
                    string message = RtlSystem.LoadResString(typeof(Elrevia.Vcl.Units.RTLConsts), "Elrevia.Vcl.RTLConsts:SAncestorNotFound");
                    object[] args = new object[1];
                    args[0] = ancestorName;
                    throw EStreamError.CreateFmt((EStreamError.__nf2834962a92efce3e8256a4d)kind, message, args);
                }
            }

            return result;
        }

        /// <summary>
        /// Records the ancestor designer, the base class name and the custom module class that
        /// CustomModuleClass returns later. The subscription to the ancestor module's Closed event
        /// is removed again in Dispose.
        /// </summary>
        internal void LoadAncestorRoot([In] string ancestorName)
        {
            AncestorRoot = (IInternalRoot)OpenAncestorRoot(ancestorName);
            if (AncestorRoot != null)
            {
                RootBaseClassName = AncestorRoot.RootBaseClass;
                ze = AncestorRoot.CustomModuleClass;
                AncestorRoot.Module.Module.Closed += new EventHandler(ClearAncestorRoot);
            }
            else
            {
                RootBaseClassName = Designer.FindBaseClass(ancestorName);
                ze = Designer.FindCustomModuleClass(ancestorName);
            }
        }

        /// <summary>
        /// Creates a proxy subclass named rootClassName and an instance of it. With an ancestor
        /// root, the ancestor's names are validated, the ancestor is written as a full stream into
        /// memory and read back into the new instance, which copies its components, and
        /// SetAncestor(true) is applied to the new root. Fixups stay off during that copy. Without
        /// an ancestor, the subclass derives from RootClass. Any failure frees the partial root and
        /// clears references.
        /// </summary>
        internal Component CreateInheritedRoot([In] string rootClassName)
        {
            LoadingRoot = false;
            Component ancestor;
            TMemoryStream stream;
            TWriter writer;
            ClassReference rootClass;
            Component result;
            try
            {
                if (AncestorRoot != null)
                {
                    ancestor = AncestorRoot.Root;
                    ValidateInheritedNames(ancestor);
                    // Makes sure the base root class is resolved. It raises when no registered
                    // group matches RootBaseClassName.
                    GetRootClass();
                    rootClass = Elrevia.Vcl.Design.Units.Proxies.CreateSubClass(TObjectHelper.ClassType(ancestor), rootClassName, ModuleHost.GetModuleName());
                    result = CreateRootInstance(this, rootClass);
                    ancestor = AncestorRoot.Root;
                    ValidateInheritedNames(ancestor);
                    FixupEnabled = false;
                    stream = new TMemoryStream();
                    try
                    {
                        writer = new TWriter(stream, 4096);
                        try
                        {
                            writer.OnFindAncestor = new TFindAncestorEvent(FindAncestorForWriter);
                            // Because the ancestor argument is null, the writer emits every
                            // property and so produces a complete copy of the ancestor.
                            writer.WriteDescendent(ancestor, null);
                        }
                        finally
                        {
                            writer.Free();
                        }

                        stream.Position = 0L;
                        // RootComponent is the instance that CreateRootInstance just created and
                        // returned as result.
                        ReadObjectFromStream(RootComponent, stream);
                        new TFilerAccess(RootComponent).SetAncestor(true);
                    }
                    finally
                    {
                        FixupEnabled = true;
                        stream.Free();
                    }
                }
                else
                {
                    rootClass = Elrevia.Vcl.Design.Units.Proxies.CreateSubClass(RootClass, rootClassName, ModuleHost.GetModuleName());
                    result = CreateRootInstance(this, rootClass);
                }
            }
            catch (Exception)
            {
                TObjectHelper.Free(RootComponent);
                RootComponent = null;
                ClearRootReferences();
                throw;
            }

            return result;
        }

        /// <summary>
        /// Refuses to inherit from a root that contains components lacking bit 1 of their component
        /// style; all their names go into one message, singular or plural by count. It also refuses
        /// a root holding an unnamed component that IsBlankNameInheritenceException does not
        /// excuse. The temporary list is freed in every case.
        /// </summary>
        internal void ValidateInheritedNames(Component ancestor)
        {
            RootInvalidHolder holder;
            holder.Root = ancestor;
            holder.InvalidComponents = new TStringList();
            try
            {
                int last = TComponentHelper.get_ComponentCount(holder.Root) - 1;
                for (int i = 0; i <= last; i++)
                {
                    Component child = TComponentHelper.get_Components(holder.Root, i);
                    if (((int)TComponentHelper.get_ComponentStyle(child) & 1) == 0)
                    {
                        holder.InvalidComponents.Add(TComponentHelper.get_Name(child));
                    }
                }

                if (holder.InvalidComponents.Count > 0)
                {
                    if (holder.InvalidComponents.Count == 1)
                    {
                        ThrowInvalidInheritance(ref holder, RtlSystem.LoadResString(typeof(Elrevia.Vcl.Design.Units.ComponentDesigner),
                            "Elrevia.Vcl.Design.ComponentDesigner:sCannotInheritFrom"));
                    }
                    else
                    {
                        ThrowInvalidInheritance(ref holder, RtlSystem.LoadResString(typeof(Elrevia.Vcl.Design.Units.ComponentDesigner),
                            "Elrevia.Vcl.Design.ComponentDesigner:sCannotInheritFroms"));
                    }
                }

                last = TComponentHelper.get_ComponentCount(holder.Root) - 1;
                for (int i = 0; i <= last; i++)
                {
                    Component child = TComponentHelper.get_Components(holder.Root, i);
                    if (string.IsNullOrEmpty(TComponentHelper.get_Name(child)) && !IsBlankNameInheritenceException(child))
                    {
                        string message = RtlSystem.LoadResString(
                            typeof(Elrevia.Vcl.Design.Units.ComponentDesigner),
                            "Elrevia.Vcl.Design.ComponentDesigner:sBlankName");
                        object[] args = new object[1];
                        args[0] = TComponentHelper.get_Name(holder.Root);
                        throw new Exception(SysUtils.Format(message, args));
                    }
                }
            }
            finally
            {
                holder.InvalidComponents.Free();
            }
        }

        /// <summary>
        /// Shared by loading and by new roots. Example: rootClassName TForm2 gives a root component
        /// named Form2, because the copy drops the first character.
        /// </summary>
        internal Component LoadInheritedRoot([In] string rootClassName, [In] string ancestorName)
        {
            LoadAncestorRoot(ancestorName);
            Component result = CreateInheritedRoot(rootClassName);
            TComponentHelper.ChangeComponentName(RootComponent, CopyString(rootClassName, 2, 255));
            return result;
        }

        /// <summary>
        /// Reader callback for a handler name that is not found on the root class. A proxy method
        /// is created on the fly and the error is cleared, so handlers named in the stream still
        /// bind. Only reads whose root is RootComponent are handled.
        /// </summary>
        internal void ResolveRootMethod(TReader reader, [In] string methodName, ref MemberInfo address, ref bool error)
        {
            if (address == null && Object.Equals(((TFiler)reader).Root, RootComponent))
            {
                address = Elrevia.Vcl.Design.Units.Proxies.CreateSubClassMethod(RootComponent, methodName);
                error = false;
            }
        }

        /// <summary>
        /// Reader error callback. LoadingRoot is set, so the modify time differs from the load time
        /// after opening. Errors are marked handled without asking after an ignore-all answer or
        /// right after a recovered deletion. Otherwise the subclass is asked, and only cancel
        /// leaves the error unhandled. SkipRootError covers a single error and is cleared on every
        /// call.
        /// </summary>
        internal void HandleRootReadError(TReader reader, [In] string message, ref bool handled)
        {
            LoadingRoot = true;
            if (IgnoreAllReadErrors || SkipRootError)
            {
                handled = true;
            }
            else
            {
                TRootReadErrorResult result = RootReadError(message);
                handled = !(result == TRootReadErrorResult.rerCancel);
                IgnoreAllReadErrors = result == TRootReadErrorResult.rerIgnoreAll;
            }

            SkipRootError = false;
        }

        /// <summary>
        /// Reader callback for an inherited component that is missing from the ancestor. Candidates
        /// are components of the lookup root with state bit 32 set whose class derives from the
        /// expected class; their comma list goes to InheritenceRecovery. Delete drops the component
        /// and swallows the next read error. Rename binds to the component named in the answer.
        /// Create makes a new design component under the reader's parent with the new name.
        /// </summary>
        internal void RecoverInheritedComponent(TReader reader, [In] string componentName, ClassReference componentClass, ref Component component)
        {
            TStrings candidates = new TStringList();
            try
            {
                Component lookupRoot = ((TFiler)reader).LookupRoot;
                string newName, ancestorName;
                // A lookup root that differs from the reader's root means a frame inside the root
                // is being read.
                bool recoveringFrame = !Object.Equals(((TFiler)reader).LookupRoot, ((TFiler)reader).Root);
                int last = TComponentHelper.get_ComponentCount(lookupRoot) - 1;
                for (int i = 0; i <= last; i++)
                {
                    Component child = TComponentHelper.get_Components(lookupRoot, i);
                    if (((int)TComponentHelper.get_ComponentState(child) & 32) != 0 &&
                        TObjectHelper.InheritsFrom(TObjectHelper.ClassType(child), componentClass))
                    {
                        candidates.Add(TComponentHelper.get_Name(child));
                    }
                }

                newName = componentName;
                // For the root itself, the ancestor root's component name is shown. For a frame,
                // the lookup root's class name without its first character is shown.
                if (AncestorRoot != null && !recoveringFrame)
                {
                    ancestorName = TComponentHelper.get_Name(AncestorRoot.Root);
                }
                else
                {
                    ancestorName = CopyString(TObjectHelper.ClassName(TObjectHelper.ClassType(lookupRoot)), 2, 255);
                }

                switch (InheritenceRecovery(TComponentHelper.get_Name(lookupRoot), ancestorName, ref newName, candidates.CommaText, recoveringFrame))
                {
                    case TRecoveryResult.rrDelete:
                        SkipRootError = true;
                        component = null;
                        break;
                    case TRecoveryResult.rrRename:
                        component = TComponentHelper.FindComponent(lookupRoot, newName);
                        break;
                    case TRecoveryResult.rrCreate:
                        component = Classes.CreateDesignComponent(componentClass, lookupRoot, false, false, false);
                        (RtlSystem.GetClassHelper(component, typeof(TComponentHelper)) as IComponentLifecycle).SetParentComponent(reader.Parent);
                        (RtlSystem.GetClassHelper(component, typeof(TComponentHelper)) as IComponentLifecycle).Name = newName;
                        break;
                }
            }
            finally
            {
                candidates.Free();
            }
        }

        /// <summary>
        /// Reader callback for a class name the reader could not resolve. An open root of that name
        /// supplies its class only when that class is a proxy class that can serve as a frame.
        /// Otherwise the class registered with the environment is tried. A class the reader has
        /// already found is left alone.
        /// </summary>
        internal void ResolveComponentClass(TReader reader, [In] string className, ref ClassReference componentClass)
        {
            if (componentClass == null)
            {
                IInternalRoot root = (IInternalRoot)DesignerHost.OpenRootClass(className);
                if (root != null)
                {
                    componentClass = TObjectHelper.ClassType(root.Root);
                    if (!Elrevia.Vcl.Design.Units.Proxies.IsProxyClass(componentClass) || !CanClassBeFrame(componentClass))
                    {
                        componentClass = null;
                    }
                }

                if (componentClass == null)
                {
                    componentClass = Environment.GetComponentClass(className);
                }
            }
        }

        /// <summary>
        /// Reader OnCreateComponent callback. Frame classes get an embedded instance; for other
        /// classes CreateProxyComponent returns null.
        /// </summary>
        internal void ResolveComponentOwner(TReader reader, ClassReference componentClass, ref Component component)
        {
            component = CreateProxyComponent(componentClass, reader.Owner);
        }

        /// <summary>
        /// Creates an embedded frame instance of a proxy class, owned by owner. The frame's root
        /// must be nestable, or the call fails with sCannotPasteForm; nested insertion and
        /// inherited names are validated first. The instance is filled by writing the frame root in
        /// full and reading it back, and its children are flagged as ancestor content. An update
        /// manager linking it to the frame root's manager is added only when fixups were enabled on
        /// entry. Non-proxy classes and unknown roots return null.
        /// </summary>
        internal Component CreateProxyComponent(ClassReference componentClass, Component owner)
        {
            Component result = null;
            if (Elrevia.Vcl.Design.Units.Proxies.IsProxyClass(componentClass))
            {
                TMemoryStream stream;
                Component ancestor;
                TWriter writer;
                IInternalRoot root = (IInternalRoot)DesignerHost.OpenRootClass(TObjectHelper.ClassName(componentClass));
                if (root != null)
                {
                    if (root.CustomModule.Nestable())
                    {
                        ancestor = root.Root;
                        ComponentDesigner.ValidateNestedInsertion(ancestor, owner);
                        ValidateInheritedNames(ancestor);
                        result = Classes.CreateDesignComponent(componentClass, owner, true, true, true);
                        try
                        {
                            FrameInstances.Add(result);
                            IUpdateManager updateManager;
                            // The caller's setting is saved and fixups are turned off, so frames
                            // created during this read get no managers; the setting is restored
                            // afterwards.
                            bool fixupEnabled = FixupEnabled;
                            FixupEnabled = false;
                            try
                            {
                                stream = new TMemoryStream();
                                try
                                {
                                    writer = new TWriter(stream, 4096);
                                    try
                                    {
                                        writer.OnFindAncestor = new TFindAncestorEvent(FindAncestorForWriter);
                                        writer.WriteDescendent(ancestor, null);
                                    }
                                    finally
                                    {
                                        writer.Free();
                                    }

                                    stream.Position = 0L;
                                    ReadObjectFromStream(result, stream);
                                    SetChildrenAsAncestor(this, result);
                                    if (fixupEnabled)
                                    {
                                        updateManager = new TUpdateManager(result, ancestor, root.UpdateManager, this);
                                        UpdateManagerList.Add(updateManager);
                                    }
                                }
                                finally
                                {
                                    stream.Free();
                                }
                            }
                            finally
                            {
                                FixupEnabled = fixupEnabled;
                            }
                        }
                        catch (Exception)
                        {
                            // A failed copy frees the instance before the error propagates.
                            TObjectHelper.Free(result);
                            throw;
                        }
                    }
                    else
                    {
                        throw new Exception(RtlSystem.LoadResString(typeof(Elrevia.Vcl.Design.Units.ComponentDesigner), "Elrevia.Vcl.Design.ComponentDesigner:sCannotPasteForm"));
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Used by GetUnits. Every non-null object held in a class-typed published property of
        /// instance goes to AddClassProp, so the classes of sub-objects also contribute units.
        /// Objects without type info are skipped.
        /// </summary>
        internal void CollectComponentProperties(TList classList, object instance)
        {
            if (instance != null && TObjectHelper.ClassInfo(TObjectHelper.ClassType(instance)) != null)
            {
                int count = TypInfo.GetTypeData(TObjectHelper.ClassInfo(TObjectHelper.ClassType(instance))).PropCount();
                if (count > 0)
                {
                    MemberInfo[] props = TypInfo.GetPropInfos(TObjectHelper.ClassInfo(TObjectHelper.ClassType(instance)));
                    for (int i = 0; i <= count - 1; i++)
                    {
                        MemberInfo propInfo = props[i];
                        if (TTypeInfoHelper.Kind(TPropInfoHelper.PropType(propInfo)) == TTypeKind.tkClass)
                        {
                            object value = TypInfo.GetObjectProp(instance, propInfo, (ClassReference)null);
                            if (value != null)
                            {
                                AddClassProp(classList, value);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// First resolves or refuses dangling fixup references. Then the root is written as a
        /// descendant of the ancestor root, so only its differences from the ancestor are stored;
        /// without an ancestor, everything is written.
        /// </summary>
        internal void SaveRootStream(TStream stream)
        {
            RecoverFixupReferences(this, RootComponent);
            Component ancestor = null;
            if (AncestorRoot != null)
            {
                ancestor = AncestorRoot.Root;
            }

            WriteRootStream(this, stream, RootComponent, ancestor);
        }

        /// <summary>
        /// Opens every root named by the unresolved fixup references of component, so links into
        /// other roots can resolve. It runs after construction and after resurrection.
        /// </summary>
        internal void OpenFixupRoots(Component component)
        {
            TStrings names = new TStringList();
            try
            {
                Classes.GetFixupReferenceNames(component, names);
                int last = names.Count - 1;
                for (int i = 0; i <= last; i++)
                {
                    Environment.OpenRoot(names.get_Strings(i), false);
                }
            }
            finally
            {
                names.Free();
            }
        }

        /// <summary>
        /// Resurrects each known root that the unresolved fixup references of component name. Names
        /// with no matching root are skipped.
        /// </summary>
        internal void ResurrectFixupRoots(Component component)
        {
            TStrings names = new TStringList();
            try
            {
                Classes.GetFixupReferenceNames(component, names);
                int last = names.Count - 1;
                for (int i = 0; i <= last; i++)
                {
                    IInternalRoot root = (IInternalRoot)((IComponentDesigner)DesignerHost).FindRoot(names.get_Strings(i));
                    if (root != null)
                    {
                        root.Resurrect();
                    }
                }
            }
            finally
            {
                names.Free();
            }
        }

        /// <summary>
        /// Clears references to component from the root and from each of its direct components.
        /// Counting down keeps the remaining indices valid if DetachChildComponent frees one of
        /// them.
        /// </summary>
        internal void RemoveDependenciesOfComponent([In] Component component)
        {
            DetachChildComponent(this, RootComponent, component);
            int i = TComponentHelper.get_ComponentCount(RootComponent) - 1;
            for (; i >= 0; i--)
            {
                DetachChildComponent(this, TComponentHelper.get_Components(RootComponent, i), component);
            }
        }

        /// <summary>
        /// After a paste, gives each pasted handler its final name. If a handler name begins with a
        /// renamed component's old name followed by a non-digit, that prefix is replaced by the new
        /// name: with Button1 renamed to Button3, Button1Click becomes Button3Click, while
        /// Button12Click is not touched. The name is then made unique on the root class. A changed
        /// name is logged in RenameTable for the module, and the placeholder method is renamed to
        /// it.
        /// </summary>
        internal void RenameEventMethods()
        {
            int lastEvent = EventTable.Count - 1;
            for (int i = 0; i <= lastEvent; i++)
            {
                TEventItem eventItem = EventTable[i];
                int lastRename = RenameTable.Count - 1;
                for (int j = 0; j <= lastRename; j++)
                {
                    TRenameItem renameItem = RenameTable[j];
                    if (IsSuffixedCopyName(renameItem.Source, eventItem.Name))
                    {
                        string source = renameItem.Source;
                        // CopyString is 1-based, so length + 1 starts right after the old prefix.
                        eventItem.Name = renameItem.Target + CopyString(eventItem.Name, (source?.Length ?? 0) + 1, int.MaxValue);
                        break;
                    }
                }

                eventItem.Name = MakeUniqueMethodName(this, eventItem.Name);
                if ((eventItem.OriginalName ?? "") != (eventItem.Name ?? ""))
                {
                    RenameTable.Add(eventItem.OriginalName, eventItem.Name);
                }

                Elrevia.Vcl.Design.Units.Proxies.RenameSubClassMethod(RootComponent, eventItem.Value, eventItem.Name);
            }
        }

        /// <summary>
        /// methodNames lists the handlers the module accepted from the pasted source. Every other
        /// handler gets NewValue set to the root-class method with its original name, and its
        /// placeholder is destroyed. HasChangedMethods then sees Value and NewValue differ.
        /// </summary>
        internal void UpdateEventValues(TStrings methodNames)
        {
            int last = EventTable.Count - 1;
            for (int i = 0; i <= last; i++)
            {
                TEventItem eventItem = EventTable[i];
                if (methodNames.IndexOf(eventItem.Name) < 0)
                {
                    eventItem.NewValue = TObjectHelper.MethodAddress(TObjectHelper.ClassType(RootComponent), eventItem.OriginalName);
                    Elrevia.Vcl.Design.Units.Proxies.DestroySubClassMethod(RootComponent, eventItem.Value);
                }
            }
        }

        /// <summary>
        /// Rebinding only happens when at least one handler got a new target. The walk covers the
        /// selection, which holds the pasted components because PasteComponent selects each one.
        /// </summary>
        internal void ApplyMethodChanges()
        {
            if (HasChangedMethods(this))
            {
                ForEachSelectionMethod(new TIterateMethodsProc(RebindMethodProp));
            }
        }

        /// <summary>
        /// Reader OnSetName callback during a paste. A name already used in the root is replaced by
        /// UniqueName of the component's class, and the pair is logged so that references and
        /// handlers follow. Example: pasting Button1 into a root that holds Button1 gives Button2
        /// when that name is free.
        /// </summary>
        internal void EnsureUniqueReaderName(TReader reader, Component component, ref string name)
        {
            if (Object.Equals(((TFiler)reader).Root, RootComponent) && TComponentHelper.FindComponent(RootComponent, name) != null)
            {
                string oldName = name;
                name = UniqueName(TObjectHelper.ClassName(TObjectHelper.ClassType(component)));
                RenameTable.Add(oldName, name);
            }
        }

        /// <summary>
        /// Reader OnReferenceName callback. References to renamed pasted components are rewritten
        /// through RenameTable; reads of other roots are left alone.
        /// </summary>
        internal void ApplyRenames(TReader reader, ref string name)
        {
            if (Object.Equals(((TFiler)reader).Root, RootComponent))
            {
                RenameTable.Rename(ref name);
            }
        }

        /// <summary>
        /// Reader OnFindMethod callback during a paste. Each handler name read for the root is
        /// mapped to a placeholder from GetOrAddEventMethod. The error is cleared for every reader,
        /// so an unknown handler never stops a paste.
        /// </summary>
        internal void FindInheritedMethod(TReader reader, [In] string methodName, ref MemberInfo address, ref bool error)
        {
            if (Object.Equals(((TFiler)reader).Root, RootComponent))
            {
                address = GetOrAddEventMethod(this, methodName);
            }

            error = false;
        }

        /// <summary>
        /// Per-component callback of ReadComponents. It rejects components without an icon unless
        /// undeleting, components lacking bit 1 of their style while descendants exist, and
        /// whatever the custom module refuses. A rejected component is freed before the error
        /// propagates; an accepted one is added to the selection.
        /// </summary>
        internal void PasteComponent(Component component)
        {
            try
            {
                if (!UndeleteInProgress && ComponentDesigner.IsNoIconComponent(component))
                {
                    string message = RtlSystem.LoadResString(
                        typeof(Elrevia.Vcl.Design.Units.ComponentDesigner),
                        "Elrevia.Vcl.Design.ComponentDesigner:sPasteError");
                    object[] args = new object[1];
                    args[0] = TObjectHelper.ClassName(TObjectHelper.ClassType(component));
                    throw new Exception(SysUtils.Format(message, args));
                }

                if (RootUpdateManager.HasDescendents && ((int)TComponentHelper.get_ComponentStyle(component) & 1) == 0)
                {
                    string message = RtlSystem.LoadResString(
                        typeof(Elrevia.Vcl.Design.Units.ComponentDesigner),
                        "Elrevia.Vcl.Design.ComponentDesigner:sCannotInheritControl");
                    object[] args = new object[1];
                    args[0] = TObjectHelper.ClassName(TObjectHelper.ClassType(component));
                    throw new Exception(SysUtils.Format(message, args));
                }

                ValidateComponent(component);
            }
            catch (Exception)
            {
                TObjectHelper.Free(component);
                throw;
            }

            SelectComponent(component, true);
        }

        /// <summary>
        /// Used when a paste should land at PasteBounds. The subclass adjusts the component from
        /// the paste target and the copied selection bounds before the normal checks run.
        /// </summary>
        internal void AdjustAndPasteComponent(Component component)
        {
            AdjustComponent(component, PasteBounds, DefaultBounds);
            PasteComponent(component);
        }

        internal void AddUnitName([In] string name)
        {
            UnitNameList.Add(name);
        }

        /// <summary>
        /// Sets up designer state once RootComponent exists. The modify time equals the load time
        /// unless the load needed error handling or link redirection. The root update manager is
        /// chained to the ancestor's manager. Design notifications run from last to first with the
        /// surface in initializing mode, which the finally block always switches off.
        /// </summary>
        internal void OpenDesigner([DefaultParameterValue(false)] bool resurrecting)
        {
            if (LoadingRoot)
            {
                ModifyTime2 = DesignerHost.Environment.GetCurTime();
            }
            else
            {
                ModifyTime2 = TimeAtLoad2;
            }

            if (AncestorRoot != null)
            {
                RootUpdates = new TUpdateManager(RootComponent, AncestorRoot.Root, AncestorRoot.UpdateManager, this);
            }
            else
            {
                RootUpdates = new TUpdateManager(RootComponent, null, null, this);
            }

            IDesigner designer = (IDesigner)this;
            ComponentEditorRef = DesignEditors.GetComponentEditor(RootComponent, designer);
            InitializeDesigner();
            if (ComponentSurface != null)
            {
                ComponentSurface.SetInitializing(true);
            }

            try
            {
                int i = ComponentDesigner.DesignNotifications.GetCount() - 1;
                for (; i >= 0; i--)
                {
                    IDesignNotification notification = (IDesignNotification)ComponentDesigner.DesignNotifications.Get(i);
                    if (notification != null)
                    {
                        notification.DesignerOpened(designer, resurrecting);
                    }
                }
            }
            finally
            {
                if (ComponentSurface != null)
                {
                    ComponentSurface.SetInitializing(false);
                }
            }
        }

        /// <summary>
        /// Tears the designer down in a fixed order. It clears the selection, notifies listeners,
        /// snapshots the root name, unlinks the dependency lists, closes and disposes the surface
        /// and its controller, drops editors and managers, frees the cached stream and the root,
        /// and finally destroys the proxy class.
        /// </summary>
        internal void CloseDesigner([DefaultParameterValue(false)] bool goingDormant)
        {
            IDesigner designer = (IDesigner)this;
            // Clearing the selection first means later teardown steps see an empty selection.
            SelectionList.Items.Clear();
            IDesignNotification notification;
            IInterfaceList notifications = new TInterfaceList();
            int last = ComponentDesigner.DesignNotifications.GetCount() - 1;
            for (int i = 0; i <= last; i++)
            {
                // Listeners are copied first, so that listeners registering or unregistering
                // during the callbacks do not shift this loop.
                notifications.Add(ComponentDesigner.DesignNotifications.Get(i));
            }

            last = notifications.GetCount() - 1;
            for (int i = 0; i <= last; i++)
            {
                notification = (IDesignNotification)notifications.Get(i);
                // Listeners removed by an earlier callback are skipped.
                if (notification != null && ComponentDesigner.DesignNotifications.IndexOf(notification) != -1)
                {
                    notification.DesignerClosed(designer, goingDormant);
                }

                notification = null;
            }

            // A second pass then notifies only the listeners added during the first pass.
            last = ComponentDesigner.DesignNotifications.GetCount() - 1;
            for (int i = 0; i <= last; i++)
            {
                notification = (IDesignNotification)ComponentDesigner.DesignNotifications.Get(i);
                if (notification != null && notifications.IndexOf(notification) == -1)
                {
                    notification.DesignerClosed(designer, goingDormant);
                }
            }

            if (RootComponent != null)
            {
                RootNameSnapshot = TComponentHelper.get_Name(RootComponent);
            }

            ClearDependents();
            ClearDependencies();
            if (ComponentSurface != null)
            {
                ComponentSurface.Close();
            }

            if (ComponentSurface is IDisposable)
            {
                (ComponentSurface as IDisposable).Dispose();
            }

            ComponentSurface = null;
            if (SurfaceController != null)
            {
                SurfaceController.Close();
            }

            SurfaceController = null;
            DeinitializeDesigner();
            ComponentEditorRef = null;
            RootUpdates = null;
            ClassReference rootClass;
            object stream = DesignStreamCache;
            SysUtils.FreeAndNil(ref stream);
            DesignStreamCache = stream as TStream;
            // The class is read while the instance still exists, because DestroySubClass uses it
            // after FreeRoot.
            rootClass = TObjectHelper.ClassType(RootComponent);
            FreeRoot(RootComponent);
            RootComponent = null;
            CustomModuleRef = null;
            if (PreviousSelectionItems is IDisposable)
            {
                (PreviousSelectionItems as IDisposable).Dispose();
            }

            PreviousSelectionItems = null;
            Elrevia.Vcl.Design.Units.Proxies.DestroySubClass(rootClass);
            zd = null;
            SelectableComponents = new Component[0];
        }

        /// <summary>
        /// OnChanged handler of the selection list. A single selected item gets the grab handles
        /// and no mark. Two or more items get marks and no grab handles. No selection clears the
        /// grab handles. Items marked last time but no longer selected are unmarked, the current
        /// ones are marked, and the marked list is kept for the next change. Nothing happens while
        /// closing.
        /// </summary>
        internal void UpdateSelectionMarks(object sender)
        {
            if (!ClosingFlag)
            {
                IInterfaceList previousItems;
                IInterfaceList markedItems = null;
                previousItems = PreviousSelectionItems;
                if (Selections.Count > 0)
                {
                    SelectionCleared = false;
                    if (Selections.Count > 1)
                    {
                        markedItems = new TInterfaceList();
                        int last = Selections.Count - 1;
                        for (int i = 0; i <= last; i++)
                        {
                            IInternalItem item = (IInternalItem)Selections.Items[i];
                            markedItems.Add(item);
                            if (previousItems != null)
                            {
                                // Items that are still selected are taken out of the old list, so
                                // the unmarking pass below leaves them marked.
                                previousItems.Remove(item);
                            }
                        }

                        Surface.GrabHandles.Selection = null;
                    }
                    else
                    {
                        ((IInternalItem)Selections.Items[0]).Marked = false;
                        Surface.GrabHandles.Selection = Selections.Items[0];
                    }
                }
                else
                {
                    Surface.GrabHandles.Selection = null;
                }

                if (previousItems != null)
                {
                    int last = previousItems.GetCount() - 1;
                    for (int i = 0; i <= last; i++)
                    {
                        ((IInternalItem)previousItems.Get(i)).Marked = false;
                    }
                }

                if (markedItems != null)
                {
                    int last = markedItems.GetCount() - 1;
                    for (int i = 0; i <= last; i++)
                    {
                        ((IInternalItem)markedItems.Get(i)).Marked = true;
                    }
                }

                Designer.UpdateSelections();
                PreviousSelectionItems = markedItems;
            }
        }

        /// <summary>
        /// Tells the root update manager, when there is one, and then every frame update manager
        /// that the root changed.
        /// </summary>
        internal void NotifyUpdateManagersModified()
        {
            if (RootUpdateManager != null)
            {
                RootUpdateManager.Modified();
            }

            int last = UpdateManagerList.GetCount() - 1;
            for (int i = 0; i <= last; i++)
            {
                IUpdateManager updateManager = (IUpdateManager)UpdateManagerList.Get(i);
                updateManager.Modified();
            }
        }

        #region protected internal member implementations

        protected internal void BringToFront()
        {
            ZOrder(true);
        }

        protected internal void SendToBack()
        {
            ZOrder(false);
        }

        /// <summary>
        /// Selects every owned component that has an icon, replacing the old selection within one
        /// selection batch.
        /// </summary>
        protected internal void SelectAll()
        {
            Selections.Items.BeginSelections();
            try
            {
                ClearSelection();
                int last = TComponentHelper.get_ComponentCount(Root) - 1;
                for (int i = 0; i <= last; i++)
                {
                    Component component = TComponentHelper.get_Components(Root, i);
                    if (!ComponentDesigner.IsNoIconComponent(component))
                    {
                        Select(component, true);
                    }
                }
            }
            finally
            {
                Selections.Items.EndSelections();
            }
        }

        /// <summary>
        /// Changes the z-order of each selected item, then brings containers to the front again and
        /// marks the root modified.
        /// </summary>
        protected internal void ZOrder(bool Front)
        {
            Modified();
            int last = Selections.Count - 1;
            for (int i = 0; i <= last; i++)
            {
                ((IInternalItem)Selections.Items[i]).ZOrder(Front);
            }

            Surface.MoveContainersFront();
            Modified();
        }

        /// <summary>
        /// Snaps each selected item's top-left corner to the grid and keeps its size. Selected
        /// items whose parent differs from the first one's are dropped from the selection first.
        /// Example: if the corner 13,7 snaps to 16,8, the bounds 13,7,88,32 become 16,8,91,33.
        /// Nothing happens while controls are locked.
        /// </summary>
        protected internal void AlignToGrid()
        {
            TRect bounds, newBounds = default;
            if (Selections.Count > 0 && !GetLocked())
            {
                ForceCommonParent();
                int last = Selections.Count - 1;
                for (int i = 0; i <= last; i++)
                {
                    IItem item = Selections.Items[i];
                    bounds = item.BoundsRect;
                    newBounds.TopLeft = SurfaceDesigner.PointToGrid(bounds.TopLeft, true);
                    newBounds.Bottom = bounds.Bottom - bounds.Top + newBounds.Top;
                    newBounds.Right = bounds.Right - bounds.Left + newBounds.Left;
                    item.BoundsRect = newBounds;
                }

                Modified();
            }
        }

        /// <summary>
        /// A negative index means the root itself. Otherwise FindComponentByIndex walks the same
        /// flattened order that GetCompCount counts.
        /// </summary>
        protected internal Component CompIndexToComponent(int Index)
        {
            Component result = RootComponent;
            if (Index >= 0)
            {
                result = FindComponentByIndex(RootComponent, ref Index);
            }

            return result;
        }

        protected internal Component FindCurrentParent()
        {
            Component result = Elrevia.Vcl.Design.Units.Designer.ExtractComponent(FindCurrentParentItem());
            return result;
        }

        /// <summary>
        /// With exactly one selected item, the result is its container. With no selection or
        /// several selected items, it is the surface root.
        /// </summary>
        protected internal IItem FindCurrentParentItem()
        {
            IItem result;
            if (Selections.Count == 1)
            {
                result = FindContainerItem(Selections.Items[0]);
            }
            else
            {
                result = Surface.Root;
            }

            return result;
        }

        /// <summary>
        /// Keeps only the selected items whose parent is the same item as the first selected item's
        /// parent. The loop runs backwards so removals do not shift the indices still to be
        /// visited; index 0 always matches itself and stays.
        /// </summary>
        protected internal void ForceCommonParent()
        {
            if (Selections.Count > 0)
            {
                Selections.Items.BeginSelections();
                try
                {
                    IItem parent = Selections.Items[0].Parent;
                    int i = Selections.Count - 1;
                    for (; i >= 0; i--)
                    {
                        if (!Elrevia.Vcl.Design.Units.Designer.SameItem(Selections.Items[i].Parent, parent))
                        {
                            Selections.Items.Remove(i);
                        }
                    }
                }
                finally
                {
                    Selections.Items.EndSelections();
                }
            }
        }

        /// <summary>
        /// True when the root component is selected. Deletion, alignment and revert refuse to act
        /// then.
        /// </summary>
        protected internal bool IsRootSelected()
        {
            bool result = SelectionList.FindItemFor(RootComponent) != null;
            return result;
        }

        /// <summary>
        /// Reads a clipboard-format stream inside a selection batch, so the components that are
        /// read replace the current selection. Container items are resynced afterwards.
        /// </summary>
        protected internal void SelectReadStream([In] TStream S, [In] Component Parent, bool AdjustPos, [In] TRect Rect)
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

            Surface.ResyncContainers();
            Surface.MoveContainersFront();
        }

        /// <summary>
        /// Reads the layout that StreamSelection writes: optional four integers for the copied
        /// bounds, then the components, then method source. A fresh EventTable and RenameTable
        /// collect renames and handler placeholders while the reader callbacks run, and alignments
        /// are disabled during the component read. Afterwards both tables, the reader and any
        /// converted stream are freed, and the previous class group is restored.
        /// </summary>
        protected internal void ReadStream([In] TStream S, [In] Component Parent, bool AdjustPos, [In] TRect Rect)
        {
            EventTable = null;
            RenameTable = null;
            ReaderStreamHolder holder;
            holder.Stream = null;
            holder.R = null;
            ClassReference previousGroup = Classes.ActivateClassGroup(GetActiveClassGroup());
            object renames, events;
            try
            {
                EventTable = new TEvents();
                RenameTable = new TRenames();
                holder.Stream = ConvertStreamFormat(S, false);
                holder.R = new TReader(holder.Stream, 1024);
                holder.R.OnSetName = new TSetNameEvent(EnsureUniqueReaderName);
                holder.R.OnReferenceName = new TReferenceNameEvent(ApplyRenames);
                holder.R.OnFindMethod = new TFindMethodEvent(FindInheritedMethod);
                holder.R.OnFindComponentClass = new TFindComponentClassEvent(ResolveComponentClass);
                holder.R.OnCreateComponent = new TCreateComponentEvent(ResolveComponentOwner);
                PasteBounds = Rect;
                TValueType valueType = holder.R.NextValue();
                // An integer as the first value means the writer stored the selection bounds.
                // Otherwise the stream starts directly with the components.
                if (valueType >= TValueType.vaInt8 && valueType <= TValueType.vaInt32)
                {
                    DefaultBounds.Left = holder.R.ReadInteger();
                    DefaultBounds.Top = holder.R.ReadInteger();
                    DefaultBounds.Right = holder.R.ReadInteger();
                    DefaultBounds.Bottom = holder.R.ReadInteger();
                }
                else
                {
                    DefaultBounds = ComponentDesigner.EmptyRect;
                }

                DisableAlignments();
                try
                {
                    if (AdjustPos)
                    {
                        holder.R.ReadComponents(RootComponent, Parent, new TReadComponentsProc(AdjustAndPasteComponent));
                    }
                    else
                    {
                        holder.R.ReadComponents(RootComponent, Parent, new TReadComponentsProc(PasteComponent));
                    }
                }
                finally
                {
                    EnableAlignments();
                }

                // Runs only after all components exist, so handler renames can use the names
                // chosen during the read.
                ReadMethodsFromStream(ref holder, this);
            }
            finally
            {
                holder.R.Free();
                if (!Object.Equals(holder.Stream, S))
                {
                    holder.Stream.Free();
                }

                renames = RenameTable;
                SysUtils.FreeAndNil(ref renames);
                RenameTable = renames as TRenames;
                events = EventTable;
                SysUtils.FreeAndNil(ref events);
                EventTable = events as TEvents;
                Classes.ActivateClassGroup(previousGroup);
            }
        }

        /// <summary>
        /// Reads a whole root, or a frame instance, from a binary stream using this root's error,
        /// method, class and creation callbacks. The ignore-all and skip flags are cleared at the
        /// start of every read. The active class group is switched for the read and restored even
        /// on failure.
        /// </summary>
        protected internal virtual void ReadObjectFromStream(Component Instance, [In] TStream Stream)
        {
            TReader reader = new TReader(Stream, 4096);
            try
            {
                IgnoreAllReadErrors = false;
                SkipRootError = false;
                reader.OnFindMethod = new TFindMethodEvent(ResolveRootMethod);
                reader.OnError = new TReaderError(HandleRootReadError);
                reader.OnAncestorNotFound = new TAncestorNotFoundEvent(RecoverInheritedComponent);
                reader.OnFindComponentClass = new TFindComponentClassEvent(ResolveComponentClass);
                reader.OnCreateComponent = new TCreateComponentEvent(ResolveComponentOwner);
                SetInstanceParent(Instance);
                ClassReference previousGroup = Classes.ActivateClassGroup(GetActiveClassGroup());
                try
                {
                    reader.ReadRootComponent(Instance);
                }
                finally
                {
                    Classes.ActivateClassGroup(previousGroup);
                }
            }
            finally
            {
                reader.Free();
            }
        }

        /// <summary>
        /// The first selected object, or null when nothing is selected.
        /// </summary>
        protected internal MarshalByRefObject SelectedPersistent()
        {
            MarshalByRefObject result;
            if (Selections.Count > 0)
            {
                result = Selections[0];
            }
            else
            {
                result = null;
            }

            return result;
        }

        /// <summary>
        /// The first selected object when it is a component; null for other persistents or an empty
        /// selection.
        /// </summary>
        protected internal Component SelectedComponent()
        {
            MarshalByRefObject persistent = SelectedPersistent();
            Component result;
            if (persistent != null && persistent is Component)
            {
                result = persistent as Component;
            }
            else
            {
                result = null;
            }

            return result;
        }

        /// <summary>
        /// Writes the selection in clipboard layout: optional selection bounds, then each selected
        /// component preceded by a signature, a list end, optional method source, and a final list
        /// end. UnitDependencies is visible to FindAncestorForWriter only while this runs.
        /// Non-component selections are skipped.
        /// </summary>
        protected internal void StreamSelection([In] TStream S, bool CopyMethods, bool CopyBounds, TStrings UnitDependencies)
        {
            TWriter writer = new TWriter(S, 1024);
            try
            {
                UnitDependencyList = UnitDependencies;
                ((TFiler)writer).Root = RootComponent;
                writer.OnFindAncestor = new TFindAncestorEvent(FindAncestorForWriter);
                if (CopyBounds)
                {
                    WriteSelectionBounds(this, writer);
                }

                int last = Selections.Count - 1;
                for (int i = 0; i <= last; i++)
                {
                    MarshalByRefObject persistent = Selections[i];
                    if (persistent is Component)
                    {
                        writer.WriteSignature();
                        writer.WriteComponent(persistent as Component);
                    }
                }

                writer.WriteListEnd();
                if (CopyMethods)
                {
                    WriteMethodNames(this, writer);
                }

                writer.WriteListEnd();
            }
            finally
            {
                writer.Free();
                UnitDependencyList = null;
            }
        }

        /// <summary>
        /// Without a custom module, no extra checks apply.
        /// </summary>
        protected internal void ValidateComponent(Component Component)
        {
            if (CustomModuleRef != null)
            {
                CustomModuleRef.ValidateComponent(Component);
            }
        }

        #endregion

        #region protected internal properties

        protected internal IDesignerModule Module
        {
            get
            {
                IDesignerModule result = ModuleHost;
                return result;
            }
        }

        protected internal TList Dependencies
        {
            get
            {
                TList result = DependencyRoots;
                return result;
            }
        }

        protected internal TList Dependents
        {
            get
            {
                TList result = DependentRoots;
                return result;
            }
        }

        protected internal IDesignEnvironment Environment
        {
            get
            {
                IDesignEnvironment result = ResolveEnvironment();
                return result;
            }
        }

        protected internal Component Root
        {
            get
            {
                Component result = RootComponent;
                return result;
            }
        }

        protected internal string RootBaseClass
        {
            get
            {
                string result = RootBaseClassName;
                return result;
            }
        }

        protected internal IComponentDesignSurface Surface
        {
            get
            {
                IComponentDesignSurface result = ComponentSurface;
                return result;
            }

            set
            {
                ComponentSurface = value;
            }
        }

        protected internal ISurfaceDesigner SurfaceDesigner
        {
            get
            {
                ISurfaceDesigner result = SurfaceController;
                return result;
            }

            set
            {
                SurfaceController = value;
            }
        }

        protected internal TSelections Selections
        {
            get
            {
                TSelections result = SelectionList;
                return result;
            }
        }

        protected internal IUpdateManager RootUpdateManager
        {
            get
            {
                IUpdateManager result = RootUpdates;
                return result;
            }
        }

        protected internal IInterfaceList UpdateManagers
        {
            get
            {
                IInterfaceList result = UpdateManagerList;
                return result;
            }
        }

        protected internal IInternalComponentDesigner Designer
        {
            get
            {
                IInternalComponentDesigner result = DesignerHost;
                return result;
            }
        }

        protected internal TStream UndoStream
        {
            get
            {
                TStream result = UndoStreamCache;
                return result;
            }
        }

        protected internal TOTAFormEditor OTAFormEditor
        {
            get
            {
                TOTAFormEditor result = aac;
                return result;
            }
        }

        #endregion

        #region protected internal methods

        protected internal TStream FormFileOpen()
        {
            TStream result = new DatedMemoryStream(this);
            return result;
        }

        protected internal string GetFileName()
        {
            string result = SourceFileName;
            return result;
        }

        protected internal int GetTimeAtLoad()
        {
            int result = TimeAtLoad2;
            return result;
        }

        protected internal int GetModifyTime()
        {
            int result = ModifyTime2;
            return result;
        }

        /// <summary>
        /// Returns true when the file exists and its age differs from the recorded load time, and
        /// then records the new age. A single external change is therefore reported once.
        /// </summary>
        protected internal bool CheckFileDate()
        {
            bool result = DesignerHost.FileSystemFileExists(FileSystemName, SourceFileName) &&
                          TimeAtLoad2 != DesignerHost.FileSystemFileAge(FileSystemName, SourceFileName);
            if (result)
            {
                TimeAtLoad2 = DesignerHost.FileSystemFileAge(FileSystemName, SourceFileName);
            }

            return result;
        }

        /// <summary>
        /// Takes the new base name and keeps the old extension: Unit1.dfm renamed to Main.pas gives
        /// Main.dfm. The proxy class keeps its class name but is tied to the module's current name.
        /// </summary>
        protected internal void Rename([In] string NewFileName)
        {
            string extension = SysUtils.ExtractFileExt(SourceFileName);
            SourceFileName = SysUtils.ChangeFileExt(NewFileName, extension);
            if (RootComponent != null)
            {
                Elrevia.Vcl.Design.Units.Proxies.RenameSubClass(RootComponent, TObjectHelper.ClassName(TObjectHelper.ClassType(RootComponent)),
                    ModuleHost.GetModuleName());
            }
        }

        /// <summary>
        /// Writes the form stream, sets the modify time equal to the new load time and records the
        /// format that was written.
        /// </summary>
        protected internal void Save()
        {
            TimeAtLoad2 = ComponentDesigner.WriteDesignFile(GetFormStream(), FileSystemName, Designer, SourceFileName, ModifyTime2, TimeAtLoad2);
            ModifyTime2 = TimeAtLoad2;
            if (TextDfmFlag)
            {
                StreamFormat = TStreamOriginalFormat.sofText;
            }
            else
            {
                StreamFormat = TStreamOriginalFormat.sofBinary;
            }
        }

        /// <summary>
        /// ClosingFlag stops selection-mark updates and resurrection during teardown and is cleared
        /// even on failure. The root then leaves the designer's list, and the frame managers are
        /// reset.
        /// </summary>
        protected internal void Close()
        {
            ClosingFlag = true;
            try
            {
                SelectionCleared = true;
                CloseDesigner(false);
                ClearSelection();
                DesignerHost.RootListRemove((IRoot)this);
                UpdateManagerList = new TInterfaceList();
            }
            finally
            {
                ClosingFlag = false;
            }
        }

        /// <summary>
        /// The empty rectangle lets CreateComponentInSurface choose both the parent and the
        /// position.
        /// </summary>
        protected internal void CreateComponent(IInternalPaletteItem Item)
        {
            CreateComponentInSurface(Item, null, Types.Rect(0, 0, 0, 0));
        }

        /// <summary>
        /// Creates a component at a surface point. It finds the container under X,Y and converts
        /// the point into that container's coordinates by subtracting its offset and those of its
        /// ancestors below the root. It snaps the point when snapping is on, then passes a 1 by 1
        /// rectangle so the item takes a default size. Example: with grid size 8, X 37 becomes 32,
        /// because integer division drops the remainder.
        /// </summary>
        protected internal void CreateComponentPos(IInternalPaletteItem Item, int X, int Y)
        {
            IItem item;
            IItem container = ComponentSurface.ItemAt(X, Y);
            for (; container != null && !container.IsContainer(); container = container.Parent)
            {
            }

            if (container == null)
            {
                container = ComponentSurface.Root;
            }

            TRect bounds;
            for (item = container; item.Parent != null && !item.Equals(ComponentSurface.Root); item = item.Parent)
            {
                bounds = item.BoundsRect;
                X -= bounds.Left;
                Y -= bounds.Top;
            }

            TDesignerOptions options = default;
            Environment.GetDesignerOptions(ref options);
            if (options.SnapToGrid)
            {
                X = X / options.GridSizeX * options.GridSizeX;
                Y = Y / options.GridSizeY * options.GridSizeY;
            }

            CreateComponentInSurface(Item, container, Types.Rect(X, Y, X + 1, Y + 1));
        }

        /// <summary>
        /// Class name of a named component, or an empty string when it is missing or has state bit
        /// 32 set.
        /// </summary>
        protected internal string FindCompClass([In] string CompName)
        {
            Component component = TComponentHelper.FindComponent(RootComponent, CompName);
            string result;
            if (component != null && ((int)TComponentHelper.get_ComponentState(component) & 32) == 0)
            {
                result = TObjectHelper.ClassName(TObjectHelper.ClassType(component));
            }
            else
            {
                result = "";
            }

            return result;
        }

        protected internal string GetAncestorName()
        {
            string result = TObjectHelper.ClassName(TObjectHelper.ClassParent(zd));
            return result;
        }

        /// <summary>
        /// Counts the direct components plus the contents of those with state bit 512, matching the
        /// indices that CompIndexToComponent and GetCompName accept.
        /// </summary>
        protected internal int GetCompCount()
        {
            int result;
            if (RootComponent != null)
            {
                result = CountNestedComponents(RootComponent);
            }
            else
            {
                result = 0;
            }

            return result;
        }

        /// <summary>
        /// Negative indices describe the root. An index past the flattened list yields null and
        /// therefore no info.
        /// </summary>
        protected internal ICompInfo GetCompInfo(int Index)
        {
            MarshalByRefObject component = CompIndexToComponent(Index);
            ICompInfo result;
            if (component != null)
            {
                result = new TCompInfo((IInternalRoot)this, component);
            }
            else
            {
                result = null;
            }

            return result;
        }

        /// <summary>
        /// A negative index gives the root's name. Otherwise the result is a path through nested
        /// owners: the second component inside nested owner F comes out as F, TypInfo.DotSep, then
        /// its own name.
        /// </summary>
        protected internal string GetCompName(int Index)
        {
            string result;
            if (RootComponent != null)
            {
                if (Index >= 0)
                {
                    result = GetNestedComponentPath(RootComponent, ref Index);
                }
                else
                {
                    result = TComponentHelper.get_Name(RootComponent);
                }
            }
            else
            {
                result = "";
            }

            return result;
        }

        protected internal string GetCompType(int Index)
        {
            string result;
            if (Index >= 0)
            {
                result = GetNestedComponentType(RootComponent, ref Index);
            }
            else
            {
                result = TObjectHelper.ClassName(TObjectHelper.ClassType(RootComponent));
            }

            return result;
        }

        /// <summary>
        /// Refreshes the dependency cache, then reports each root this root depends on.
        /// </summary>
        protected internal void GetDependencies(TGetRootProc Proc)
        {
            UpdateDependencies();
            int last = Dependencies.Count - 1;
            for (int i = 0; i <= last; i++)
            {
                Proc.Invoke((IRoot)(Dependencies.get_Items(i) as TComponentRoot));
            }
        }

        /// <summary>
        /// Asks the designer to rebuild every root's dependency lists, then reports this root's
        /// dependents.
        /// </summary>
        protected internal void GetDependentRoots(TGetRootProc Proc)
        {
            Designer.UpdateRootDependents();
            int last = Dependents.Count - 1;
            for (int i = 0; i <= last; i++)
            {
                Proc.Invoke((IRoot)(Dependents.get_Items(i) as TComponentRoot));
            }
        }

        /// <summary>
        /// Resurrects a dormant root first. TFORM, in any case, is reported as an empty string.
        /// </summary>
        protected internal string GetDesignClassName()
        {
            Resurrect();
            string result;
            if (SysUtils.SameText(RootBaseClassName, "TFORM"))
            {
                result = "";
            }
            else
            {
                result = RootBaseClassName;
            }

            return result;
        }

        protected internal IDesignerModule GetModule()
        {
            IDesignerModule result = ModuleHost;
            return result;
        }

        protected internal string GetFileSystem()
        {
            string result = FileSystemName;
            return result;
        }

        protected internal Component GetRoot()
        {
            Component result = RootComponent;
            return result;
        }

        /// <summary>
        /// Falls back to the name saved at close once the root component is gone.
        /// </summary>
        protected internal string GetRootName()
        {
            string result;
            if (RootComponent != null)
            {
                result = TComponentHelper.get_Name(RootComponent);
            }
            else
            {
                result = RootNameSnapshot;
            }

            return result;
        }

        /// <summary>
        /// Reports the units the root's components need. For each owned component, its class and
        /// ancestor classes are collected until an already-collected class or the class whose type
        /// info is Component is reached, so shared ancestry is walked once. Classes of sub-objects
        /// come from CollectComponentProperties, and selection editors add their own units. Units
        /// are reported in reverse order of collection.
        /// </summary>
        protected internal void GetUnits(TGetStrProc Proc)
        {
            if (RootComponent != null)
            {
                ClassReference componentClass;
                TList classes = null;
                try
                {
                    classes = new TList();
                    int last = TComponentHelper.get_ComponentCount(RootComponent) - 1;
                    for (int i = 0; i <= last; i++)
                    {
                        Component component = TComponentHelper.get_Components(RootComponent, i);
                        for (componentClass = TObjectHelper.ClassType(component); classes.IndexOf(componentClass) < 0; componentClass = TObjectHelper.ClassParent(componentClass))
                        {
                            classes.Add(componentClass);
                            if (Object.Equals(TObjectHelper.ClassInfo(componentClass), typeof(Component)))
                            {
                                break;
                            }
                        }

                        CollectComponentProperties(classes, component);
                        ISelectionEditorList editors = DesignEditors.GetSelectionEditors((IDesigner)this, component);
                        int lastEditor = editors.Count - 1;
                        for (int j = 0; j <= lastEditor; j++)
                        {
                            editors[j].RequiresUnits(Proc);
                        }
                    }

                    int index = classes.Count - 1;
                    for (; index >= 0; index--)
                    {
                        Proc.Invoke(TypInfo.GetTypeData(TObjectHelper.ClassInfo((ClassReference)classes.get_Items(index))).UnitName());
                    }
                }
                finally
                {
                    classes.Free();
                }
            }
        }

        /// <summary>
        /// Keeps the saved form and frees everything else. DesignStreamCache is cleared first
        /// because DormantStream now refers to that same object, and CloseDesigner would otherwise
        /// free it. If hiding or closing fails, the kept stream is freed and the root stays
        /// non-dormant.
        /// </summary>
        protected internal void GoDormant()
        {
            DormantStream = GetFormStream();
            try
            {
                DesignStreamCache = null;
                ((IRoot)this).Hide();
                CloseDesigner(true);
            }
            catch (Exception)
            {
                object stream = DormantStream;
                SysUtils.FreeAndNil(ref stream);
                DormantStream = stream as TStream;
                throw;
            }

            Designer.RootGoingDormant((IRoot)this);
        }

        protected internal bool IsDormant()
        {
            bool result = DormantStream != null;
            return result;
        }

        /// <summary>
        /// Returns false without changes when no component has the current name.
        /// </summary>
        protected internal bool RenameComponent([In] string CurName, [In] string NewName)
        {
            Component component = TComponentHelper.FindComponent(RootComponent, CurName);
            bool result;
            if (component != null)
            {
                (RtlSystem.GetClassHelper(component, typeof(TComponentHelper)) as IComponentLifecycle).Name = NewName;
                result = true;
            }
            else
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Renames the proxy method only when the root class has a method of that name, and marks
        /// the root modified.
        /// </summary>
        protected internal void RenameRootMethod([In] string CurName, [In] string NewName)
        {
            MemberInfo method = TObjectHelper.MethodAddress(TObjectHelper.ClassType(RootComponent), CurName);
            if (method != null)
            {
                Elrevia.Vcl.Design.Units.Proxies.RenameSubClassMethod(RootComponent, method, NewName);
                Modified();
            }
        }

        protected internal void RemoveDependentLinks()
        {
            DesignerHost.RemoveDependenciesOn(Root);
        }

        protected internal void SetFileSystem([In] string FileSystem)
        {
            FileSystemName = FileSystem;
        }

        protected internal void SetRootName([In] string AName)
        {
            (RtlSystem.GetClassHelper(RootComponent, typeof(TComponentHelper)) as IComponentLifecycle).Name = AName;
            Modified();
        }

        /// <summary>
        /// The root's own name, with null treated as empty, selects the root. A name matching no
        /// component changes nothing.
        /// </summary>
        protected internal void SetSelection([In] string Name)
        {
            if ((Name ?? "") == (TComponentHelper.get_Name(RootComponent) ?? ""))
            {
                SelectComponent(RootComponent, false);
            }
            else
            {
                Component component = TComponentHelper.FindComponent(RootComponent, Name);
                if (component != null)
                {
                    SelectComponent(component, false);
                }
            }
        }

        /// <summary>
        /// No special property help is ever offered; the out values are empty.
        /// </summary>
        protected internal bool SpecialPropertyHelp([In] string Member, out string HelpFile, out string Context, out THelpType HelpType)
        {
            HelpFile = "";
            Context = "";
            HelpType = default;
            bool result = false;
            return result;
        }

        /// <summary>
        /// True when the root manager can revert the property; otherwise true when any frame
        /// manager can.
        /// </summary>
        protected internal bool CanRevert(MarshalByRefObject Instance, MemberInfo PropInfo)
        {
            bool result = true;
            if (RootUpdateManager == null || !RootUpdateManager.CanRevert(Instance, PropInfo))
            {
                int last = UpdateManagerList.GetCount() - 1;
                for (int i = 0; i <= last; i++)
                {
                    IUpdateManager updateManager = (IUpdateManager)UpdateManagerList.Get(i);
                    if (updateManager.CanRevert(Instance, PropInfo))
                    {
                        return result;
                    }
                }

                result = false;
            }

            return result;
        }

        /// <summary>
        /// Narrows the selection to one parent before copying, so all stored bounds are relative to
        /// the same parent.
        /// </summary>
        protected internal void CopySelectionToStream(TMemoryStream S, TStrings UnitDependencies)
        {
            if (Selections.Count > 0)
            {
                ForceCommonParent();
                StreamSelection(S, true, true, UnitDependencies);
            }
        }

        protected internal string GetRootBaseClass()
        {
            string result = RootBaseClassName;
            return result;
        }

        protected internal ClassReference GetRootClass()
        {
            if (zd == null)
            {
                zd = FindRootClassForAncestor(this);
            }

            ClassReference result = zd;
            return result;
        }

        protected internal TBaseCustomModule.BaseCustomModuleFactory GetCustomModuleClass()
        {
            TBaseCustomModule.BaseCustomModuleFactory result = ze;
            return result;
        }

        protected internal IInternalComponentDesigner GetComponentDesigner()
        {
            IInternalComponentDesigner result = DesignerHost;
            return result;
        }

        protected internal IUpdateManager GetUpdateManager()
        {
            IUpdateManager result = RootUpdates;
            return result;
        }

        protected internal TComponentRoot Implementor()
        {
            TComponentRoot result = this;
            return result;
        }

        /// <summary>
        /// True only for instances that CreateProxyComponent created and InstanceRemoved has not
        /// yet removed.
        /// </summary>
        protected internal bool IsFrame(MarshalByRefObject AInstance)
        {
            bool result = FrameInstances.IndexOf(AInstance) >= 0;
            return result;
        }

        /// <summary>
        /// Common change notification. It notifies the form editor, the module and the designer,
        /// drops dependency and stream caches, stamps the modify time, informs the update managers
        /// outside batch work, resolves global fixups and brings containers to the front.
        /// </summary>
        protected internal void Modified()
        {
            if (aac != null)
            {
                aac.FormModified();
            }

            Module.RootModified();
            Module.Notify(TNotifyCode.ncFormModified);
            Designer.RootModified((IRoot)this);
            // Any edit may change cross-root references, so the dependency cache is rebuilt on
            // next use.
            ClearDependencies();
            if (Surface != null)
            {
                Surface.Update();
            }

            ModifyTime2 = Environment.GetCurTime();
            // Frees the cached stream, so the next GetFormStream saves the changed root.
            object stream = DesignStreamCache;
            SysUtils.FreeAndNil(ref stream);
            DesignStreamCache = stream as TStream;
            // During a batch deletion, ConfirmDeleteSelection updates the managers once itself.
            if (!BatchUpdating)
            {
                NotifyUpdateManagersModified();
            }

            if (RootUpdateManager != null && !BatchUpdating)
            {
                RootUpdateManager.Modified();
            }

            Classes.GlobalFixupReferences();
            if (Surface != null)
            {
                Surface.MoveContainersFront();
            }
        }

        /// <summary>
        /// Pastes under the given parent, or under the container of the current selection when
        /// Parent is null, with positions adjusted towards Rect.
        /// </summary>
        protected internal void PasteSelectionFromStream(TMemoryStream S, Component Parent, [In] TRect Rect)
        {
            PasteInProgress = true;
            if (Parent == null)
            {
                Parent = FindCurrentParent();
            }

            SelectReadStream(S, Parent, true, Rect);
            Modified();
        }

        protected internal void RemoveDependenciesOn([In] Component Component)
        {
            RemoveDependenciesOfComponent(Component);
            ClearDependencies();
        }

        /// <summary>
        /// Reloads a dormant root from its kept stream and reopens the designer. It does nothing
        /// while already resurrecting, while closing or when not dormant. DormantStream stays set
        /// during the load and is freed only after success; after a failure it remains, and the
        /// root stays dormant.
        /// </summary>
        protected internal void Resurrect()
        {
            LoadingRoot = false;
            if (!ResurrectInProgress && !ClosingFlag && DormantStream != null)
            {
                ResurrectInProgress = true;
                TStream stream = DormantStream;
                try
                {
                    stream.Position = 0L;
                    LoadFromStream(stream);
                    OpenDesigner(true);
                    UpdateOptions();
                    OpenFixupRoots(Root);
                    ResurrectFixupRoots(Root);
                }
                finally
                {
                    DormantStream = stream;
                    ResurrectInProgress = false;
                }

                object dormant = DormantStream;
                SysUtils.FreeAndNil(ref dormant);
                DormantStream = dormant as TStream;
                ModuleHost.RootResurrected();
            }
        }

        /// <summary>
        /// Reverts through the root manager if it can. Otherwise every frame manager that can
        /// revert does so. Modified runs only when something was reverted.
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
                int last = UpdateManagerList.GetCount() - 1;
                for (int i = 0; i <= last; i++)
                {
                    IUpdateManager updateManager = (IUpdateManager)UpdateManagerList.Get(i);
                    if (updateManager.CanRevert(Instance, PropInfo))
                    {
                        updateManager.Revert(Instance, PropInfo);
                        reverted = true;
                    }
                }
            }

            if (reverted)
            {
                Modified();
            }
        }

        /// <summary>
        /// Grab handles are active only when requested and the surface is not locked.
        /// </summary>
        protected internal void SetActive(bool Value)
        {
            if (Surface != null)
            {
                IGrabHandles grabHandles = Surface.GrabHandles;
                grabHandles.SetActive(Value && !SurfaceDesigner.Locked);
            }
        }

        protected internal void SetControlsLocked(bool Value)
        {
            if (Value)
            {
                SurfaceDesigner.Lock();
            }
            else
            {
                SurfaceDesigner.Unlock();
            }
        }

        /// <summary>
        /// Fills Dependencies once per change. It scans the root and its direct components for
        /// links into other roots and for frame classes, adds the ancestor root, then lists this
        /// root among each dependency's Dependents. Dormant roots are skipped.
        /// </summary>
        protected internal void UpdateDependencies()
        {
            if (!DependenciesUpdated && !IsDormant())
            {
                CollectDependencies(this, RootComponent);
                int last = TComponentHelper.get_ComponentCount(RootComponent) - 1;
                for (int i = 0; i <= last; i++)
                {
                    CollectDependencies(this, TComponentHelper.get_Components(RootComponent, i));
                }

                if (AncestorRoot != null && Dependencies.IndexOf(AncestorRoot.Implementor()) < 0)
                {
                    Dependencies.Add(AncestorRoot.Implementor());
                }

                last = Dependencies.Count - 1;
                for (int i = 0; i <= last; i++)
                {
                    (Dependencies.get_Items(i) as TComponentRoot).Dependents.Add(this);
                }

                DependenciesUpdated = true;
            }
        }

        /// <summary>
        /// Copies the designer options to the surface controller and the surface. Only a root with
        /// a surface and no recorded format, such as a new one or one toggled by ToggleTextDfm,
        /// takes its text flag from the options.
        /// </summary>
        protected internal void UpdateOptions()
        {
            TDesignerOptions options = default;
            Environment.GetDesignerOptions(ref options);
            TDesignSurfaceOptions surfaceOptions = default;
            surfaceOptions.GridSize = Types.Point(options.GridSizeX, options.GridSizeY);
            if (SurfaceDesigner != null)
            {
                SurfaceDesigner.GridSize = surfaceOptions.GridSize;
                SurfaceDesigner.GridAligned = options.SnapToGrid;
                SurfaceDesigner.Guidelines = options.UseDesignerGuidelines;
            }

            if (Surface != null)
            {
                surfaceOptions.DisplayGrid = options.DisplayGrid;
                surfaceOptions.ShowComponentCaptions = options.ShowComponentCaptions;
                surfaceOptions.ShowDesignerHints = options.ShowDesignerHints;
                surfaceOptions.ShowNonVisualComponents = options.ShowNonVisualComponents;
                surfaceOptions.ShowExtendedControlHints = options.ShowExtendedControlHints;
                Surface.SetOptions(surfaceOptions);
                if (StreamFormat == TStreamOriginalFormat.sofUnknown)
                {
                    TextDfmFlag = options.DFMFormat;
                }
            }
        }

        /// <summary>
        /// Creates the form editor on first request and then keeps returning the same one.
        /// </summary>
        protected internal IOTAFormEditor GetFormEditor()
        {
            if (aac == null)
            {
                aac = new TOTAFormEditor(this);
                FormEditorHandle = aac;
            }

            IOTAFormEditor result = aac;
            return result;
        }

        /// <summary>
        /// Components that are not selected have no item to supply an editor, so nothing happens
        /// for them.
        /// </summary>
        protected internal void Edit([In] Component Component)
        {
            IComponentEditor editor = null;
            if (Object.Equals(Component, RootComponent))
            {
                editor = ComponentEditorRef;
            }
            else
            {
                IInternalItem item = (IInternalItem)SelectionList.FindItemFor(Component);
                if (item != null)
                {
                    editor = item.Editor;
                }
            }

            if (editor != null)
            {
                editor.Edit();
            }
        }

        /// <summary>
        /// Replaces or extends the selection within one batch. Instances without a surface item are
        /// ignored, and newly selected items are shown.
        /// </summary>
        protected internal void Select(MarshalByRefObject Component, bool Extend)
        {
            if (Component != null)
            {
                Selections.Items.BeginSelections();
                try
                {
                    if (!Extend)
                    {
                        Selections.Items.Clear();
                    }

                    IInternalItem item = (IInternalItem)Surface.ItemFor(Component);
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
        /// Creates a component of a given class at coordinates relative to Parent. When Parent is
        /// not a container, the point is mapped from Parent's coordinates into its container's
        /// through global coordinates, then snapped. A null Parent gives an empty rectangle, so
        /// CreateComponentInSurface picks the parent and position and the Left, Top, Width and
        /// Height arguments are ignored.
        /// </summary>
        protected internal Component CreateComponent(ClassReference ComponentClass, Component Parent, int Left, int Top, int Width, int Height)
        {
            Component result;
            TRect bounds = default;
            IItem parentItem, container = default;
            if (Parent != null)
            {
                parentItem = Surface.ItemFor(Parent);
                container = FindContainerItem(parentItem);
                bounds.Left = Left;
                bounds.Top = Top;
                if (container != parentItem)
                {
                    bounds.TopLeft = container.GlobalToLocal(parentItem.LocalToGlobal(bounds.TopLeft));
                }

                bounds.TopLeft = SurfaceDesigner.PointToGrid(bounds.TopLeft, false);
                bounds.Right = bounds.Left + Width;
                bounds.Bottom = bounds.Top + Height;
            }
            else
            {
                bounds = Types.Rect(0, 0, 0, 0);
            }

            result = CreateComponentInSurface(new ComponentPaletteItem(ComponentClass), container, bounds);
            return result;
        }

        /// <summary>
        /// The palette's current class is reset even when creation fails.
        /// </summary>
        protected internal Component CreateCurrentComponent(Component Parent, [In] TRect Rect)
        {
            try
            {
                return CreateComponentInSurface(Environment.GetCurCompClass(), Surface.ItemFor(Parent), Rect);
            }
            finally
            {
                Environment.ResetCompClass();
            }
        }

        protected internal TMethod CreateMethod([In] string Name, TTypeData TypeData)
        {
            TMethod result = CreateMethod(Name, (IEventInfo)new TEventInfo(TypeData));
            return result;
        }

        /// <summary>
        /// Adds the handler source through the module and a matching proxy method on the root
        /// class. The result is bound to the root instance. An empty name yields a method whose
        /// code and data are both null.
        /// </summary>
        protected internal TMethod CreateMethod([In] string Name, [In] IEventInfo AEventInfo)
        {
            TMethod result;
            if (!string.IsNullOrEmpty(Name))
            {
                Module.ValidateEdit();
                Module.CreateMethod(Name, AEventInfo);
                result.Code = Elrevia.Vcl.Design.Units.Proxies.CreateSubClassMethod(RootComponent, Name);
                result.Data = RootComponent;
            }
            else
            {
                result.Code = null;
                result.Data = null;
            }

            return result;
        }

        /// <summary>
        /// Only handlers bound to the root instance have names here; any other handler gives an
        /// empty string.
        /// </summary>
        protected internal string GetMethodName([In] TMethod Method)
        {
            string result;
            if (Method.Code != null && Object.Equals(Method.Data, RootComponent))
            {
                result = TObjectHelper.MethodName(TObjectHelper.ClassType(RootComponent), Method.Code);
            }
            else
            {
                result = "";
            }

            return result;
        }

        protected internal void GetMethods(TTypeData TypeData, TGetStrProc Proc)
        {
            Module.GetMethods(new TEventInfo(TypeData), Proc);
        }

        protected internal void GetMethods([In] IEventInfo AEventInfo, TGetStrProc Proc)
        {
            Module.GetMethods(AEventInfo, Proc);
        }

        protected internal string GetPathAndBaseExeName()
        {
            string result = Environment.GetPathAndBaseExeName();
            return result;
        }

        protected internal string GetPrivateDirectory()
        {
            string result = Environment.GetPrivateDirectory();
            return result;
        }

        protected internal string GetBaseRegKey()
        {
            string result = Environment.GetBaseRegKey();
            return result;
        }

        protected internal TCustomIniFile GetIDEOptions()
        {
            TCustomIniFile result = Environment.GetIDEOptions();
            return result;
        }

        /// <summary>
        /// With nothing selected, the root is reported as an implicit selection, unless NoSelection
        /// cleared it explicitly or the list already holds entries.
        /// </summary>
        protected internal void GetSelections([In] IDesignerSelections List)
        {
            if (Selections.Count > 0)
            {
                int last = Selections.Count - 1;
                for (int i = 0; i <= last; i++)
                {
                    List.Add(Selections[i]);
                }
            }
            else if (!SelectionCleared && List.Count == 0)
            {
                List.Add(RootComponent);
            }
        }

        protected internal bool MethodExists([In] string Name)
        {
            bool result = Module.MethodExists(Name);
            return result;
        }

        /// <summary>
        /// An instance designed by another root is handed to that designer, which is activated and
        /// shown first. Otherwise the instance is selected here and replaces the selection.
        /// </summary>
        protected internal void SelectComponent(MarshalByRefObject Instance)
        {
            IDesignerNotify rootDesigner = Classes.FindRootDesigner(Instance);
            object found;
            bool isDesigner = SysUtils.Supports(rootDesigner, typeof(IDesigner).TypeHandle, out found);
            IDesigner designer = found as IDesigner;
            if (isDesigner && !Object.Equals(designer.Root, Root))
            {
                designer.Activate();
                object foundRoot;
                bool isRoot = SysUtils.Supports(designer, typeof(IRoot).TypeHandle, out foundRoot);
                IRoot otherRoot = foundRoot as IRoot;
                if (isRoot)
                {
                    otherRoot.Show();
                }

                ((IDesigner60)designer).SelectComponent(Instance);
            }
            else
            {
                SelectComponent(Instance, false);
            }
        }

        /// <summary>
        /// Objects that do not expose a persistent are ignored.
        /// </summary>
        protected internal void SelectComponent([In] IDesignObject ADesignObject)
        {
            object found;
            bool isPersistent = SysUtils.Supports(ADesignObject, typeof(IDesignPersistent).TypeHandle, out found);
            IDesignPersistent designPersistent = found as IDesignPersistent;
            if (isPersistent)
            {
                SelectComponent(designPersistent.Persistent);
            }
        }

        /// <summary>
        /// Ignored while a selection batch is open, that is at a level above 0. An empty or null
        /// list just clears the selection; the early return still closes the batch in the finally
        /// block.
        /// </summary>
        protected internal void SetSelections([In] IDesignerSelections List)
        {
            if (Selections.Items.SelectionLevel <= 0)
            {
                Selections.Items.BeginSelections();
                try
                {
                    Selections.Items.Clear();
                    if (List == null || List.Count == 0)
                    {
                        return;
                    }

                    int last = List.Count - 1;
                    for (int i = 0; i <= last; i++)
                    {
                        SelectComponent(List[i], true);
                    }
                }
                finally
                {
                    Selections.Items.EndSelections();
                }
            }
        }

        protected internal void ShowMethod([In] string Name)
        {
            Module.ShowMethod(Name);
        }

        /// <summary>
        /// Lists the names of components assignable to the property's class. These are the root's
        /// components, the root itself when SendRootComponent allows it, one level into embedded
        /// frames with a dotted prefix, and components of imported roots prefixed with that root's
        /// name and TypInfo.DotSep. The ancestor root and nestable roots are left out of the
        /// imported set.
        /// </summary>
        protected internal void GetComponentNames(TTypeData TypeData, TGetStrProc Proc)
        {
            GetStrProcHolder holder;
            holder.Proc = Proc;
            holder.ComponentClass = TypeData.ClassType();
            EnumerateComponentNames(ref holder, Root, "", SendRootComponent(), 0);
            UnitNameList.Clear();
            Module.GetImportedRoots(new TGetStrProc(AddUnitName));
            try
            {
                int last = UnitNameList.Count - 1;
                for (int i = 0; i <= last; i++)
                {
                    IRoot importedRoot = ((IComponentDesigner)Designer).FindRoot(UnitNameList.get_Strings(i));
                    if (importedRoot != null)
                    {
                        Component importedComponent = importedRoot.Root;
                        if (importedComponent != null)
                        {
                            if (AncestorRoot == null || !Object.Equals(AncestorRoot.Root, importedComponent))
                            {
                                if (!IsNestableRoot(importedRoot))
                                {
                                    EnumerateComponentNames(ref holder, importedComponent,
                                        TComponentHelper.get_Name(importedComponent) + TypInfo.DotSep, !Object.Equals(RootComponent, importedComponent), 1);
                                }
                            }
                        }
                    }
                }
            }
            finally
            {
                UnitNameList.Clear();
            }
        }

        /// <summary>
        /// Resolves a name that may be a nested path, a root name plus separator plus component
        /// name, or a bare root name. The order is: nested lookup in this root; a split at the
        /// first separator and a search in the named root; with no separator, the whole name as a
        /// root; finally a component name equal to its owner root's name returns that root. Pos is
        /// 1-based, so 0 means no separator.
        /// </summary>
        protected internal Component GetComponent([In] string Name)
        {
            Component result = Classes.FindNestedComponent(RootComponent, Name);
            if (result == null)
            {
                Component owner;
                int separator = RtlSystem.Pos(TypInfo.DotSep, Name);
                IRoot root;
                string componentName;
                if (separator == 0)
                {
                    owner = RootComponent;
                    componentName = Name;
                }
                else
                {
                    root = ((IComponentDesigner)Designer).FindRoot(CopyString(Name, 1, separator - 1));
                    owner = null;
                    if (root != null)
                    {
                        owner = root.Root;
                    }

                    // Skips the separator itself, whatever its length.
                    componentName = CopyString(Name, separator + (TypInfo.DotSep != null ? TypInfo.DotSep.Length : 0), int.MaxValue);
                }

                result = null;
                if (owner != null)
                {
                    result = TComponentHelper.FindComponent(owner, componentName);
                }

                if (result == null && separator == 0)
                {
                    owner = null;
                    root = ((IComponentDesigner)Designer).FindRoot(Name);
                    if (root != null)
                    {
                        owner = root.Root;
                        if (SysUtils.SameText(TComponentHelper.get_Name(owner), Name))
                        {
                            result = owner;
                        }
                    }
                }

                if (result == null && owner != null && SysUtils.SameText(componentName, TComponentHelper.get_Name(owner)))
                {
                    result = owner;
                }
            }

            return result;
        }

        /// <summary>
        /// A component owned by something other than this root is qualified by its owner's name
        /// path. A label owned by frame Frame1 in the root comes out as Frame1's path,
        /// TypInfo.DotSep, then the label's name.
        /// </summary>
        protected internal string GetComponentName(Component Component)
        {
            Component owner;
            string result = "";
            if (Component != null)
            {
                result = TComponentHelper.get_Name(Component);
                owner = TComponentHelper.get_Owner(Component);
                if (!Object.Equals(Component, RootComponent) && owner != null && !Object.Equals(owner, Root))
                {
                    string ownerPath = (RtlSystem.GetClassHelper(owner, typeof(TComponentHelper)) as IPersistentObject).GetNamePath();
                    if ((ownerPath?.Length ?? 0) > 0)
                    {
                        result = (RtlSystem.GetClassHelper(owner, typeof(TComponentHelper)) as IPersistentObject).GetNamePath() +
                            TypInfo.DotSep + result;
                    }
                }
            }

            return result;
        }

        protected internal MarshalByRefObject GetObject([In] string Name)
        {
            MarshalByRefObject result = GetComponent(Name);
            return result;
        }

        /// <summary>
        /// Builds a designer name for any persistent. When its name path has a dot, the part before
        /// the dot is resolved as a component and the rest, dot included, is kept: Button1.Font
        /// becomes Button1's qualified name followed by .Font. Without a dot, only a component gets
        /// a name. A first part that cannot be resolved returns the path unchanged.
        /// </summary>
        protected internal string GetObjectName(MarshalByRefObject Instance)
        {
            string result = (RtlSystem.GetClassHelper(Instance, typeof(TPersistentHelper)) as IPersistentObject).GetNamePath();
            if (RtlSystem.Pos(".", result) != 0)
            {
                Instance = GetComponent(CopyString(result, 1, RtlSystem.Pos(".", result) - 1));
                if (Instance == null)
                {
                    return result;
                }
                result = result.Substring(RtlSystem.Pos(".", result) - 1);
            }
            else
            {
                result = "";
            }

            if (Instance is Component)
            {
                result = GetComponentName(Instance as Component) + result;
            }

            return result;
        }

        protected internal void GetObjectNames(TTypeData TypeData, TGetStrProc Proc)
        {
            GetComponentNames(TypeData, Proc);
        }

        /// <summary>
        /// True when the handler's code has a name on the parent of the root class, that is, when
        /// the handler is inherited.
        /// </summary>
        protected internal bool MethodFromAncestor([In] TMethod Method)
        {
            bool result = !string.IsNullOrEmpty(TObjectHelper.MethodName(TObjectHelper.ClassParent(TObjectHelper.ClassType(RootComponent)), Method.Code));
            return result;
        }

        /// <summary>
        /// Components of this root are always linkable. Components of other roots are linkable only
        /// when their root is among the module's imported roots.
        /// </summary>
        protected internal bool IsComponentLinkable(Component Component)
        {
            bool result = true;
            Component componentRoot = FindRootOf(Component);
            if (!Object.Equals(componentRoot, RootComponent))
            {
                UnitNameList.Clear();
                Module.GetImportedRoots(new TGetStrProc(AddUnitName));
                int last = UnitNameList.Count - 1;
                for (int i = 0; i <= last; i++)
                {
                    IRoot importedRoot = ((IComponentDesigner)Designer).FindRoot(UnitNameList.get_Strings(i));
                    if (importedRoot != null && Object.Equals(importedRoot.Root, componentRoot))
                    {
                        return result;
                    }
                }

                result = false;
            }

            return result;
        }

        protected internal bool IsComponentHidden(Component Component)
        {
            bool result = ComponentDesigner.IsNoIconComponent(Component);
            return result;
        }

        /// <summary>
        /// Imports the component's root into the module, which makes later IsComponentLinkable
        /// checks pass.
        /// </summary>
        protected internal void MakeComponentLinkable(Component Component)
        {
            if (Component != null)
            {
                Component componentRoot = FindRootOf(Component);
                if (componentRoot != null)
                {
                    Module.ImportRoot(TComponentHelper.get_Name(componentRoot));
                }
            }
        }

        protected internal bool GetIsDormant()
        {
            bool result = IsDormant();
            return result;
        }

        protected internal void GetProjectModules(TGetModuleProc Proc)
        {
            Module.GetProjectModules(Proc);
        }

        protected internal IDesigner GetAncestorDesigner()
        {
            IDesigner result;
            if (AncestorRoot != null)
            {
                result = AncestorRoot.GetDesigner();
            }
            else
            {
                result = null;
            }

            return result;
        }

        protected internal bool IsSourceReadOnly()
        {
            bool result = Module.ReadOnly;
            return result;
        }

        /// <summary>
        /// Returns the furthest right and bottom edges over all items, each shifted by the scroll
        /// position, or 0,0 when there is no surface.
        /// </summary>
        protected internal TPoint GetScrollRanges([In] TPoint ScrollPosition)
        {
            TPoint result;
            result.X = 0;
            result.Y = 0;
            if (Surface != null)
            {
                int last = Surface.ItemsCount - 1;
                for (int i = 0; i <= last; i++)
                {
                    IItem item = Surface[i];
                    TRect extent = item.ExtendedRect;
                    result.X = Elrevia.Vcl.Units.Math.Max(result.X, ScrollPosition.X + extent.Right);
                    result.Y = Elrevia.Vcl.Units.Math.Max(result.Y, ScrollPosition.Y + extent.Bottom);
                }
            }

            return result;
        }

        protected internal void ChainCall([In] string MethodName, [In] string InstanceName, [In] string InstanceMethod, TTypeData TypeData)
        {
            ChainCall(MethodName, InstanceName, InstanceMethod, (IEventInfo)new TEventInfo(TypeData));
        }

        protected internal void ChainCall([In] string MethodName, [In] string InstanceName, [In] string InstanceMethod, [In] IEventInfo AEventInfo)
        {
            Module.ChainCall(MethodName, InstanceName, InstanceMethod, AEventInfo);
        }

        /// <summary>
        /// Empties the selection and, unlike NoSelection, allows GetSelections to report the root
        /// again.
        /// </summary>
        protected internal void ClearSelection()
        {
            Selections.Items.BeginSelections();
            try
            {
                SelectionList.Items.Clear();
            }
            finally
            {
                Selections.Items.EndSelections();
            }

            SelectionCleared = false;
        }

        /// <summary>
        /// Deletes the selected items unless the root is among them. Each item must pass
        /// ValidateDeletable; a non-component failure aborts silently unless ADoAll is set, in
        /// which case only undo is given up. When undo is possible, the selection, narrowed to one
        /// parent, is saved to UndoStreamCache together with that parent. Each instance is then
        /// freed, the next surface item is selected and Modified runs.
        /// </summary>
        protected internal void DeleteSelection([DefaultParameterValue(false)] bool ADoAll)
        {
            SurfaceDesigner.CancelDragging();
            if (SelectionList.Count > 0 && !IsRootSelected())
            {
                if (IsSourceReadOnly())
                {
                    throw new Exception(RtlSystem.LoadResString(typeof(Elrevia.Vcl.Design.Units.ComponentDesigner), "Elrevia.Vcl.Design.ComponentDesigner:sCantDeleteComponent"));
                }

                MarshalByRefObject persistent;
                bool canUndelete = true;
                int last = SelectionList.Count - 1;
                for (int i = 0; i <= last; i++)
                {
                    try
                    {
                        SelectionList.Items[i].ValidateDeletable();
                    }
                    catch (ECannotDeleteNonComponentException)
                    {
                        if (ADoAll)
                        {
                            canUndelete = false;
                        }
                        else
                        {
                            // SysUtils.Abort stops the whole deletion before anything has been
                            // freed.
                            SysUtils.Abort();
                        }
                    }
                }

                Module.ValidateEdit();
                IDesigner designer;
                // Older undo data is always dropped, so only the latest deletion can be restored.
                object undo = UndoStreamCache;
                SysUtils.FreeAndNil(ref undo);
                UndoStreamCache = undo as TStream;
                if (canUndelete)
                {
                    UndoStreamCache = new TMemoryStream();
                    try
                    {
                        ForceCommonParent();
                        UndoParent = Elrevia.Vcl.Design.Units.Designer.ExtractComponent(Selections.Items[0].Parent);
                        StreamSelection(UndoStreamCache, false, false, null);
                    }
                    catch (Exception)
                    {
                        object stream = UndoStreamCache;
                        SysUtils.FreeAndNil(ref stream);
                        UndoStreamCache = stream as TStream;
                        throw;
                    }
                }

                Selections.Items.BeginSelections();
                try
                {
                    designer = (IDesigner)this;
                    // Ends only once freeing has taken each instance out of the selection, because
                    // the count is checked again on every pass.
                    while (Selections.Count > 0)
                    {
                        persistent = SelectionList.GetPersistent(0);
                        Environment.ItemDeleted(designer, persistent);
                        if (persistent is Component)
                        {
                            RemoveFrameInstances(this, persistent as Component);
                        }

                        TObjectHelper.Free(persistent);
                    }
                }
                finally
                {
                    Selections.Items.EndSelections();
                }

                Select(Elrevia.Vcl.Design.Units.Designer.ExtractPersistent(Surface.FindNextItem(null, false)), false);
                Modified();
            }
        }

        /// <summary>
        /// Empties the selection and blocks the implicit root selection in GetSelections until
        /// ClearSelection runs.
        /// </summary>
        protected internal void NoSelection()
        {
            Selections.Items.BeginSelections();
            try
            {
                SelectionList.Items.Clear();
                SelectionCleared = true;
            }
            finally
            {
                Selections.Items.EndSelections();
            }
        }

        /// <summary>
        /// Module file editor 0 is the implementation file, 1 the form file and 2 the interface
        /// file; missing entries give empty names.
        /// </summary>
        protected internal void ModuleFileNames(ref string ImplFileName, ref string IntfFileName, ref string FormFileName)
        {
            IOTAModule module = Module.Module;
            ImplFileName = module.ModuleFileEditors(0).FileName;
            if (module.ModuleFileCount > 1)
            {
                FormFileName = module.ModuleFileEditors(1).FileName;
            }
            else
            {
                FormFileName = "";
            }

            if (module.ModuleFileCount > 2)
            {
                IntfFileName = module.ModuleFileEditors(2).FileName;
            }
            else
            {
                IntfFileName = "";
            }
        }

        protected internal string GetRootClassName()
        {
            string result = TObjectHelper.ClassName(zd);
            return result;
        }

        /// <summary>
        /// Returns the first free name made of the base name plus a number, counting from 1:
        /// TButton gives Button1, or Button2 if Button1 is taken. A leading T is dropped only when
        /// the class name is longer than one character. The root update manager's name check is
        /// used when that manager has a component; otherwise the root's own components are
        /// searched.
        /// </summary>
        protected internal string UniqueName([In] string ClassName)
        {
            int number;
            string result, baseName;
            if ((ClassName?.Length ?? 0) > 1 && ClassName[0] == 'T')
            {
                baseName = CopyString(ClassName, 2, 255);
            }
            else
            {
                baseName = ClassName;
            }

            number = 1;
            while (true)
            {
                object[] args = new object[2];
                args[0] = baseName;
                args[1] = number;
                result = SysUtils.Format("%s%d", args);
                if (RootUpdateManager != null && RootUpdateManager.Component != null)
                {
                    if (!RootUpdateManager.NameExists(result))
                    {
                        break;
                    }
                }
                else if (TComponentHelper.FindComponent(Root, result) == null)
                {
                    break;
                }

                number++;
            }

            return result;
        }

        protected internal void RenameMethod([In] string CurName, [In] string NewName)
        {
            ModuleHost.RenameMethod(CurName, NewName);
        }

        /// <summary>
        /// A component of this root is edited here. Otherwise the root that designs the component's
        /// owner selects and edits it; unowned components, or those with no such root, are ignored.
        /// </summary>
        protected internal void EditComponent([In] Component Component)
        {
            IInternalRoot root;
            if (IsAncestorOrSelf(Component, Root))
            {
                root = (IInternalRoot)this;
            }
            else
            {
                if (TComponentHelper.get_Owner(Component) == null)
                {
                    return;
                }

                root = (IInternalRoot)((IComponentDesigner)Designer).FindRoot(TComponentHelper.get_Owner(Component));
                if (root == null)
                {
                    return;
                }
            }

            root.Select(Component, false);
            root.Edit(Component);
        }

        protected internal string GetDesignerExtension()
        {
            string result = DesignerHost.GetExtension();
            return result;
        }

        protected internal Component FindRootAncestor([In] string AClassName)
        {
            Component result;
            IRoot root = DesignerHost.OpenRootClass(AClassName);
            if (root != null)
            {
                result = root.Root;
            }
            else
            {
                result = null;
            }

            return result;
        }

        protected internal Component FindGlobalComponent([In] string Name)
        {
            Component result = Environment.FindComponent(Name);
            return result;
        }

        protected internal ICustomModule GetCustomModule()
        {
            ICustomModule result = CustomModuleRef;
            return result;
        }

        protected internal ISelectionEditorList GetSelectionEditors()
        {
            ISelectionEditorList result = DesignEditors.GetSelectionEditors((IDesigner)this);
            return result;
        }

        /// <summary>
        /// Only a single selection has a component editor.
        /// </summary>
        protected internal IComponentEditor GetComponentEditor()
        {
            IComponentEditor result;
            if (Selections.Count == 1)
            {
                result = ((IInternalItem)Selections.Items[0]).Editor;
            }
            else
            {
                result = null;
            }

            return result;
        }

        protected internal IItem FindSelection(MarshalByRefObject Instance)
        {
            IItem result = SelectionList.FindItemFor(Instance);
            return result;
        }

        /// <summary>
        /// The first item of a multi-selection is the anchor; a single selection has no anchor.
        /// </summary>
        protected internal bool IsAnchorSelection(MarshalByRefObject Instance)
        {
            bool result = SelectionList.Count > 1 && Object.Equals(SelectionList[0], Instance);
            return result;
        }

        protected internal IInternalPaletteItem GetPaletteItem(ClassReference ComponentClass)
        {
            IInternalPaletteItem result = Environment.GetPaletteItem(ComponentClass);
            return result;
        }

        /// <summary>
        /// Checks a rename before it happens and applies it to source and descendants. Components
        /// owned by something other than the root may not be renamed when state bit 32 is set and
        /// bit 8 clear inside a modifiable frame, except during updates. For the root's other
        /// components, the new name must be free, inherited names are kept outside updates and
        /// OWNER is reserved; non-inherited owned ones are renamed in source. The root itself goes
        /// through RenameRootComponent. Renaming the owned root while its state bit 1 is set skips
        /// everything.
        /// </summary>
        protected internal void ValidateRename(Component AComponent, [In] string CurName, [In] string NewName)
        {
            ICompInfo compInfo;
            if (AComponent != null && TComponentHelper.get_Owner(AComponent) != null && !Object.Equals(AComponent, RootComponent) && !Object.Equals(TComponentHelper.get_Owner(AComponent), Root))
            {
                if (((int)TComponentHelper.get_ComponentState(AComponent) & 40) == 32 && !string.IsNullOrEmpty(CurName) && !UpdatingFlag && !BatchUpdating && ModifiableFrame(TComponentHelper.get_Owner(AComponent)))
                {
                    string message = RtlSystem.LoadResString(
                        typeof(Elrevia.Vcl.Design.Units.ComponentDesigner),
                        "Elrevia.Vcl.Design.ComponentDesigner:sRenamingAncestor");
                    object[] args = new object[1];
                    args[0] = CurName;
                    throw new Exception(SysUtils.Format(message, args));
                }
            }
            else if (AComponent == null || TComponentHelper.get_Owner(AComponent) == null || !Object.Equals(AComponent, RootComponent)
                     || ((int)TComponentHelper.get_ComponentState(RootComponent) & 1) == 0)
            {
                if (AComponent != null && !Object.Equals(AComponent, RootComponent))
                {
                    // CompareText ignores case, so changing only the case of a name passes this
                    // check.
                    if (RootUpdates != null && SysUtils.CompareText(CurName, NewName) != 0 && RootUpdates.NameExists(NewName))
                    {
                        string message = RtlSystem.LoadResString(
                            typeof(Elrevia.Vcl.Design.Units.ComponentDesigner),
                            "Elrevia.Vcl.Design.ComponentDesigner:sComponentAlreadyExists");
                        object[] args = new object[1];
                        args[0] = NewName;
                        throw new Exception(SysUtils.Format(message, args));
                    }

                    if (((int)TComponentHelper.get_ComponentState(AComponent) & 32) != 0 && !string.IsNullOrEmpty(CurName) && !UpdatingFlag && !BatchUpdating)
                    {
                        string message = RtlSystem.LoadResString(
                            typeof(Elrevia.Vcl.Design.Units.ComponentDesigner),
                            "Elrevia.Vcl.Design.ComponentDesigner:sRenamingAncestor");
                        object[] args = new object[1];
                        args[0] = CurName;
                        throw new Exception(SysUtils.Format(message, args));
                    }

                    if (SysUtils.CompareText(NewName, "OWNER") == 0)
                    {
                        string message = RtlSystem.LoadResString(
                            typeof(Elrevia.Vcl.Design.Units.ComponentDesigner),
                            "Elrevia.Vcl.Design.ComponentDesigner:sComponentAlreadyExists");
                        object[] args = new object[1];
                        args[0] = NewName;
                        throw new Exception(SysUtils.Format(message, args));
                    }

                    if (((int)TComponentHelper.get_ComponentState(AComponent) & 32) == 0)
                    {
                        if (string.IsNullOrEmpty(NewName) || !UpdatingFlag && TComponentHelper.get_Owner(AComponent) != null
                                                         && Object.Equals(TComponentHelper.get_Owner(AComponent), RootComponent))
                        {
                            compInfo = new TCompInfo((IInternalRoot)this, AComponent);
                            Module.RenameComponent(compInfo, CurName, NewName);
                        }
                    }

                    if (RootUpdates != null)
                    {
                        RootUpdates.RenameDescendents(CurName, NewName);
                    }

                    if (aac != null)
                    {
                        aac.NotifyRenamed(AComponent, CurName, NewName);
                    }
                }
                else
                {
                    RenameRootComponent(this, CurName, NewName);
                }

                // After a real rename, the dependents' cached streams are freed so their next
                // GetFormStream writes them again.
                if (((int)TComponentHelper.get_ComponentState(RootComponent) & 1) == 0 && !string.IsNullOrEmpty(NewName))
                {
                    if (Object.Equals(AComponent, Root) || AComponent != null &&
                        TComponentHelper.get_Owner(AComponent) != null)
                    {
                        DesignerHost.UpdateRootDependents();
                        int last = Dependents.Count - 1;
                        for (int i = 0; i <= last; i++)
                        {
                            (Dependents.get_Items(i) as TComponentRoot).DesignStreamCache.Free();
                            (Dependents.get_Items(i) as TComponentRoot).DesignStreamCache = null;
                        }
                    }
                }

                if (ComponentDesigner.EvComponentRenamedEvent != null)
                {
                    ComponentDesigner.EvComponentRenamedEvent.Send(this, CurName, NewName);
                }

                Environment.ComponentRenamed(CurName, NewName);
            }
        }

        /// <summary>
        /// An insertion outside an undelete makes the undo stream invalid, so it is dropped.
        /// Listeners are told in reverse order, and the selectable cache is reset.
        /// </summary>
        protected internal void InstanceInserted(MarshalByRefObject AInstance)
        {
            IDesigner designer;
            IDesignNotification notification;
            object undo;
            if (!UndeleteInProgress)
            {
                undo = UndoStreamCache;
                SysUtils.FreeAndNil(ref undo);
                UndoStreamCache = undo as TStream;
            }

            designer = (IDesigner)this;
            int i = ComponentDesigner.DesignNotifications.GetCount() - 1;
            for (; i >= 0; i--)
            {
                notification = (IDesignNotification)ComponentDesigner.DesignNotifications.Get(i);
                if (notification != null)
                {
                    notification.ItemInserted(designer, AInstance);
                }
            }

            SelectableComponents = new Component[0];
        }

        /// <summary>
        /// Keeps the bookkeeping consistent when an instance goes away. The managers are told, and
        /// the item leaves the selection, the previous marks and the grab handles. A removed
        /// frame's own update manager is deleted while the others are notified. A frame's children
        /// leave the surface, listeners are told in reverse order, and the caches are reset.
        /// </summary>
        protected internal void InstanceRemoved(MarshalByRefObject AInstance)
        {
            if (RootUpdateManager != null)
            {
                RootUpdateManager.Notification(AInstance, TOperation.opRemove);
            }

            Selections.Items.BeginSelections();
            IItem item, grabbed;
            try
            {
                item = SelectionList.FindItemFor(AInstance);
                if (item != null)
                {
                    if (PreviousSelectionItems != null)
                    {
                        PreviousSelectionItems.Remove(item);
                    }

                    SelectionList.Items.Remove(item);
                    grabbed = ComponentSurface.GrabHandles.Selection;
                    if (grabbed != null && grabbed.Equals(item))
                    {
                        ComponentSurface.GrabHandles.Selection = null;
                    }
                }
            }
            finally
            {
                Selections.Items.EndSelections();
            }

            IDesigner designer;
            IDesignNotification notification;
            IUpdateManager updateManager;
            // Runs backwards so that Delete does not shift the managers still to be visited.
            int i = UpdateManagers.GetCount() - 1;
            for (; i >= 0; i--)
            {
                updateManager = (IUpdateManager)UpdateManagers.Get(i);
                if (Object.Equals(updateManager.Component, AInstance))
                {
                    UpdateManagers.Delete(i);
                }
                else
                {
                    updateManager.Notification(AInstance, TOperation.opRemove);
                }
            }

            designer = (IDesigner)this;
            Environment.ItemDeleted(designer, AInstance);
            if (AInstance is Component && IsFrame(AInstance))
            {
                int last = TComponentHelper.get_ComponentCount(AInstance as Component) - 1;
                for (int j = 0; j <= last; j++)
                {
                    Surface.InstanceRemoved(TComponentHelper.get_Components(AInstance as Component, j));
                }
            }

            FrameInstances.Remove(AInstance);
            i = ComponentDesigner.DesignNotifications.GetCount() - 1;
            for (; i >= 0; i--)
            {
                notification = (IDesignNotification)ComponentDesigner.DesignNotifications.Get(i);
                if (notification != null)
                {
                    notification.ItemDeleted(designer, AInstance);
                }
            }

            object stream = DesignStreamCache;
            SysUtils.FreeAndNil(ref stream);
            DesignStreamCache = stream as TStream;
            SelectableComponents = new Component[0];
        }

        /// <summary>
        /// True only for frame instances that this root created.
        /// </summary>
        protected internal bool ModifiableFrame(Component AComponent)
        {
            bool result = !(FrameInstances.IndexOf(AComponent) == -1);
            return result;
        }

        protected internal void ModalEdit(char EditKey, [In] IActivatable ReturnWindow)
        {
            Environment.ModalEdit(EditKey, ReturnWindow);
        }

        protected internal void SelectItemName([In] string PropertyName)
        {
            Environment.SelectItemName(PropertyName);
        }

        /// <summary>
        /// Read-only source is refused before the module's own edit check runs.
        /// </summary>
        protected internal void ValidateModification()
        {
            if (Module.ReadOnly)
            {
                throw new Exception(RtlSystem.LoadResString(typeof(Elrevia.Vcl.Design.Units.ComponentDesigner), "Elrevia.Vcl.Design.ComponentDesigner:sReadOnlySource"));
            }

            Module.ValidateEdit();
        }

        protected internal bool CanUndelete()
        {
            bool result = UndoStreamCache != null;
            return result;
        }

        /// <summary>
        /// Restores the last deletion under its old parent at its old positions, then forgets it.
        /// UndeleteInProgress lets PasteComponent accept components without icons and stops
        /// InstanceInserted from dropping the undo stream during the read.
        /// </summary>
        protected internal void DoUndelete()
        {
            if (UndoStreamCache != null)
            {
                UndeleteInProgress = true;
                try
                {
                    UndoStreamCache.Position = 0L;
                    SelectReadStream(UndoStreamCache, UndoParent, false, ComponentDesigner.EmptyRect);
                    object stream = UndoStreamCache;
                    SysUtils.FreeAndNil(ref stream);
                    UndoStreamCache = stream as TStream;
                    Modified();
                }
                finally
                {
                    UndeleteInProgress = false;
                }
            }
        }

        /// <summary>
        /// Shows class help for the selected component when the help trait supports it, and falls
        /// back to a fixed context id otherwise.
        /// </summary>
        protected internal void ShowHelp()
        {
            bool shown = false;
            IOTAHelpServices helpServices = (IOTAHelpServices)ElreviaIDE.GetService(typeof(IOTAHelpServices));
            if (helpServices != null)
            {
                if (SelectedComponent() != null)
                {
                    IOTAPersonalityHelpTrait helpTrait = helpServices.GetPersonalityHelpTrait("");
                    object found;
                    bool isManaged = SysUtils.Supports(helpTrait, typeof(Elrevia.Studio.Interop.IManagedHelpTrait).TypeHandle, out found);
                    Elrevia.Studio.Interop.IManagedHelpTrait managedTrait = found as Elrevia.Studio.Interop.IManagedHelpTrait;
                    if (isManaged)
                    {
                        managedTrait.ShowClassHelp(SelectedComponent());
                        shown = true;
                    }
                }

                if (!shown)
                {
                    helpServices.ShowContextHelp(1250);
                }
            }
        }

        protected internal bool HasSelectableChildren(Component AComponent)
        {
            bool result = IsFrame(AComponent);
            return result;
        }

        protected internal int GetSelectableComponentCount()
        {
            BuildSelectableComponents();
            int result;
            Component[] components = SelectableComponents;
            result = components != null ? components.Length : 0;
            return result;
        }

        protected internal Component GetSelectableComponents(int Index)
        {
            BuildSelectableComponents();
            Component result = SelectableComponents[Index];
            return result;
        }

        #endregion

        #region IUpdateManagerCallback member implementations

        /// <summary>
        /// Marks an update-manager pass as running, so ValidateRename lets inherited components be
        /// renamed.
        /// </summary>
        protected internal void Updating([In] IUpdateManager Context)
        {
            UpdatingFlag = true;
        }
        void IUpdateManagerCallback.Updating(IUpdateManager Context) { Updating(Context); }

        /// <summary>
        /// After an update pass, containers are resynced. The root manager is told about changes
        /// made by any manager other than itself.
        /// </summary>
        protected internal void Updated([In] IUpdateManager Context)
        {
            UpdatingFlag = false;
            if (ComponentSurface != null)
            {
                ComponentSurface.ResyncContainers();
                ComponentSurface.MoveContainersFront();
            }

            if (!ComponentDesigner.ImplementsSameInstance(Context, RootUpdates))
            {
                RootUpdates.Modified();
            }
        }
        void IUpdateManagerCallback.Updated(IUpdateManager Context) { Updated(Context); }

        /// <summary>
        /// Removes the grab handles before the instance they sit on, or that instance's parent, is
        /// deleted.
        /// </summary>
        protected internal void Deleting([In] IUpdateManager Context, MarshalByRefObject Instance)
        {
            IItem selection = ComponentSurface.GrabHandles.Selection;
            if (selection != null)
            {
                if (Object.Equals(Elrevia.Vcl.Design.Units.Designer.ExtractPersistent(selection), Instance) ||
                    Object.Equals(Elrevia.Vcl.Design.Units.Designer.ExtractPersistent(selection.Parent), Instance))
                {
                    ComponentSurface.GrabHandles.Selection = null;
                }
            }
        }
        void IUpdateManagerCallback.Deleting(IUpdateManager Context, MarshalByRefObject Instance) { Deleting(Context, Instance); }

        /// <summary>
        /// Frames created by an update manager get no extra manager, because fixups are off for the
        /// duration of the call.
        /// </summary>
        protected internal Component UpdateManagerCreateComponent(ClassReference ComponentClass, [In] Component Owner)
        {
            FixupEnabled = false;
            try
            {
                return CreateProxyComponent(ComponentClass, Owner);
            }
            finally
            {
                FixupEnabled = true;
            }
        }
        Component IUpdateManagerCallback.CreateComponent(ClassReference ComponentClass, Component Owner) { return UpdateManagerCreateComponent(ComponentClass, Owner); }

        /// <summary>
        /// Hooks FindAncestorForWriter, so embedded frames inside the component are written as
        /// differences from their roots.
        /// </summary>
        protected internal void WriteComponent(TWriter Writer, Component Component)
        {
            Writer.OnFindAncestor = new TFindAncestorEvent(FindAncestorForWriter);
            Writer.WriteComponent(Component);
        }
        void IUpdateManagerCallback.WriteComponent(TWriter Writer, Component Component) { WriteComponent(Writer, Component); }

        #endregion

        #region IOTAAlignable member implementations

        /// <summary>
        /// Aligns the selected items relative to the first selected one, after narrowing them to
        /// one parent. The switch covers position, spacing, centring, z-order and grid commands.
        /// Nothing happens when the root is selected or controls are locked; otherwise Modified
        /// runs, even for an empty selection.
        /// </summary>
        protected internal void Align(OTAAffect Affect)
        {
            AffectHolder holder;
            holder.Affect = Affect;
            IControlLayout[] items = null;
            if (!IsRootSelected() && !GetLocked())
            {
                if (Selections.Count != 0)
                {
                    ForceCommonParent();
                    items = CreateAlignItems(this);
                    if ((items != null ? items.Length : 0) > 0)
                    {
                        IControlLayout first = items[0];
                        switch (holder.Affect)
                        {
                            case OTAAffect.afNothing:
                                break;
                            case OTAAffect.afLeft:
                                ApplyAlignPosition(ref holder, first.Left, items);
                                break;
                            case OTAAffect.afRight:
                                // Uses the right edge of the first item: Left 10 and Width 100
                                // give 110, and ApplyAlignPosition then sets each Left to 110
                                // minus that item's width.
                                ApplyAlignPosition(ref holder, first.Left + first.Width, items);
                                break;
                            case OTAAffect.afHCenter:
                                ApplyAlignPosition(ref holder, first.Left + first.Width / 2, items);
                                break;
                            case OTAAffect.afTop:
                                ApplyAlignPosition(ref holder, first.Top, items);
                                break;
                            case OTAAffect.afBottom:
                                ApplyAlignPosition(ref holder, first.Top + first.Height, items);
                                break;
                            case OTAAffect.afVCenter:
                                ApplyAlignPosition(ref holder, first.Top + first.Height / 2, items);
                                break;
                            case OTAAffect.afHSpace:
                            case OTAAffect.afVSpace:
                                DistributeAlignedItems(ref holder, ref items);
                                break;
                            case OTAAffect.afHWinCenter:
                            case OTAAffect.afVWinCenter:
                                CenterAlignItems(ref holder, items);
                                break;
                            case OTAAffect.afSendToBack:
                                SendToBack();
                                break;
                            case OTAAffect.afBringToFront:
                                BringToFront();
                                break;
                            case OTAAffect.afSnapToGrid:
                                AlignToGrid();
                                break;
                            case OTAAffect.afToggleSnapToGrid:
                                SurfaceDesigner.GridAligned = !SurfaceDesigner.GridAligned;
                                break;
                            case OTAAffect.afHSpaceInc:
                            case OTAAffect.afVSpaceInc:
                                AlignItemsToEdge(ref holder, ref items, 1);
                                break;
                            case OTAAffect.afHSpaceDec:
                            case OTAAffect.afVSpaceDec:
                                AlignItemsToEdge(ref holder, ref items, -1);
                                break;
                            case OTAAffect.afHSpaceDel:
                            case OTAAffect.afVSpaceDel:
                                SpaceAlignItems(ref holder, ref items);
                                break;
                        }
                    }
                }

                Modified();
            }
        }

        void IOTAAlignable.Align(OTAAffect Affect) { Align(Affect); }

        /// <summary>
        /// Resizes the selected items to the smallest, the largest, the first item's or an absolute
        /// width or height. The extremes are taken over all selected items before any item changes.
        /// </summary>
        protected internal void Size(OTASizeAffect Affect, int Value)
        {
            int smallestWidth, largestWidth, smallestHeight, largestHeight, firstWidth, firstHeight;
            IControlLayout[] items = null;
            if (Selections.Count > 0 && !GetLocked())
            {
                ForceCommonParent();
                if (Selections.Count != 0)
                {
                    smallestWidth = int.MaxValue;
                    largestWidth = 0;
                    smallestHeight = int.MaxValue;
                    largestHeight = 0;
                    items = CreateSizeItems(this);
                    firstWidth = items[0].Width;
                    firstHeight = items[0].Height;
                    int last = (items != null ? items.Length : 0) - 1;
                    for (int i = 0; i <= last; i++)
                    {
                        IControlLayout item = items[i];
                        if (item.Width < smallestWidth)
                        {
                            smallestWidth = item.Width;
                        }

                        if (item.Width > largestWidth)
                        {
                            largestWidth = item.Width;
                        }

                        if (item.Height < smallestHeight)
                        {
                            smallestHeight = item.Height;
                        }

                        if (item.Height > largestHeight)
                        {
                            largestHeight = item.Height;
                        }
                    }

                    for (int i = 0; i <= last; i++)
                    {
                        IControlLayout item = items[i];
                        switch (Affect)
                        {
                            case OTASizeAffect.asHShrink:
                                item.Width = smallestWidth;
                                break;
                            case OTASizeAffect.asHGrow:
                                item.Width = largestWidth;
                                break;
                            case OTASizeAffect.asHAbsolute:
                                item.Width = Value;
                                break;
                            case OTASizeAffect.asVShrink:
                                item.Height = smallestHeight;
                                break;
                            case OTASizeAffect.asVGrow:
                                item.Height = largestHeight;
                                break;
                            case OTASizeAffect.asVAbsolute:
                                item.Height = Value;
                                break;
                            case OTASizeAffect.asHFirst:
                                item.Width = firstWidth;
                                break;
                            case OTASizeAffect.asVFirst:
                                item.Height = firstHeight;
                                break;
                            case OTASizeAffect.asBothFirst:
                                item.Width = firstWidth;
                                item.Height = firstHeight;
                                break;
                            case OTASizeAffect.asNothing:
                                break;
                        }
                    }

                    Modified();
                }
            }
        }

        void IOTAAlignable.Size(OTASizeAffect Affect, int Value) { Size(Affect, Value); }

        #endregion

        #region IFlipChildren member implementations

        /// <summary>
        /// SelectedOnly true flips only the selection, so the abstract method receives its inverse
        /// as AllLevels.
        /// </summary>
        protected internal void IFlipChildren_FlipChildren(bool SelectedOnly)
        {
            FlipChildren(!SelectedOnly);
        }

        void IFlipChildren.FlipChildren(bool SelectedOnly)
        {
            IFlipChildren_FlipChildren(SelectedOnly);
        }

        #endregion

        #region IDesigner member implementations

        protected internal bool GetTextDFM()
        {
            bool result = TextDfmFlag;
            return result;
        }

        /// <summary>
        /// Revert is offered only when an inherited component is selected, no descendants exist and
        /// the root is not selected.
        /// </summary>
        protected internal bool CanRevert()
        {
            bool result = HasAncestorSelection(this) && !RootUpdateManager.HasDescendents && !IsRootSelected();
            return result;
        }

        protected internal bool CanModify()
        {
            bool result = !Module.ReadOnly;
            return result;
        }

        protected internal IDesignerSelections GetSelection()
        {
            IDesignerSelections result = Elrevia.Vcl.Design.Units.DesignIntf.CreateSelectionList();
            GetSelections(result);
            return result;
        }

        protected internal bool GetLocked()
        {
            bool result = DesignerHost.ControlsLocked;
            return result;
        }

        protected internal void Dialog(TDesignDialog Dialog)
        {
            Environment.ExecDesignDialog(Dialog);
        }

        /// <summary>
        /// dmRevert is handled by ConfirmDeleteSelection, which frees the selected components with
        /// state bit 32 set and then runs an update on every manager.
        /// </summary>
        protected internal void Command(TDesignCommand Command)
        {
            switch (Command)
            {
                case TDesignCommand.dmAlignToGrid:
                    {
                        SnapSelectionToGrid(this);
                        break;
                    }

                case TDesignCommand.dmFlipAllChildren:
                    {
                        FlipChildren(true);
                        break;
                    }

                case TDesignCommand.dmFlipSelectedChildren:
                    {
                        FlipChildren(false);
                        break;
                    }

                case TDesignCommand.dmTextDFM:
                    {
                        ToggleTextDfm(this);
                        break;
                    }

                case TDesignCommand.dmViewAsText:
                    {
                        DoViewAsText();
                        break;
                    }

                case TDesignCommand.dmRevert:
                    {
                        ConfirmDeleteSelection(this);
                        break;
                    }
            }
        }

        protected internal void DoViewAsText()
        {
            Module.SwapSourceVisualView();
        }

        /// <summary>
        /// Overridable hook that selection from lists, names and other designers goes through.
        /// </summary>
        protected internal virtual void SelectComponent(MarshalByRefObject Component, bool Extend)
        {
            Select(Component, Extend);
        }

        #endregion

        #region Properties

        protected internal ICustomModule CustomModule
        {
            get
            {
                ICustomModule result = CustomModuleRef;
                return result;
            }
        }

        protected internal TBaseCustomModule.BaseCustomModuleFactory CustomModuleClass
        {
            get
            {
                TBaseCustomModule.BaseCustomModuleFactory result = ze;
                return result;
            }
        }

        protected internal ClassReference RootClass
        {
            get
            {
                ClassReference result = GetRootClass();
                return result;
            }
        }

        #endregion

        /// <summary>
        /// Registers the root with the designer first. It then loads from RootStream, loads from
        /// the file when Existing is set, or builds a new root named ARootName under AAncestor.
        /// OpenDesigner, the options and the fixup roots follow. On failure an opened designer is
        /// closed and the root deregistered before the exception continues.
        /// </summary>
        public TComponentRoot([In] IComponentDesigner Designer, [In] IDesignerModule AModule, [In] string AFileName, bool Existing, [In] IDatedStream RootStream, [In] IDatedStream DesignStream, [In] string ARootName, [In] string AAncestor, [In] string AFileSystem)
        {
            RootAncestorHolder holder;
            holder.AAncestor = AAncestor;
            holder.ARootName = ARootName;
            DesignerHost = (IInternalComponentDesigner)Designer;
            if (ComponentDesigner.InternalDesigners != null)
            {
                ComponentDesigner.InternalDesigners.ActivateDesigner(DesignerHost);
            }

            ModuleHost = AModule;
            TStream stream;
            bool opened = false;
            DesignerHost.RootListAdd((IRoot)this);
            try
            {
                FileSystemName = AFileSystem;
                SourceFileName = AFileName;
                SelectionList = new TSelections(new TSimpleSelections());
                SelectionList.set_OnChanged(new TNotifyEvent(UpdateSelectionMarks));
                SelectionsHolder = SelectionList;
                DependentRoots = new TList();
                DependencyRoots = new TList();
                FrameInstances = new TList();
                UnitNameList = new TStringList();
                UpdateManagerList = new TInterfaceList();
                FixupEnabled = true;
                stream = null;
                try
                {
                    // A supplied stream takes precedence over the file, and its modify time
                    // becomes the load time.
                    if (Existing || RootStream != null)
                    {
                        if (RootStream != null)
                        {
                            stream = new TIStreamAdapter(RootStream as IStream);
                            TimeAtLoad2 = RootStream.GetModifyTime();
                        }
                        else
                        {
                            stream = DesignerHost.FileSystemFileOpen(FileSystemName, SourceFileName, 0);
                            TimeAtLoad2 = DesignerHost.FileSystemFileAge(FileSystemName, SourceFileName);
                        }

                        LoadFromStream(stream);
                    }
                    else
                    {
                        InitializeNewRoot(ref holder, this);
                        TimeAtLoad2 = DesignerHost.Environment.GetCurTime();
                    }

                    // Set before OpenDesigner, so a failure inside it still closes what was
                    // opened.
                    opened = true;
                    OpenDesigner(false);
                }
                finally
                {
                    stream.Free();
                }

                UpdateOptions();
                OpenFixupRoots(Root);
            }
            catch (Exception)
            {
                if (opened)
                {
                    SelectionCleared = true;
                    CloseDesigner(false);
                }

                DesignerHost.RootListRemove((IRoot)this);
                CustomModuleRef = null;
                throw;
            }
        }

        /// <summary>
        /// Frees the owned lists and streams once and unsubscribes from the ancestor module's
        /// Closed event. C# delegates compare by target and method, so the new delegate matches the
        /// one that was added.
        /// </summary>
        public virtual void Dispose()
        {
            if (!Disposed_)
            {
                if (aac != null)
                {
                    aac.NotifyDestruct();
                }

                SelectionsHolder = null;
                UnitDependencyList.Free();
                DependencyRoots.Free();
                DependentRoots.Free();
                FrameInstances.Free();
                DormantStream.Free();
                DesignStreamCache.Free();
                UnitNameList.Free();
                if (AncestorRoot != null)
                {
                    AncestorRoot.Module.Module.Closed -= new EventHandler(ClearAncestorRoot);
                }

                Disposed_ = true;
            }
        }

        public void Free() { TObjectHelper.Free(this); }

        /// <summary>
        /// The class-reference members below forward to TObjectHelper unchanged.
        /// </summary>
        public ClassReference ClassType()
        {
            return TObjectHelper.ClassType(this);
        }

        [TMethodAttribute(4u)]
        public static string ClassName(ClassHandle Self)
        {
            return TObjectHelper.ClassName(Self);
        }

        [TMethodAttribute(4u)]
        public static bool ClassNameIs(ClassHandle Self, [In] string Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }

        [TMethodAttribute(4u)]
        public static ClassReference ClassParent(ClassHandle Self)
        {
            return TObjectHelper.ClassParent(Self);
        }

        [TMethodAttribute(4u)]
        public static Type ClassInfo(ClassHandle Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }

        [TMethodAttribute(4u)]
        public static bool InheritsFrom(ClassHandle Self, ClassReference AClass)
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }

        [TMethodAttribute(4u)]
        public static MemberInfo MethodAddress(ClassHandle Self, [In] string AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }

        [TMethodAttribute(4u)]
        public static string MethodName(ClassHandle Self, MemberInfo ACode)
        {
            return TObjectHelper.MethodName(Self, ACode);
        }

        public object FieldAddress([In] string AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }

        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }

        #region private member declarations

        /// <summary>
        /// Copy with 1-based index. A null source gives an empty string, an index below 1 is raised
        /// to 1, an index past the end or a non-positive count gives an empty string, and the count
        /// is clipped. Example: CopyString("TForm1", 2, 255) returns Form1.
        /// </summary>
        private static string CopyString(string source, int index, int count)
        {
            if (source == null)
            {
                return "";
            }

            if (index < 1)
            {
                index = 1;
            }

            if (index > source.Length || count <= 0)
            {
                return "";
            }

            if (count > source.Length - index + 1)
            {
                count = source.Length - index + 1;
            }

            return source.Substring(index - 1, count);
        }

        /// <summary>
        /// Sets to null every class-typed property of component that refers to removed or to a
        /// component owned by removed.
        /// </summary>
        private static void DetachChildComponent([In] TComponentRoot root, Component component, Component removed)
        {
            MemberInfo[] props = TypInfo.GetPropList(TObjectHelper.ClassInfo(TObjectHelper.ClassType(component)), TTypeKinds.tkClass, true);
            int count = props != null ? props.Length : 0;
            if (count > 0)
            {
                for (int i = 0; i <= count - 1; i++)
                {
                    object value = TypInfo.GetObjectProp(component, props[i], (ClassReference)null);
                    if (value != null && value is Component)
                    {
                        if (Object.Equals(value, removed) ||
                            Object.Equals(TComponentHelper.get_Owner(value as Component), removed))
                        {
                            TypInfo.SetObjectProp(component, props[i], (object)null, true);
                        }
                    }
                }
            }

            // A component other than the root whose class is exactly removed's class is also
            // freed, after the selection is cleared if it was selected and after frame bookkeeping
            // if it is a frame.
            if (!Object.Equals(component, root.RootComponent) && Object.Equals(TObjectHelper.ClassType(component), TObjectHelper.ClassType(removed)))
            {
                if (root.SelectionList.FindItemFor(component) != null)
                {
                    root.ClearSelection();
                }

                if (root.IsFrame(component))
                {
                    root.InstanceRemoved(component);
                }

                TObjectHelper.Free(component);
            }
        }

        /// <summary>
        /// Walks the flattened component order: the owner's components first, then the contents of
        /// each child with state bit 512, in order, with index reduced by each list it skips.
        /// Example: root components A, F, B, where F has bit 512 and owns X, Y. Index 4 becomes 1
        /// after the root's three and yields Y.
        /// </summary>
        private static Component FindComponentByIndex(Component owner, ref int index)
        {
            Component result;
            if (index < TComponentHelper.get_ComponentCount(owner))
            {
                result = TComponentHelper.get_Components(owner, index);
            }
            else
            {
                result = null;
                index = index - TComponentHelper.get_ComponentCount(owner);
                int last = TComponentHelper.get_ComponentCount(owner) - 1;
                for (int i = 0; i <= last; i++)
                {
                    Component child = TComponentHelper.get_Components(owner, i);
                    if (((int)TComponentHelper.get_ComponentState(child) & 512) != 0)
                    {
                        result = FindComponentByIndex(child, ref index);
                        if (result != null)
                        {
                            break;
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Null or empty names stay empty, so a new root without an ancestor passes an empty
        /// ancestor class name.
        /// </summary>
        private static string PrefixWithT([In] string name)
        {
            string result = "";
            if (!string.IsNullOrEmpty(name))
            {
                result = "T" + name;
            }

            return result;
        }

        /// <summary>
        /// Builds a brand-new root with class names made by prefixing T. Without an ancestor the
        /// subclass sets defaults; with one, a root implementing IDesignNotification is told that
        /// its items changed. The subclass then finishes the new root.
        /// </summary>
        private static void InitializeNewRoot([In] ref RootAncestorHolder holder, [In] TComponentRoot root)
        {
            root.LoadInheritedRoot(PrefixWithT(holder.ARootName), PrefixWithT(holder.AAncestor));
            if (root.AncestorRoot == null)
            {
                root.SetRootDefaults(root.RootComponent, holder.ARootName);
            }
            else
            {
                object found;
                bool isNotification = SysUtils.Supports(root.RootComponent, typeof(IDesignNotification).TypeHandle, out found);
                IDesignNotification notification = found as IDesignNotification;
                if (isNotification)
                {
                    notification.ItemsModified((IDesigner)root);
                }
            }

            root.FinalizeNewRoot(root.RootComponent, holder.ARootName);
        }

        /// <summary>
        /// Creates the root instance with no owner and sets RootComponent first, so listener setup
        /// and the custom module see it. The custom module is created only when a class is known,
        /// and InitCustomModule runs in either case.
        /// </summary>
        private static Component CreateRootInstance([In] TComponentRoot root, ClassReference rootClass)
        {
            root.RootComponent = Classes.CreateDesignComponent(rootClass, null, true, true, false);
            Component result = root.RootComponent;
            root.SetDesignerListenerFor(root.RootComponent);
            if (root.CustomModuleClass != null)
            {
                root.CustomModuleRef = (ICustomModule)(root.CustomModuleClass.CreateInstance(root.Root, (IDesigner)root) as TBaseCustomModule);
            }

            root.InitCustomModule();
            return result;
        }

        /// <summary>
        /// Example: root components A, F, B, where F has state bit 512 and owns X and Y, give 3 + 2
        /// = 5.
        /// </summary>
        private static int CountNestedComponents(Component owner)
        {
            int result = TComponentHelper.get_ComponentCount(owner);
            int last = TComponentHelper.get_ComponentCount(owner) - 1;
            for (int i = 0; i <= last; i++)
            {
                Component child = TComponentHelper.get_Components(owner, i);
                if (((int)TComponentHelper.get_ComponentState(child) & 512) != 0)
                {
                    result += CountNestedComponents(child);
                }
            }

            return result;
        }

        /// <summary>
        /// Same walk as FindComponentByIndex, but builds a path. Y inside F comes out as F,
        /// TypInfo.DotSep, Y. An empty result means the index was past the end.
        /// </summary>
        private static string GetNestedComponentPath(Component owner, ref int index)
        {
            string result;
            if (index < TComponentHelper.get_ComponentCount(owner))
            {
                result = TComponentHelper.get_Name(TComponentHelper.get_Components(owner, index));
            }
            else
            {
                result = "";
                index = index - TComponentHelper.get_ComponentCount(owner);
                int last = TComponentHelper.get_ComponentCount(owner) - 1;
                for (int i = 0; i <= last; i++)
                {
                    Component child = TComponentHelper.get_Components(owner, i);
                    if (((int)TComponentHelper.get_ComponentState(child) & 512) != 0)
                    {
                        result = GetNestedComponentPath(child, ref index);
                        if (!string.IsNullOrEmpty(result))
                        {
                            result = TComponentHelper.get_Name(child) + TypInfo.DotSep + result;
                            break;
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Same walk as FindComponentByIndex, returning the class name; empty means the index was
        /// past the end.
        /// </summary>
        private static string GetNestedComponentType(Component owner, ref int index)
        {
            string result;
            if (index < TComponentHelper.get_ComponentCount(owner))
            {
                result = TObjectHelper.ClassName(TObjectHelper.ClassType(TComponentHelper.get_Components(owner, index)));
            }
            else
            {
                result = "";
                index = index - TComponentHelper.get_ComponentCount(owner);
                int last = TComponentHelper.get_ComponentCount(owner) - 1;
                for (int i = 0; i <= last; i++)
                {
                    Component child = TComponentHelper.get_Components(owner, i);
                    if (((int)TComponentHelper.get_ComponentState(child) & 512) != 0)
                    {
                        result = GetNestedComponentType(child, ref index);
                        if (!string.IsNullOrEmpty(result))
                        {
                            break;
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Searches the registered groups from the last one back and returns the first base class
        /// whose name matches the root's base class name and which the designer accepts. If none
        /// matches, it raises sRootClassNotFound.
        /// </summary>
        private static ClassReference FindRootClassForAncestor([In] TComponentRoot root)
        {
            int i = ComponentDesigner.ComponentGroups.Count - 1;
            for (; i >= 0; i--)
            {
                CustomModuleGroup group = ComponentDesigner.ComponentGroups.get_Items(i) as CustomModuleGroup;
                if (TObjectHelper.ClassNameIs(group.BaseClass, root.RootBaseClassName) && root.Designer.ValidBaseClass(group.BaseClass))
                {
                    return group.BaseClass;
                }
            }

            string message = RtlSystem.LoadResString(typeof(Elrevia.Vcl.Design.Units.ComponentDesigner), "Elrevia.Vcl.Design.ComponentDesigner:sRootClassNotFound");
            object[] args = new object[1];
            args[0] = root.RootBaseClassName;
            throw new Exception(SysUtils.Format(message, args));
        }

        /// <summary>
        /// Calls holder.Func on each method-typed property, recurses into non-component objects
        /// held in class-typed properties, and then visits the component's children through
        /// GetChildren. A true result from the callback or from recursion into properties stops
        /// this object's walk and is returned.
        /// </summary>
        private static bool IterateObjectMethods([In] TComponentRoot root, [In] ref IterateFuncHolder holder, object instance)
        {
            bool stop = false;
            MemberInfo[] props = TypInfo.GetPropList(TObjectHelper.ClassInfo(TObjectHelper.ClassType(instance)), TTypeKinds.tkClass | TTypeKinds.tkMethod, true);
            int count = props != null ? props.Length : 0;
            if (count > 0)
            {
                for (int i = 0; i <= count - 1; i++)
                {
                    MemberInfo propInfo = props[i];
                    if (TTypeInfoHelper.Kind(TPropInfoHelper.PropType(propInfo)) == TTypeKind.tkMethod)
                    {
                        stop = holder.Func.Invoke(instance, propInfo);
                    }
                    else if (typeof(MarshalByRefObject).IsAssignableFrom(TObjectHelper.ClassInfo(TypInfo.GetTypeData(TPropInfoHelper.PropType(propInfo)).ClassType())))
                    {
                        object value = TypInfo.GetObjectProp(instance, props[i], (ClassReference)null);
                        if (value != null && !(value is Component))
                        {
                            stop = IterateObjectMethods(root, ref holder, value);
                        }
                    }

                    if (stop)
                    {
                        return stop;
                    }
                }

                if (instance is Component)
                {
                    ChildComponentList children = new ChildComponentList();
                    try
                    {
                        new TFilerAccess(instance as Component).GetChildren(new TGetChildProc(children.AddChild), root.RootComponent);
                        int last = children.Count - 1;
                        for (int i = 0; i <= last; i++)
                        {
                            IterateObjectMethods(root, ref holder, children.get_Items(i));
                        }
                    }
                    finally
                    {
                        children.Free();
                    }
                }
            }

            return stop;
        }

        /// <summary>
        /// Marks each direct child of a new frame instance as ancestor content, and lets the
        /// subclass refuse children on the instance and on every child.
        /// </summary>
        private static void SetChildrenAsAncestor([In] TComponentRoot root, Component component)
        {
            root.ForceRefuseChildren(component);
            int last = TComponentHelper.get_ComponentCount(component) - 1;
            for (int i = 0; i <= last; i++)
            {
                Component child = TComponentHelper.get_Components(component, i);
                new TFilerAccess(child).SetAncestor(true);
                root.ForceRefuseChildren(child);
            }
        }

        private static MemberInfo GetOrAddEventMethod([In] TComponentRoot root, [In] string methodName)
        {
            int last = root.EventTable.Count - 1;
            for (int i = 0; i <= last; i++)
            {
                TEventItem eventItem = root.EventTable[i];
                if (SysUtils.CompareText(methodName, eventItem.OriginalName) == 0)
                {
                    return eventItem.Value;
                }
            }

            ComponentDesigner.SpareCounter++;
            object[] args = new object[1];
            args[0] = ComponentDesigner.SpareCounter;
            MemberInfo result = Elrevia.Vcl.Design.Units.Proxies.CreateSubClassMethod(root.RootComponent, SysUtils.Format("@%d", args));
            root.EventTable.Add(result, methodName);
            return result;
        }

        /// <summary>
        /// Runs after a paste's components are read. Handler renames are applied first. Everything
        /// left in the stream after the reader's position is method source, which goes to the
        /// module together with the old-to-new name map; the module reports the methods it accepted
        /// in methodNames. Handlers that were not accepted fall back to existing methods, and
        /// ApplyMethodChanges rebinds the selection.
        /// </summary>
        private static void ReadMethodsFromStream([In] ref ReaderStreamHolder holder, [In] TComponentRoot root)
        {
            root.RenameEventMethods();
            TStringList renames;
            TStringList methodNames = new TStringList();
            byte[] buffer;
            try
            {
                renames = new TStringList();
                try
                {
                    int last = root.RenameTable.Count - 1;
                    for (int i = 0; i <= last; i++)
                    {
                        TRenameItem renameItem = root.RenameTable[i];
                        renames.set_Values(renameItem.Source, renameItem.Target);
                    }

                    int size = (int)(holder.Stream.Size - holder.R.Position);
                    buffer = new byte[size < 0 ? 0 : size];
                    holder.R.Read(ref buffer, buffer != null ? buffer.Length : 0);
                    root.ModuleHost.AddMethods(buffer, renames, methodNames);
                }
                finally
                {
                    renames.Free();
                }

                root.UpdateEventValues(methodNames);
            }
            finally
            {
                methodNames.Free();
            }

            root.ApplyMethodChanges();
        }

        /// <summary>
        /// True when name is longer than prefix, starts with it (case-sensitive) and the next
        /// character is not a digit. Button1Click matches Button1; Button12Click does not.
        /// </summary>
        private static bool IsSuffixedCopyName([In] string prefix, [In] string name)
        {
            bool result = false;
            if ((name?.Length ?? 0) > (prefix?.Length ?? 0))
            {
                int length = prefix?.Length ?? 0;
                for (int i = 1; i <= length; i++)
                {
                    if (prefix[i - 1] != name[i - 1])
                    {
                        return result;
                    }
                }

                if (name[length] < '0' || name[length] > '9')
                {
                    result = true;
                }
            }

            return result;
        }

        /// <summary>
        /// Returns name if the root class has no such method. Otherwise numbering starts at 2:
        /// Button1Click taken gives Button1Click2, then Button1Click3, and so on.
        /// </summary>
        private static string MakeUniqueMethodName([In] TComponentRoot root, [In] string name)
        {
            int number;
            string result = name;
            number = 1;
            while (TObjectHelper.MethodAddress(TObjectHelper.ClassType(root.RootComponent), result) != null)
            {
                number++;
                object[] args = new object[2];
                args[0] = name;
                args[1] = number;
                result = SysUtils.Format("%s%d", args);
            }

            return result;
        }

        /// <summary>
        /// Writes the union of the selected bounds as four integers. The starting rectangle is
        /// inverted, so with no selection it stays empty and nothing is written; ReadStream detects
        /// that because the first value is then not an integer.
        /// </summary>
        private static void WriteSelectionBounds([In] TComponentRoot root, TWriter writer)
        {
            TRect bounds = Types.Rect(int.MaxValue, int.MaxValue, -int.MaxValue, -int.MaxValue);
            int last = root.Selections.Count - 1;
            for (int i = 0; i <= last; i++)
            {
                TRect itemBounds = root.Selections.Items[i].BoundsRect;
                if (itemBounds.Left < bounds.Left)
                {
                    bounds.Left = itemBounds.Left;
                }

                if (itemBounds.Top < bounds.Top)
                {
                    bounds.Top = itemBounds.Top;
                }

                if (itemBounds.Right > bounds.Right)
                {
                    bounds.Right = itemBounds.Right;
                }

                if (itemBounds.Bottom > bounds.Bottom)
                {
                    bounds.Bottom = itemBounds.Bottom;
                }
            }

            if (!Types.IsRectEmpty(bounds))
            {
                writer.WriteInteger(bounds.Left);
                writer.WriteInteger(bounds.Top);
                writer.WriteInteger(bounds.Right);
                writer.WriteInteger(bounds.Bottom);
            }
        }

        /// <summary>
        /// Collects the distinct, sorted handler names used by the selection and writes the
        /// module's source of each as UTF-8 bytes. Names without source are skipped. The list is
        /// freed and reset whatever happens.
        /// </summary>
        private static void WriteMethodNames([In] TComponentRoot root, TWriter writer)
        {
            root.MethodNameList = new TStringList();
            try
            {
                root.MethodNameList.Sorted = true;
                root.ForEachSelectionMethod(new TIterateMethodsProc(root.CollectMethodNames));
                int last = root.MethodNameList.Count - 1;
                for (int i = 0; i <= last; i++)
                {
                    string source = root.ModuleHost.GetMethod(root.MethodNameList.get_Strings(i));
                    if (!string.IsNullOrEmpty(source))
                    {
                        byte[] bytes = System.Text.Encoding.UTF8.GetBytes(source);
                        writer.Write(bytes, bytes != null ? bytes.Length : 0);
                    }
                }
            }
            finally
            {
                root.MethodNameList.Free();
                root.MethodNameList = null;
            }
        }

        /// <summary>
        /// True when ancestor is component itself or one of its owners up the Owner chain.
        /// </summary>
        private static bool IsAncestorOrSelf([In] Component component, [In] Component ancestor)
        {
            bool result = component != null && (Object.Equals(component, ancestor) || IsAncestorOrSelf(TComponentHelper.get_Owner(component), ancestor));
            return result;
        }

        private static bool IsOutsideRoot([In] TComponentRoot root, Component topRoot, MarshalByRefObject instance)
        {
            bool result = !Object.Equals(root.FindRootOf(instance), topRoot);
            return result;
        }

        /// <summary>
        /// TFrame1 gives Frame1; null, empty or names without a leading T come back unchanged.
        /// </summary>
        private static string StripTPrefix([In] string name)
        {
            string result;
            if (!string.IsNullOrEmpty(name) && name[0] == 'T')
            {
                result = CopyString(name, 2, int.MaxValue);
            }
            else
            {
                result = name;
            }

            return result;
        }

        /// <summary>
        /// Adds to root.Dependencies the roots that component links to through class-typed
        /// properties, and the root of its frame class when it is an embedded proxy instance.
        /// Components with state bit 8 set are skipped.
        /// </summary>
        private static void CollectDependencies([In] TComponentRoot root, Component component)
        {
            if (((int)TComponentHelper.get_ComponentState(component) & 8) == 0)
            {
                MemberInfo[] props = TypInfo.GetPropList(TObjectHelper.ClassInfo(TObjectHelper.ClassType(component)), TTypeKinds.tkClass, true);
                int count = props != null ? props.Length : 0;
                if (count > 0)
                {
                    Component topRoot = root.FindRootOf(component);
                    if (topRoot != null)
                    {
                        // Climbs to the topmost owner of the component's root.
                        for (; TComponentHelper.get_Owner(topRoot) != null; topRoot = TComponentHelper.get_Owner(topRoot))
                        {
                        }

                        for (int i = 0; i <= count - 1; i++)
                        {
                            object value = TypInfo.GetObjectProp(component, props[i], (ClassReference)null);
                            Component linked;
                            if (value is Component)
                            {
                                linked = value as Component;
                            }
                            else
                            {
                                linked = null;
                            }

                            // Links to the component's own subcomponents, its siblings, its owner
                            // and unowned components are not counted as cross-root dependencies.
                            if (linked != null && !Object.Equals(TComponentHelper.get_Owner(linked), component) && !Object.Equals(TComponentHelper.get_Owner(linked), TComponentHelper.get_Owner(component)) && !Object.Equals(TComponentHelper.get_Owner(component), linked) && TComponentHelper.get_Owner(linked) != null && IsOutsideRoot(root, topRoot, linked))
                            {
                                Component linkedRoot = root.FindRootOf(linked);
                                if (linkedRoot != null)
                                {
                                    root.Dependencies.Add(root.FindRootOfComponent(linkedRoot));
                                }
                            }
                        }
                    }
                }

                if (!Object.Equals(component, root.RootComponent) && Elrevia.Vcl.Design.Units.Proxies.IsProxyClass(TObjectHelper.ClassType(component)))
                {
                    TComponentRoot frameRoot = root.FindRootByName(StripTPrefix(TObjectHelper.ClassName(TObjectHelper.ClassType(component))));
                    if (frameRoot != null)
                    {
                        root.Dependencies.Add(frameRoot);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the replacement recorded for a placeholder method, or the method itself when no
        /// event entry matches.
        /// </summary>
        private static MemberInfo MapReplacedMethod([In] TComponentRoot root, [In] MemberInfo method)
        {
            MemberInfo result = method;
            if (method != null)
            {
                int last = root.EventTable.Count - 1;
                for (int i = 0; i <= last; i++)
                {
                    TEventItem eventItem = root.EventTable[i];
                    if (Object.Equals(method, eventItem.Value))
                    {
                        result = eventItem.NewValue;
                        break;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// True when any event entry's NewValue differs from its Value, that is, when at least one
        /// handler needs rebinding.
        /// </summary>
        private static bool HasChangedMethods([In] TComponentRoot root)
        {
            int last = root.EventTable.Count - 1;
            for (int i = 0; i <= last; i++)
            {
                TEventItem eventItem = root.EventTable[i];
                if (!Object.Equals(eventItem.Value, eventItem.NewValue))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// The message takes the root's name and the comma list of the offending components.
        /// </summary>
        private static void ThrowInvalidInheritance([In] ref RootInvalidHolder holder, string message)
        {
            object[] args = new object[2];
            args[0] = TComponentHelper.get_Name(holder.Root);
            args[1] = holder.InvalidComponents.CommaText;
            throw new Exception(SysUtils.Format(message, args));
        }

        /// <summary>
        /// Before saving, each remaining unresolved reference is offered to the subclass, first
        /// name first. A redirect rewrites it, marks the root with LoadingRoot and rebuilds the
        /// list for another round. A no or cancel answer raises with every unresolved name. An
        /// empty list ends the loop.
        /// </summary>
        private static void RecoverFixupReferences([In] TComponentRoot root, Component component)
        {
            ComponentListHolder holder;
            holder.ComponentList = new TStringList();
            try
            {
                do
                {
                    holder.ComponentList.Clear();
                    Classes.GetFixupReferenceNames(component, holder.ComponentList);
                    if (holder.ComponentList.Count != 0)
                    {
                        switch (root.QueryRedirectLinks(TComponentHelper.get_Name(component), holder.ComponentList.get_Strings(0)))
                        {
                            case TQueryRedirectLinksResult.qrRedirect:
                                root.RedirectLinks(component, holder.ComponentList.get_Strings(0));
                                root.LoadingRoot = true;
                                break;
                            case TQueryRedirectLinksResult.qrNo:
                            case TQueryRedirectLinksResult.qrCancel:
                                string message = GetFixupErrorMessage(ref holder);
                                object[] args = new object[2];
                                args[0] = TComponentHelper.get_Name(component);
                                args[1] = holder.ComponentList.CommaText;
                                throw new Exception(SysUtils.Format(message, args));
                        }
                    }
                }
                while (holder.ComponentList.Count != 0);
            }
            finally
            {
                holder.ComponentList.Free();
            }
        }

        /// <summary>
        /// The singular message is chosen for exactly one unresolved name, the plural one
        /// otherwise.
        /// </summary>
        private static string GetFixupErrorMessage([In] ref ComponentListHolder holder)
        {
            string result;
            if (holder.ComponentList.Count == 1)
            {
                result = RtlSystem.LoadResString(typeof(Elrevia.Vcl.Design.Units.ComponentDesigner), "Elrevia.Vcl.Design.ComponentDesigner:sCantSaveModuleWithAFixup");
            }
            else
            {
                result = RtlSystem.LoadResString(typeof(Elrevia.Vcl.Design.Units.ComponentDesigner), "Elrevia.Vcl.Design.ComponentDesigner:sCantSaveModuleWithFixups");
            }

            return result;
        }

        /// <summary>
        /// Writes a resource header, then the component as a descendant of ancestor, then fixes up
        /// the header. For text output the binary is written to a temporary memory stream and
        /// converted into stream; that temporary stream is freed, while the caller's stream never
        /// is.
        /// </summary>
        private static void WriteRootStream([In] TComponentRoot root, [In] TStream stream, Component component, Component ancestor)
        {
            TStream target;
            TWriter writer;
            bool asText = root.TextDfmFlag || root.StreamFormat == TStreamOriginalFormat.sofText;
            if (asText)
            {
                target = new TMemoryStream();
            }
            else
            {
                target = stream;
            }

            try
            {
                int fixupInfo;
                target.WriteResourceHeader(TObjectHelper.ClassName(TObjectHelper.ClassType(component)), out fixupInfo);
                writer = new TWriter(target, 4096);
                try
                {
                    writer.OnFindAncestor = new TFindAncestorEvent(root.FindAncestorForWriter);
                    writer.WriteDescendent(component, ancestor);
                }
                finally
                {
                    writer.Free();
                }

                target.FixupResourceHeader(fixupInfo);
                if (asText)
                {
                    target.Position = 0L;
                    Classes.ObjectResourceToText(target, stream);
                }
            }
            finally
            {
                if (!Object.Equals(target, stream))
                {
                    target.Free();
                }
            }
        }

        /// <summary>
        /// Reports the names of owner (when includeOwner is set) and of its children that are
        /// instances of the wanted class, with prefix. At depth 0, proxy-class children are entered
        /// once more with their name and TypInfo.DotSep added to the prefix; depth 1 stops there.
        /// </summary>
        private static void EnumerateComponentNames([In] ref GetStrProcHolder holder, Component owner, [In] string prefix, bool includeOwner, int depth)
        {
            string name = TComponentHelper.get_Name(owner);
            if (includeOwner && !string.IsNullOrEmpty(name) && holder.ComponentClass.InstanceType().IsInstanceOfType(owner))
            {
                holder.Proc.Invoke(name);
            }

            int last = TComponentHelper.get_ComponentCount(owner) - 1;
            for (int i = 0; i <= last; i++)
            {
                Component child = TComponentHelper.get_Components(owner, i);
                name = TComponentHelper.get_Name(child);
                if (!string.IsNullOrEmpty(name) && holder.ComponentClass.InstanceType().IsInstanceOfType(child))
                {
                    holder.Proc.Invoke(prefix + name);
                }

                if (depth == 0 && Elrevia.Vcl.Design.Units.Proxies.IsProxyClass(TObjectHelper.ClassType(child)))
                {
                    EnumerateComponentNames(ref holder, child, prefix + name + TypInfo.DotSep, false, depth + 1);
                }
            }
        }

        /// <summary>
        /// Roots that are not internal roots count as not nestable.
        /// </summary>
        private static bool IsNestableRoot([In] IRoot root)
        {
            bool result = false;
            object found;
            bool isInternal = SysUtils.Supports(root, typeof(IInternalRoot).TypeHandle, out found);
            IInternalRoot internalRoot = found as IInternalRoot;
            if (isInternal)
            {
                result = internalRoot.CustomModule.Nestable();
            }

            return result;
        }

        /// <summary>
        /// Before a component is freed, the component itself, or each entry ComponentRefList lists
        /// for it, goes through InstanceRemoved if it is a frame instance.
        /// </summary>
        private static void RemoveFrameInstances([In] TComponentRoot root, Component component)
        {
            if (root.IsFrame(component))
            {
                root.InstanceRemoved(component);
            }
            else
            {
                ComponentRefList references = new ComponentRefList(component);
                try
                {
                    int last = references.Count - 1;
                    for (int i = 0; i <= last; i++)
                    {
                        component = references.get_Items(i) as Component;
                        if (root.IsFrame(component))
                        {
                            root.InstanceRemoved(component);
                        }
                    }
                }
                finally
                {
                    references.Free();
                }
            }
        }

        /// <summary>
        /// True when any selected component has state bit 32 set.
        /// </summary>
        private static bool HasAncestorSelection([In] TComponentRoot root)
        {
            int last = root.Selections.Count - 1;
            for (int i = 0; i <= last; i++)
            {
                Component component = Elrevia.Vcl.Design.Units.Designer.ExtractComponent(root.Selections.Items[i]);
                if (component != null && ((int)TComponentHelper.get_ComponentState(component) & 32) != 0)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Snaps each selected item's top-left corner and keeps its width and height, like
        /// AlignToGrid, after narrowing the selection to one parent.
        /// </summary>
        private static void SnapSelectionToGrid([In] TComponentRoot root)
        {
            if (root.Selections.Count > 0 && !root.Designer.ControlsLocked)
            {
                root.ForceCommonParent();
                int last = root.Selections.Count - 1;
                for (int i = 0; i <= last; i++)
                {
                    IItem item = root.Selections.Items[i];
                    TRect bounds = item.BoundsRect;
                    TPoint topLeft = root.SurfaceController.PointToGrid(Types.Point(bounds.Left, bounds.Top), true);
                    item.BoundsRect = TRect.Bounds(topLeft.X, topLeft.Y, bounds.Right - bounds.Left, bounds.Bottom - bounds.Top);
                }

                root.Modified();
            }
        }

        /// <summary>
        /// The format is reset because WriteRootStream writes text whenever StreamFormat is
        /// sofText. Without the reset, switching a text-loaded form to binary would have no effect.
        /// </summary>
        private static void ToggleTextDfm([In] TComponentRoot root)
        {
            root.TextDfmFlag = !root.TextDfmFlag;
            root.StreamFormat = TStreamOriginalFormat.sofUnknown;
            root.Modified();
        }

        /// <summary>
        /// Frees the selected components that have state bit 32 set, asking first when
        /// GetComponentNames reports related names. The managers are then updated and notified once
        /// each, inside BatchUpdating, and Modified runs. Nothing happens without a root update
        /// manager.
        /// </summary>
        private static void ConfirmDeleteSelection([In] TComponentRoot root)
        {
            if (root.RootUpdateManager != null)
            {
                TList toDelete = new TList();
                try
                {
                    int last = root.Selections.Count - 1;
                    for (int i = 0; i <= last; i++)
                    {
                        Component component = Elrevia.Vcl.Design.Units.Designer.ExtractComponent(root.Selections.Items[i]);
                        if (component != null && ((int)TComponentHelper.get_ComponentState(component) & 32) != 0)
                        {
                            toDelete.Add(component);
                            string nonAncestors = ComponentDesigner.GetComponentNames(component);
                            if (!string.IsNullOrEmpty(nonAncestors))
                            {
                                // No keeps this component. Cancel abandons the whole operation
                                // before anything is freed; the finally block still frees the
                                // list.
                                switch (root.NonAncestorDeleteWarning(TComponentHelper.get_Name(component), nonAncestors))
                                {
                                    case TDeleteWarnResult.dwNo:
                                        toDelete.Remove(component);
                                        break;
                                    case TDeleteWarnResult.dwCancel:
                                        return;
                                }
                            }
                        }
                    }

                    if (toDelete.Count > 0)
                    {
                        root.BatchUpdating = true;
                        try
                        {
                            root.Selections.Items.BeginSelections();
                            try
                            {
                                root.ComponentSurface.GrabHandles.Selection = null;
                                int lastDelete = toDelete.Count - 1;
                                for (int i = 0; i <= lastDelete; i++)
                                {
                                    TObjectHelper.Free(toDelete.get_Items(i) as Component);
                                }
                            }
                            finally
                            {
                                root.Selections.Items.EndSelections();
                            }

                            root.RootUpdateManager.Update();
                            int lastManager = root.UpdateManagerList.GetCount() - 1;
                            for (int i = 0; i <= lastManager; i++)
                            {
                                IUpdateManager updateManager = (IUpdateManager)root.UpdateManagerList.Get(i);
                                updateManager.Update();
                            }

                            root.RootUpdateManager.Modified();
                            lastManager = root.UpdateManagerList.GetCount() - 1;
                            for (int i = 0; i <= lastManager; i++)
                            {
                                IUpdateManager updateManager = (IUpdateManager)root.UpdateManagerList.Get(i);
                                updateManager.Modified();
                            }
                        }
                        finally
                        {
                            root.BatchUpdating = false;
                        }

                        root.Modified();
                    }
                }
                finally
                {
                    toDelete.Free();
                }
            }
        }

        /// <summary>
        /// A root must keep a name. The class name becomes T plus the new name and may not equal,
        /// ignoring case, any ancestor class name: renaming a form that inherits TForm1 to Form1 is
        /// refused. The module renames the source, the proxy class is renamed, and the form editor
        /// is told.
        /// </summary>
        private static void RenameRootComponent([In] TComponentRoot root, [In] string oldName, [In] string newName)
        {
            if (string.IsNullOrEmpty(newName))
            {
                throw new Exception(RtlSystem.LoadResString(typeof(Elrevia.Vcl.Design.Units.ComponentDesigner), "Elrevia.Vcl.Design.ComponentDesigner:sRootMustHaveName"));
            }

            string className = "T" + newName;
            ClassReference ancestor = TObjectHelper.ClassParent(TObjectHelper.ClassType(root.RootComponent));
            ICompInfo compInfo;
            while (ancestor != null)
            {
                if (SysUtils.CompareText(className, TObjectHelper.ClassName(ancestor)) == 0)
                {
                    string message = RtlSystem.LoadResString(typeof(Elrevia.Vcl.Design.Units.ComponentDesigner), "Elrevia.Vcl.Design.ComponentDesigner:sAncestorClassName");
                    object[] args = new object[1];
                    args[0] = className;
                    throw new Exception(SysUtils.Format(message, args));
                }

                ancestor = TObjectHelper.ClassParent(ancestor);
            }

            compInfo = new TCompInfo((IInternalRoot)root, root.RootComponent);
            root.ModuleHost.RenameRoot(compInfo, newName);
            Elrevia.Vcl.Design.Units.Proxies.RenameSubClass(root.RootComponent, className, "");
            if (root.aac != null)
            {
                root.aac.NotifyRenamed(root.GetRoot(), oldName, newName);
            }
        }

        /// <summary>
        /// Quicksort of layout items by Left for horizontal spacing commands and by Top for
        /// vertical ones, using the middle element as pivot. The range checks rely on the Inc to
        /// Del spacing values being contiguous in OTAAffect.
        /// </summary>
        private static void QuickSortAlignItems([In] ref AffectHolder holder, int low, int high, ref IControlLayout[] items)
        {
            int i = low;
            int j = high;
            IControlLayout pivot = items[(low + high) / 2];

            do
            {
                OTAAffect affect = holder.Affect;
                // Any other affect moves neither index, so callers only sort for spacing commands.
                if (affect == OTAAffect.afHSpace || (affect >= OTAAffect.afHSpaceInc && affect <= OTAAffect.afHSpaceDel))
                {
                    for (; items[i].Left < pivot.Left; i++)
                    {
                    }

                    for (; items[j].Left > pivot.Left; j--)
                    {
                    }
                }
                else if (affect == OTAAffect.afVSpace || (affect >= OTAAffect.afVSpaceInc && affect <= OTAAffect.afVSpaceDel))
                {
                    for (; items[i].Top < pivot.Top; i++)
                    {
                    }

                    for (; items[j].Top > pivot.Top; j--)
                    {
                    }
                }

                if (i <= j)
                {
                    IControlLayout swap = items[i];
                    items[i] = items[j];
                    items[j] = swap;
                    i++;
                    j--;
                }
            }
            while (i <= j);
            if (low < j)
            {
                QuickSortAlignItems(ref holder, low, j, ref items);
            }

            if (i < high)
            {
                QuickSortAlignItems(ref holder, i, high, ref items);
            }
        }

        /// <summary>
        /// Sets each item's Left or Top from one reference position. Right and bottom alignment
        /// subtract the item's size, and centring subtracts half of it.
        /// </summary>
        private static void ApplyAlignPosition([In] ref AffectHolder holder, int position, [In] IControlLayout[] items)
        {
            int last = (items != null ? items.Length : 0) - 1;
            for (int i = 0; i <= last; i++)
            {
                IControlLayout item = items[i];
                switch (holder.Affect)
                {
                    case OTAAffect.afLeft:
                        item.Left = position;
                        break;
                    case OTAAffect.afRight:
                        item.Left = position - item.Width;
                        break;
                    case OTAAffect.afTop:
                        item.Top = position;
                        break;
                    case OTAAffect.afBottom:
                        item.Top = position - item.Height;
                        break;
                    case OTAAffect.afHCenter:
                        item.Left = position - item.Width / 2;
                        break;
                    case OTAAffect.afVCenter:
                        item.Top = position - item.Height / 2;
                        break;
                    case OTAAffect.afNothing:
                        break;
                }
            }
        }

        /// <summary>
        /// Sorts by position and spreads the items in between evenly between the first and last,
        /// which stay where they are. Example: Lefts 0, 50 and 200 become 0, 100 and 200, since 0 +
        /// 200 * 1 / 2 = 100.
        /// </summary>
        private static void DistributeAlignedItems([In] ref AffectHolder holder, ref IControlLayout[] items)
        {
            if ((items != null ? items.Length : 0) - 1 >= 1)
            {
                QuickSortAlignItems(ref holder, 0, items.Length - 1, ref items);
                OTAAffect affect = holder.Affect;
                if (affect != OTAAffect.afHSpace)
                {
                    if (affect == OTAAffect.afVSpace)
                    {
                        int start = items[0].Top;
                        int span = items[items.Length - 1].Top - start;
                        int last = items.Length - 1 - 1;
                        for (int i = 1; i <= last; i++)
                        {
                            items[i].Top = start + span * i / (items.Length - 1);
                        }
                    }
                }
                else
                {
                    int start = items[0].Left;
                    int span = items[items.Length - 1].Left - start;
                    int last = items.Length - 1 - 1;
                    for (int i = 1; i <= last; i++)
                    {
                        items[i].Left = start + span * i / (items.Length - 1);
                    }
                }
            }
        }

        /// <summary>
        /// Removes the gaps between items, pulling them towards the first selected item, which
        /// stays fixed. Gaps are measured before anything moves and summed outward from the anchor.
        /// Example: items 20 wide at Left 0, 50 (anchor) and 100 have gaps of 30 each, so the outer
        /// items move to 30 and 70.
        /// </summary>
        private static void SpaceAlignItems([In] ref AffectHolder holder, ref IControlLayout[] items)
        {
            if ((items != null ? items.Length : 0) - 1 >= 1)
            {
                IControlLayout first = items[0];
                QuickSortAlignItems(ref holder, 0, items.Length - 1, ref items);
                int anchor = 0;
                int lastIndex = items.Length - 1;
                for (int i = 1; i <= lastIndex; i++)
                {
                    if (Object.ReferenceEquals(items[i], first))
                    {
                        anchor = i;
                        break;
                    }
                }

                // Indexed like items; the anchor's entry stays 0 because the anchor does not move.
                int[] gaps = new int[items.Length];
                OTAAffect affect = holder.Affect;
                if (affect != OTAAffect.afHSpaceDel)
                {
                    if (affect == OTAAffect.afVSpaceDel)
                    {
                        for (int i = anchor - 1; i >= 0; i--)
                        {
                            int gap = Elrevia.Vcl.Units.Math.Max(0, items[i + 1].Top - (items[i].Top + items[i].Height));
                            if (i < anchor - 1)
                            {
                                gaps[i] = gap + gaps[i + 1];
                            }
                            else
                            {
                                gaps[i] = gap;
                            }
                        }

                        for (int i = 0; i <= anchor - 1; i++)
                        {
                            items[i].Top = items[i].Top + gaps[i];
                        }

                        for (int i = anchor + 1; i <= lastIndex; i++)
                        {
                            int gap = Elrevia.Vcl.Units.Math.Max(0, items[i].Top - (items[i - 1].Top + items[i - 1].Height));
                            if (i > anchor + 1)
                            {
                                gaps[i] = gap + gaps[i - 1];
                            }
                            else
                            {
                                gaps[i] = gap;
                            }
                        }

                        for (int i = anchor + 1; i <= lastIndex; i++)
                        {
                            items[i].Top = items[i].Top - gaps[i];
                        }
                    }
                }
                else
                {
                    for (int i = anchor - 1; i >= 0; i--)
                    {
                        int gap = Elrevia.Vcl.Units.Math.Max(0, items[i + 1].Left - (items[i].Left + items[i].Width));
                        if (i < anchor - 1)
                        {
                            gaps[i] = gap + gaps[i + 1];
                        }
                        else
                        {
                            gaps[i] = gap;
                        }
                    }

                    for (int i = 0; i <= anchor - 1; i++)
                    {
                        items[i].Left = items[i].Left + gaps[i];
                    }

                    for (int i = anchor + 1; i <= lastIndex; i++)
                    {
                        int gap = Elrevia.Vcl.Units.Math.Max(0, items[i].Left - (items[i - 1].Left + items[i - 1].Width));
                        if (i > anchor + 1)
                        {
                            gaps[i] = gap + gaps[i - 1];
                        }
                        else
                        {
                            gaps[i] = gap;
                        }
                    }

                    for (int i = anchor + 1; i <= lastIndex; i++)
                    {
                        items[i].Left = items[i].Left - gaps[i];
                    }
                }
            }
        }

        /// <summary>
        /// Widens (step 1) or narrows (step -1) each gap by one pixel around the first selected
        /// item, which stays fixed. The offset grows by one per item outward. Example: step 1 with
        /// Lefts 0, 50 (anchor) and 100 gives -1, 50 and 101. When narrowing, items level with the
        /// anchor are left alone.
        /// </summary>
        private static void AlignItemsToEdge([In] ref AffectHolder holder, ref IControlLayout[] items, int step)
        {
            if ((items != null ? items.Length : 0) - 1 >= 1)
            {
                IControlLayout first = items[0];
                QuickSortAlignItems(ref holder, 0, items.Length - 1, ref items);
                int anchor = 0;
                int lastIndex = items.Length - 1;
                for (int i = 1; i <= lastIndex; i++)
                {
                    if (Object.ReferenceEquals(items[i], first))
                    {
                        anchor = i;
                        break;
                    }
                }

                int offset;
                OTAAffect affect = holder.Affect;
                if (affect != OTAAffect.afHSpaceInc && affect != OTAAffect.afHSpaceDec)
                {
                    if (affect == OTAAffect.afVSpaceInc || affect == OTAAffect.afVSpaceDec)
                    {
                        offset = 0;
                        for (int i = anchor - 1; i >= 0; i--)
                        {
                            if (step > 0 || items[i].Top != items[anchor].Top)
                            {
                                offset -= step;
                                items[i].Top = items[i].Top + offset;
                            }
                        }

                        offset = 0;
                        for (int i = anchor + 1; i <= lastIndex; i++)
                        {
                            if (step > 0 || items[i].Top != items[anchor].Top)
                            {
                                offset += step;
                                items[i].Top = items[i].Top + offset;
                            }
                        }
                    }
                }
                else
                {
                    offset = 0;
                    for (int i = anchor - 1; i >= 0; i--)
                    {
                        if (step > 0 || items[i].Left != items[anchor].Left)
                        {
                            offset += step;
                            items[i].Left = items[i].Left - offset;
                        }
                    }

                    offset = 0;
                    for (int i = anchor + 1; i <= lastIndex; i++)
                    {
                        if (step > 0 || items[i].Left != items[anchor].Left)
                        {
                            offset += step;
                            items[i].Left = items[i].Left + offset;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Centres the union of the items in the first item's parent. Example: client width 400 and
        /// a union from 50 to 150 give an offset of (400 - 50 - 150) / 2 = 100, so the union moves
        /// to 150 to 250. Nothing happens when the first item has no parent.
        /// </summary>
        private static void CenterAlignItems([In] ref AffectHolder holder, [In] IControlLayout[] items)
        {
            int offset;
            TRect union;
            IControlLayout parent = items[0].Parent;
            if (parent != null)
            {
                union = items[0].Bounds;
                int last = (items != null ? items.Length : 0) - 1;
                for (int i = 1; i <= last; i++)
                {
                    Types.UnionRect(out union, union, items[i].Bounds);
                }

                if (holder.Affect == OTAAffect.afVWinCenter)
                {
                    offset = (parent.ClientHeight - union.Top - union.Bottom) / 2;
                }
                else
                {
                    offset = (parent.ClientWidth - union.Left - union.Right) / 2;
                }

                for (int i = 0; i <= last; i++)
                {
                    IControlLayout item = items[i];
                    OTAAffect affect = holder.Affect;
                    if (affect != OTAAffect.afHWinCenter)
                    {
                        if (affect == OTAAffect.afVWinCenter)
                        {
                            item.Top = item.Top + offset;
                        }
                    }
                    else
                    {
                        item.Left = item.Left + offset;
                    }
                }
            }
        }

        /// <summary>
        /// Wraps each selected item in a layout adapter; the order follows the selection, so index
        /// 0 is the first selected item.
        /// </summary>
        private static IControlLayout[] CreateAlignItems([In] TComponentRoot root)
        {
            IControlLayout[] result = new IControlLayout[root.Selections.Count < 0 ? 0 : root.Selections.Count];
            int last = root.Selections.Count - 1;
            for (int i = 0; i <= last; i++)
            {
                result[i] = new DesignItem(root.Selections.Items[i]);
            }

            return result;
        }

        /// <summary>
        /// Same wrapping as CreateAlignItems, used by Size.
        /// </summary>
        private static IControlLayout[] CreateSizeItems([In] TComponentRoot root)
        {
            IControlLayout[] result = new IControlLayout[root.Selections.Count < 0 ? 0 : root.Selections.Count];
            int last = root.Selections.Count - 1;
            for (int i = 0; i <= last; i++)
            {
                result[i] = new DesignItem(root.Selections.Items[i]);
            }

            return result;
        }

        /// <summary>
        /// Counts the owner's components plus, recursively, the contents of those that are frame
        /// instances of the root.
        /// </summary>
        private static int CountSelectableTree([In] TComponentRoot root, Component owner)
        {
            int count = TComponentHelper.get_ComponentCount(owner);
            int result = count;
            for (int i = 0; i <= count - 1; i++)
            {
                Component child = TComponentHelper.get_Components(owner, i);
                if (root.HasSelectableChildren(child))
                {
                    result += CountSelectableTree(root, child);
                }
            }

            return result;
        }

        /// <summary>
        /// Writes the owner's components at index, advances index past them, then appends each
        /// frame's contents. Example: root components A, F, B, with frame F owning X and Y, give A,
        /// F, B, X, Y.
        /// </summary>
        private static void CollectSelectableComponents([In] TComponentRoot root, Component owner, ref Component[] components, ref int index)
        {
            int start = index;
            int count = TComponentHelper.get_ComponentCount(owner);
            for (int i = 0; i <= count - 1; i++)
            {
                components[i + start] = TComponentHelper.get_Components(owner, i);
            }

            index = start + count;
            for (int i = 0; i <= count - 1; i++)
            {
                Component child = TComponentHelper.get_Components(owner, i);
                if (root.HasSelectableChildren(child))
                {
                    CollectSelectableComponents(root, child, ref components, ref index);
                }
            }
        }
        #endregion
    }
}
