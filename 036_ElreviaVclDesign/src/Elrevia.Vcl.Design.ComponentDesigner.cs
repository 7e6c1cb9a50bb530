/*
 * Keeps one design-time root component and its subcomponents alive for an editor session. It reads
 * the root from a binary or text stream, builds it as a runtime subclass of its ancestor, and
 * writes it back on save. In between it handles selection, creation, paste, delete/undelete,
 * alignment and sizing on a design surface. FRoot, FSelections and the cached FRootStream are
 * shared by nearly every method; Modified and InstanceRemoved free the cached stream so the next
 * GetRootStream re-serializes. The constructor registers with the designer, loads or creates the
 * root, then calls InternalInitializeDesigner. Close and GoDormant undo that through
 * InternalDeinitializeDesigner, and Resurrect rebuilds a dormant root from its saved stream.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Studio.Host;
using Elrevia.Studio.Interop;
using Elrevia.Studio.ToolsAPI;
using Elrevia.Vcl.Design.Units;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl.Design
{
    [TUnitName("Elrevia.Vcl.Design.ComponentDesigner")]
    public abstract partial class TComponentRoot : IUpdateManagerCallback, IOTAAlignable, IFlipChildren, IDisposable
    {
        /// <summary>
        /// The designer owning the list of open roots; the constructor adds this object with
        /// RootListAdd and Close removes it with RootListRemove.
        /// </summary>
        internal IInternalComponentDesigner FDesigner;
        internal IDesignerModule FModule;
        internal IComponentDesignSurface FSurface;
        internal ISurfaceDesigner FSurfaceDesigner;
        /// <summary>
        /// Created in InternalInitializeDesigner and chained to the ancestor root's update manager
        /// when there is one; set to null on deinitialization, so code running before
        /// initialization or after teardown sees null.
        /// </summary>
        internal IUpdateManager FRootUpdateManager;
        /// <summary>
        /// One update manager per frame instance that FrameCreateComponent built while
        /// FCreateFrameManagers was true. Modified, CanRevert, Revert and RevertSelection call them
        /// after the root manager; InstanceRemoved drops the one whose component is removed.
        /// </summary>
        internal IInterfaceList FUpdateManagers;
        /// <summary>
        /// Set by SetCreateInfo only when the ancestor class is not a root base class;
        /// AncestorClosed clears it when the ancestor's module closes, after which writes and
        /// dependency updates proceed as if there were no ancestor.
        /// </summary>
        internal IInternalRoot FAncestorRoot;
        internal IComponentEditor FRootEditor;
        internal ICustomModule FCustomModule;
        internal string FFileSystem;
        internal string FFileName;
        internal string FRootBaseClass;
        internal string FRootName;
        /// <summary>
        /// Lazily built flat list of components that can be selected, including frame contents; an
        /// empty array means "rebuild on next use", and InstanceInserted, InstanceRemoved and
        /// deinitialization reset it to empty.
        /// </summary>
        internal Component[] FSelectableComponents;
        /// <summary>
        /// Target rectangle given to ReadStream, passed with FAdjustmentBounds to AdjustComponent
        /// for each pasted component.
        /// </summary>
        internal TRect FAdjustmentRect;
        /// <summary>
        /// Bounds of the copied selection read from the optional integer header that
        /// WriteSelectionBounds writes; EmptyRect when the stream has no such header.
        /// </summary>
        internal TRect FAdjustmentBounds;
        internal Component FRoot;
        internal TSelections FSelections;
        /// <summary>
        /// Items marked in the previous multiple selection, so SelectionsChanged can unmark those
        /// no longer selected; null when fewer than two items were selected.
        /// </summary>
        internal IInterfaceList FMarkedItems;
        internal object FSelectionsRef;
        /// <summary>
        /// Non-null only during StreamSelection; WriterFindAncestor appends the module name of each
        /// ancestor root it resolves while writing.
        /// </summary>
        internal TStrings FUnitDependencies;
        /// <summary>
        /// Scratch list filled through AddImportedRoot by Module.GetImportedRoots; cleared before
        /// each fill and, in GetComponentNames, again afterwards.
        /// </summary>
        internal TStrings FImportedRootList;
        /// <summary>
        /// Serialized copy of the root produced by GetRootStream and owned by this object; freed
        /// whenever the root changes so that the next request rebuilds it.
        /// </summary>
        internal TStream FRootStream;
        /// <summary>
        /// Non-null exactly while the root is dormant; it holds the saved form of the root and
        /// IsDormant tests it.
        /// </summary>
        internal TStream FDormantStream;
        /// <summary>
        /// Serialized copy of the last deleted selection for DoUndelete; replaced on every delete
        /// and dropped by InstanceInserted unless an undo is replaying.
        /// </summary>
        internal TStream FUndoStream;
        /// <summary>
        /// Parent the deleted selection had; DoUndelete reads the undo stream back into it.
        /// </summary>
        internal Component FUndoParent;
        /// <summary>
        /// Roots this root links to; rebuilt by UpdateDependencies and emptied by
        /// ClearDependencies, which also removes this root from each entry's Dependents so both
        /// lists stay mirrored.
        /// </summary>
        internal TList FDependencies;
        /// <summary>
        /// Roots that link to this root; other roots add themselves in their UpdateDependencies and
        /// remove themselves in their ClearDependencies.
        /// </summary>
        internal TList FDependents;
        /// <summary>
        /// Frame instances created by FrameCreateComponent; IsFrame, ModifiableFrame and
        /// HasSelectableChildren test membership, and InstanceRemoved removes entries.
        /// </summary>
        internal TList FModifiableFrames;
        /// <summary>
        /// Exists only for the duration of ReadStream; records component renames made while pasting
        /// so references and event names can follow them.
        /// </summary>
        internal TRenames FRenames;
        /// <summary>
        /// Exists only for the duration of ReadStream; holds the placeholder methods created for
        /// event handlers named in the pasted stream.
        /// </summary>
        internal TEvents FEvents;
        /// <summary>
        /// Time of the last change; set to the current time by Modified and equal to FDiskAge after
        /// a clean load or a save.
        /// </summary>
        internal int FModifyTime;
        /// <summary>
        /// File age recorded at load or save; CheckFileDate compares it with the file's current
        /// age.
        /// </summary>
        internal int FDiskAge;
        /// <summary>
        /// True while DoUndelete replays the undo stream; ComponentRead then skips the no-icon
        /// check and InstanceInserted keeps the undo stream.
        /// </summary>
        internal bool FInUndo;
        /// <summary>
        /// False while DoCreateComponent creates and places a component, and true after it and
        /// after a paste begins.
        /// </summary>
        internal bool FCreateContainers;
        /// <summary>
        /// True while RevertSelection deletes and rebuilds inherited components; Modified then
        /// skips update notifications and ValidateRename allows renaming inherited components.
        /// </summary>
        internal bool FRevertingComponent;
        /// <summary>
        /// True after UpdateDependencies has filled the dependency lists; ClearDependencies resets
        /// it so the next call recomputes.
        /// </summary>
        internal bool FDependenciesUpToDate;
        /// <summary>
        /// Set when reading reported an error or when CheckFixups redirected links;
        /// InternalInitializeDesigner then sets the modify time to now instead of to the disk age.
        /// </summary>
        internal bool FReadError;
        /// <summary>
        /// Whether saving writes the text format; set by PrepareInputStream when loading, by
        /// UpdateOptions for new roots, and flipped by ToggleTextDFM.
        /// </summary>
        internal bool FDFMToText;
        /// <summary>
        /// Format detected in the last input stream; WriteComponentStream writes text if this says
        /// text even when FDFMToText is false, and sofUnknown lets UpdateOptions pick the format.
        /// </summary>
        internal TStreamOriginalFormat FOrigDFMFormat;
        /// <summary>
        /// Controls whether FrameCreateComponent gives a new frame instance its own update manager;
        /// turned off while an ancestor's or a frame's own contents are read back.
        /// </summary>
        internal bool FCreateFrameManagers;
        /// <summary>
        /// Set when the user chooses to ignore all read errors; every later error in the same
        /// ReadObjectFromStream call is then handled silently.
        /// </summary>
        internal bool FIgnoringErrors;
        /// <summary>
        /// Causes exactly the next read error to be handled silently; set when InheritenceRecovery
        /// chose to delete a missing component.
        /// </summary>
        internal bool FIgnoreNext;
        /// <summary>
        /// Guards Resurrect against re-entry while a dormant root is being rebuilt.
        /// </summary>
        internal bool FResurrecting;
        /// <summary>
        /// When true, GetSelections may report an empty selection instead of falling back to the
        /// root.
        /// </summary>
        internal bool FAllowNoSelection;
        /// <summary>
        /// True between the update manager's Updating and Updated callbacks; ValidateRename then
        /// allows renaming inherited components and skips source renames.
        /// </summary>
        internal bool FIgnoreRename;
        internal object FOTAFormEditorRef;
        /// <summary>
        /// Exists only inside WriteSelectionMethods; collects sorted, unique method names used by
        /// the selection.
        /// </summary>
        internal TStringList FMethodsList;
        /// <summary>
        /// True during Close; SelectionsChanged and Resurrect do nothing while it is set.
        /// </summary>
        internal bool FClosing;
        internal bool FShowingHelp;
        /// <summary>
        /// Makes Dispose run its cleanup only once.
        /// </summary>
        protected internal bool Disposed_;

        /// <summary>
        /// The abstract members are the hooks a concrete designer supplies; the code below calls
        /// them at fixed points, for example AdjustComponent for each pasted component and
        /// RootReadError on each unhandled read error.
        /// </summary>
        protected internal abstract void FlipChildren(bool AllLevels);
        protected internal abstract void AddClassProp(TList ClassList, object Obj);
        protected internal abstract void AdjustComponent(Component Component, [In] TRect AdjustmentRect, [In] TRect AdjustmentBounds);
        protected internal abstract void DisableAlignments();
        protected internal abstract void DeinitializeDesigner();
        protected internal abstract void FreeRoot(Component Root);
        protected internal abstract void EnableAlignments();
        protected internal abstract void FinalizeNewRoot(Component Component, [In] string RootName);
        /// <summary>
        /// Called by ReaderAncestorNotFound; the result picks delete, rename or create, and
        /// ComponentName comes back as the name to use for rename or create.
        /// </summary>
        protected internal abstract TRecoveryResult InheritenceRecovery([In] string RootName, [In] string AncestorName, ref string ComponentName, [In] string Names, bool RecoveringFrame);
        protected internal abstract void InitializeDesigner();
        protected internal abstract bool IsBlankNameInheritenceException(Component Component);
        /// <summary>
        /// Called by CheckFixups with the first unresolved reference; qrlRedirect leads to
        /// RedirectLinks, qrlCancel and qrlAbort stop the save with an exception.
        /// </summary>
        protected internal abstract TQueryRedirectLinksResult QueryRedirectLinks([In] string RootName, [In] string ComponentName);
        protected internal abstract void RedirectLinks(Component Root, [In] string LinkName);
        /// <summary>
        /// Called by ReaderObjectError for each error not already ignored; rerCancel makes the
        /// reader fail, rerIgnoreAll silences the rest of the read.
        /// </summary>
        protected internal abstract TRootReadErrorResult RootReadError([In] string Message);
        protected internal abstract void SetDesignerListenerFor(Component Component);
        protected internal abstract void SetRootDefaults(Component Component, [In] string RootName);
        protected internal abstract void InitCustomModule();
        protected internal abstract Component FindRootOf(System.MarshalByRefObject Instance);
        /// <summary>
        /// Called by RevertSelection when an inherited component holds components of its own; dwNo
        /// keeps that component, dwCancel stops the revert without changes.
        /// </summary>
        protected internal abstract TDeleteWarnResult NonAncestorDeleteWarning([In] string Name, [In] string NonAncestors);
        protected internal abstract int GetControlCount(System.MarshalByRefObject APersistent);
        protected internal abstract Component GetControl(System.MarshalByRefObject APersistent, int Index);
        protected internal abstract bool IsTControl(System.MarshalByRefObject APersistent);
        protected internal abstract Component GetParent(System.MarshalByRefObject APersistent);
        protected internal abstract void ForceRefuseChildren(Component Component);
        /// <summary>
        /// Decides whether GetComponentNames reports the root itself along with its components.
        /// </summary>
        protected internal abstract bool SendRootComponent();
        protected internal abstract void ClearRootReferences();
        /// <summary>
        /// Called by ReadObjectFromStream before reading so the instance has a parent during the
        /// read.
        /// </summary>
        protected internal abstract void SetInstanceParent(Component Instance);

        /// <summary>
        /// Callback for IterateMethods used by WriteSelectionMethods: for each assigned event it
        /// adds the root method's name to FMethodsList once, and returns false so every property is
        /// visited.
        /// </summary>
        private bool StreamSelection_DoMethod(object Obj, System.Reflection.MemberInfo Prop)
        {
            bool Result = false;
            if (Obj != null)
            {
                TMethod Method = TypInfo.GetMethodProp(Obj, Prop);
                if (Method.Code != null)
                {
                    // The name is looked up in the root's class; handlers that are not methods of
                    // that class give an empty name and are skipped.
                    string Name = TObjectHelper.MethodName(Elrevia.Delphi.Units.System.ClassOfObject(FRoot), Method.Code);
                    if (!string.IsNullOrEmpty(Name) && FMethodsList.IndexOf(Name) < 0)
                    {
                        FMethodsList.Add(Name);
                    }
                }
            }
            return Result;
        }

        /// <summary>
        /// Callback for IterateMethods used by UpdateEvents: an assigned event whose code matches a
        /// placeholder in FEvents is pointed at that placeholder's NewValue; other values are
        /// written back unchanged.
        /// </summary>
        private bool UpdateEvents_DoMethod(object Obj, System.Reflection.MemberInfo Prop)
        {
            TMethod Method = TypInfo.GetMethodProp(Obj, Prop);
            if (Method.Code != null)
            {
                Method.Code = FindNewEventValue(this, Method.Code);
                TypInfo.SetMethodProp(Obj, Prop, Method);
            }
            return false;
        }

        /// <summary>
        /// Subscribed in SetCreateInfo; once the ancestor module closes, WriteRootStream writes the
        /// whole root and UpdateDependencies no longer lists the ancestor.
        /// </summary>
        internal void AncestorClosed(object Sender, System.EventArgs e)
        {
            FAncestorRoot = null;
        }

        /// <summary>
        /// Each dependent's ClearDependencies removes this root from Dependents, so the count drops
        /// by one per pass and the loop ends when all have unlinked.
        /// </summary>
        internal void ClearDependents()
        {
            while (Dependents.Count > 0)
            {
                (Dependents.get_Items(Dependents.Count - 1) as TComponentRoot).ClearDependencies();
            }
        }

        /// <summary>
        /// Marks the lists stale and removes this root from every dependency's Dependents before
        /// emptying its own list, keeping the two sides mirrored.
        /// </summary>
        internal void ClearDependencies()
        {
            FDependenciesUpToDate = false;
            for (int Index = 0; Index < Dependencies.Count; Index++)
            {
                TComponentRoot d = Dependencies.get_Items(Index) as TComponentRoot;
                d.Dependents.Remove(this);
            }
            Dependencies.Clear();
        }

        /// <summary>
        /// Creates the palette item's component in the root, places and names it, shows it, selects
        /// only it and marks the root modified. An empty Rect means automatic placement: the parent
        /// comes from the current selection and the component is centred in it on the grid. If
        /// anything fails after creation the component is freed and the exception rethrown; a null
        /// result from the palette item returns null with no other effect.
        /// </summary>
        internal Component DoCreateComponent([In] IInternalPaletteItem Item, IItem ParentItem, TRect Rect)
        {
            // Checked before anything is created, so an uneditable module fails with nothing to
            // clean up.
            Module.ValidateEdit();
            Component Result = null;
            if (Item != null)
            {
                FCreateContainers = false;
                try
                {
                    // With an empty Rect the ParentItem passed in is ignored and replaced by the
                    // container of the single selected item, or the surface root.
                    if (Types.IsRectEmpty(Rect))
                    {
                        ParentItem = FindCurrentParentItem();
                    }
                    Component Parent = Elrevia.Vcl.Design.Units.Designer.ExtractComponent(ParentItem);
                    Result = Item.CreateComponent(Root, Parent, Module, Rect);
                    // The return runs the finally, so FCreateContainers is still restored.
                    if (Result == null)
                    {
                        return null;
                    }
                    try
                    {
                        ValidateComponent(Result);
                        // A component lacking csInheritable is refused while the root has
                        // descendents; the catch frees it.
                        if ((TComponentHelper.get_ComponentStyle(Result) & TComponentStyle.csInheritable) == 0 && RootUpdateManager.HasDescendents)
                        {
                            throw new Exception(SysUtils.Format(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Design.Units.ComponentDesigner), "Elrevia.Vcl.Design.ComponentDesigner:sCannotInherit"),
                                new object[] { TObjectHelper.ClassName(Elrevia.Delphi.Units.System.ClassOfObject(Result)) }));
                        }
                        IItem Item2 = Surface.ItemFor(Result);
                        // The surface may place the new item under a different parent than the
                        // requested one; the code below switches to that actual parent.
                        IInternalItem ParentParent = (IInternalItem)(object)Item2.Parent;
                        if (ParentParent != null)
                        {
                            // When the actual parent is top-level, Rect, which was relative to
                            // ParentItem, is shifted by the offsets of ParentItem and its
                            // ancestors up to the top. Example: ParentItem at (20,30) directly
                            // under the root turns Rect (5,5,...) into (25,35,...).
                            if (ParentParent.Parent == null)
                            {
                                while ((ParentItem != null) && (ParentItem.Parent != null))
                                {
                                    Types.OffsetRect(ref Rect, ParentItem.BoundsRect.Left, ParentItem.BoundsRect.Top);
                                    ParentItem = ParentItem.Parent;
                                }
                            }
                            ParentItem = ParentParent;
                        }
                        // Automatic placement: the item is centred in its parent using integer
                        // halves. Example: parent 400x300 and item 75x25 give Left 200-37=163 and
                        // Top 150-12=138, then snapped to the grid.
                        if (Types.IsRectEmpty(Rect))
                        {
                            TRect ChildBounds = Item2.BoundsRect;
                            int W = ChildBounds.Right - ChildBounds.Left;
                            int H = ChildBounds.Bottom - ChildBounds.Top;
                            TRect PBounds = ParentItem.BoundsRect;
                            Rect.Left = (PBounds.Right - PBounds.Left) / 2 - W / 2;
                            Rect.Top = (PBounds.Bottom - PBounds.Top) / 2 - H / 2;
                            Rect.TopLeft = SurfaceDesigner.PointToGrid(Rect.TopLeft, false);
                            Rect.Right = Rect.Left + W;
                            Rect.Bottom = Rect.Top + H;
                            bool Found = false;
                            // Whenever some surface item already has exactly this top-left corner,
                            // the rect moves by 10,10, is snapped again, and the scan restarts
                            // from the first item until no item matches.
                            while ((Found == false))
                            {
                                Found = true;
                                TPoint P;
                                for (int i = 0; i < FSurface.ItemsCount; i++)
                                {
                                    TRect R = FSurface[i].BoundsRect;
                                    P = R.TopLeft;
                                    if (P.X == Rect.Left && P.Y == Rect.Top)
                                    {
                                        Found = false;
                                        P = Types.Point(Rect.Left + 10, Rect.Top + 10);
                                        P = SurfaceDesigner.PointToGrid(P, false);
                                        Types.OffsetRect(ref Rect, P.X - Rect.Left, P.Y - Rect.Top);
                                        break;
                                    }
                                }
                            }
                        }
                        (Elrevia.Delphi.Units.System.GetClassHelper(Result, typeof(TComponentHelper)) as INamedComponent).Name =
                            UniqueName(TObjectHelper.ClassName(Elrevia.Delphi.Units.System.ClassOfObject(Result)));
                        // Rects no larger than 9 in both dimensions, such as the 1x1 rect from
                        // CreateComponentPos, are widened to the component's own size, or to
                        // 100x40 if that is also that small. Example: click rect (50,60,51,61)
                        // with a 0x0 component becomes (50,60,150,100).
                        if (Rect.Right - Rect.Left <= 9 && Rect.Bottom - Rect.Top <= 9)
                        {
                            TRect CI = Item2.BoundsRect;
                            if (CI.Right - CI.Left <= 9 && CI.Bottom - CI.Top <= 9)
                            {
                                Rect.Right = Rect.Left + 100;
                                Rect.Bottom = Rect.Top + 40;
                            }
                            else
                            {
                                Rect.Right = Rect.Left + (CI.Right - CI.Left);
                                Rect.Bottom = Rect.Top + (CI.Bottom - CI.Top);
                            }
                        }
                        // Bounds are applied before reparenting and showing the item.
                        Item2.BoundsRect = Rect;
                        IInternalItem tempVar = (IInternalItem)(object)Item2;
                        tempVar.Parent = ParentItem;
                        tempVar.Show();
                    }
                    catch
                    {
                        // Result is cleared so nothing refers to the freed component before the
                        // exception leaves.
                        TObjectHelper.Free(Result);
                        Result = null;
                        throw;
                    }
                }
                finally
                {
                    FCreateContainers = true;
                }
                // Reached only after success; the new component replaces the selection.
                Select(Result, false);
                Surface.MoveContainersFront();
                Modified();
            }
            return Result;
        }

        /// <summary>
        /// Rebuilds only when the cache is empty: the array is sized by CountSelectableComponents
        /// and filled by CollectSelectableComponents in the same order. A root with no components
        /// stays empty and is recounted on every call.
        /// </summary>
        internal void EnsureSelectableComponents()
        {
            if ((FSelectableComponents != null ? FSelectableComponents.Length : 0) == 0)
            {
                Array.Resize(ref FSelectableComponents, CountSelectableComponents(this, FRoot));
                int i = 0;
                CollectSelectableComponents(this, FRoot, ref FSelectableComponents, ref i);
            }
        }

        /// <summary>
        /// Finds the container a new child of Item should go into. A non-container that has a
        /// container child returns its first such child; otherwise the walk goes up to the nearest
        /// container, and the surface root is used when none is found or Item is null.
        /// </summary>
        internal IItem FindItemParent([In] IItem Item)
        {
            if (Item != null && !Item.IsContainer())
            {
                IInternalItem InternalItem = Item as IInternalItem;
                if (InternalItem != null)
                {
                    for (int Index = 0; Index < InternalItem.ChildCount; Index++)
                    {
                        IItem Child = InternalItem[Index];
                        if (Child.IsContainer())
                        {
                            return Child;
                        }
                    }
                }
            }
            while ((Item != null && (Item.IsContainer() == false)))
            {
                Item = Item.Parent;
            }
            if (Item == null)
                Item = Surface.Root;
            return Item;
        }

        /// <summary>
        /// Looks the root up through the designer and returns its implementing object, or null when
        /// no open root matches.
        /// </summary>
        internal TComponentRoot GetComponentRootFor([In] Component Root)
        {
            IInternalRoot r = (IInternalRoot)(object)((IComponentDesigner)FDesigner).FindRoot(Root);
            TComponentRoot Result;
            if (r != null)
            {
                Result = r.Implementor();
            }
            else
            {
                Result = null;
            }
            return Result;
        }

        internal TComponentRoot GetComponentRootFor([In] string RootName)
        {
            IInternalRoot r = (IInternalRoot)(object)((IComponentDesigner)FDesigner).FindRoot(RootName);
            TComponentRoot Result;
            if (r != null)
            {
                Result = r.Implementor();
            }
            else
            {
                Result = null;
            }
            return Result;
        }

        internal IDesignEnvironment GetEnvironment()
        {
            IDesignEnvironment Result = Designer.Environment;
            return Result;
        }

        /// <summary>
        /// A dormant root returns its dormant stream. Otherwise the root is serialized once into a
        /// new memory stream after notifying the form editor, module and custom module of the save
        /// and updating the root update manager; later calls reuse it until something frees it. The
        /// stream stays owned by this object and is rewound for every caller.
        /// </summary>
        internal TStream GetRootStream()
        {
            TStream Result;
            if (FDormantStream != null)
            {
                Result = FDormantStream;
            }
            else
            {
                if (FRootStream == null)
                {
                    // These notifications fire only when a new copy is built, not when the cached
                    // one is returned.
                    if (FOTAFormEditor != null)
                        FOTAFormEditor.NotifyFormSaving();
                    FModule.RootSaving();
                    FModule.Notify(TNotifyCode.ncFormSaving);
                    if (CustomModule != null)
                        CustomModule.Saving();
                    RootUpdateManager.Update();
                    FRootStream = new TMemoryStream();
                    try
                    {
                        WriteRootStream(FRootStream);
                    }
                    catch
                    {
                        // A failed write leaves no half-written cache behind.
                        TObjectHelper.Free(FRootStream);
                        FRootStream = null;
                        throw;
                    }
                }
                Result = FRootStream;
            }
            Result.Position = 0L;
            return Result;
        }

        /// <summary>
        /// Runs Func over the method properties of each selected object and, through
        /// IterateObjectMethods, of its nested objects and child components.
        /// </summary>
        internal void IterateMethods(TIterateMethodsProc Func)
        {
            IterateFuncHolder FuncRec = new IterateFuncHolder();
            FuncRec.Func = Func;
            for (int i = 0; i < Selections.Count; i++)
            {
                IterateObjectMethods(this, ref FuncRec, Selections[i]);
            }
        }

        /// <summary>
        /// Writer callback: when no ancestor was found for a component other than the writer's root
        /// and the component's class was made through Proxies, the root of that class is opened and
        /// used as both ancestor and root ancestor, so the writer compares the component with it.
        /// During StreamSelection the ancestor's module name is also recorded as a unit dependency.
        /// </summary>
        internal void WriterFindAncestor(TWriter Writer, Component Component, [In] string Name, ref Component Ancestor, ref Component RootAncestor)
        {
            if (Ancestor == null && Equals(Component, Writer.Root) == false)
            {
                if (Proxies.IsProxyClass(TObjectHelper.ClassType(Component)))
                {
                    IInternalRoot r = (IInternalRoot)(object)FDesigner.OpenRootClass(TObjectHelper.ClassName(Elrevia.Delphi.Units.System.ClassOfObject(Component)));
                    if (r != null)
                    {
                        Ancestor = r.Root;
                        RootAncestor = Ancestor;
                        if (FUnitDependencies != null)
                            FUnitDependencies.Add(r.Module.GetModuleName());
                    }
                }
            }
        }

        /// <summary>
        /// Loads FRoot from a stream inside one global-loading bracket: a text stream is converted,
        /// the class and ancestor names are peeked from the header, the root is created as that
        /// class, its data read, and update managers notified. On failure the designer is
        /// deinitialized and the root freed before rethrowing. Only a converted copy is freed,
        /// never the caller's stream.
        /// </summary>
        internal void CreateFromStream([In] TStream Stream)
        {
            Classes.BeginGlobalLoading();
            TStream S = null;
            string ClassName = null, AncestorClassName = null;
            try
            {
                S = PrepareInputStream(Stream, true);
                try
                {
                    GetCreateInfoFrom(S, ref ClassName, ref AncestorClassName);
                    FRoot = CreateRootAs(ClassName, AncestorClassName);
                    ReadObjectFromStream(FRoot, S);
                    ModifiedUpdateNotification();
                    Classes.NotifyGlobalLoading();
                }
                catch
                {
                    DeinitializeDesigner();
                    TObjectHelper.Free(FRoot);
                    FRoot = null;
                    ClearRootReferences();
                    throw;
                }
            }
            finally
            {
                if (!Equals(S, Stream))
                    TObjectHelper.Free(S);
                Classes.EndGlobalLoading();
            }
        }

        /// <summary>
        /// Detects the input format; binary input is returned as is, text input is converted into a
        /// new memory stream that the caller must free when it differs from Strm. MatchFormat true,
        /// used when loading the root, also records whether saving should write text; pasting
        /// passes false and leaves FDFMToText alone, though FOrigDFMFormat is updated either way.
        /// </summary>
        internal TStream PrepareInputStream([In] TStream Strm, bool MatchFormat)
        {
            TStream Result;
            FOrigDFMFormat = Classes.TestStreamFormat(Strm);
            if (FOrigDFMFormat != TStreamOriginalFormat.sofText)
            {
                Result = Strm;
                if (MatchFormat)
                {
                    FDFMToText = false;
                }
            }
            else
            {
                Result = new TMemoryStream();
                try
                {
                    Classes.ObjectTextToResource(Strm, Result);
                    Result.Position = 0L;
                    if (MatchFormat)
                    {
                        FDFMToText = true;
                    }
                }
                catch
                {
                    Result.Free();
                    throw;
                }
            }
            return Result;
        }

        /// <summary>
        /// Peeks at the stream without consuming it: after skipping the resource header it reads
        /// the signature, filer flags and class name, then restores the position to just past the
        /// header so ReadObjectFromStream starts there.
        /// </summary>
        internal void GetCreateInfoFrom([In] TStream Stream, ref string ClassName, ref string AncestorClassName)
        {
            Stream.ReadResHeader();
            int Pos = (int)Stream.Position;
            TFilerFlags Flags = default(TFilerFlags);
            int Position = 0;
            try
            {
                TReader R = new TReader(Stream, 256);
                try
                {
                    R.ReadSignature();
                    R.ReadPrefix(ref Flags, ref Position);
                    ClassName = R.ReadStr();
                    // A stream not flagged as inherited whose ancestor from the module is not a
                    // registered root base class falls back to the ancestor name "TFORM".
                    AncestorClassName = Module.GetAncestorClassName(ClassName);
                    if ((Flags & TFilerFlags.ffInherited) == 0 && Designer.IsRootBaseClass(AncestorClassName) == false)
                    {
                        AncestorClassName = "TFORM";
                    }
                }
                finally
                {
                    R.Free();
                }
            }
            finally
            {
                Stream.Position = (long)Pos;
            }
        }

        /// <summary>
        /// Root base classes have no design-time ancestor and give null; any other name must open
        /// as a root, and a missing one raises a stream error naming it.
        /// </summary>
        internal IRoot FindAncestorRoot([In] string AncestorClassName)
        {
            IRoot Result;
            if (Designer.IsRootBaseClass(AncestorClassName))
            {
                Result = null;
            }
            else
            {
                Result = FDesigner.OpenRootClass(AncestorClassName);
                if (Result == null)
                {
                    throw EStreamError.CreateFmt((EStreamError.__nf2834962a92efce3e8256a4d)EClassNotFound.ClassNotFoundRef.Instance,
                                                 Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.RTLConsts), "Elrevia.Vcl.RTLConsts:SAncestorNotFound"),
                                                 new object[] { AncestorClassName });
                }
            }
            return Result;
        }

        /// <summary>
        /// With an ancestor root, the base class and custom module class are copied from it and
        /// this root subscribes to the ancestor module's close; otherwise both are looked up from
        /// the designer by the ancestor name.
        /// </summary>
        internal void SetCreateInfo([In] string AncestorClassName)
        {
            FAncestorRoot = (IInternalRoot)(object)FindAncestorRoot(AncestorClassName);
            if (FAncestorRoot != null)
            {
                FRootBaseClass = FAncestorRoot.RootBaseClass;
                FCustomModuleClass = FAncestorRoot.CustomModuleClass;
                FAncestorRoot.Module.Module.Closed += AncestorClosed;
            }
            else
            {
                FRootBaseClass = Designer.FindBaseClass(AncestorClassName);
                FCustomModuleClass = Designer.FindCustomModuleClass(AncestorClassName);
            }
        }

        /// <summary>
        /// Creates FRoot as a new subclass named AClassName. With an ancestor, the subclass derives
        /// from the ancestor root's class and the ancestor's full content is written out and read
        /// into the new root, then marked as inherited. Without one it derives from RootClass. On
        /// any failure FRoot is freed and root references cleared before rethrowing.
        /// </summary>
        internal Component CreateRootInstance([In] string AClassName)
        {
            FReadError = false;
            Component Result;
            Component Ancestor;
            ClassReference RootClassRef;
            try
            {
                if (FAncestorRoot != null)
                {
                    Ancestor = FAncestorRoot.Root;
                    ValidateInheritence(Ancestor);
                    // Fills FRootClass through FindRootClass, which throws when no registered
                    // custom module matches the base class.
                    GetRootClass();
                    RootClassRef = Proxies.CreateSubClass(TObjectHelper.ClassType(Ancestor), AClassName, FModule.GetModuleName());
                    Result = CreateRootComponent(this, RootClassRef);
                    Ancestor = FAncestorRoot.Root;
                    ValidateInheritence(Ancestor);
                    // Frames inside the ancestor's data get no update manager of their own while
                    // it is read back; the finally restores true.
                    FCreateFrameManagers = false;
                    TMemoryStream S = new TMemoryStream();
                    try
                    {
                        TWriter W = new TWriter(S, 4096);
                        try
                        {
                            W.OnFindAncestor = WriterFindAncestor;
                            W.WriteDescendent(Ancestor, null);
                        }
                        finally
                        {
                            W.Free();
                        }
                        S.Position = 0L;
                        ReadObjectFromStream(FRoot, S);
                        // Marks the freshly read root as holding inherited content.
                        new TFilerAccess(FRoot).SetAncestor(true);
                    }
                    finally
                    {
                        FCreateFrameManagers = true;
                        S.Free();
                    }
                }
                else
                {
                    RootClassRef = Proxies.CreateSubClass(RootClass, AClassName, FModule.GetModuleName());
                    Result = CreateRootComponent(this, RootClassRef);
                }
            }
            catch
            {
                TObjectHelper.Free(FRoot);
                FRoot = null;
                ClearRootReferences();
                throw;
            }
            return Result;
        }

        /// <summary>
        /// Two checks on the root's direct components. First, names of components lacking
        /// csInheritable are collected and one exception lists them comma-separated, with a
        /// singular or plural message. Then any unnamed component that the hook does not exempt
        /// throws sBlankName with the root's name. The finally frees the name list.
        /// </summary>
        internal void ValidateInheritence(Component Root)
        {
            RootInvalidComponents InvalidRec = new RootInvalidComponents();
            InvalidRec.Root = Root;
            InvalidRec.InvalidComponents = new TStringList();
            try
            {
                Component Component;
                for (int i = 0; i < TComponentHelper.get_ComponentCount(InvalidRec.Root); i++)
                {
                    Component = TComponentHelper.get_Components(InvalidRec.Root, i);
                    if ((TComponentHelper.get_ComponentStyle(Component) & TComponentStyle.csInheritable) == 0)
                    {
                        InvalidRec.InvalidComponents.Add(TComponentHelper.get_Name(Component));
                    }
                }
                if (InvalidRec.InvalidComponents.Count > 0)
                {
                    if (InvalidRec.InvalidComponents.Count == 1)
                    {
                        RaiseInvalidInheritance(ref InvalidRec, Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Design.Units.ComponentDesigner), "Elrevia.Vcl.Design.ComponentDesigner:sCannotInheritFrom"));
                    }
                    else
                    {
                        RaiseInvalidInheritance(ref InvalidRec, Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Design.Units.ComponentDesigner), "Elrevia.Vcl.Design.ComponentDesigner:sCannotInheritFroms"));
                    }
                }
                for (int i = 0; i < TComponentHelper.get_ComponentCount(InvalidRec.Root); i++)
                {
                    Component = TComponentHelper.get_Components(InvalidRec.Root, i);
                    if (Elrevia.Delphi.Units.System.CompareStr(TComponentHelper.get_Name(Component), "") == 0 && IsBlankNameInheritenceException(Component) == false)
                    {
                        throw new Exception(SysUtils.Format(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Design.Units.ComponentDesigner), "Elrevia.Vcl.Design.ComponentDesigner:sBlankName"),
                            new object[] { TComponentHelper.get_Name(InvalidRec.Root) }));
                    }
                }
            }
            finally
            {
                InvalidRec.InvalidComponents.Free();
            }
        }

        /// <summary>
        /// The root is named after its class without the first character, at most 255 characters.
        /// Example: class "TForm1" names the root "Form1", the reverse of MakeClassName.
        /// </summary>
        internal Component CreateRootAs([In] string AClassName, [In] string AAncestorClassName)
        {
            SetCreateInfo(AAncestorClassName);
            Component Result = CreateRootInstance(AClassName);
            TComponentHelper.ChangeComponentName(FRoot, Elrevia.Delphi.Units.System.Copy(AClassName, 2, 255));
            return Result;
        }

        /// <summary>
        /// Reader callback: a method name unresolved on the root itself gets a new method on the
        /// root's subclass, so the event binding resolves and the read does not fail.
        /// </summary>
        internal void FindObjectMethod(TReader Reader, [In] string MethodName, ref System.Reflection.MemberInfo Address, ref bool Error)
        {
            if (Address == null && Equals(Reader.Root, FRoot))
            {
                Address = Proxies.CreateSubClassMethod(FRoot, MethodName);
                Error = false;
            }
        }

        /// <summary>
        /// Every error sets FReadError. Errors are handled silently while ignoring all or for one
        /// error after a delete recovery; otherwise RootReadError decides: rerCancel leaves it
        /// unhandled, rerIgnoreAll silences the rest of the read, other answers handle just this
        /// one. FIgnoreNext always covers only one error.
        /// </summary>
        internal void ReaderObjectError(TReader Reader, [In] string Message, ref bool Handled)
        {
            FReadError = true;
            if (FIgnoringErrors == true || FIgnoreNext == true)
            {
                Handled = true;
            }
            else
            {
                TRootReadErrorResult Result = RootReadError(Message);
                Handled = (Result != TRootReadErrorResult.rerCancel);
                FIgnoringErrors = (Result == TRootReadErrorResult.rerIgnoreAll);
            }
            FIgnoreNext = false;
        }

        /// <summary>
        /// Reader callback for a stored inherited component that the ancestor no longer has. The
        /// names of inherited components of the same class in the lookup root are offered to
        /// InheritenceRecovery. Delete returns null and silences the next read error, rename
        /// returns the component found under the chosen name, create makes a new design component
        /// with the reader's parent and the chosen name.
        /// </summary>
        internal void ReaderAncestorNotFound(TReader Reader, [In] string ComponentName, ClassReference ComponentClass, ref Component Component)
        {
            TStrings NestListTemp = new TStringList();
            try
            {
                Component Parent = Reader.LookupRoot;
                bool IsNested = Equals(Reader.LookupRoot, Reader.Root) == false;
                for (int i = 0; i < TComponentHelper.get_ComponentCount(Parent); i++)
                {
                    Component C = TComponentHelper.get_Components(Parent, i);
                    if ((TComponentHelper.get_ComponentState(C) & TComponentState.csAncestor) != 0 &&
                        TObjectHelper.InheritsFrom(Elrevia.Delphi.Units.System.ClassOfObject(C), ComponentClass))
                    {
                        NestListTemp.Add(TComponentHelper.get_Name(C));
                    }
                }
                string Name = ComponentName;
                string BaseClass;
                // The ancestor's name is reported only for the top-level root of an inheriting
                // module; nested roots report their own class name without its first character.
                if (FAncestorRoot != null && IsNested == false)
                {
                    BaseClass = TComponentHelper.get_Name(FAncestorRoot.Root);
                }
                else
                {
                    BaseClass = Elrevia.Delphi.Units.System.Copy(TObjectHelper.ClassName(Elrevia.Delphi.Units.System.ClassOfObject(Parent)), 2, 255);
                }
                switch (InheritenceRecovery(TComponentHelper.get_Name(Parent), BaseClass, ref Name, NestListTemp.CommaText, IsNested))
                {
                    case TRecoveryResult.rrDelete:
                        FIgnoreNext = true;
                        Component = null;
                        break;
                    case TRecoveryResult.rrRename:
                        Component = TComponentHelper.FindComponent(Parent, Name);
                        break;
                    case TRecoveryResult.rrCreate:
                        Component = Classes.CreateDesignComponent(ComponentClass, Parent, false, false, false);
                        (Elrevia.Delphi.Units.System.GetClassHelper(Component, typeof(TComponentHelper)) as INamedComponent).SetParentComponent(Reader.Parent);
                        (Elrevia.Delphi.Units.System.GetClassHelper(Component, typeof(TComponentHelper)) as INamedComponent).Name = Name;
                        break;
                }
            }
            finally
            {
                NestListTemp.Free();
            }
        }

        /// <summary>
        /// Used only when the reader could not resolve the class. An open root of that class name
        /// supplies its class if that class was made through Proxies and can be a frame; otherwise
        /// the environment resolves the name.
        /// </summary>
        internal void ReaderFindComponentClass(TReader Reader, [In] string ClassName, ref ClassReference ComponentClass)
        {
            if ((object)ComponentClass == null)
            {
                IInternalRoot r = (IInternalRoot)(object)FDesigner.OpenRootClass(ClassName);
                if (r != null)
                {
                    ComponentClass = TObjectHelper.ClassType(r.Root);
                    if (Proxies.IsProxyClass(ComponentClass) == false || CanClassBeFrame(ComponentClass) == false)
                    {
                        ComponentClass = null;
                    }
                }
                if ((object)ComponentClass == null)
                {
                    ComponentClass = Environment.GetComponentClass(ClassName);
                }
            }
        }

        /// <summary>
        /// Frames are built by FrameCreateComponent; for other classes it returns null.
        /// </summary>
        internal void ReaderCreateComponent(TReader Reader, ClassReference ComponentClass, ref Component Component)
        {
            Component = FrameCreateComponent(ComponentClass, Reader.Owner);
        }

        /// <summary>
        /// Creates a frame instance for a class made through Proxies whose root is open and
        /// nestable. The insert and the root's content are validated, the instance is created under
        /// Owner, recorded as a modifiable frame, filled by writing the frame root's content and
        /// reading it back, and its children are marked inherited. A non-nestable root throws
        /// sCannotPasteForm; other classes, or a class whose root is not open, give null.
        /// </summary>
        internal Component FrameCreateComponent(ClassReference ComponentClass, Component Owner)
        {
            Component Result = null;
            if (Proxies.IsProxyClass(ComponentClass))
            {
                IInternalRoot r = (IInternalRoot)(object)FDesigner.OpenRootClass(TObjectHelper.ClassName(ComponentClass));
                if (r != null)
                {
                    if (r.CustomModule.Nestable())
                    {
                        Component Ancestor = r.Root;
                        ComponentDesigner.ValidateFrameInsert(Ancestor, Owner);
                        ValidateInheritence(Ancestor);
                        Result = Classes.CreateDesignComponent(ComponentClass, Owner, true, true, true);
                        try
                        {
                            FModifiableFrames.Add(Result);
                            // Saved and restored so frames nested in this frame's content get no
                            // manager, while the outer caller's setting survives.
                            bool SaveCreateFrameManagers = FCreateFrameManagers;
                            FCreateFrameManagers = false;
                            try
                            {
                                TMemoryStream S = new TMemoryStream();
                                try
                                {
                                    TWriter W = new TWriter(S, 4096);
                                    try
                                    {
                                        W.OnFindAncestor = WriterFindAncestor;
                                        W.WriteDescendent(Ancestor, null);
                                    }
                                    finally
                                    {
                                        W.Free();
                                    }
                                    S.Position = 0L;
                                    ReadObjectFromStream(Result, S);
                                    MarkFrameAncestors(this, Result);
                                    if (SaveCreateFrameManagers)
                                    {
                                        // The new manager is chained to the frame root's update
                                        // manager so later changes there reach this instance.
                                        IUpdateManager UpdateManager = new TUpdateManager(Result, Ancestor, r.UpdateManager, this);
                                        FUpdateManagers.Add(UpdateManager);
                                    }
                                }
                                finally
                                {
                                    S.Free();
                                }
                            }
                            finally
                            {
                                FCreateFrameManagers = SaveCreateFrameManagers;
                            }
                        }
                        catch
                        {
                            TObjectHelper.Free(Result);
                            throw;
                        }
                    }
                    else
                    {
                        throw new Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Design.Units.ComponentDesigner), "Elrevia.Vcl.Design.ComponentDesigner:sCannotPasteForm"));
                    }
                }
            }
            return Result;
        }

        /// <summary>
        /// Passes the value of each class-typed property of Obj that is not null to AddClassProp;
        /// GetUnits uses this to collect classes referenced through properties.
        /// </summary>
        internal void AddClassProps(TList ClassList, object Obj)
        {
            if (Obj != null && (object)TObjectHelper.ClassInfo(Elrevia.Delphi.Units.System.ClassOfObject(Obj)) != null)
            {
                int Count = TypInfo.GetTypeData(TObjectHelper.ClassInfo(Elrevia.Delphi.Units.System.ClassOfObject(Obj))).PropCount();
                if (Count > 0)
                {
                    System.Reflection.MemberInfo[] PropList = TypInfo.GetPropInfos(TObjectHelper.ClassInfo(Elrevia.Delphi.Units.System.ClassOfObject(Obj)));
                    for (int Index = 0; Index < Count; Index++)
                    {
                        System.Reflection.MemberInfo each = PropList[Index];
                        if (TTypeInfoHelper.Kind(TPropInfoHelper.PropType(each)) == TTypeKind.tkClass)
                        {
                            object Child = TypInfo.GetObjectProp(Obj, each, (ClassReference)null);
                            if (Child != null)
                            {
                                AddClassProp(ClassList, Child);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// CheckFixups runs first so unresolved references are redirected or the save stops; the
        /// root is then written as a descendent of the ancestor root, or in full when there is
        /// none.
        /// </summary>
        internal void WriteRootStream(TStream S)
        {
            CheckFixups(this, FRoot);
            Component Ancestor = null;
            if (FAncestorRoot != null)
            {
                Ancestor = FAncestorRoot.Root;
            }
            WriteComponentStream(this, S, FRoot, Ancestor);
        }

        /// <summary>
        /// Opens each root named by the component's pending fixup references.
        /// </summary>
        internal void LoadDependentModules(Component Component)
        {
            TStrings ReferenceNames = new TStringList();
            try
            {
                Classes.GetFixupReferenceNames(Component, ReferenceNames);
                for (int i = 0; i < ReferenceNames.Count; i++)
                {
                    Environment.OpenRoot(ReferenceNames.get_Strings(i), false);
                }
            }
            finally
            {
                ReferenceNames.Free();
            }
        }

        /// <summary>
        /// Only roots the designer already knows are resurrected; unknown names are skipped.
        /// </summary>
        internal void ResurrectDependentModules(Component Component)
        {
            TStrings ReferenceNames = new TStringList();
            try
            {
                Classes.GetFixupReferenceNames(Component, ReferenceNames);
                for (int i = 0; i < ReferenceNames.Count; i++)
                {
                    IInternalRoot r = (IInternalRoot)(object)((IComponentDesigner)FDesigner).FindRoot(ReferenceNames.get_Strings(i));
                    if (r != null)
                    {
                        r.Resurrect();
                    }
                }
            }
            finally
            {
                ReferenceNames.Free();
            }
        }

        /// <summary>
        /// Clears links to Dependent on the root and each owned component, walking backwards
        /// because ClearComponentLinks may free the component it is given.
        /// </summary>
        internal void ClearDependenciesOn([In] Component Dependent)
        {
            ClearComponentLinks(this, FRoot, Dependent);
            for (int Index = TComponentHelper.get_ComponentCount(FRoot) - 1; Index >= 0; Index--)
            {
                ClearComponentLinks(this, TComponentHelper.get_Components(FRoot, Index), Dependent);
            }
        }

        /// <summary>
        /// For each event read from a pasted stream, a name starting with a renamed component's old
        /// name gets the new name as prefix, is then made unique among the root's methods, the
        /// change is recorded in FRenames, and the placeholder method is renamed. Example: Button1
        /// pasted as Button3 turns "Button1Click" into "Button3Click", or "Button3Click2" if that
        /// method exists.
        /// </summary>
        internal void RenameEvents()
        {
            TEventItem Event;
            for (int Index = 0; Index < FEvents.Count; Index++)
            {
                Event = FEvents[Index];
                for (int i = 0; i < FRenames.Count; i++)
                {
                    TRenameItem R = FRenames[i];
                    if (IsEventOfComponent(R.Source, Event.Name) == true)
                    {
                        // Copying from the old name's length plus one keeps the suffix, such as
                        // "Click".
                        Event.Name = R.Target + Elrevia.Delphi.Units.System.Copy(Event.Name, (R.Source != null ? R.Source.Length : 0) + 1, int.MaxValue);
                        break;
                    }
                }
                Event.Name = UniqueMethodName(this, Event.Name);
                if (Elrevia.Delphi.Units.System.CompareStr(Event.OriginalName, Event.Name) != 0)
                {
                    FRenames.Add(Event.OriginalName, Event.Name);
                }
                Proxies.RenameSubClassMethod(FRoot, Event.Value, Event.Name);
            }
        }

        /// <summary>
        /// Events the module did not accept into NewEvents are pointed at the root method with the
        /// original name, null if there is none, and their placeholder method is destroyed.
        /// </summary>
        internal void VerifyEvents(TStrings NewEvents)
        {
            TEventItem Event;
            for (int Index = 0; Index < FEvents.Count; Index++)
            {
                Event = FEvents[Index];
                if (NewEvents.IndexOf(Event.Name) < 0)
                {
                    Event.NewValue = TObjectHelper.MethodAddress(Elrevia.Delphi.Units.System.ClassOfObject(FRoot), Event.OriginalName);
                    Proxies.DestroySubClassMethod(FRoot, Event.Value);
                }
            }
        }

        /// <summary>
        /// Walks the selection's events only when some event's value changed.
        /// </summary>
        internal void UpdateEvents()
        {
            if (EventsChanged(this))
            {
                IterateMethods(UpdateEvents_DoMethod);
            }
        }

        /// <summary>
        /// Reader callback: a name already used in this root is replaced by a unique name built
        /// from the component's class, and the rename is recorded so references and event names can
        /// follow.
        /// </summary>
        internal void ReaderSetName(TReader Reader, Component Component, ref string Name)
        {
            if (Equals(Reader.Root, FRoot) && TComponentHelper.FindComponent(FRoot, Name) != null)
            {
                string OldName = Name;
                Name = UniqueName(TObjectHelper.ClassName(Elrevia.Delphi.Units.System.ClassOfObject(Component)));
                FRenames.Add(OldName, Name);
            }
        }

        /// <summary>
        /// Applies recorded renames to component references read for this root.
        /// </summary>
        internal void ReaderReferenceName(TReader Reader, ref string Name)
        {
            if (Equals(Reader.Root, FRoot))
            {
                FRenames.Rename(ref Name);
            }
        }

        /// <summary>
        /// Every method name read for this root becomes a placeholder from FindEventMethod, and
        /// Error is always cleared, so unknown handlers never fail a paste.
        /// </summary>
        internal void ReaderFindMethod(TReader Reader, [In] string MethodName, ref System.Reflection.MemberInfo Address, ref bool Error)
        {
            if (Equals(Reader.Root, FRoot))
            {
                Address = FindEventMethod(this, MethodName);
            }
            Error = false;
        }

        /// <summary>
        /// Called for each component ReadStream reads. Components with no icon are refused unless
        /// undoing, non-inheritable ones are refused while the root has descendents, and the custom
        /// module gets its own check. A refused component is freed and the exception rethrown; an
        /// accepted one is added to the selection.
        /// </summary>
        internal void ComponentRead(Component Component)
        {
            try
            {
                if (FInUndo == false && ComponentDesigner.IsNoIconComponent(Component))
                {
                    throw new Exception(SysUtils.Format(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Design.Units.ComponentDesigner), "Elrevia.Vcl.Design.ComponentDesigner:sPasteError"),
                        new object[] { TObjectHelper.ClassName(Elrevia.Delphi.Units.System.ClassOfObject(Component)) }));
                }
                if (RootUpdateManager.HasDescendents && (TComponentHelper.get_ComponentStyle(Component) & TComponentStyle.csInheritable) == 0)
                {
                    throw new Exception(SysUtils.Format(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Design.Units.ComponentDesigner), "Elrevia.Vcl.Design.ComponentDesigner:sCannotInheritControl"),
                        new object[] { TObjectHelper.ClassName(Elrevia.Delphi.Units.System.ClassOfObject(Component)) }));
                }
                ValidateComponent(Component);
            }
            catch
            {
                TObjectHelper.Free(Component);
                throw;
            }
            SelectComponent(Component, true);
        }

        internal void ComponentReadAdjust(Component Component)
        {
            // The position is adjusted before validation and selection.
            AdjustComponent(Component, FAdjustmentRect, FAdjustmentBounds);
            ComponentRead(Component);
        }

        internal void AddImportedRoot([In] string RootName)
        {
            FImportedRootList.Add(RootName);
        }

        /// <summary>
        /// Runs once the root exists. After a read error the modify time becomes the current time
        /// so it differs from the disk age; otherwise it equals it. The root update manager is
        /// chained to the ancestor's manager, the root's component editor is fetched, the subclass
        /// hook runs, and listeners are told the designer opened, last to first, with the surface
        /// flagged as initializing for the duration.
        /// </summary>
        internal void InternalInitializeDesigner(bool AResurrecting = false)
        {
            if (FReadError)
            {
                FModifyTime = FDesigner.Environment.GetCurTime();
            }
            else
            {
                FModifyTime = FDiskAge;
            }
            if (FAncestorRoot != null)
            {
                FRootUpdateManager = new TUpdateManager(FRoot, FAncestorRoot.Root, FAncestorRoot.UpdateManager, this);
            }
            else
            {
                FRootUpdateManager = new TUpdateManager(FRoot, null, null, this);
            }
            IDesigner Intf = (IDesigner)(object)this;
            FRootEditor = DesignEditors.GetComponentEditor(FRoot, Intf);
            InitializeDesigner();
            if (FSurface != null)
            {
                FSurface.SetInitializing(true);
            }
            try
            {
                for (int i = ComponentDesigner.DesignNotifications.GetCount() - 1; i >= 0; i--)
                {
                    IDesignNotification Notification = (IDesignNotification)(object)ComponentDesigner.DesignNotifications.Get(i);
                    if (Notification != null)
                    {
                        Notification.DesignerOpened(Intf, AResurrecting);
                    }
                }
            }
            finally
            {
                if (FSurface != null)
                {
                    FSurface.SetInitializing(false);
                }
            }
        }

        /// <summary>
        /// Tears down everything InternalInitializeDesigner and loading built. Listeners hear
        /// DesignerClosed from a snapshot, then the root's name is kept for GetRootName, dependency
        /// links are cleared, surface and surface designer are closed, the hook runs, the cached
        /// stream and the root are freed, and the root's subclass is destroyed.
        /// </summary>
        internal void InternalDeinitializeDesigner(bool AGoingDormant = false)
        {
            int i;
            IDesigner Intf = (IDesigner)(object)this;
            FSelections.Items.Clear();
            IDesignNotification Notification;
            IInterfaceList NotifyList = new TInterfaceList();
            for (i = 0; i < ComponentDesigner.DesignNotifications.GetCount(); i++)
            {
                NotifyList.Add(ComponentDesigner.DesignNotifications.Get(i));
            }
            for (i = 0; i < NotifyList.GetCount(); i++)
            {
                Notification = (IDesignNotification)(object)NotifyList.Get(i);
                // A listener that an earlier callback removed from the global list is skipped.
                if ((Notification != null) && ComponentDesigner.DesignNotifications.IndexOf(Notification) != -1)
                {
                    Notification.DesignerClosed(Intf, AGoingDormant);
                }
                Notification = null;
            }
            // A second pass reaches only the listeners added during the first pass.
            for (i = 0; i < ComponentDesigner.DesignNotifications.GetCount(); i++)
            {
                Notification = (IDesignNotification)(object)ComponentDesigner.DesignNotifications.Get(i);
                if ((Notification != null) && NotifyList.IndexOf(Notification) == -1)
                {
                    Notification.DesignerClosed(Intf, AGoingDormant);
                }
            }
            if (FRoot != null)
            {
                FRootName = TComponentHelper.get_Name(FRoot);
            }
            ClearDependents();
            ClearDependencies();
            if (FSurface != null)
            {
                FSurface.Close();
            }
            if ((object)FSurface is IDisposable)
            {
                ((IDisposable)FSurface).Dispose();
            }
            FSurface = null;
            if (FSurfaceDesigner != null)
            {
                FSurfaceDesigner.Close();
            }
            FSurfaceDesigner = null;
            DeinitializeDesigner();
            FRootEditor = null;
            FRootUpdateManager = null;
            TObjectHelper.Free(FRootStream);
            FRootStream = null;
            // The class is captured before FreeRoot because FRoot is cleared right after; the
            // subclass is destroyed only once the root is gone.
            ClassReference RootClass = TObjectHelper.ClassType(FRoot);
            FreeRoot(FRoot);
            FRoot = null;
            FCustomModule = null;
            if ((object)FMarkedItems is IDisposable)
            {
                ((IDisposable)FMarkedItems).Dispose();
            }
            FMarkedItems = null;
            Proxies.DestroySubClass(RootClass);
            FRootClass = null;
            // An empty array makes the selectable-component cache rebuild on next use.
            FSelectableComponents = new Component[0];
        }

        /// <summary>
        /// Keeps marking and grab handles in step with the selection. Two or more selected items
        /// are all marked and no grab handles shown; exactly one is unmarked and gets the handles;
        /// none clears the handles. Items marked before but no longer selected are unmarked.
        /// Nothing happens while closing.
        /// </summary>
        internal void SelectionsChanged(object Sender)
        {
            if (FClosing == false)
            {
                IInterfaceList NewMarked = null;
                IInterfaceList OldMarked = FMarkedItems;
                if (Selections.Count > 0)
                {
                    // Any selection ends a previously allowed empty selection.
                    FAllowNoSelection = false;
                    if (Selections.Count > 1)
                    {
                        NewMarked = new TInterfaceList();
                        for (int i = 0; i < Selections.Count; i++)
                        {
                            IInternalItem I = (IInternalItem)(object)Selections.Items[i];
                            NewMarked.Add(I);
                            if (OldMarked != null)
                            {
                                // Still-selected items leave OldMarked so the unmark pass below
                                // does not touch them.
                                OldMarked.Remove(I);
                            }
                        }
                        Surface.GrabHandles.Selection = null;
                    }
                    else
                    {
                        ((IInternalItem)(object)Selections.Items[0]).Marked = false;
                        Surface.GrabHandles.Selection = Selections.Items[0];
                    }
                }
                else
                {
                    Surface.GrabHandles.Selection = null;
                }
                if (OldMarked != null)
                {
                    for (int i = 0; i < OldMarked.GetCount(); i++)
                    {
                        ((IInternalItem)(object)OldMarked.Get(i)).Marked = false;
                    }
                }
                if (NewMarked != null)
                {
                    for (int i = 0; i < NewMarked.GetCount(); i++)
                    {
                        ((IInternalItem)(object)NewMarked.Get(i)).Marked = true;
                    }
                }
                Designer.UpdateSelections();
                FMarkedItems = NewMarked;
            }
        }

        /// <summary>
        /// The root manager goes first, then each frame instance's manager.
        /// </summary>
        internal void ModifiedUpdateNotification()
        {
            if (RootUpdateManager != null)
            {
                RootUpdateManager.Modified();
            }
            for (int i = 0; i < FUpdateManagers.GetCount(); i++)
            {
                IUpdateManager Mgr = (IUpdateManager)(object)FUpdateManagers.Get(i);
                Mgr.Modified();
            }
        }

        protected internal void BringToFront()
        {
            ZOrder(true);
        }

        protected internal void SendToBack()
        {
            ZOrder(false);
        }

        /// <summary>
        /// Selects every directly owned component except those with no icon, grouped in one
        /// BeginSelections/EndSelections pair.
        /// </summary>
        protected internal void SelectAll()
        {
            Selections.Items.BeginSelections();
            try
            {
                ClearSelection();
                Component Component;
                for (int Index = 0; Index < TComponentHelper.get_ComponentCount(Root); Index++)
                {
                    Component = TComponentHelper.get_Components(Root, Index);
                    if (ComponentDesigner.IsNoIconComponent(Component) == false)
                    {
                        Select(Component, true);
                    }
                }
            }
            finally
            {
                Selections.Items.EndSelections();
            }
        }

        protected internal void ZOrder(bool Front)
        {
            Modified();
            for (int i = 0; i < Selections.Count; i++)
            {
                ((IInternalItem)(object)Selections.Items[i]).ZOrder(Front);
            }
            Surface.MoveContainersFront();
            Modified();
        }

        /// <summary>
        /// Does nothing when nothing is selected or controls are locked. The selection is narrowed
        /// to items sharing the first item's parent, then each item's top-left is snapped to the
        /// grid and its width and height are kept.
        /// </summary>
        protected internal void AlignToGrid()
        {
            if (Selections.Count <= 0 || GetLocked())
                return;
            ForceCommonParent();
            for (int _n = 0; _n < Selections.Count; _n++)
            {
                IItem each = Selections.Items[_n];
                TRect ItemRect = each.BoundsRect;
                TRect R = default(TRect);
                R.TopLeft = SurfaceDesigner.PointToGrid(ItemRect.TopLeft, true);
                R.Bottom = ItemRect.Bottom - ItemRect.Top + R.Top;
                R.Right = ItemRect.Right - ItemRect.Left + R.Left;
                each.BoundsRect = R;
            }
            Modified();
        }

        /// <summary>
        /// A negative index means the root itself; other indexes count through direct components
        /// first and then the contents of inline children, as FindIndexedComponent does.
        /// </summary>
        protected internal Component CompIndexToComponent(int Index)
        {
            Component Result = FRoot;
            if (Index >= 0)
            {
                Result = FindIndexedComponent(FRoot, ref Index);
            }
            return Result;
        }

        protected internal Component FindCurrentParent()
        {
            Component Result = Elrevia.Vcl.Design.Units.Designer.ExtractComponent(FindCurrentParentItem());
            return Result;
        }

        /// <summary>
        /// Exactly one selected item gives its container; no selection or several give the surface
        /// root.
        /// </summary>
        protected internal IItem FindCurrentParentItem()
        {
            IItem Result;
            if (Selections.Count == 1)
            {
                Result = FindItemParent(Selections.Items[0]);
            }
            else
            {
                Result = Surface.Root;
            }
            return Result;
        }

        /// <summary>
        /// Removes from the selection every item whose parent differs from the first item's parent,
        /// walking backwards so removals do not shift items still to be checked; the first item
        /// always stays.
        /// </summary>
        protected internal void ForceCommonParent()
        {
            if (Selections.Count > 0)
            {
                Selections.Items.BeginSelections();
                try
                {
                    IItem Parent = Selections.Items[0].Parent;
                    for (int Index = Selections.Count - 1; Index >= 0; Index--)
                    {
                        if (Elrevia.Vcl.Design.Units.Designer.SameItem(Selections.Items[Index].Parent, Parent) == false)
                        {
                            Selections.Items.Remove(Index);
                        }
                    }
                }
                finally
                {
                    Selections.Items.EndSelections();
                }
            }
        }

        protected internal bool IsRootSelected()
        {
            bool Result = FSelections.FindItemFor(FRoot) != null;
            return Result;
        }

        /// <summary>
        /// The read happens inside one selection batch after clearing, so the components read
        /// become the new selection; containers are then resynced and brought to the front.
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
        /// Reads components from a paste or undo stream into FRoot under Parent. Fresh rename and
        /// event tables are built, text input is converted, reader callbacks are hooked, and
        /// alignments are disabled during the read. After the components, the method sources that
        /// follow in the stream are merged by ReadStreamMethods. The finally frees the reader, any
        /// converted stream and both tables, and restores the class group.
        /// </summary>
        protected internal void ReadStream([In] TStream S, [In] Component Parent, bool AdjustPos, [In] TRect Rect)
        {
            // Cleared first so the finally can free them safely if setup fails early.
            FEvents = null;
            FRenames = null;
            StreamReaderState RR = new StreamReaderState();
            RR.Stream = null;
            RR.Reader = null;
            ClassReference SaveActivateTypes = Classes.ActivateClassGroup(GetActiveClassGroup());
            try
            {
                FEvents = new TEvents();
                FRenames = new TRenames();
                RR.Stream = PrepareInputStream(S, false);
                RR.Reader = new TReader(RR.Stream, 1024);
                RR.Reader.OnSetName = ReaderSetName;
                RR.Reader.OnReferenceName = ReaderReferenceName;
                RR.Reader.OnFindMethod = ReaderFindMethod;
                RR.Reader.OnFindComponentClass = ReaderFindComponentClass;
                RR.Reader.OnCreateComponent = ReaderCreateComponent;
                FAdjustmentRect = Rect;
                // An integer as the next value means StreamSelection wrote the four selection
                // bounds; anything else means it wrote none.
                switch (RR.Reader.NextValue())
                {
                    case TValueType.vaInt8:
                    case TValueType.vaInt16:
                    case TValueType.vaInt32:
                        FAdjustmentBounds.Left = RR.Reader.ReadInteger();
                        FAdjustmentBounds.Top = RR.Reader.ReadInteger();
                        FAdjustmentBounds.Right = RR.Reader.ReadInteger();
                        FAdjustmentBounds.Bottom = RR.Reader.ReadInteger();
                        break;
                    default:
                        FAdjustmentBounds = ComponentDesigner.EmptyRect;
                        break;
                }
                DisableAlignments();
                try
                {
                    if (AdjustPos)
                    {
                        // With AdjustPos each component first goes through AdjustComponent using
                        // the stored bounds and the target rect.
                        RR.Reader.ReadComponents(FRoot, Parent, ComponentReadAdjust);
                    }
                    else
                    {
                        RR.Reader.ReadComponents(FRoot, Parent, ComponentRead);
                    }
                }
                finally
                {
                    EnableAlignments();
                }
                ReadStreamMethods(ref RR, this);
            }
            finally
            {
                TObjectHelper.Free(RR.Reader);
                if (!Equals(RR.Stream, S))
                    TObjectHelper.Free(RR.Stream);
                TObjectHelper.Free(FRenames);
                FRenames = null;
                TObjectHelper.Free(FEvents);
                FEvents = null;
                Classes.ActivateClassGroup(SaveActivateTypes);
            }
        }

        /// <summary>
        /// Reads a whole root into Instance with this root's error, ancestor, class and method
        /// hooks; error ignoring is reset per read, and the class group is activated only for the
        /// read.
        /// </summary>
        protected internal virtual void ReadObjectFromStream(Component Instance, [In] TStream Stream)
        {
            TReader R = new TReader(Stream, 4096);
            try
            {
                FIgnoringErrors = false;
                FIgnoreNext = false;
                R.OnFindMethod = FindObjectMethod;
                R.OnError = ReaderObjectError;
                R.OnAncestorNotFound = ReaderAncestorNotFound;
                R.OnFindComponentClass = ReaderFindComponentClass;
                R.OnCreateComponent = ReaderCreateComponent;
                SetInstanceParent(Instance);
                ClassReference SaveActivateTypes = Classes.ActivateClassGroup(GetActiveClassGroup());
                try
                {
                    R.ReadRootComponent(Instance);
                }
                finally
                {
                    Classes.ActivateClassGroup(SaveActivateTypes);
                }
            }
            finally
            {
                R.Free();
            }
        }

        /// <summary>
        /// Returns the first selected object, or null with no selection.
        /// </summary>
        protected internal System.MarshalByRefObject SelectedPersistent()
        {
            System.MarshalByRefObject Result;
            if (Selections.Count > 0)
            {
                Result = Selections[0];
            }
            else
            {
                Result = null;
            }
            return Result;
        }

        /// <summary>
        /// Null when nothing is selected or the first selected object is not a Component.
        /// </summary>
        protected internal Component SelectedComponent()
        {
            System.MarshalByRefObject T = SelectedPersistent();
            Component Result;
            if (T != null && (T is Component))
            {
                Result = T as Component;
            }
            else
            {
                Result = null;
            }
            return Result;
        }

        /// <summary>
        /// Writes the selection in the layout ReadStream expects: optional four bounds integers,
        /// then a signature and component for each selected Component (other selected objects are
        /// skipped), a list end, optional method source bytes and a final list end.
        /// UnitDependencies is visible to WriterFindAncestor only during this call.
        /// </summary>
        protected internal void StreamSelection([In] TStream S, bool CopyMethods, bool CopyBounds, TStrings UnitDependencies)
        {
            TWriter W = new TWriter(S, 1024);
            try
            {
                FUnitDependencies = UnitDependencies;
                W.Root = FRoot;
                W.OnFindAncestor = WriterFindAncestor;
                if (CopyBounds)
                {
                    WriteSelectionBounds(this, W);
                }
                for (int i = 0; i < Selections.Count; i++)
                {
                    System.MarshalByRefObject T = Selections[i];
                    if (T is Component)
                    {
                        W.WriteSignature();
                        W.WriteComponent(T as Component);
                    }
                }
                W.WriteListEnd();
                if (CopyMethods)
                {
                    WriteSelectionMethods(this, W);
                }
                W.WriteListEnd();
            }
            finally
            {
                W.Free();
                FUnitDependencies = null;
            }
        }

        /// <summary>
        /// Without a custom module no extra validation happens.
        /// </summary>
        protected internal void ValidateComponent(Component Component)
        {
            if (FCustomModule != null)
            {
                FCustomModule.ValidateComponent(Component);
            }
        }

        protected internal IDesignerModule Module
        {
            get
            {
                IDesignerModule result = FModule;
                return result;
            }
        }

        protected internal TList Dependencies
        {
            get
            {
                TList result = FDependencies;
                return result;
            }
        }

        protected internal TList Dependents
        {
            get
            {
                TList result = FDependents;
                return result;
            }
        }

        /// <summary>
        /// Reached through the designer on every access.
        /// </summary>
        protected internal IDesignEnvironment Environment
        {
            get
            {
                IDesignEnvironment result = GetEnvironment();
                return result;
            }
        }

        protected internal Component Root
        {
            get
            {
                Component result = FRoot;
                return result;
            }
        }

        protected internal string RootBaseClass
        {
            get
            {
                string result = FRootBaseClass;
                return result;
            }
        }

        protected internal IComponentDesignSurface Surface
        {
            get
            {
                IComponentDesignSurface result = FSurface;
                return result;
            }
            set
            {
                FSurface = value;
            }
        }

        protected internal ISurfaceDesigner SurfaceDesigner
        {
            get
            {
                ISurfaceDesigner result = FSurfaceDesigner;
                return result;
            }
            set
            {
                FSurfaceDesigner = value;
            }
        }

        protected internal TSelections Selections
        {
            get
            {
                TSelections result = FSelections;
                return result;
            }
        }

        protected internal IUpdateManager RootUpdateManager
        {
            get
            {
                IUpdateManager result = FRootUpdateManager;
                return result;
            }
        }

        protected internal IInterfaceList UpdateManagers
        {
            get
            {
                IInterfaceList result = FUpdateManagers;
                return result;
            }
        }

        protected internal IInternalComponentDesigner Designer
        {
            get
            {
                IInternalComponentDesigner result = FDesigner;
                return result;
            }
        }

        protected internal TStream UndoStream
        {
            get
            {
                TStream result = FUndoStream;
                return result;
            }
        }

        protected internal TOTAFormEditor OTAFormEditor
        {
            get
            {
                TOTAFormEditor result = FOTAFormEditor;
                return result;
            }
        }

        protected internal TStream FormFileOpen()
        {
            TStream Result = new FormFileStream(this);
            return Result;
        }

        protected internal string GetFileName()
        {
            string Result = FFileName;
            return Result;
        }

        protected internal int GetTimeAtLoad()
        {
            int Result = FDiskAge;
            return Result;
        }

        protected internal int GetModifyTime()
        {
            int Result = FModifyTime;
            return Result;
        }

        /// <summary>
        /// True only when the file exists and its age differs from the recorded one; the new age is
        /// then recorded, so a second call returns false until the file changes again.
        /// </summary>
        protected internal bool CheckFileDate()
        {
            bool Result = FDesigner.FileSystemFileExists(FFileSystem, FFileName) && FDiskAge != FDesigner.FileSystemFileAge(FFileSystem, FFileName);
            if ((Result == true))
            {
                FDiskAge = FDesigner.FileSystemFileAge(FFileSystem, FFileName);
            }
            return Result;
        }

        /// <summary>
        /// Keeps the old extension on the new name: "Main.pas" with an old ".abc" file gives
        /// "Main.abc". The root's subclass is then renamed under the module's new name.
        /// </summary>
        protected internal void Rename([In] string NewFileName)
        {
            string saveExt = SysUtils.ExtractFileExt(FFileName);
            FFileName = SysUtils.ChangeFileExt(NewFileName, saveExt);
            if (FRoot != null)
            {
                Proxies.RenameSubClass(FRoot, TObjectHelper.ClassName(Elrevia.Delphi.Units.System.ClassOfObject(FRoot)), FModule.GetModuleName());
            }
        }

        /// <summary>
        /// SafeSave receives the current modify time and disk age and returns the new disk age; the
        /// modify time is set equal to it. The recorded original format then follows FDFMToText so
        /// UpdateOptions will not override it.
        /// </summary>
        protected internal void Save()
        {
            FDiskAge = ComponentDesigner.SafeSave(GetRootStream(), FFileSystem, Designer, FFileName, FModifyTime, FDiskAge);
            FModifyTime = FDiskAge;
            if (FDFMToText)
            {
                FOrigDFMFormat = TStreamOriginalFormat.sofText;
            }
            else
            {
                FOrigDFMFormat = TStreamOriginalFormat.sofBinary;
            }
        }

        /// <summary>
        /// FClosing suppresses selection handling and resurrection during teardown. A dormant root
        /// was already deinitialized when it went dormant. The root leaves the designer's list and
        /// gets a fresh, empty update-manager list.
        /// </summary>
        protected internal void Close()
        {
            FClosing = true;
            try
            {
                FAllowNoSelection = true;
                if (IsDormant() == false)
                {
                    InternalDeinitializeDesigner(false);
                }
                ClearSelection();
                FDesigner.RootListRemove((IRoot)(object)this);
                FUpdateManagers = new TInterfaceList();
            }
            finally
            {
                FClosing = false;
            }
        }

        /// <summary>
        /// An empty rect means automatic placement in the current container.
        /// </summary>
        protected internal void CreateComponent(IInternalPaletteItem Item)
        {
            DoCreateComponent(Item, null, Types.Rect(0, 0, 0, 0));
        }

        /// <summary>
        /// Turns a surface point into a creation rect: the container under the point is found, the
        /// point is made relative to it by subtracting each ancestor's offset up to the root,
        /// snapped down to the grid when enabled, and passed as a 1x1 rect so DoCreateComponent
        /// picks the size. Example: click (130,95) in a container at (100,80) gives (30,15); grid 8
        /// gives (24,8).
        /// </summary>
        protected internal void CreateComponentPos(IInternalPaletteItem Item, int X, int Y)
        {
            IItem S = FSurface.ItemAt(X, Y);
            while ((S != null && (S.IsContainer() == false)))
            {
                S = S.Parent;
            }
            if (S == null)
                S = FSurface.Root;
            IItem P;
            {
                P = S;
                while (P.Parent != null && !P.Equals(FSurface.Root))
                {
                    TRect r = P.BoundsRect;
                    X -= r.Left;
                    Y -= r.Top;
                    P = P.Parent;
                }
            }
            TDesignerOptions Options = default(TDesignerOptions);
            Environment.GetDesignerOptions(ref Options);
            if (Options.SnapToGrid)
            {
                X = X / Options.GridSizeX * Options.GridSizeX;
                Y = Y / Options.GridSizeY * Options.GridSizeY;
            }
            DoCreateComponent(Item, S, Types.Rect(X, Y, X + 1, Y + 1));
        }

        /// <summary>
        /// Returns the class name only for components this root introduced; inherited or unknown
        /// names give "".
        /// </summary>
        protected internal string FindCompClass([In] string CompName)
        {
            Component Component = TComponentHelper.FindComponent(FRoot, CompName);
            string Result;
            if (Component != null && (TComponentHelper.get_ComponentState(Component) & TComponentState.csAncestor) == 0)
            {
                Result = TObjectHelper.ClassName(Elrevia.Delphi.Units.System.ClassOfObject(Component));
            }
            else
            {
                Result = "";
            }
            return Result;
        }

        protected internal string GetAncestorName()
        {
            string Result = TObjectHelper.ClassName(TObjectHelper.ClassParent(FRootClass));
            return Result;
        }

        /// <summary>
        /// Counts direct components plus, recursively, components of inline children; 0 without a
        /// root.
        /// </summary>
        protected internal int GetCompCount()
        {
            int Result;
            if (FRoot != null)
            {
                Result = CountComponents(FRoot);
            }
            else
            {
                Result = 0;
            }
            return Result;
        }

        /// <summary>
        /// Index -1 gives the root; an index past the end gives null.
        /// </summary>
        protected internal ICompInfo GetCompInfo(int Index)
        {
            System.MarshalByRefObject Instance = CompIndexToComponent(Index);
            ICompInfo Result;
            if (Instance != null)
            {
                Result = new TCompInfo((IInternalRoot)(object)this, Instance);
            }
            else
            {
                Result = null;
            }
            return Result;
        }

        /// <summary>
        /// Components inside inline children come back with a dotted prefix, such as
        /// "Frame1.Label1"; -1 gives the root's name.
        /// </summary>
        protected internal string GetCompName(int Index)
        {
            string Result;
            if (FRoot != null)
            {
                if (Index >= 0)
                {
                    Result = GetIndexedComponentName(FRoot, ref Index);
                }
                else
                {
                    Result = TComponentHelper.get_Name(FRoot);
                }
            }
            else
            {
                Result = "";
            }
            return Result;
        }

        protected internal string GetCompType(int Index)
        {
            string Result;
            if (Index >= 0)
            {
                Result = GetIndexedComponentType(FRoot, ref Index);
            }
            else
            {
                Result = TObjectHelper.ClassName(Elrevia.Delphi.Units.System.ClassOfObject(FRoot));
            }
            return Result;
        }

        /// <summary>
        /// Dependencies are refreshed before the walk, so Proc sees the current links.
        /// </summary>
        protected internal void GetDependencies(TGetRootProc Proc)
        {
            UpdateDependencies();
            for (int Index = 0; Index < Dependencies.Count; Index++)
            {
                Proc((IRoot)(object)(Dependencies.get_Items(Index) as TComponentRoot));
            }
        }

        protected internal void GetDependentRoots(TGetRootProc Proc)
        {
            Designer.UpdateRootDependents();
            for (int _n = 0; _n < Dependents.Count; _n++)
            {
                Proc((IRoot)(object)(Dependents.get_Items(_n) as TComponentRoot));
            }
        }

        /// <summary>
        /// Resurrects a dormant root first so the base class is known; a "TFORM" base class, in any
        /// letter case, is reported as "".
        /// </summary>
        protected internal string GetDesignClassName()
        {
            Resurrect();
            string Result;
            if (SysUtils.SameText(FRootBaseClass, "TFORM"))
            {
                Result = "";
            }
            else
            {
                Result = FRootBaseClass;
            }
            return Result;
        }

        protected internal IDesignerModule GetModule()
        {
            IDesignerModule Result = FModule;
            return Result;
        }

        protected internal string GetFileSystem()
        {
            string Result = FFileSystem;
            return Result;
        }

        protected internal Component GetRoot()
        {
            Component Result = FRoot;
            return Result;
        }

        /// <summary>
        /// After teardown the name recorded in InternalDeinitializeDesigner is returned.
        /// </summary>
        protected internal string GetRootName()
        {
            string Result;
            if (FRoot != null)
            {
                Result = TComponentHelper.get_Name(FRoot);
            }
            else
            {
                Result = FRootName;
            }
            return Result;
        }

        /// <summary>
        /// Collects every class in each component's ancestry up to Component, the classes of its
        /// object-valued properties and the units its selection editors ask for directly through
        /// Proc; then reports the unit name of each collected class, last collected first.
        /// </summary>
        protected internal void GetUnits(TGetStrProc Proc)
        {
            if (FRoot != null)
            {
                ClassReference CompClass;
                TList UnitList = null;
                try
                {
                    UnitList = new TList();
                    Component Component;
                    for (int Index = 0; Index < TComponentHelper.get_ComponentCount(FRoot); Index++)
                    {
                        Component = TComponentHelper.get_Components(FRoot, Index);
                        CompClass = TObjectHelper.ClassType(Component);
                        // The walk stops at a class already listed, because its ancestors were
                        // listed with it, or after adding Component itself.
                        while (UnitList.IndexOf(CompClass) < 0)
                        {
                            UnitList.Add(CompClass);
                            if (Equals(CompClass, Elrevia.Delphi.Units.System.GetClassReference(typeof(Component).TypeHandle)))
                            {
                                break;
                            }
                            CompClass = TObjectHelper.ClassParent(CompClass);
                        }
                        AddClassProps(UnitList, Component);
                        ISelectionEditorList SelEditors = DesignEditors.GetSelectionEditors((IDesigner)(object)this, Component);
                        for (int i = 0; i < SelEditors.Count; i++)
                        {
                            SelEditors[i].RequiresUnits(Proc);
                        }
                    }
                    for (int Index = UnitList.Count - 1; Index >= 0; Index--)
                    {
                        Proc(TypInfo.GetTypeData(TObjectHelper.ClassInfo(Elrevia.Delphi.Units.System.ClassOfObject(UnitList.get_Items(Index)))).UnitName());
                    }
                }
                finally
                {
                    TObjectHelper.Free(UnitList);
                }
            }
        }

        /// <summary>
        /// Serializes the root, keeps that stream as the dormant stream and tears the designer
        /// down. On failure the dormant stream is freed and the exception rethrown; on success the
        /// designer is told the root went dormant.
        /// </summary>
        protected internal void GoDormant()
        {
            FDormantStream = GetRootStream();
            try
            {
                // Cleared because FRootStream is the same object that became the dormant stream;
                // deinitialization would otherwise free it.
                FRootStream = null;
                ((IRoot)(object)this).Hide();
                InternalDeinitializeDesigner(true);
            }
            catch
            {
                TObjectHelper.Free(FDormantStream);
                FDormantStream = null;
                throw;
            }
            Designer.RootGoingDormant((IRoot)(object)this);
        }

        protected internal bool IsDormant()
        {
            bool Result = FDormantStream != null;
            return Result;
        }

        /// <summary>
        /// False when no component has CurName; otherwise the component's Name is set to NewName.
        /// </summary>
        protected internal bool RenameComponent([In] string CurName, [In] string NewName)
        {
            Component Component = TComponentHelper.FindComponent(FRoot, CurName);
            bool Result;
            if (Component != null)
            {
                (Elrevia.Delphi.Units.System.GetClassHelper(Component, typeof(TComponentHelper)) as INamedComponent).Name = NewName;
                Result = true;
            }
            else
            {
                Result = false;
            }
            return Result;
        }

        /// <summary>
        /// Only an existing method on the root's class is renamed, and only then is the root marked
        /// modified.
        /// </summary>
        protected internal void RenameRootMethod([In] string CurName, [In] string NewName)
        {
            System.Reflection.MemberInfo Method = TObjectHelper.MethodAddress(Elrevia.Delphi.Units.System.ClassOfObject(FRoot), CurName);
            if (Method != null)
            {
                Proxies.RenameSubClassMethod(FRoot, Method, NewName);
                Modified();
            }
        }

        protected internal void RemoveDependentLinks()
        {
            FDesigner.RemoveDependenciesOn(Root);
        }

        protected internal void SetFileSystem([In] string FileSystem)
        {
            FFileSystem = FileSystem;
        }

        protected internal void SetRootName([In] string AName)
        {
            (Elrevia.Delphi.Units.System.GetClassHelper(FRoot, typeof(TComponentHelper)) as INamedComponent).Name = AName;
            Modified();
        }

        /// <summary>
        /// The root's own name is compared case-sensitively; names matching no component are
        /// ignored.
        /// </summary>
        protected internal void SetSelection([In] string Name)
        {
            if (Elrevia.Delphi.Units.System.CompareStr(Name, TComponentHelper.get_Name(FRoot)) == 0)
            {
                SelectComponent(FRoot, false);
            }
            else
            {
                Component Component = TComponentHelper.FindComponent(FRoot, Name);
                if (Component != null)
                {
                    SelectComponent(Component, false);
                }
            }
        }

        protected internal bool SpecialPropertyHelp([In] string Member, out string HelpFile, out string Context, out THelpType HelpType)
        {
            HelpFile = null;
            Context = null;
            HelpType = default(THelpType);
            bool Result = false;
            return Result;
        }

        /// <summary>
        /// The root manager is asked first; if it refuses or is absent, any frame manager that can
        /// revert makes the result true.
        /// </summary>
        protected internal bool CanRevert(System.MarshalByRefObject Instance, System.Reflection.MemberInfo PropInfo)
        {
            bool Result = true;
            if (RootUpdateManager == null || !RootUpdateManager.CanRevert(Instance, PropInfo))
            {
                Result = false;
                for (int i = 0; i < FUpdateManagers.GetCount(); i++)
                {
                    IUpdateManager Mgr = (IUpdateManager)(object)FUpdateManagers.Get(i);
                    if (Mgr.CanRevert(Instance, PropInfo))
                    {
                        Result = true;
                        break;
                    }
                }
            }
            return Result;
        }

        /// <summary>
        /// Nothing is written when nothing is selected; otherwise the selection is narrowed to a
        /// common parent and written with bounds and method sources.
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
            string Result = FRootBaseClass;
            return Result;
        }

        /// <summary>
        /// Looked up on first use and cached until deinitialization clears it.
        /// </summary>
        protected internal ClassReference GetRootClass()
        {
            if ((object)FRootClass == null)
            {
                FRootClass = FindRootClass(this);
            }
            ClassReference Result = FRootClass;
            return Result;
        }

        protected internal CustomModuleClass2 GetCustomModuleClass()
        {
            CustomModuleClass2 Result = FCustomModuleClass;
            return Result;
        }

        protected internal IInternalComponentDesigner GetComponentDesigner()
        {
            IInternalComponentDesigner Result = FDesigner;
            return Result;
        }

        protected internal IUpdateManager GetUpdateManager()
        {
            IUpdateManager Result = FRootUpdateManager;
            return Result;
        }

        protected internal TComponentRoot Implementor()
        {
            TComponentRoot Result = this;
            return Result;
        }

        protected internal bool IsFrame(System.MarshalByRefObject AInstance)
        {
            bool Result = FModifiableFrames.IndexOf(AInstance) >= 0;
            return Result;
        }

        /// <summary>
        /// Propagates a change: form editor, module and designer are notified, dependency lists
        /// cleared, the surface refreshed, the modify time set to now and the cached stream freed.
        /// Update managers are notified only when not reverting, and fixups are resolved before
        /// containers are brought to the front.
        /// </summary>
        protected internal void Modified()
        {
            if (FOTAFormEditor != null)
            {
                FOTAFormEditor.FormModified();
            }
            Module.RootModified();
            Module.Notify(TNotifyCode.ncFormModified);
            Designer.RootModified((IRoot)(object)this);
            ClearDependencies();
            if (Surface != null)
            {
                Surface.Update();
            }
            FModifyTime = Environment.GetCurTime();
            TObjectHelper.Free(FRootStream);
            FRootStream = null;
            if (!FRevertingComponent)
            {
                ModifiedUpdateNotification();
            }
            if (RootUpdateManager != null && FRevertingComponent == false)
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
        /// Without a parent the current container is used; AdjustPos true makes each pasted
        /// component pass through AdjustComponent with the stream's bounds and Rect.
        /// </summary>
        protected internal void PasteSelectionFromStream(TMemoryStream S, Component Parent, [In] TRect Rect)
        {
            FCreateContainers = true;
            if (Parent == null)
            {
                Parent = FindCurrentParent();
            }
            SelectReadStream(S, Parent, true, Rect);
            Modified();
        }

        protected internal void RemoveDependenciesOn([In] Component Component)
        {
            ClearDependenciesOn(Component);
            ClearDependencies();
        }

        /// <summary>
        /// Rebuilds a dormant root from its stream, unless closing or already resurrecting. The
        /// finally puts the stream back into FDormantStream, so on failure the root stays dormant
        /// with its stream; only after success is the stream freed and the module told. FReadError
        /// is reset even when nothing happens.
        /// </summary>
        protected internal void Resurrect()
        {
            FReadError = false;
            if (FResurrecting == false && FClosing == false && FDormantStream != null)
            {
                FResurrecting = true;
                TStream DormantStream = FDormantStream;
                try
                {
                    DormantStream.Position = 0L;
                    CreateFromStream(DormantStream);
                    InternalInitializeDesigner(true);
                    UpdateOptions();
                    LoadDependentModules(Root);
                    ResurrectDependentModules(Root);
                }
                finally
                {
                    FDormantStream = DormantStream;
                    FResurrecting = false;
                }
                TObjectHelper.Free(FDormantStream);
                FDormantStream = null;
                FModule.RootResurrected();
            }
        }

        /// <summary>
        /// The root manager reverts the property if it can; otherwise every frame manager that can
        /// revert it does. Modified runs only if something was reverted. RootUpdateManager must be
        /// set before calling.
        /// </summary>
        protected internal void Revert(System.MarshalByRefObject Instance, System.Reflection.MemberInfo PropInfo)
        {
            bool MadeChanges = false;
            if (RootUpdateManager.CanRevert(Instance, PropInfo))
            {
                RootUpdateManager.Revert(Instance, PropInfo);
                MadeChanges = true;
            }
            else
            {
                for (int i = 0; i < FUpdateManagers.GetCount(); i++)
                {
                    IUpdateManager Mgr = (IUpdateManager)(object)FUpdateManagers.Get(i);
                    if (Mgr.CanRevert(Instance, PropInfo))
                    {
                        Mgr.Revert(Instance, PropInfo);
                        MadeChanges = true;
                    }
                }
            }
            if (MadeChanges)
            {
                Modified();
            }
        }

        /// <summary>
        /// Grab handles become active only when asked and the surface designer is not locked.
        /// </summary>
        protected internal void SetActive(bool Value)
        {
            if (Surface != null)
            {
                IGrabHandles GrabHandles = Surface.GrabHandles;
                GrabHandles.SetActive(Value && !(SurfaceDesigner.Locked));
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
        /// Skipped when already up to date or dormant. Roots linked from the root and each owned
        /// component are gathered, the ancestor root is added once, and then this root adds itself
        /// to each dependency's Dependents.
        /// </summary>
        protected internal void UpdateDependencies()
        {
            if (!FDependenciesUpToDate && !(IsDormant()))
            {
                AddComponentDependencies(this, FRoot);
                for (int Index = 0; Index < TComponentHelper.get_ComponentCount(FRoot); Index++)
                {
                    AddComponentDependencies(this, TComponentHelper.get_Components(FRoot, Index));
                }
                if (FAncestorRoot != null && Dependencies.IndexOf(FAncestorRoot.Implementor()) < 0)
                {
                    Dependencies.Add(FAncestorRoot.Implementor());
                }
                for (int Index = 0; Index < Dependencies.Count; Index++)
                {
                    TComponentRoot d = Dependencies.get_Items(Index) as TComponentRoot;
                    d.Dependents.Add(this);
                }
                FDependenciesUpToDate = true;
            }
        }

        /// <summary>
        /// Copies grid, snapping and guideline options to the surface designer and display options
        /// to the surface. The environment's default save format applies only when the original
        /// format is unknown, as for a new root or after ToggleTextDFM.
        /// </summary>
        protected internal void UpdateOptions()
        {
            TDesignerOptions Options = default(TDesignerOptions);
            Environment.GetDesignerOptions(ref Options);
            TDesignSurfaceOptions SurfaceOptions = default(TDesignSurfaceOptions);
            SurfaceOptions.GridSize = Types.Point(Options.GridSizeX, Options.GridSizeY);
            if (SurfaceDesigner != null)
            {
                SurfaceDesigner.GridSize = SurfaceOptions.GridSize;
                SurfaceDesigner.GridAligned = Options.SnapToGrid;
                SurfaceDesigner.Guidelines = Options.UseDesignerGuidelines;
            }
            if (Surface != null)
            {
                SurfaceOptions.DisplayGrid = Options.DisplayGrid;
                SurfaceOptions.ShowComponentCaptions = Options.ShowComponentCaptions;
                SurfaceOptions.ShowDesignerHints = Options.ShowDesignerHints;
                SurfaceOptions.ShowNonVisualComponents = Options.ShowNonVisualComponents;
                SurfaceOptions.ShowExtendedControlHints = Options.ShowExtendedControlHints;
                Surface.SetOptions(SurfaceOptions);
                if (FOrigDFMFormat == TStreamOriginalFormat.sofUnknown)
                {
                    FDFMToText = Options.DFMFormat;
                }
            }
        }

        /// <summary>
        /// Created on first request and reused afterwards.
        /// </summary>
        protected internal IOTAFormEditor GetFormEditor()
        {
            if (FOTAFormEditor == null)
            {
                FOTAFormEditor = new TOTAFormEditor(this);
                FOTAFormEditorRef = FOTAFormEditor;
            }
            IOTAFormEditor Result = FOTAFormEditor;
            return Result;
        }

        /// <summary>
        /// The root uses the editor fetched at initialization; other components use the editor of
        /// their selection item, so a component without one is not edited.
        /// </summary>
        protected internal void Edit([In] Component Component)
        {
            IComponentEditor Editor = null;
            if (Equals(Component, FRoot))
            {
                Editor = FRootEditor;
            }
            else
            {
                IInternalItem Item = (IInternalItem)(object)FSelections.FindItemFor(Component);
                if (Item != null)
                {
                    Editor = Item.Editor;
                }
            }
            if (Editor != null)
            {
                Editor.Edit();
            }
        }

        /// <summary>
        /// A null component is ignored; without Extend the selection is cleared even when the
        /// component has no surface item.
        /// </summary>
        protected internal void Select(System.MarshalByRefObject Component, bool Extend)
        {
            if (Component != null)
            {
                Selections.Items.BeginSelections();
                try
                {
                    if ((Extend == false))
                        Selections.Items.Clear();
                    IInternalItem Item = (IInternalItem)(object)Surface.ItemFor(Component);
                    if (Item != null)
                    {
                        Selections.Items.Add(Item);
                        Item.Show();
                    }
                }
                finally
                {
                    Selections.Items.EndSelections();
                }
            }
        }

        /// <summary>
        /// With a parent, Left and Top are relative to the parent's item and are converted into the
        /// container that will hold the child, snapped to the grid and sized by Width and Height.
        /// Without one an empty rect asks for automatic placement in the current container.
        /// </summary>
        protected internal Component CreateComponent(ClassReference ComponentClass, Component Parent, int Left, int Top, int Width, int Height)
        {
            Component Result;
            TRect R = default(TRect);
            IItem ParentItem = null;
            if (Parent != null)
            {
                IItem ParentDestination = Surface.ItemFor(Parent);
                ParentItem = FindItemParent(ParentDestination);
                R.Left = Left;
                R.Top = Top;
                if ((object)ParentItem != (object)ParentDestination)
                {
                    // Conversion is needed only when the holding container is not the parent's own
                    // item.
                    R.TopLeft = ParentItem.GlobalToLocal(ParentDestination.LocalToGlobal(R.TopLeft));
                }
                R.TopLeft = SurfaceDesigner.PointToGrid(R.TopLeft, false);
                R.Right = R.Left + Width;
                R.Bottom = R.Top + Height;
            }
            else
            {
                R = Types.Rect(0, 0, 0, 0);
            }
            Result = DoCreateComponent(new ComponentPaletteItem(ComponentClass), ParentItem, R);
            return Result;
        }

        /// <summary>
        /// The current palette class is reset even when creation fails.
        /// </summary>
        protected internal Component CreateCurrentComponent(Component Parent, [In] TRect Rect)
        {
            try
            {
                return DoCreateComponent(Environment.GetCurCompClass(), Surface.ItemFor(Parent), Rect);
            }
            finally
            {
                Environment.ResetCompClass();
            }
        }

        protected internal TMethod CreateMethod([In] string Name, TTypeData TypeData)
        {
            TMethod Result = CreateMethod(Name, (IEventInfo)new TEventInfo(TypeData));
            return Result;
        }

        /// <summary>
        /// An empty name gives a method with null code and data. Otherwise the module creates the
        /// source method and the root's subclass gets a matching method, bound to the root.
        /// </summary>
        protected internal TMethod CreateMethod([In] string Name, [In] IEventInfo AEventInfo)
        {
            TMethod Result = new TMethod();
            if (Elrevia.Delphi.Units.System.CompareStr(Name, "") != 0)
            {
                Module.ValidateEdit();
                Module.CreateMethod(Name, AEventInfo);
                Result.Code = Proxies.CreateSubClassMethod(FRoot, Name);
                Result.Data = FRoot;
            }
            else
            {
                Result.Code = null;
                Result.Data = null;
            }
            return Result;
        }

        /// <summary>
        /// Only methods bound to the root have a name here; others give "".
        /// </summary>
        protected internal string GetMethodName([In] TMethod Method)
        {
            string Result;
            if (Method.Code != null && Equals(Method.Data, FRoot))
            {
                Result = TObjectHelper.MethodName(Elrevia.Delphi.Units.System.ClassOfObject(FRoot), Method.Code);
            }
            else
            {
                Result = "";
            }
            return Result;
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
            string Result = Environment.GetPathAndBaseExeName();
            return Result;
        }

        protected internal string GetPrivateDirectory()
        {
            string Result = Environment.GetPrivateDirectory();
            return Result;
        }

        protected internal string GetBaseRegKey()
        {
            string Result = Environment.GetBaseRegKey();
            return Result;
        }

        protected internal TCustomIniFile GetIDEOptions()
        {
            TCustomIniFile Result = Environment.GetIDEOptions();
            return Result;
        }

        /// <summary>
        /// With no selection the root is reported instead, unless an empty selection is allowed or
        /// the list already has entries.
        /// </summary>
        protected internal void GetSelections([In] IDesignerSelections List)
        {
            if (Selections.Count > 0)
            {
                for (int i = 0; i < Selections.Count; i++)
                {
                    List.Add(Selections[i]);
                }
            }
            else
            {
                if (!FAllowNoSelection && List.Count == 0)
                {
                    List.Add(FRoot);
                }
            }
        }

        protected internal bool MethodExists([In] string Name)
        {
            bool Result = Module.MethodExists(Name);
            return Result;
        }

        /// <summary>
        /// An instance designed by another root's designer makes that designer active and visible
        /// and lets it select the instance; otherwise it is selected here.
        /// </summary>
        protected internal void SelectComponent(System.MarshalByRefObject Instance)
        {
            IDesignerNotify n = Classes.FindRootDesigner(Instance);
            IDesigner D = n as IDesigner;
            if (D != null && !Equals(D.Root, Root))
            {
                D.Activate();
                IRoot R = D as IRoot;
                if (R != null)
                {
                    R.Show();
                }
                ((IDesigner60)D).SelectComponent(Instance);
            }
            else
            {
                SelectComponent(Instance, false);
            }
        }

        protected internal void SelectComponent([In] IDesignObject ADesignObject)
        {
            IDesignPersistent IntfWithPersistent = ADesignObject as IDesignPersistent;
            if (IntfWithPersistent != null)
            {
                SelectComponent(IntfWithPersistent.Persistent);
            }
        }

        /// <summary>
        /// Ignored while a selection batch is already open. A null or empty list only clears the
        /// selection; the return still reaches EndSelections through the finally.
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
                    for (int i = 0; i < List.Count; i++)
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
        /// Reports names of components assignable to TypeData's class: this root's components, with
        /// the root itself as SendRootComponent decides, components one level inside frames with a
        /// dotted prefix, then components of imported roots other than the ancestor and not
        /// nestable, prefixed with that root's name and a dot.
        /// </summary>
        protected internal void GetComponentNames(TTypeData TypeData, TGetStrProc Proc)
        {
            StringProcHolder CN = new StringProcHolder();
            CN.Proc = Proc;
            CN.ComponentClass = TypeData.ClassType();
            SendComponentNames(ref CN, Root, "", SendRootComponent(), 0);
            FImportedRootList.Clear();
            Module.GetImportedRoots(AddImportedRoot);
            try
            {
                Component Component;
                for (int i = 0; i < FImportedRootList.Count; i++)
                {
                    IRoot R = ((IComponentDesigner)Designer).FindRoot(FImportedRootList.get_Strings(i));
                    if (R != null)
                    {
                        Component = R.Root;
                        if (Component != null)
                        {
                            if (FAncestorRoot == null || !Equals(FAncestorRoot.Root, Component))
                            {
                                if (IsNestableRoot(R) == false)
                                {
                                    SendComponentNames(ref CN, Component, string.Concat(TComponentHelper.get_Name(Component), TypInfo.DotSep), !Equals(FRoot, Component), 1);
                                }
                            }
                        }
                    }
                }
            }
            finally
            {
                FImportedRootList.Clear();
            }
        }

        /// <summary>
        /// Resolves a name in this order: a nested name in this root; "Root.Comp" as component Comp
        /// of root Root; a plain name as a component of this root and then as an open root of that
        /// name, case-insensitively; finally a name equal to the resolved root's own name gives
        /// that root. Example: "Form2.Button1" finds Button1 in the root named Form2.
        /// </summary>
        protected internal Component GetComponent([In] string Name)
        {
            Component Result = Classes.FindNestedComponent(FRoot, Name);
            if (Result == null)
            {
                Component R;
                // Pos is 1-based, so 0 means the name has no dot.
                int P = Elrevia.Delphi.Units.System.Pos(TypInfo.DotSep, Name);
                string FirstPart;
                IRoot R1;
                if (P == 0)
                {
                    R = FRoot;
                    FirstPart = Name;
                }
                else
                {
                    R1 = ((IComponentDesigner)Designer).FindRoot(Elrevia.Delphi.Units.System.Copy(Name, 1, P - 1));
                    R = null;
                    if (R1 != null)
                    {
                        R = R1.Root;
                    }
                    FirstPart = Elrevia.Delphi.Units.System.Copy(Name, P + (TypInfo.DotSep != null ? TypInfo.DotSep.Length : 0), int.MaxValue);
                }
                Result = null;
                if (R != null)
                {
                    Result = TComponentHelper.FindComponent(R, FirstPart);
                }
                if (Result == null && P == 0)
                {
                    R = null;
                    R1 = ((IComponentDesigner)Designer).FindRoot(Name);
                    if (R1 != null)
                    {
                        R = R1.Root;
                        if (SysUtils.SameText(TComponentHelper.get_Name(R), Name))
                        {
                            Result = R;
                        }
                    }
                }
                if (Result == null && R != null && SysUtils.SameText(FirstPart, TComponentHelper.get_Name(R)))
                {
                    Result = R;
                }
            }
            return Result;
        }

        /// <summary>
        /// Components owned by something other than this root, such as frame contents, get the
        /// owner's name path as prefix: "Frame1.Button1".
        /// </summary>
        protected internal string GetComponentName(Component Component)
        {
            Component Owner;
            string Result = "";
            if (Component != null)
            {
                Result = TComponentHelper.get_Name(Component);
                Owner = TComponentHelper.get_Owner(Component);
                if (!Equals(Component, FRoot) && Owner != null && !Equals(Owner, Root))
                {
                    string NamePath = (Elrevia.Delphi.Units.System.GetClassHelper(Owner, typeof(TComponentHelper)) as IPersistentPath).GetNamePath();
                    if ((NamePath != null ? NamePath.Length : 0) > 0)
                    {
                        Result = string.Concat((Elrevia.Delphi.Units.System.GetClassHelper(Owner, typeof(TComponentHelper)) as IPersistentPath).GetNamePath(), TypInfo.DotSep, Result);
                    }
                }
            }
            return Result;
        }

        protected internal System.MarshalByRefObject GetObject([In] string Name)
        {
            System.MarshalByRefObject Result = GetComponent(Name);
            return Result;
        }

        /// <summary>
        /// For a name path with a dot, the first segment is resolved as a component and the rest
        /// kept, then the component's full name is put in front. Example: "Button1.Font" gives
        /// ".Font" plus "Button1". If the first segment is not found, the path comes back
        /// unchanged; without a dot only the component name remains.
        /// </summary>
        protected internal string GetObjectName(System.MarshalByRefObject Instance)
        {
            string Result = (Elrevia.Delphi.Units.System.GetClassHelper(Instance, typeof(TPersistentHelper)) as IPersistentPath).GetNamePath();
            if (Elrevia.Delphi.Units.System.Pos(".", Result) != 0)
            {
                Instance = GetComponent(Elrevia.Delphi.Units.System.Copy(Result, 1, Elrevia.Delphi.Units.System.Pos(".", Result) - 1));
                if (Instance == null)
                {
                    return Result;
                }
                Elrevia.Delphi.Units.System.Delete(ref Result, 1, Elrevia.Delphi.Units.System.Pos(".", Result) - 1);
            }
            else
            {
                Result = "";
            }
            if (Instance is Component)
            {
                Result = string.Concat(GetComponentName(Instance as Component), Result);
            }
            return Result;
        }

        protected internal void GetObjectNames(TTypeData TypeData, TGetStrProc Proc)
        {
            GetComponentNames(TypeData, Proc);
        }

        /// <summary>
        /// True when the root class's parent has a named method at that code address.
        /// </summary>
        protected internal bool MethodFromAncestor([In] TMethod Method)
        {
            bool Result = Elrevia.Delphi.Units.System.CompareStr(
                TObjectHelper.MethodName(TObjectHelper.ClassParent(Elrevia.Delphi.Units.System.ClassOfObject(FRoot)), Method.Code), "") != 0;
            return Result;
        }

        /// <summary>
        /// Components of this root are linkable; those of another root only when that root is
        /// imported by this module.
        /// </summary>
        protected internal bool IsComponentLinkable(Component Component)
        {
            bool Result = true;
            Component R = FindRootOf(Component);
            if (!Equals(R, FRoot))
            {
                FImportedRootList.Clear();
                Module.GetImportedRoots(AddImportedRoot);
                for (int Index = 0; Index < FImportedRootList.Count; Index++)
                {
                    IRoot ancestorRoot = ((IComponentDesigner)Designer).FindRoot(FImportedRootList.get_Strings(Index));
                    if (ancestorRoot != null && Equals(ancestorRoot.Root, R))
                    {
                        return Result;
                    }
                }
                Result = false;
            }
            return Result;
        }

        protected internal bool IsComponentHidden(Component Component)
        {
            bool Result = ComponentDesigner.IsNoIconComponent(Component);
            return Result;
        }

        /// <summary>
        /// Imports the root that owns the component, making it linkable.
        /// </summary>
        protected internal void MakeComponentLinkable(Component Component)
        {
            if (Component != null)
            {
                Component r = FindRootOf(Component);
                if (r != null)
                {
                    Module.ImportRoot(TComponentHelper.get_Name(r));
                }
            }
        }

        protected internal bool GetIsDormant()
        {
            bool Result = IsDormant();
            return Result;
        }

        protected internal void GetProjectModules(TGetModuleProc Proc)
        {
            Module.GetProjectModules(Proc);
        }

        protected internal IDesigner GetAncestorDesigner()
        {
            IDesigner Result;
            if (FAncestorRoot != null)
            {
                Result = FAncestorRoot.GetDesigner();
            }
            else
            {
                Result = null;
            }
            return Result;
        }

        protected internal bool IsSourceReadOnly()
        {
            bool Result = Module.ReadOnly;
            return Result;
        }

        /// <summary>
        /// Largest right and bottom edge of any item's extended rect plus the scroll position;
        /// (0,0) without a surface or items. Example: right edges 300 and 450 with scroll X 20 give
        /// X 470.
        /// </summary>
        protected internal TPoint GetScrollRanges([In] TPoint ScrollPosition)
        {
            TPoint Result = default(TPoint);
            Result.X = 0;
            Result.Y = 0;
            if (Surface != null)
            {
                for (int _n = 0; _n < Surface.ItemsCount; _n++)
                {
                    IItem each = Surface[_n];
                    TRect r = each.ExtendedRect;
                    Result.X = Elrevia.Vcl.Units.Math.Max(Result.X, ScrollPosition.X + r.Right);
                    Result.Y = Elrevia.Vcl.Units.Math.Max(Result.Y, ScrollPosition.Y + r.Bottom);
                }
            }
            return Result;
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
        /// FAllowNoSelection is reset so GetSelections falls back to the root again.
        /// </summary>
        protected internal void ClearSelection()
        {
            Selections.Items.BeginSelections();
            try
            {
                FSelections.Items.Clear();
            }
            finally
            {
                Selections.Items.EndSelections();
            }
            FAllowNoSelection = false;
        }

        /// <summary>
        /// Deletes the selection unless it is empty or includes the root. A read-only source
        /// throws. Items that cannot be deleted abort the call, or with ADoAll only turn off undo.
        /// Otherwise the selection is narrowed to a common parent and saved to the undo stream with
        /// its parent. Each selected object is then freed, the next surface item selected and the
        /// root marked modified.
        /// </summary>
        protected internal void DeleteSelection(bool ADoAll = false)
        {
            SurfaceDesigner.CancelDragging();
            if (FSelections.Count <= 0 || IsRootSelected())
                return;
            if (IsSourceReadOnly())
            {
                throw new Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Design.Units.ComponentDesigner), "Elrevia.Vcl.Design.ComponentDesigner:sCantDeleteComponent"));
            }
            System.MarshalByRefObject F;
            bool All = true;
            for (int i = 0; i < FSelections.Count; i++)
            {
                try
                {
                    FSelections.Items[i].ValidateDeletable();
                }
                catch (ECannotDeleteNonComponentException)
                {
                    if (ADoAll)
                    {
                        All = false;
                    }
                    else
                    {
                        SysUtils.Abort();
                    }
                }
            }
            Module.ValidateEdit();
            // The previous undo stream is dropped even when no new one can be made.
            TObjectHelper.Free(FUndoStream);
            FUndoStream = null;
            if (All)
            {
                FUndoStream = new TMemoryStream();
                try
                {
                    ForceCommonParent();
                    FUndoParent = Elrevia.Vcl.Design.Units.Designer.ExtractComponent(Selections.Items[0].Parent);
                    StreamSelection(FUndoStream, false, false, null);
                }
                catch
                {
                    TObjectHelper.Free(FUndoStream);
                    FUndoStream = null;
                    throw;
                }
            }
            Selections.Items.BeginSelections();
            try
            {
                IDesigner Intf = (IDesigner)(object)this;
                // The loop relies on freeing each object removing it from the selection, as
                // InstanceRemoved does.
                while (Selections.Count > 0)
                {
                    F = FSelections.GetPersistents(0);
                    Environment.ItemDeleted(Intf, F);
                    if (F is Component)
                    {
                        RemoveFrames(this, F as Component);
                    }
                    TObjectHelper.Free(F);
                }
            }
            finally
            {
                Selections.Items.EndSelections();
            }
            Select(Elrevia.Vcl.Design.Units.Designer.ExtractPersistent(Surface.FindNextItem(null, false)), false);
            Modified();
        }

        protected internal void NoSelection()
        {
            Selections.Items.BeginSelections();
            try
            {
                FSelections.Items.Clear();
                FAllowNoSelection = true;
            }
            finally
            {
                Selections.Items.EndSelections();
            }
        }

        /// <summary>
        /// File editor 0 is the implementation, 1 the form and 2 the interface; any the module
        /// lacks gives "".
        /// </summary>
        protected internal void ModuleFileNames(ref string ImplFileName, ref string IntfFileName, ref string FormFileName)
        {
            IOTAModule Module = FModule.Module;
            ImplFileName = Module.ModuleFileEditors(0).FileName;
            if (Module.ModuleFileCount > 1)
            {
                FormFileName = Module.ModuleFileEditors(1).FileName;
            }
            else
            {
                FormFileName = "";
            }
            if (Module.ModuleFileCount > 2)
            {
                IntfFileName = Module.ModuleFileEditors(2).FileName;
            }
            else
            {
                IntfFileName = "";
            }
        }

        protected internal string GetRootClassName()
        {
            string Result = TObjectHelper.ClassName(FRootClass);
            return Result;
        }

        /// <summary>
        /// Strips a leading 'T' from names longer than one character and appends 1, 2, ... until
        /// unused. The root update manager checks the name when it has a component; otherwise only
        /// the root's own components are checked. Example: "TButton" gives "Button1", or "Button2"
        /// if that exists.
        /// </summary>
        protected internal string UniqueName([In] string ClassName)
        {
            string Suffix;
            if ((ClassName != null ? ClassName.Length : 0) > 1 && ClassName[0] == 'T')
            {
                Suffix = Elrevia.Delphi.Units.System.Copy(ClassName, 2, 255);
            }
            else
            {
                Suffix = ClassName;
            }
            int I = 1;
            string Result;
            while (true)
            {
                Result = SysUtils.Format("%s%d", new object[] { Suffix, I });
                if (RootUpdateManager != null && RootUpdateManager.Component != null)
                {
                    if (RootUpdateManager.NameExists(Result) == false)
                        break;
                }
                else if (TComponentHelper.FindComponent(Root, Result) == null)
                    break;
                ++I;
            }
            return Result;
        }

        protected internal void RenameMethod([In] string CurName, [In] string NewName)
        {
            FModule.RenameMethod(CurName, NewName);
        }

        /// <summary>
        /// A component in this root's ownership chain is edited here; otherwise its owner's root is
        /// used, and a component without owner or open root is ignored.
        /// </summary>
        protected internal void EditComponent([In] Component Component)
        {
            IInternalRoot r;
            if (IsOwnedBy(Component, Root))
            {
                r = (IInternalRoot)(object)this;
            }
            else
            {
                if (TComponentHelper.get_Owner(Component) == null)
                    return;
                r = (IInternalRoot)(object)((IComponentDesigner)Designer).FindRoot(TComponentHelper.get_Owner(Component));
                if (r == null)
                    return;
            }
            r.Select(Component, false);
            r.Edit(Component);
        }

        protected internal string GetDesignerExtension()
        {
            string Result = FDesigner.GetExtension();
            return Result;
        }

        protected internal Component FindRootAncestor([In] string AClassName)
        {
            Component Result;
            IRoot r = FDesigner.OpenRootClass(AClassName);
            if (r != null)
            {
                Result = r.Root;
            }
            else
            {
                Result = null;
            }
            return Result;
        }

        protected internal Component FindGlobalComponent([In] string Name)
        {
            Component Result = Environment.FindComponent(Name);
            return Result;
        }

        protected internal ICustomModule GetCustomModule()
        {
            ICustomModule Result = FCustomModule;
            return Result;
        }

        protected internal ISelectionEditorList GetSelectionEditors()
        {
            ISelectionEditorList Result = DesignEditors.GetSelectionEditors((IDesigner)(object)this);
            return Result;
        }

        protected internal IComponentEditor GetComponentEditor()
        {
            IComponentEditor Result;
            if (Selections.Count == 1)
            {
                Result = ((IInternalItem)(object)Selections.Items[0]).Editor;
            }
            else
            {
                Result = null;
            }
            return Result;
        }

        protected internal IItem FindSelection(System.MarshalByRefObject Instance)
        {
            IItem Result = FSelections.FindItemFor(Instance);
            return Result;
        }

        protected internal bool IsAnchorSelection(System.MarshalByRefObject Instance)
        {
            bool Result = FSelections.Count > 1 && Equals(FSelections[0], Instance);
            return Result;
        }

        protected internal IInternalPaletteItem GetPaletteItem(ClassReference ComponentClass)
        {
            IInternalPaletteItem Result = Environment.GetPaletteItem(ComponentClass);
            return Result;
        }

        /// <summary>
        /// Validates a rename and spreads it. Components owned below the root may not rename
        /// inherited parts of a modifiable frame. The second branch is skipped only when renaming
        /// the owned root while it loads; there duplicates, inherited names and "OWNER" are
        /// refused, source and descendents are renamed, or RenameRoot runs for the root.
        /// Dependents' cached streams are dropped, and listeners and the environment are told.
        /// </summary>
        protected internal void ValidateRename(Component AComponent, [In] string CurName, [In] string NewName)
        {
            if (AComponent != null && TComponentHelper.get_Owner(AComponent) != null && !Equals(AComponent, FRoot) && !Equals(TComponentHelper.get_Owner(AComponent), Root))
            {
                if ((TComponentHelper.get_ComponentState(AComponent) & (TComponentState.csAncestor | TComponentState.csDestroying)) == TComponentState.csAncestor &&
                    Elrevia.Delphi.Units.System.CompareStr(CurName, "") != 0 && FIgnoreRename == false && FRevertingComponent == false &&
                    ModifiableFrame(TComponentHelper.get_Owner(AComponent)))
                {
                    throw new Exception(SysUtils.Format(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Design.Units.ComponentDesigner), "Elrevia.Vcl.Design.ComponentDesigner:sRenamingAncestor"),
                        new object[] { CurName }));
                }
            }
            else if (AComponent == null || TComponentHelper.get_Owner(AComponent) == null || !Equals(AComponent, FRoot) ||
                     (TComponentHelper.get_ComponentState(FRoot) & TComponentState.csLoading) == 0)
            {
                if (AComponent != null && !Equals(AComponent, FRoot))
                {
                    // The duplicate check ignores case-only changes of the same name.
                    if (FRootUpdateManager != null && SysUtils.CompareText(CurName, NewName) != 0 && FRootUpdateManager.NameExists(NewName))
                    {
                        throw new Exception(SysUtils.Format(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Design.Units.ComponentDesigner), "Elrevia.Vcl.Design.ComponentDesigner:sComponentAlreadyExists"),
                            new object[] { NewName }));
                    }
                    if ((TComponentHelper.get_ComponentState(AComponent) & TComponentState.csAncestor) != 0 && Elrevia.Delphi.Units.System.CompareStr(CurName, "") != 0 &&
                        FIgnoreRename == false && FRevertingComponent == false)
                    {
                        throw new Exception(SysUtils.Format(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Design.Units.ComponentDesigner), "Elrevia.Vcl.Design.ComponentDesigner:sRenamingAncestor"),
                            new object[] { CurName }));
                    }
                    // Compared case-insensitively, so "owner" is refused as well.
                    if (SysUtils.CompareText(NewName, "OWNER") == 0)
                    {
                        throw new Exception(SysUtils.Format(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Design.Units.ComponentDesigner), "Elrevia.Vcl.Design.ComponentDesigner:sComponentAlreadyExists"),
                            new object[] { NewName }));
                    }
                    // Source is renamed only for components this root introduced, and only when
                    // the name becomes empty or the root owns the component directly outside an
                    // update.
                    if ((TComponentHelper.get_ComponentState(AComponent) & TComponentState.csAncestor) == 0)
                    {
                        if (Elrevia.Delphi.Units.System.CompareStr(NewName, "") == 0 ||
                            (FIgnoreRename == false && TComponentHelper.get_Owner(AComponent) != null && Equals(TComponentHelper.get_Owner(AComponent), FRoot)))
                        {
                            ICompInfo CompInfo = new TCompInfo((IInternalRoot)(object)this, AComponent);
                            Module.RenameComponent(CompInfo, CurName, NewName);
                        }
                    }
                    if (FRootUpdateManager != null)
                    {
                        FRootUpdateManager.RenameDescendents(CurName, NewName);
                    }
                    if (FOTAFormEditor != null)
                    {
                        FOTAFormEditor.NotifyRenamed(AComponent, CurName, NewName);
                    }
                }
                else
                {
                    RenameRoot(this, CurName, NewName);
                }
                // Dependents cache streams that refer to the old name, so their copies are freed
                // to force a rewrite.
                if ((TComponentHelper.get_ComponentState(FRoot) & TComponentState.csLoading) == 0 && Elrevia.Delphi.Units.System.CompareStr(NewName, "") != 0)
                {
                    if (Equals(AComponent, Root) || (AComponent != null && TComponentHelper.get_Owner(AComponent) != null))
                    {
                        FDesigner.UpdateRootDependents();
                        for (int i = 0; i < Dependents.Count; i++)
                        {
                            TComponentRoot Dependent = Dependents.get_Items(i) as TComponentRoot;
                            TObjectHelper.Free(Dependent.FRootStream);
                            Dependent.FRootStream = null;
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
        /// A new instance drops the undo stream unless undo is replaying, tells listeners last to
        /// first, and resets the selectable-component cache.
        /// </summary>
        protected internal void InstanceInserted(System.MarshalByRefObject AInstance)
        {
            IDesigner Intf;
            IDesignNotification DesignNotification;
            if (!FInUndo)
            {
                TObjectHelper.Free(FUndoStream);
                FUndoStream = null;
            }
            Intf = (IDesigner)(object)this;
            for (int Index = ComponentDesigner.DesignNotifications.GetCount() - 1; Index >= 0; Index--)
            {
                DesignNotification = (IDesignNotification)(object)ComponentDesigner.DesignNotifications.Get(Index);
                if (DesignNotification != null)
                {
                    DesignNotification.ItemInserted(Intf, AInstance);
                }
            }
            FSelectableComponents = new Component[0];
        }

        /// <summary>
        /// Removes every trace of an instance: the root manager is told, the instance leaves marks,
        /// selection and grab handles, its own frame manager is dropped while others are told, the
        /// environment is told, a frame's contents leave the surface, and listeners are told.
        /// Cached stream and selectable list are reset.
        /// </summary>
        protected internal void InstanceRemoved(System.MarshalByRefObject AInstance)
        {
            if (RootUpdateManager != null)
            {
                RootUpdateManager.Notification(AInstance, TOperation.opRemove);
            }
            Selections.Items.BeginSelections();
            try
            {
                IItem Item = FSelections.FindItemFor(AInstance);
                if (Item != null)
                {
                    if (FMarkedItems != null)
                    {
                        FMarkedItems.Remove(Item);
                    }
                    FSelections.Items.Remove(Item);
                    IItem Selection = FSurface.GrabHandles.Selection;
                    if (Selection != null && Selection.Equals(Item))
                    {
                        FSurface.GrabHandles.Selection = null;
                    }
                }
            }
            finally
            {
                Selections.Items.EndSelections();
            }
            // Walks backwards so deleting a manager does not skip the next one.
            for (int Index = UpdateManagers.GetCount() - 1; Index >= 0; Index--)
            {
                IUpdateManager UpdateManager = (IUpdateManager)(object)UpdateManagers.Get(Index);
                if (Equals(UpdateManager.Component, AInstance))
                {
                    UpdateManagers.Delete(Index);
                }
                else
                {
                    UpdateManager.Notification(AInstance, TOperation.opRemove);
                }
            }
            IDesigner Intf = (IDesigner)(object)this;
            Environment.ItemDeleted(Intf, AInstance);
            if (AInstance is Component && IsFrame(AInstance))
            {
                Component Frame = AInstance as Component;
                for (int i = 0; i < TComponentHelper.get_ComponentCount(Frame); i++)
                {
                    Surface.InstanceRemoved(TComponentHelper.get_Components(Frame, i));
                }
            }
            FModifiableFrames.Remove(AInstance);
            IDesignNotification DesignNotification;
            for (int Index = ComponentDesigner.DesignNotifications.GetCount() - 1; Index >= 0; Index--)
            {
                DesignNotification = (IDesignNotification)(object)ComponentDesigner.DesignNotifications.Get(Index);
                if (DesignNotification != null)
                {
                    DesignNotification.ItemDeleted(Intf, AInstance);
                }
            }
            TObjectHelper.Free(FRootStream);
            FRootStream = null;
            FSelectableComponents = new Component[0];
        }

        protected internal bool ModifiableFrame(Component AComponent)
        {
            bool Result = (FModifiableFrames.IndexOf(AComponent) != -1);
            return Result;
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
        /// A read-only source is refused before the module's own check.
        /// </summary>
        protected internal void ValidateModification()
        {
            if (Module.ReadOnly)
            {
                throw new Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Design.Units.ComponentDesigner), "Elrevia.Vcl.Design.ComponentDesigner:sReadOnlySource"));
            }
            Module.ValidateEdit();
        }

        protected internal bool CanUndelete()
        {
            bool Result = FUndoStream != null;
            return Result;
        }

        /// <summary>
        /// Replays the last delete into its old parent without moving anything. FInUndo lets
        /// no-icon components through and keeps InstanceInserted from dropping the stream being
        /// read. The stream is freed afterwards, so undo works once.
        /// </summary>
        protected internal void DoUndelete()
        {
            if (FUndoStream != null)
            {
                FInUndo = true;
                try
                {
                    FUndoStream.Position = 0L;
                    SelectReadStream(FUndoStream, FUndoParent, false, ComponentDesigner.EmptyRect);
                    TObjectHelper.Free(FUndoStream);
                    FUndoStream = null;
                    Modified();
                }
                finally
                {
                    FInUndo = false;
                }
            }
        }

        /// <summary>
        /// Class help for the selected component when the help trait allows it; otherwise the fixed
        /// context help id.
        /// </summary>
        protected internal void ShowHelp()
        {
            bool Shown = false;
            IOTAHelpServices IntfHelp = (IOTAHelpServices)(object)ElreviaIDE.GetService(typeof(IOTAHelpServices));
            if (IntfHelp != null)
            {
                if (SelectedComponent() != null)
                {
                    IOTAPersonalityHelpTrait PersonalityTrait = IntfHelp.GetPersonalityHelpTrait("");
                    IManagedHelpTrait HelpTrait = PersonalityTrait as IManagedHelpTrait;
                    if (HelpTrait != null)
                    {
                        HelpTrait.ShowClassHelp(SelectedComponent());
                        Shown = true;
                    }
                }
                if ((Shown == false))
                    IntfHelp.ShowContextHelp(1250);
            }
        }

        /// <summary>
        /// Only frame instances created here expose their children for selection.
        /// </summary>
        protected internal bool HasSelectableChildren(Component AComponent)
        {
            bool Result = IsFrame(AComponent);
            return Result;
        }

        protected internal int GetSelectableComponentCount()
        {
            EnsureSelectableComponents();
            Component[] Components = FSelectableComponents;
            int Result = Components == null ? 0 : Components.Length;
            return Result;
        }

        /// <summary>
        /// Index is not range-checked here.
        /// </summary>
        protected internal Component GetSelectableComponents(int Index)
        {
            EnsureSelectableComponents();
            Component Result = FSelectableComponents[Index];
            return Result;
        }

        /// <summary>
        /// Opens a bracket in which ValidateRename allows renaming inherited components and skips
        /// source renames.
        /// </summary>
        protected internal void Updating([In] IUpdateManager Context)
        {
            FIgnoreRename = true;
        }

        void IUpdateManagerCallback.Updating(IUpdateManager Context)
        {
            this.Updating(Context);
        }

        /// <summary>
        /// Closes the bracket, resyncs containers, and tells the root manager it was modified when
        /// the notice came from a different manager.
        /// </summary>
        protected internal void Updated([In] IUpdateManager Context)
        {
            FIgnoreRename = false;
            if (FSurface != null)
            {
                FSurface.ResyncContainers();
                FSurface.MoveContainersFront();
            }
            if (!ComponentDesigner.SameImplementation(Context, FRootUpdateManager))
            {
                FRootUpdateManager.Modified();
            }
        }

        void IUpdateManagerCallback.Updated(IUpdateManager Context)
        {
            this.Updated(Context);
        }

        /// <summary>
        /// Clears the grab handles when they sit on the instance being deleted or on one of its
        /// direct children.
        /// </summary>
        protected internal void Deleting([In] IUpdateManager Context, System.MarshalByRefObject Instance)
        {
            IItem GHSel = FSurface.GrabHandles.Selection;
            if (GHSel != null)
            {
                if (Equals(Elrevia.Vcl.Design.Units.Designer.ExtractPersistent(GHSel), Instance) ||
                    Equals(Elrevia.Vcl.Design.Units.Designer.ExtractPersistent(GHSel.Parent), Instance))
                {
                    FSurface.GrabHandles.Selection = null;
                }
            }
        }

        void IUpdateManagerCallback.Deleting(IUpdateManager Context, System.MarshalByRefObject Instance)
        {
            this.Deleting(Context, Instance);
        }

        /// <summary>
        /// Frames built for an update manager get no manager of their own; the flag is set back to
        /// true afterwards rather than to its earlier value.
        /// </summary>
        protected internal Component UpdateManagerCreateComponent(ClassReference ComponentClass, [In] Component Owner)
        {
            FCreateFrameManagers = false;
            try
            {
                return FrameCreateComponent(ComponentClass, Owner);
            }
            finally
            {
                FCreateFrameManagers = true;
            }
        }

        Component IUpdateManagerCallback.CreateComponent(ClassReference ComponentClass, Component Owner)
        {
            return this.UpdateManagerCreateComponent(ComponentClass, Owner);
        }

        /// <summary>
        /// Installs the ancestor lookup before writing so frame and inherited components are
        /// written as differences.
        /// </summary>
        protected internal void WriteComponent(TWriter Writer, Component Component)
        {
            Writer.OnFindAncestor = WriterFindAncestor;
            Writer.WriteComponent(Component);
        }

        void IUpdateManagerCallback.WriteComponent(TWriter Writer, Component Component)
        {
            this.WriteComponent(Writer, Component);
        }

        /// <summary>
        /// Skipped when the root is selected or controls are locked. The first selected item is the
        /// reference. Example: oaAlignRight with reference Left 40 and Width 100 sets each Left to
        /// 140 minus its own width; oaCenterHorizontally centres each on 90. Modified still runs
        /// when nothing was selected.
        /// </summary>
        protected internal void Align(OTAAffect Affect)
        {
            AffectHolder D = new AffectHolder();
            D.Affect = Affect;
            IControlLayout[] Items = null;
            if (IsRootSelected() || GetLocked() == true)
                return;
            if (Selections.Count != 0)
            {
                ForceCommonParent();
                Items = CreateAlignItems(this);
                if ((Items != null ? Items.Length : 0) > 0)
                {
                    IControlLayout Item = Items[0];
                    switch (D.Affect)
                    {
                        case OTAAffect.oaAlignLeft:
                            AlignItems(ref D, Item.Left, Items);
                            break;
                        case OTAAffect.oaAlignRight:
                            AlignItems(ref D, Item.Left + Item.Width, Items);
                            break;
                        case OTAAffect.oaCenterHorizontally:
                            AlignItems(ref D, Item.Left + Item.Width / 2, Items);
                            break;
                        case OTAAffect.oaAlignTop:
                            AlignItems(ref D, Item.Top, Items);
                            break;
                        case OTAAffect.oaAlignBottom:
                            AlignItems(ref D, Item.Top + Item.Height, Items);
                            break;
                        case OTAAffect.oaCenterVertically:
                            AlignItems(ref D, Item.Top + Item.Height / 2, Items);
                            break;
                        case OTAAffect.oaSpaceHorizontally:
                        case OTAAffect.oaSpaceVertically:
                            SpaceItems(ref D, ref Items);
                            break;
                        case OTAAffect.oaCenterInWindowHorizontally:
                        case OTAAffect.oaCenterInWindowVertically:
                            CenterInWindow(ref D, Items);
                            break;
                        case OTAAffect.oaSendToBack:
                            SendToBack();
                            break;
                        case OTAAffect.oaBringToFront:
                            BringToFront();
                            break;
                        case OTAAffect.oaAlignToGrid:
                            AlignToGrid();
                            break;
                        case OTAAffect.oaToggleGridAlign:
                            SurfaceDesigner.GridAligned = !SurfaceDesigner.GridAligned;
                            break;
                        case OTAAffect.oaIncreaseHorizontalSpaceBy1:
                        case OTAAffect.oaIncreaseVerticalSpaceBy1:
                            AdjustSpace(ref D, ref Items, 1);
                            break;
                        case OTAAffect.oaDecreaseHorizontalSpaceBy1:
                        case OTAAffect.oaDecreaseVerticalSpaceBy1:
                            AdjustSpace(ref D, ref Items, -1);
                            break;
                        case OTAAffect.oaRemoveHorizontalSpace:
                        case OTAAffect.oaRemoveVerticalSpace:
                            RemoveSpace(ref D, ref Items);
                            break;
                    }
                }
            }
            Modified();
        }

        void IOTAAlignable.Align(OTAAffect Affect)
        {
            this.Align(Affect);
        }

        /// <summary>
        /// Sizes the selection after narrowing it to a common parent. Smallest and largest use the
        /// extremes over all items, Same uses the first item's size, Specific uses Value. Example:
        /// widths 60, 80, 100 with oaLargestWidth all become 100.
        /// </summary>
        protected internal void Size(OTASizeAffect Affect, int Value)
        {
            if (Selections.Count <= 0 || GetLocked())
                return;
            ForceCommonParent();
            if (Selections.Count == 0)
                return;
            int MinWidth = int.MaxValue;
            int MaxWidth = 0;
            int MinHeight = int.MaxValue;
            int MaxHeight = 0;
            IControlLayout[] Items = CreateSizeItems(this);
            int CurrWidth = Items[0].Width;
            int CurrHeight = Items[0].Height;
            int Count = Items != null ? Items.Length : 0;
            for (int Index = 0; Index < Count; Index++)
            {
                IControlLayout I = Items[Index];
                if (I.Width < MinWidth)
                {
                    MinWidth = I.Width;
                }
                if (I.Width > MaxWidth)
                {
                    MaxWidth = I.Width;
                }
                if (I.Height < MinHeight)
                {
                    MinHeight = I.Height;
                }
                if (I.Height > MaxHeight)
                {
                    MaxHeight = I.Height;
                }
            }
            for (int _n = 0; _n < Count; _n++)
            {
                IControlLayout each = Items[_n];
                switch (Affect)
                {
                    case OTASizeAffect.oaSmallestWidth:
                        each.Width = MinWidth;
                        break;
                    case OTASizeAffect.oaLargestWidth:
                        each.Width = MaxWidth;
                        break;
                    case OTASizeAffect.oaSpecificWidth:
                        each.Width = Value;
                        break;
                    case OTASizeAffect.oaSmallestHeight:
                        each.Height = MinHeight;
                        break;
                    case OTASizeAffect.oaLargestHeight:
                        each.Height = MaxHeight;
                        break;
                    case OTASizeAffect.oaSpecificHeight:
                        each.Height = Value;
                        break;
                    case OTASizeAffect.oaSameWidth:
                        each.Width = CurrWidth;
                        break;
                    case OTASizeAffect.oaSameHeight:
                        each.Height = CurrHeight;
                        break;
                    case OTASizeAffect.oaSameSize:
                        each.Width = CurrWidth;
                        each.Height = CurrHeight;
                        break;
                }
            }
            Modified();
        }

        void IOTAAlignable.Size(OTASizeAffect Affect, int Value)
        {
            this.Size(Affect, Value);
        }

        /// <summary>
        /// SelectedOnly true flips only the current level, passing AllLevels false.
        /// </summary>
        protected internal void IFlipChildren_FlipChildren(bool SelectedOnly)
        {
            FlipChildren(!SelectedOnly);
        }

        void IFlipChildren.FlipChildren(bool SelectedOnly)
        {
            this.IFlipChildren_FlipChildren(SelectedOnly);
        }

        protected internal bool GetTextDFM()
        {
            bool Result = FDFMToText;
            return Result;
        }

        /// <summary>
        /// True only when some selected component is inherited, the root has no descendents and the
        /// root itself is not selected.
        /// </summary>
        protected internal bool CanRevert()
        {
            bool Result = HasAncestorSelection(this) && RootUpdateManager.HasDescendents == false && IsRootSelected() == false;
            return Result;
        }

        protected internal bool CanModify()
        {
            bool Result = !Module.ReadOnly;
            return Result;
        }

        /// <summary>
        /// Builds a new list on each call.
        /// </summary>
        protected internal IDesignerSelections GetSelection()
        {
            IDesignerSelections Result = DesignIntf.CreateSelectionList();
            GetSelections(Result);
            return Result;
        }

        protected internal bool GetLocked()
        {
            bool Result = FDesigner.ControlsLocked;
            return Result;
        }

        protected internal void Dialog(TDesignDialog Dialog)
        {
            Environment.ExecDesignDialog(Dialog);
        }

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
                    ToggleTextDFM(this);
                    break;
                case TDesignCommand.dmViewAsText:
                    DoViewAsText();
                    break;
                case TDesignCommand.dmRevert:
                    RevertSelection(this);
                    break;
            }
        }

        protected internal void DoViewAsText()
        {
            Module.SwapSourceVisualView();
        }

        protected internal virtual void SelectComponent(System.MarshalByRefObject Component, bool Extend)
        {
            Select(Component, Extend);
        }

        protected internal ICustomModule CustomModule
        {
            get
            {
                ICustomModule result = FCustomModule;
                return result;
            }
        }

        protected internal CustomModuleClass2 CustomModuleClass
        {
            get
            {
                CustomModuleClass2 result = FCustomModuleClass;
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

        /// <summary>
        /// Registers with the designer first, then sets up selection and list state. A stream or
        /// existing file is loaded, taking the disk age from the stream or the file; otherwise a
        /// new root is made from the names and stamped with the current time. On failure the
        /// designer is torn down if initialization began, the root leaves the list and the
        /// exception is rethrown.
        /// </summary>
        public TComponentRoot([In] IComponentDesigner Designer, [In] IDesignerModule AModule, [In] string AFileName, bool Existing,
                              [In] IDatedStream RootStream, [In] IDatedStream DesignStream, [In] string ARootName, [In] string AAncestor, [In] string AFileSystem)
        {
            RootAncestorNames Names = new RootAncestorNames();
            Names.AAncestor = AAncestor;
            Names.ARootName = ARootName;
            FDesigner = (IInternalComponentDesigner)(object)Designer;
            if (ComponentDesigner.InternalDesigners != null)
            {
                ComponentDesigner.InternalDesigners.ActivateDesigner(FDesigner);
            }
            FModule = AModule;
            TStream Stream;
            bool Initialized = false;
            FDesigner.RootListAdd((IRoot)(object)this);
            try
            {
                FFileSystem = AFileSystem;
                FFileName = AFileName;
                FSelections = new TSelections(new TSimpleSelections());
                FSelections.set_OnChanged(new TNotifyEvent(SelectionsChanged));
                FSelectionsRef = FSelections;
                FDependents = new TList();
                FDependencies = new TList();
                FModifiableFrames = new TList();
                FImportedRootList = new TStringList();
                FUpdateManagers = new TInterfaceList();
                FCreateFrameManagers = true;
                Stream = null;
                try
                {
                    if (Existing || RootStream != null)
                    {
                        if (RootStream != null)
                        {
                            // The provided stream is wrapped; the wrapper is freed in the finally
                            // below.
                            Stream = new TIStreamAdapter((object)RootStream as global::System.Runtime.InteropServices.ComTypes.IStream);
                            FDiskAge = RootStream.GetModifyTime();
                        }
                        else
                        {
                            Stream = FDesigner.FileSystemFileOpen(FFileSystem, FFileName, 0);
                            FDiskAge = FDesigner.FileSystemFileAge(FFileSystem, FFileName);
                        }
                        CreateFromStream(Stream);
                    }
                    else
                    {
                        CreateNewRoot(ref Names, this);
                        FDiskAge = FDesigner.Environment.GetCurTime();
                    }
                    // Set before InternalInitializeDesigner so a failure inside it still gets torn
                    // down.
                    Initialized = true;
                    InternalInitializeDesigner(false);
                }
                finally
                {
                    TObjectHelper.Free(Stream);
                }
                UpdateOptions();
                LoadDependentModules(Root);
            }
            catch
            {
                if (Initialized)
                {
                    FAllowNoSelection = true;
                    InternalDeinitializeDesigner(false);
                }
                FDesigner.RootListRemove((IRoot)(object)this);
                FCustomModule = null;
                throw;
            }
        }

        /// <summary>
        /// Runs once; frees the lists and streams this object owns and unsubscribes from the
        /// ancestor's close event.
        /// </summary>
        public virtual void Dispose()
        {
            if (Disposed_ == false)
            {
                if (FOTAFormEditor != null)
                {
                    FOTAFormEditor.NotifyDestruct();
                }
                FSelectionsRef = null;
                TObjectHelper.Free(FUnitDependencies);
                TObjectHelper.Free(FDependencies);
                TObjectHelper.Free(FDependents);
                TObjectHelper.Free(FModifiableFrames);
                TObjectHelper.Free(FDormantStream);
                TObjectHelper.Free(FRootStream);
                TObjectHelper.Free(FImportedRootList);
                if (FAncestorRoot != null)
                {
                    FAncestorRoot.Module.Module.Closed -= AncestorClosed;
                }
                Disposed_ = true;
            }
        }

        /// <summary>
        /// Clears every class-typed property of Component that points at Dependent or at something
        /// Dependent owns. A non-root component of Dependent's own class is then deselected,
        /// removed if it is a frame, and freed.
        /// </summary>
        private static void ClearComponentLinks(TComponentRoot Self, Component Component, Component Dependent)
        {
            System.Reflection.MemberInfo[] PropList = TypInfo.GetPropList(TObjectHelper.ClassInfo(Elrevia.Delphi.Units.System.ClassOfObject(Component)), TTypeKinds.tkClass, true);
            int PropCount = PropList != null ? PropList.Length : 0;
            for (int Index = 0; Index < PropCount; Index++)
            {
                object Child = TypInfo.GetObjectProp(Component, PropList[Index], (ClassReference)null);
                if (Child != null && Child is Component)
                {
                    if (Equals(Child, Dependent) || Equals(TComponentHelper.get_Owner(Child as Component), Dependent))
                    {
                        TypInfo.SetObjectProp(Component, PropList[Index], null, true);
                    }
                }
            }
            if (Equals(Component, Self.FRoot) == false && Equals(TObjectHelper.ClassType(Component), TObjectHelper.ClassType(Dependent)))
            {
                if (Self.FSelections.FindItemFor(Component) != null)
                {
                    Self.ClearSelection();
                }
                if (Self.IsFrame(Component))
                {
                    Self.InstanceRemoved(Component);
                }
                TObjectHelper.Free(Component);
            }
        }

        /// <summary>
        /// Maps a flat index to a component: direct components first, then the contents of each
        /// inline child in order, with Index reduced by each level's count. Example: three direct
        /// components, the second inline with two; index 3 becomes 0 inside it and gives its first
        /// component.
        /// </summary>
        private static Component FindIndexedComponent(Component Component, ref int Index)
        {
            Component Child;
            Component Result;
            if (Index < TComponentHelper.get_ComponentCount(Component))
            {
                Result = TComponentHelper.get_Components(Component, Index);
            }
            else
            {
                Result = null;
                Index -= TComponentHelper.get_ComponentCount(Component);
                for (int Index1 = 0; Index1 < TComponentHelper.get_ComponentCount(Component); Index1++)
                {
                    Child = TComponentHelper.get_Components(Component, Index1);
                    if ((TComponentHelper.get_ComponentState(Child) & TComponentState.csInline) != 0)
                    {
                        Result = FindIndexedComponent(Child, ref Index);
                        if (Result != null)
                        {
                            break;
                        }
                    }
                }
            }
            return Result;
        }

        /// <summary>
        /// A non-empty name gets a 'T' prefix; "" stays "" so CreateRootAs treats it as no
        /// ancestor.
        /// </summary>
        private static string MakeClassName([In] string Name)
        {
            string Result = "";
            if (Elrevia.Delphi.Units.System.CompareStr(Name, "") != 0)
            {
                Result = "T" + Name;
            }
            return Result;
        }

        /// <summary>
        /// Creates a new root from names; without an ancestor defaults are set, with one the root
        /// is told its items changed if it listens. FinalizeNewRoot runs last in both cases.
        /// </summary>
        private static void CreateNewRoot(ref RootAncestorNames d, TComponentRoot Self)
        {
            Self.CreateRootAs(MakeClassName(d.ARootName), MakeClassName(d.AAncestor));
            if (Self.FAncestorRoot == null)
            {
                Self.SetRootDefaults(Self.FRoot, d.ARootName);
            }
            else
            {
                IDesignNotification Notification = Self.FRoot as IDesignNotification;
                if (Notification != null)
                {
                    Notification.ItemsModified((IDesigner)(object)Self);
                }
            }
            Self.FinalizeNewRoot(Self.FRoot, d.ARootName);
        }

        /// <summary>
        /// The root is created without an owner and stored in FRoot before the listener and custom
        /// module are set up. A custom module instance exists only when a custom module class is
        /// set.
        /// </summary>
        private static Component CreateRootComponent(TComponentRoot Self, ClassReference AComponentClass)
        {
            Self.FRoot = Classes.CreateDesignComponent(AComponentClass, null, true, true, false);
            Component Result = Self.FRoot;
            Self.SetDesignerListenerFor(Self.FRoot);
            if ((object)Self.CustomModuleClass != null)
            {
                Self.FCustomModule = (ICustomModule)(object)(Self.CustomModuleClass.__n44d8890f883820620ec58307(Self.Root, (IDesigner)(object)Self) as TBaseCustomModule);
            }
            Self.InitCustomModule();
            return Result;
        }

        /// <summary>
        /// Count in the same order FindIndexedComponent uses. Example: three direct components, one
        /// inline holding two, give 5.
        /// </summary>
        private static int CountComponents(Component Component)
        {
            Component Child;
            int Result = TComponentHelper.get_ComponentCount(Component);
            for (int Index1 = 0; Index1 < TComponentHelper.get_ComponentCount(Component); Index1++)
            {
                Child = TComponentHelper.get_Components(Component, Index1);
                if ((TComponentHelper.get_ComponentState(Child) & TComponentState.csInline) != 0)
                {
                    Result += CountComponents(Child);
                }
            }
            return Result;
        }

        /// <summary>
        /// Like FindIndexedComponent, but the name of a component in an inline child gets the
        /// child's name and a dot as prefix.
        /// </summary>
        private static string GetIndexedComponentName(Component Component, ref int Index)
        {
            Component Child;
            string Result;
            if (Index < TComponentHelper.get_ComponentCount(Component))
            {
                Result = TComponentHelper.get_Name(TComponentHelper.get_Components(Component, Index));
            }
            else
            {
                Result = "";
                Index -= TComponentHelper.get_ComponentCount(Component);
                for (int Index1 = 0; Index1 < TComponentHelper.get_ComponentCount(Component); Index1++)
                {
                    Child = TComponentHelper.get_Components(Component, Index1);
                    if ((TComponentHelper.get_ComponentState(Child) & TComponentState.csInline) != 0)
                    {
                        Result = GetIndexedComponentName(Child, ref Index);
                        if (Elrevia.Delphi.Units.System.CompareStr(Result, "") != 0)
                        {
                            Result = string.Concat(TComponentHelper.get_Name(Child), TypInfo.DotSep, Result);
                            break;
                        }
                    }
                }
            }
            return Result;
        }

        private static string GetIndexedComponentType(Component Component, ref int Index)
        {
            Component Child;
            string Result;
            if (Index < TComponentHelper.get_ComponentCount(Component))
            {
                Result = TObjectHelper.ClassName(Elrevia.Delphi.Units.System.ClassOfObject(TComponentHelper.get_Components(Component, Index)));
            }
            else
            {
                Result = "";
                Index -= TComponentHelper.get_ComponentCount(Component);
                for (int Index1 = 0; Index1 < TComponentHelper.get_ComponentCount(Component); Index1++)
                {
                    Child = TComponentHelper.get_Components(Component, Index1);
                    if ((TComponentHelper.get_ComponentState(Child) & TComponentState.csInline) != 0)
                    {
                        Result = GetIndexedComponentType(Child, ref Index);
                        if (Elrevia.Delphi.Units.System.CompareStr(Result, "") != 0)
                        {
                            break;
                        }
                    }
                }
            }
            return Result;
        }

        /// <summary>
        /// Searches registered custom modules from last to first, so a later registration of the
        /// same base class wins; no valid match throws sRootClassNotFound.
        /// </summary>
        private static ClassReference FindRootClass(TComponentRoot Self)
        {
            for (int Index = ComponentDesigner.CustomModules.Count - 1; Index >= 0; Index--)
            {
                CustomModuleEntry Module = ComponentDesigner.CustomModules.get_Items(Index) as CustomModuleEntry;
                if (TObjectHelper.ClassNameIs(Module.BaseClass, Self.FRootBaseClass) && Self.Designer.ValidBaseClass(Module.BaseClass))
                {
                    return Module.BaseClass;
                }
            }
            throw new Exception(SysUtils.Format(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Design.Units.ComponentDesigner), "Elrevia.Vcl.Design.ComponentDesigner:sRootClassNotFound"),
                new object[] { Self.FRootBaseClass }));
        }

        /// <summary>
        /// Calls Func for each method property of Obj, recurses into class properties derived from
        /// MarshalByRefObject whose value is not a Component, then into child components listed by
        /// GetChildren. A true result stops the scan of the current object's properties and is
        /// passed up.
        /// </summary>
        private static bool IterateObjectMethods(TComponentRoot Self, ref IterateFuncHolder d, object Obj)
        {
            bool Result = false;
            System.Reflection.MemberInfo[] PropList = TypInfo.GetPropList(TObjectHelper.ClassInfo(Elrevia.Delphi.Units.System.ClassOfObject(Obj)), TTypeKinds.tkMethod | TTypeKinds.tkClass, true);
            int PropCount = PropList != null ? PropList.Length : 0;
            object Child;
            if (PropCount > 0)
            {
                for (int Index = 0; Index < PropCount; Index++)
                {
                    System.Reflection.MemberInfo Info = PropList[Index];
                    if (TTypeInfoHelper.Kind(TPropInfoHelper.PropType(Info)) == TTypeKind.tkMethod)
                    {
                        Result = d.Func(Obj, Info);
                    }
                    else if (TObjectHelper.InheritsFrom(TypInfo.GetTypeData(TPropInfoHelper.PropType(Info)).ClassType(),
                                                        Elrevia.Delphi.Units.System.GetClassReference(typeof(System.MarshalByRefObject).TypeHandle)))
                    {
                        Child = TypInfo.GetObjectProp(Obj, PropList[Index], (ClassReference)null);
                        if (Child != null && !(Child is Component))
                        {
                            Result = IterateObjectMethods(Self, ref d, Child);
                        }
                    }
                    if (Result)
                        return Result;
                }
                if (Obj is Component)
                {
                    ChildComponentList StackChild = new ChildComponentList();
                    try
                    {
                        new TFilerAccess(Obj as Component).GetChildren(new TGetChildProc(StackChild.AddChild), Self.FRoot);
                        for (int Index = 0; Index < StackChild.Count; Index++)
                        {
                            IterateObjectMethods(Self, ref d, StackChild.get_Items(Index));
                        }
                    }
                    finally
                    {
                        StackChild.Free();
                    }
                }
            }
            return Result;
        }

        /// <summary>
        /// Marks the frame's direct components as inherited and calls ForceRefuseChildren on the
        /// frame and each of them.
        /// </summary>
        private static void MarkFrameAncestors(TComponentRoot Self, Component Component)
        {
            Component Child;
            Self.ForceRefuseChildren(Component);
            for (int i = 0; i < TComponentHelper.get_ComponentCount(Component); i++)
            {
                Child = TComponentHelper.get_Components(Component, i);
                new TFilerAccess(Child).SetAncestor(true);
                Self.ForceRefuseChildren(Child);
            }
        }

        private static System.Reflection.MemberInfo FindEventMethod(TComponentRoot Self, [In] string AMethodName)
        {
            TEventItem Event;
            System.Reflection.MemberInfo Result;
            for (int i = 0; i < Self.FEvents.Count; i++)
            {
                Event = Self.FEvents[i];
                if (SysUtils.CompareText(AMethodName, Event.OriginalName) == 0)
                {
                    return Event.Value;
                }
            }
            ComponentDesigner.UniqueNumber++;
            Result = Proxies.CreateSubClassMethod(Self.FRoot, SysUtils.Format("@%d", new object[] { ComponentDesigner.UniqueNumber }));
            Self.FEvents.Add(Result, AMethodName);
            return Result;
        }

        /// <summary>
        /// After the components are read, event names are renamed, the rename map is built, and all
        /// remaining bytes, the method sources from WriteSelectionMethods, go to the module, which
        /// reports the events it added. Unaccepted events are reverted and event properties are
        /// repointed.
        /// </summary>
        private static void ReadStreamMethods(ref StreamReaderState d, TComponentRoot Self)
        {
            Self.RenameEvents();
            TStringList NewEvents = new TStringList();
            try
            {
                TStringList NewEventNames = new TStringList();
                try
                {
                    for (int i = 0; i < Self.FRenames.Count; i++)
                    {
                        TRenameItem R = Self.FRenames[i];
                        NewEventNames.set_Values(R.Source, R.Target);
                    }
                    // A reader past the stream's end gives a negative count, which is clamped to
                    // zero.
                    int Count = (int)(d.Stream.Size - d.Reader.Position);
                    if (Count < 0)
                        Count = 0;
                    byte[] B = new byte[Count];
                    d.Reader.Read(ref B, B.Length);
                    Self.FModule.AddMethods(B, NewEventNames, NewEvents);
                }
                finally
                {
                    NewEventNames.Free();
                }
                Self.VerifyEvents(NewEvents);
            }
            finally
            {
                NewEvents.Free();
            }
            Self.UpdateEvents();
        }

        /// <summary>
        /// True when EventName starts with Name, case-sensitively, is longer, and the next
        /// character is not a digit. Example: "Button1" matches "Button1Click" but not
        /// "Button12Click".
        /// </summary>
        private static bool IsEventOfComponent([In] string Name, [In] string EventName)
        {
            int NameLength = Name != null ? Name.Length : 0;
            bool Result = false;
            if ((EventName != null ? EventName.Length : 0) > NameLength)
            {
                for (int I = 1; I <= NameLength; I++)
                {
                    if (Name[I - 1] != EventName[I - 1])
                    {
                        return Result;
                    }
                }
                if (EventName[NameLength] < '0' || EventName[NameLength] > '9')
                {
                    Result = true;
                }
            }
            return Result;
        }

        /// <summary>
        /// Retries start at suffix 2: "Button1Click", then "Button1Click2", "Button1Click3".
        /// </summary>
        private static string UniqueMethodName(TComponentRoot Self, [In] string EventName)
        {
            string Result = EventName;
            int Index = 1;
            while (TObjectHelper.MethodAddress(Elrevia.Delphi.Units.System.ClassOfObject(Self.FRoot), Result) != null)
            {
                ++Index;
                Result = SysUtils.Format("%s%d", new object[] { EventName, Index });
            }
            return Result;
        }

        /// <summary>
        /// Writes the union of the selected bounds as four integers. Example: (10,10,50,30) and
        /// (40,60,90,80) give (10,10,90,80). With nothing selected the starting extremes stay
        /// inverted, the rect is empty and nothing is written.
        /// </summary>
        private static void WriteSelectionBounds(TComponentRoot Self, TWriter W)
        {
            TRect R = Types.Rect(int.MaxValue, int.MaxValue, -2147483647, -2147483647);
            for (int I = 0; I < Self.Selections.Count; I++)
            {
                TRect R1 = Self.Selections.Items[I].BoundsRect;
                if (R1.Left < R.Left)
                {
                    R.Left = R1.Left;
                }
                if (R1.Top < R.Top)
                {
                    R.Top = R1.Top;
                }
                if (R1.Right > R.Right)
                {
                    R.Right = R1.Right;
                }
                if (R1.Bottom > R.Bottom)
                {
                    R.Bottom = R1.Bottom;
                }
            }
            if (Types.IsRectEmpty(R) == false)
            {
                W.WriteInteger(R.Left);
                W.WriteInteger(R.Top);
                W.WriteInteger(R.Right);
                W.WriteInteger(R.Bottom);
            }
        }

        /// <summary>
        /// Collects the sorted, unique names of root methods used by the selection and writes each
        /// method's source text as UTF-8 bytes, skipping methods the module returns empty.
        /// </summary>
        private static void WriteSelectionMethods(TComponentRoot Self, TWriter W)
        {
            Self.FMethodsList = new TStringList();
            try
            {
                Self.FMethodsList.Sorted = true;
                Self.IterateMethods(Self.StreamSelection_DoMethod);
                string Method;
                for (int I = 0; I < Self.FMethodsList.Count; I++)
                {
                    Method = Self.FModule.GetMethod(Self.FMethodsList.get_Strings(I));
                    if (Elrevia.Delphi.Units.System.CompareStr(Method, "") != 0)
                    {
                        byte[] B = System.Text.Encoding.UTF8.GetBytes(Method);
                        W.Write(B, B != null ? B.Length : 0);
                    }
                }
            }
            finally
            {
                Self.FMethodsList.Free();
                Self.FMethodsList = null;
            }
        }

        /// <summary>
        /// True when Root is Component itself or anywhere up its owner chain.
        /// </summary>
        private static bool IsOwnedBy([In] Component Component, [In] Component Root)
        {
            bool Result = Component != null && (Equals(Component, Root) || IsOwnedBy(TComponentHelper.get_Owner(Component), Root));
            return Result;
        }

        private static bool IsInOtherRoot(TComponentRoot Self, Component Root, System.MarshalByRefObject Dest)
        {
            bool Result = !Equals(Self.FindRootOf(Dest), Root);
            return Result;
        }

        /// <summary>
        /// Removes only a leading 'T'; "TFrame1" gives "Frame1".
        /// </summary>
        private static string StripClassPrefix([In] string ClassName)
        {
            string Result;
            if (Elrevia.Delphi.Units.System.CompareStr(ClassName, "") != 0 && ClassName[0] == 'T')
            {
                Result = Elrevia.Delphi.Units.System.Copy(ClassName, 2, int.MaxValue);
            }
            else
            {
                Result = ClassName;
            }
            return Result;
        }

        /// <summary>
        /// Adds to Dependencies the roots this component links to: a class property pointing to an
        /// owned component in another root adds that root, except links to its own children,
        /// siblings, owner or unowned objects. A component of a class made through Proxies, other
        /// than the root, also depends on the root named after its class. Components being
        /// destroyed are skipped.
        /// </summary>
        private static void AddComponentDependencies(TComponentRoot Self, Component Component)
        {
            if ((TComponentHelper.get_ComponentState(Component) & TComponentState.csDestroying) == 0)
            {
                Component Linked;
                Component OwnRoot;
                object Child;
                System.Reflection.MemberInfo[] PropList = TypInfo.GetPropList(TObjectHelper.ClassInfo(Elrevia.Delphi.Units.System.ClassOfObject(Component)), TTypeKinds.tkClass, true);
                int PropCount = PropList != null ? PropList.Length : 0;
                if (PropCount > 0)
                {
                    OwnRoot = Self.FindRootOf(Component);
                    if (OwnRoot != null)
                    {
                        while (TComponentHelper.get_Owner(OwnRoot) != null)
                        {
                            OwnRoot = TComponentHelper.get_Owner(OwnRoot);
                        }
                        for (int i = 0; i < PropCount; i++)
                        {
                            Child = TypInfo.GetObjectProp(Component, PropList[i], (ClassReference)null);
                            if (Child is Component)
                            {
                                Linked = Child as Component;
                            }
                            else
                            {
                                Linked = null;
                            }
                            if (Linked != null && !Equals(TComponentHelper.get_Owner(Linked), Component) &&
                                !Equals(TComponentHelper.get_Owner(Linked), TComponentHelper.get_Owner(Component)) &&
                                !Equals(TComponentHelper.get_Owner(Component), Linked) && TComponentHelper.get_Owner(Linked) != null &&
                                IsInOtherRoot(Self, OwnRoot, Linked))
                            {
                                Component LinkedRoot = Self.FindRootOf(Linked);
                                if (LinkedRoot != null)
                                {
                                    Self.Dependencies.Add(Self.GetComponentRootFor(LinkedRoot));
                                }
                            }
                        }
                    }
                }
                if (Equals(Component, Self.FRoot) == false && Proxies.IsProxyClass(TObjectHelper.ClassType(Component)))
                {
                    TComponentRoot FrameRoot = Self.GetComponentRootFor(StripClassPrefix(TObjectHelper.ClassName(Elrevia.Delphi.Units.System.ClassOfObject(Component))));
                    if (FrameRoot != null)
                    {
                        Self.Dependencies.Add(FrameRoot);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the NewValue of the event whose placeholder equals AValue, or AValue itself when
        /// none matches.
        /// </summary>
        private static System.Reflection.MemberInfo FindNewEventValue(TComponentRoot Self, System.Reflection.MemberInfo AValue)
        {
            System.Reflection.MemberInfo Result = AValue;
            if (AValue != null)
            {
                TEventItem Event;
                for (int i = 0; i < Self.FEvents.Count; i++)
                {
                    Event = Self.FEvents[i];
                    if (Equals(AValue, Event.Value))
                    {
                        Result = Event.NewValue;
                        break;
                    }
                }
            }
            return Result;
        }

        private static bool EventsChanged(TComponentRoot Self)
        {
            TEventItem Event;
            for (int Event_Index = 0; Event_Index < Self.FEvents.Count; Event_Index++)
            {
                Event = Self.FEvents[Event_Index];
                if (!Equals(Event.Value, Event.NewValue))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Formats the message with the root's name and the comma-separated invalid names, then
        /// throws.
        /// </summary>
        private static void RaiseInvalidInheritance(ref RootInvalidComponents d, string Msg)
        {
            throw new Exception(SysUtils.Format(Msg, new object[] { TComponentHelper.get_Name(d.Root), d.InvalidComponents.CommaText }));
        }

        /// <summary>
        /// Repeats until no fixup references remain: the first unresolved name is offered to
        /// QueryRedirectLinks; redirecting relinks it and flags a read error, cancel or abort
        /// throws listing all unresolved names.
        /// </summary>
        private static void CheckFixups(TComponentRoot Self, Component Component)
        {
            ComponentListHolder d = new ComponentListHolder();
            d.ComponentList = new TStringList();
            try
            {
                do
                {
                    d.ComponentList.Clear();
                    Classes.GetFixupReferenceNames(Component, d.ComponentList);
                    if (d.ComponentList.Count != 0)
                    {
                        switch (Self.QueryRedirectLinks(TComponentHelper.get_Name(Component), d.ComponentList.get_Strings(0)))
                        {
                            case TQueryRedirectLinksResult.qrlRedirect:
                                Self.RedirectLinks(Component, d.ComponentList.get_Strings(0));
                                Self.FReadError = true;
                                break;
                            case TQueryRedirectLinksResult.qrlCancel:
                            case TQueryRedirectLinksResult.qrlAbort:
                                throw new Exception(SysUtils.Format(FixupErrorMessage(ref d),
                                    new object[] { TComponentHelper.get_Name(Component), d.ComponentList.CommaText }));
                        }
                    }
                } while (d.ComponentList.Count != 0);
            }
            finally
            {
                d.ComponentList.Free();
            }
        }

        private static string FixupErrorMessage(ref ComponentListHolder d)
        {
            string Result;
            if (d.ComponentList.Count == 1)
            {
                Result = Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Design.Units.ComponentDesigner), "Elrevia.Vcl.Design.ComponentDesigner:sCantSaveModuleWithAFixup");
            }
            else
            {
                Result = Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Design.Units.ComponentDesigner), "Elrevia.Vcl.Design.ComponentDesigner:sCantSaveModuleWithFixups");
            }
            return Result;
        }

        /// <summary>
        /// Writes the resource header, the component as a descendent of Ancestor and the fixed-up
        /// header. If either the format flag or the original format is text, it goes to a temporary
        /// binary stream that is then converted to text into S and freed.
        /// </summary>
        private static void WriteComponentStream(TComponentRoot Self, [In] TStream S, Component Component, Component Ancestor)
        {
            TStream TargetStream;
            bool SaveTextDFM = Self.FDFMToText || Self.FOrigDFMFormat == TStreamOriginalFormat.sofText;
            if (SaveTextDFM == true)
            {
                TargetStream = new TMemoryStream();
            }
            else
            {
                TargetStream = S;
            }
            try
            {
                int Pos;
                TargetStream.WriteResourceHeader(TObjectHelper.ClassName(Elrevia.Delphi.Units.System.ClassOfObject(Component)), out Pos);
                TWriter W = new TWriter(TargetStream, 4096);
                try
                {
                    W.OnFindAncestor = Self.WriterFindAncestor;
                    W.WriteDescendent(Component, Ancestor);
                }
                finally
                {
                    W.Free();
                }
                TargetStream.FixupResourceHeader(Pos);
                if (SaveTextDFM == true)
                {
                    TargetStream.Position = 0L;
                    Classes.ObjectResourceToText(TargetStream, S);
                }
            }
            finally
            {
                if (!Equals(TargetStream, S))
                    TargetStream.Free();
            }
        }

        /// <summary>
        /// Reports Component when asked, then each named child assignable to the wanted class with
        /// Prefix; at level 0 children of classes made through Proxies are entered once more with
        /// their name and a dot as prefix.
        /// </summary>
        private static void SendComponentNames(ref StringProcHolder d, Component Component, [In] string Prefix, bool SendComponent, int Level)
        {
            Component Child;
            string Name = TComponentHelper.get_Name(Component);
            if (SendComponent && Elrevia.Delphi.Units.System.CompareStr(Name, "") != 0 &&
                d.ComponentClass.InstanceType().IsInstanceOfType(Component))
            {
                d.Proc(Name);
            }
            for (int i = 0; i < TComponentHelper.get_ComponentCount(Component); i++)
            {
                Child = TComponentHelper.get_Components(Component, i);
                Name = TComponentHelper.get_Name(Child);
                if (Elrevia.Delphi.Units.System.CompareStr(Name, "") != 0 && d.ComponentClass.InstanceType().IsInstanceOfType(Child))
                {
                    d.Proc(string.Concat(Prefix, Name));
                }
                if (Level == 0 && Proxies.IsProxyClass(TObjectHelper.ClassType(Child)))
                {
                    SendComponentNames(ref d, Child, string.Concat(Prefix, Name, TypInfo.DotSep), false, Level + 1);
                }
            }
        }

        /// <summary>
        /// True only for roots whose custom module says they nest.
        /// </summary>
        private static bool IsNestableRoot([In] IRoot Root)
        {
            bool Result = false;
            IInternalRoot InternalRoot = Root as IInternalRoot;
            if (InternalRoot != null)
            {
                Result = InternalRoot.CustomModule.Nestable();
            }
            return Result;
        }

        /// <summary>
        /// A frame component is removed through InstanceRemoved; otherwise its children in
        /// ChildList that are frames are.
        /// </summary>
        private static void RemoveFrames(TComponentRoot Self, Component Component)
        {
            if (Self.IsFrame(Component))
            {
                Self.InstanceRemoved(Component);
            }
            else
            {
                ChildList Children = new ChildList(Component);
                try
                {
                    for (int Index = 0; Index < Children.Count; Index++)
                    {
                        Component = Children.get_Items(Index) as Component;
                        if (Self.IsFrame(Component))
                        {
                            Self.InstanceRemoved(Component);
                        }
                    }
                }
                finally
                {
                    Children.Free();
                }
            }
        }

        private static bool HasAncestorSelection(TComponentRoot Self)
        {
            Component Component;
            for (int i = 0; i < Self.Selections.Count; i++)
            {
                Component = Elrevia.Vcl.Design.Units.Designer.ExtractComponent(Self.Selections.Items[i]);
                if (Component != null && (TComponentHelper.get_ComponentState(Component) & TComponentState.csAncestor) != 0)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Snaps each selected item's top-left to the grid and keeps its size, after narrowing to a
        /// common parent; nothing happens when empty or locked.
        /// </summary>
        private static void AlignSelectionToGrid(TComponentRoot Self)
        {
            if (Self.Selections.Count <= 0 || Self.Designer.ControlsLocked)
                return;
            Self.ForceCommonParent();
            for (int _n = 0; _n < Self.Selections.Count; _n++)
            {
                IItem I = Self.Selections.Items[_n];
                TRect NewBounds = I.BoundsRect;
                TPoint P = Self.FSurfaceDesigner.PointToGrid(Types.Point(NewBounds.Left, NewBounds.Top), true);
                I.BoundsRect = TRect.Bounds(P.X, P.Y, NewBounds.Right - NewBounds.Left, NewBounds.Bottom - NewBounds.Top);
            }
            Self.Modified();
        }

        /// <summary>
        /// Setting the original format unknown lets WriteComponentStream follow FDFMToText alone;
        /// Modified drops the cached stream.
        /// </summary>
        private static void ToggleTextDFM(TComponentRoot Self)
        {
            Self.FDFMToText = !Self.FDFMToText;
            Self.FOrigDFMFormat = TStreamOriginalFormat.sofUnknown;
            Self.Modified();
        }

        /// <summary>
        /// Deletes the selected inherited components so the update managers can restore them from
        /// the ancestor. Components holding own parts prompt first: no skips that one, cancel stops
        /// with nothing changed. Deletion and the update managers' Update and Modified run with
        /// FRevertingComponent set, then the root is marked modified.
        /// </summary>
        private static void RevertSelection(TComponentRoot Self)
        {
            if (Self.RootUpdateManager != null)
            {
                Component Component;
                TList DeleteList = new TList();
                try
                {
                    for (int Index = 0; Index < Self.Selections.Count; Index++)
                    {
                        Component = Elrevia.Vcl.Design.Units.Designer.ExtractComponent(Self.Selections.Items[Index]);
                        if (Component != null && (TComponentHelper.get_ComponentState(Component) & TComponentState.csAncestor) != 0)
                        {
                            DeleteList.Add(Component);
                            string NonAncestors = ComponentDesigner.GetNonAncestorNames(Component);
                            if (Elrevia.Delphi.Units.System.CompareStr(NonAncestors, "") != 0)
                            {
                                switch (Self.NonAncestorDeleteWarning(TComponentHelper.get_Name(Component), NonAncestors))
                                {
                                    case TDeleteWarnResult.dwNo:
                                        DeleteList.Remove(Component);
                                        break;
                                    case TDeleteWarnResult.dwCancel:
                                        // The finally still frees DeleteList.
                                        return;
                                }
                            }
                        }
                    }
                    if (DeleteList.Count > 0)
                    {
                        Self.FRevertingComponent = true;
                        try
                        {
                            Self.Selections.Items.BeginSelections();
                            try
                            {
                                Self.FSurface.GrabHandles.Selection = null;
                                for (int Index = 0; Index < DeleteList.Count; Index++)
                                {
                                    TObjectHelper.Free(DeleteList.get_Items(Index) as Component);
                                }
                            }
                            finally
                            {
                                Self.Selections.Items.EndSelections();
                            }
                            Self.RootUpdateManager.Update();
                            for (int Index = 0; Index < Self.FUpdateManagers.GetCount(); Index++)
                            {
                                IUpdateManager UpdateManager = (IUpdateManager)(object)Self.FUpdateManagers.Get(Index);
                                UpdateManager.Update();
                            }
                            Self.RootUpdateManager.Modified();
                            for (int Index = 0; Index < Self.FUpdateManagers.GetCount(); Index++)
                            {
                                IUpdateManager UpdateManager = (IUpdateManager)(object)Self.FUpdateManagers.Get(Index);
                                UpdateManager.Modified();
                            }
                        }
                        finally
                        {
                            Self.FRevertingComponent = false;
                        }
                        Self.Modified();
                    }
                }
                finally
                {
                    DeleteList.Free();
                }
            }
        }

        /// <summary>
        /// Refuses an empty name, and a class name "T" plus NewName equal to any ancestor class
        /// name ignoring case. Example: renaming to "Form" clashes when an ancestor class is named
        /// "TForm". Then the module renames the source, the subclass is renamed and the form editor
        /// told.
        /// </summary>
        private static void RenameRoot(TComponentRoot Self, [In] string CurName, [In] string NewName)
        {
            if (Elrevia.Delphi.Units.System.CompareStr(NewName, "") == 0)
            {
                throw new Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Design.Units.ComponentDesigner), "Elrevia.Vcl.Design.ComponentDesigner:sRootMustHaveName"));
            }
            string NewClassName = "T" + NewName;
            ClassReference AncestorClass = TObjectHelper.ClassParent(Elrevia.Delphi.Units.System.ClassOfObject(Self.FRoot));
            while ((object)AncestorClass != null)
            {
                if (SysUtils.CompareText(NewClassName, TObjectHelper.ClassName(AncestorClass)) == 0)
                {
                    throw new Exception(SysUtils.Format(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Design.Units.ComponentDesigner), "Elrevia.Vcl.Design.ComponentDesigner:sAncestorClassName"),
                        new object[] { NewClassName }));
                }
                AncestorClass = TObjectHelper.ClassParent(AncestorClass);
            }
            ICompInfo Component = new TCompInfo((IInternalRoot)(object)Self, Self.FRoot);
            Self.FModule.RenameRoot(Component, NewName);
            Proxies.RenameSubClass(Self.FRoot, NewClassName, "");
            if (Self.FOTAFormEditor != null)
            {
                Self.FOTAFormEditor.NotifyRenamed(Self.GetRoot(), CurName, NewName);
            }
        }

        /// <summary>
        /// In-place quicksort on Left for horizontal spacing actions and Top for vertical ones,
        /// using the middle item as pivot.
        /// </summary>
        private static void SortItems(ref AffectHolder D, int L, int R, ref IControlLayout[] Items)
        {
            int I = L;
            int J = R;
            IControlLayout P = Items[(L + R) / 2];
            IControlLayout T;
            do
            {
                switch (D.Affect)
                {
                    case OTAAffect.oaSpaceHorizontally:
                    case OTAAffect.oaIncreaseHorizontalSpaceBy1:
                    case OTAAffect.oaDecreaseHorizontalSpaceBy1:
                    case OTAAffect.oaRemoveHorizontalSpace:
                        while (Items[I].Left < P.Left)
                            ++I;
                        while (Items[J].Left > P.Left)
                            --J;
                        break;
                    case OTAAffect.oaSpaceVertically:
                    case OTAAffect.oaIncreaseVerticalSpaceBy1:
                    case OTAAffect.oaDecreaseVerticalSpaceBy1:
                    case OTAAffect.oaRemoveVerticalSpace:
                        while (Items[I].Top < P.Top)
                            ++I;
                        while (Items[J].Top > P.Top)
                            --J;
                        break;
                }
                if (I <= J)
                {
                    T = Items[I];
                    Items[I] = Items[J];
                    Items[J] = T;
                    ++I;
                    --J;
                }
            } while (I <= J);
            if (L < J)
            {
                SortItems(ref D, L, J, ref Items);
            }
            if (I < R)
            {
                SortItems(ref D, I, R, ref Items);
            }
        }

        /// <summary>
        /// Moves each item so the chosen edge or centre lands on NewPos; other affects leave items
        /// unchanged.
        /// </summary>
        private static void AlignItems(ref AffectHolder D, int NewPos, params IControlLayout[] Items)
        {
            int Count = Items != null ? Items.Length : 0;
            for (int Index = 0; Index < Count; Index++)
            {
                IControlLayout I = Items[Index];
                switch (D.Affect)
                {
                    case OTAAffect.oaAlignLeft:
                        I.Left = NewPos;
                        break;
                    case OTAAffect.oaAlignRight:
                        I.Left = NewPos - I.Width;
                        break;
                    case OTAAffect.oaAlignTop:
                        I.Top = NewPos;
                        break;
                    case OTAAffect.oaAlignBottom:
                        I.Top = NewPos - I.Height;
                        break;
                    case OTAAffect.oaCenterHorizontally:
                        I.Left = NewPos - I.Width / 2;
                        break;
                    case OTAAffect.oaCenterVertically:
                        I.Top = NewPos - I.Height / 2;
                        break;
                }
            }
        }

        /// <summary>
        /// With at least two items, sorted by position, the first and last stay and the middle ones
        /// are spread evenly with integer division. Example: lefts 0, 50, 300 put the middle item
        /// at 0 + 300*1/2 = 150.
        /// </summary>
        private static void SpaceItems(ref AffectHolder D, ref IControlLayout[] Items)
        {
            int Count = Items != null ? Items.Length : 0;
            if (Count - 1 >= 1)
            {
                SortItems(ref D, 0, Count - 1, ref Items);
                int C;
                int Total;
                switch (D.Affect)
                {
                    case OTAAffect.oaSpaceHorizontally:
                        C = Items[0].Left;
                        Total = Items[Count - 1].Left - C;
                        for (int I = 1; I <= Count - 2; I++)
                        {
                            Items[I].Left = C + Total * I / (Count - 1);
                        }
                        break;
                    case OTAAffect.oaSpaceVertically:
                        C = Items[0].Top;
                        Total = Items[Count - 1].Top - C;
                        for (int I = 1; I <= Count - 2; I++)
                        {
                            Items[I].Top = C + Total * I / (Count - 1);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// The first item of the selection, found after sorting at index P, stays put; items before
        /// it move forward and items after it back, each by the total of gaps between it and the
        /// anchor, overlaps counting as zero. Example: lefts 0, 50, 100, width 20, anchor at 50:
        /// the first moves to 30, the last to 70.
        /// </summary>
        private static void RemoveSpace(ref AffectHolder D, ref IControlLayout[] Items)
        {
            int Count = Items != null ? Items.Length : 0;
            if (Count - 1 >= 1)
            {
                int I;
                int J;
                IControlLayout Last = Items[0];
                SortItems(ref D, 0, Count - 1, ref Items);
                int P = 0;
                for (I = 1; I <= Count - 1; I++)
                {
                    if ((object)Items[I] == (object)Last)
                    {
                        P = I;
                        break;
                    }
                }
                int[] SublineWidths = new int[Count];
                switch (D.Affect)
                {
                    case OTAAffect.oaRemoveHorizontalSpace:
                        for (I = P - 1; I >= 0; I--)
                        {
                            J = Elrevia.Vcl.Units.Math.Max(0, Items[I + 1].Left - (Items[I].Left + Items[I].Width));
                            if (I < P - 1)
                            {
                                SublineWidths[I] = J + SublineWidths[I + 1];
                            }
                            else
                            {
                                SublineWidths[I] = J;
                            }
                        }
                        for (int Index = 0; Index <= P - 1; Index++)
                        {
                            Items[Index].Left += SublineWidths[Index];
                        }
                        for (int Index = P + 1; Index <= Count - 1; Index++)
                        {
                            J = Elrevia.Vcl.Units.Math.Max(0, Items[Index].Left - (Items[Index - 1].Left + Items[Index - 1].Width));
                            if (Index > P + 1)
                            {
                                SublineWidths[Index] = J + SublineWidths[Index - 1];
                            }
                            else
                            {
                                SublineWidths[Index] = J;
                            }
                        }
                        for (int Index = P + 1; Index <= Count - 1; Index++)
                        {
                            Items[Index].Left -= SublineWidths[Index];
                        }
                        break;
                    case OTAAffect.oaRemoveVerticalSpace:
                        for (I = P - 1; I >= 0; I--)
                        {
                            J = Elrevia.Vcl.Units.Math.Max(0, Items[I + 1].Top - (Items[I].Top + Items[I].Height));
                            if (I < P - 1)
                            {
                                SublineWidths[I] = J + SublineWidths[I + 1];
                            }
                            else
                            {
                                SublineWidths[I] = J;
                            }
                        }
                        for (int Index = 0; Index <= P - 1; Index++)
                        {
                            Items[Index].Top += SublineWidths[Index];
                        }
                        for (int Index = P + 1; Index <= Count - 1; Index++)
                        {
                            J = Elrevia.Vcl.Units.Math.Max(0, Items[Index].Top - (Items[Index - 1].Top + Items[Index - 1].Height));
                            if (Index > P + 1)
                            {
                                SublineWidths[Index] = J + SublineWidths[Index - 1];
                            }
                            else
                            {
                                SublineWidths[Index] = J;
                            }
                        }
                        for (int Index = P + 1; Index <= Count - 1; Index++)
                        {
                            Items[Index].Top -= SublineWidths[Index];
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// The selection's first item stays; items farther away move away from it by Amount per
        /// step, growing with distance. Example: increase by 1, anchor second of four: the first
        /// moves left 1, the third right 1, the fourth right 2. When decreasing, items already
        /// level with the anchor are skipped.
        /// </summary>
        private static void AdjustSpace(ref AffectHolder D, ref IControlLayout[] Items, int Amount)
        {
            int Count = Items != null ? Items.Length : 0;
            if (Count - 1 >= 1)
            {
                int I;
                int S;
                IControlLayout Last = Items[0];
                SortItems(ref D, 0, Count - 1, ref Items);
                int P = 0;
                for (I = 1; I <= Count - 1; I++)
                {
                    if ((object)Items[I] == (object)Last)
                    {
                        P = I;
                        break;
                    }
                }
                switch (D.Affect)
                {
                    case OTAAffect.oaIncreaseHorizontalSpaceBy1:
                    case OTAAffect.oaDecreaseHorizontalSpaceBy1:
                        S = 0;
                        for (I = P - 1; I >= 0; I--)
                        {
                            if (Amount > 0 || Items[I].Left != Items[P].Left)
                            {
                                S += Amount;
                                Items[I].Left -= S;
                            }
                        }
                        S = 0;
                        for (I = P + 1; I <= Count - 1; I++)
                        {
                            if (Amount > 0 || Items[I].Left != Items[P].Left)
                            {
                                S += Amount;
                                Items[I].Left += S;
                            }
                        }
                        break;
                    case OTAAffect.oaIncreaseVerticalSpaceBy1:
                    case OTAAffect.oaDecreaseVerticalSpaceBy1:
                        S = 0;
                        for (I = P - 1; I >= 0; I--)
                        {
                            if (Amount > 0 || Items[I].Top != Items[P].Top)
                            {
                                S -= Amount;
                                Items[I].Top += S;
                            }
                        }
                        S = 0;
                        for (I = P + 1; I <= Count - 1; I++)
                        {
                            if (Amount > 0 || Items[I].Top != Items[P].Top)
                            {
                                S += Amount;
                                Items[I].Top += S;
                            }
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Moves the union of the items' bounds so its centre matches the parent's client centre.
        /// Example: client width 400 and box 50..150 give a shift of (400-50-150)/2 = 100, so the
        /// box becomes 150..250. Without a parent nothing moves.
        /// </summary>
        private static void CenterInWindow(ref AffectHolder D, params IControlLayout[] Items)
        {
            int Space;
            TRect Box;
            IControlLayout Parent = Items[0].Parent;
            if (Parent != null)
            {
                int Count = Items != null ? Items.Length : 0;
                Box = Items[0].Bounds;
                for (int I = 1; I <= Count - 1; I++)
                {
                    Types.UnionRect(out Box, Box, Items[I].Bounds);
                }
                if (D.Affect == OTAAffect.oaCenterInWindowVertically)
                {
                    Space = (Parent.ClientHeight - Box.Top - Box.Bottom) / 2;
                }
                else
                {
                    Space = (Parent.ClientWidth - Box.Left - Box.Right) / 2;
                }
                for (int Index = 0; Index < Count; Index++)
                {
                    IControlLayout M = Items[Index];
                    switch (D.Affect)
                    {
                        case OTAAffect.oaCenterInWindowHorizontally:
                            M.Left += Space;
                            break;
                        case OTAAffect.oaCenterInWindowVertically:
                            M.Top += Space;
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Wraps each selected item in selection order, so index 0 is the first selected item.
        /// </summary>
        private static IControlLayout[] CreateAlignItems(TComponentRoot Self)
        {
            IControlLayout[] Result = new IControlLayout[Self.Selections.Count];
            for (int i = 0; i < Self.Selections.Count; i++)
            {
                Result[i] = new SelectionItemWrapper(Self.Selections.Items[i]);
            }
            return Result;
        }

        private static IControlLayout[] CreateSizeItems(TComponentRoot Self)
        {
            IControlLayout[] Result = new IControlLayout[Self.Selections.Count];
            for (int i = 0; i < Self.Selections.Count; i++)
            {
                Result[i] = new SelectionItemWrapper(Self.Selections.Items[i]);
            }
            return Result;
        }

        /// <summary>
        /// Direct components plus, recursively, the contents of frame instances, matching what
        /// CollectSelectableComponents writes.
        /// </summary>
        private static int CountSelectableComponents(TComponentRoot Self, Component Component)
        {
            Component Child;
            int Count = TComponentHelper.get_ComponentCount(Component);
            int Result = Count;
            for (int Index1 = 0; Index1 < Count; Index1++)
            {
                Child = TComponentHelper.get_Components(Component, Index1);
                if (Self.HasSelectableChildren(Child))
                {
                    Result += CountSelectableComponents(Self, Child);
                }
            }
            return Result;
        }

        /// <summary>
        /// Writes all of this level's components first, then the contents of each frame child after
        /// them, advancing Index past everything written.
        /// </summary>
        private static void CollectSelectableComponents(TComponentRoot Self, Component Component, ref Component[] Components, ref int Index)
        {
            Component Child;
            int SaveIndex = Index;
            int Count = TComponentHelper.get_ComponentCount(Component);
            for (int I = 0; I < Count; I++)
            {
                Components[I + SaveIndex] = TComponentHelper.get_Components(Component, I);
            }
            Index = SaveIndex + Count;
            for (int _n = 0; _n < Count; _n++)
            {
                Child = TComponentHelper.get_Components(Component, _n);
                if (Self.HasSelectableChildren(Child))
                {
                    CollectSelectableComponents(Self, Child, ref Components, ref Index);
                }
            }
        }
    }
}
