/*
 * Puts the inherited TComponentRoot behavior behind a long list of designer, file, surface, root
 * and tools interfaces. A call through any interface enters an explicit member, which calls a
 * protected internal wrapper, which calls base. A few overloads that have no wrapper go to base
 * directly. The class keeps no state of its own, so the only call order that matters is whatever
 * the base requires. A nested factory builds designers from the constructor's nine arguments and
 * makes sure the class initializer has run first. Five private static helpers close the file: two
 * move or resize controls, two test the current selection, and one always throws.
 */
namespace Elrevia.Vcl.Design
{
	using System;
	using System.Reflection;
	using System.Runtime.InteropServices;
	using Elrevia.Vcl;

	internal partial class FormRootDesigner : Elrevia.Vcl.Design.TComponentRoot, IFile, IRoot, IInternalRoot, IDesigner, ISurfaceHost, Elrevia.Studio.ToolsAPI.IOTAScaleable, Elrevia.Studio.ToolsAPI.IOTATabOrderable, Elrevia.Studio.ToolsAPI.IOTACreateOrderable, IEditHandler, IHintMessage, IImageListProvider, Elrevia.Studio.ToolsAPI.IOTAAlignable, Elrevia.Studio.ToolsAPI.IOTAAlignableState, IWindowsSurface, IDesigner70, IDesigner60, IDesigner80
	{
		/// <summary>
		/// Root designer for VCL forms, frames and data modules. Most members below forward to
		/// TComponentRoot. Each explicit interface member calls one protected internal wrapper, so
		/// all interface versions share a single path. All construction work is done by the base
		/// constructor.
		/// </summary>
		public FormRootDesigner([System.Runtime.InteropServices.In] Elrevia.Vcl.Design.IComponentDesigner Designer, [System.Runtime.InteropServices.In] Elrevia.Vcl.Design.IDesignerModule AModule, [System.Runtime.InteropServices.In] System.String AFileName, bool Existing, [System.Runtime.InteropServices.In] Elrevia.Vcl.Design.IDatedStream RootStream, [System.Runtime.InteropServices.In] Elrevia.Vcl.Design.IDatedStream DesignStream, [System.Runtime.InteropServices.In] System.String ARootName, [System.Runtime.InteropServices.In] System.String AAncestor, [System.Runtime.InteropServices.In] System.String AFileSystem) : base(Designer, AModule, AFileName, Existing, RootStream, DesignStream, ARootName, AAncestor, AFileSystem)
		{
		}

		/// <summary>
		/// Class reference for FormRootDesigner. CreateInstance builds a designer from the same
		/// arguments the constructor takes.
		/// </summary>
		[System.CLSCompliant(false)]
		[System.Runtime.InteropServices.ComVisible(false)]
		public class FormRootFactory : Elrevia.Vcl.Design.TComponentRoot.ClassRefHandle
		{
			/// <summary>
			/// Each instance records the designer's type handle and its parent reference. The
			/// static constructor below builds one of them as the shared factory.
			/// </summary>
			public FormRootFactory()
			{
				FInstanceTypeHandle = typeof(Elrevia.Vcl.Design.FormRootDesigner).TypeHandle;
				// The parent is taken from TComponentRoot.ClassRefHandle.acs. Both fields are set
				// in every instance, not only in the shared one.
				FClassParent = Elrevia.Vcl.Design.TComponentRoot.ClassRefHandle.acs;
			}
			
			/// <summary>
			/// Creates the shared factory instance and forces FormRootDesigner's static constructor
			/// to run, so the class is initialized before the factory hands out instances.
			/// </summary>
			static FormRootFactory()
			{
				// agu is assigned before the designer's class constructor is forced. Anything that
				// constructor reads through agu therefore already finds this factory.
				agu = new Elrevia.Vcl.Design.FormRootDesigner.FormRootFactory();
				// The runtime runs a class constructor at most once per type. If it has already
				// run, this call does nothing.
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.FormRootDesigner).TypeHandle);
			}
			
			/// <summary>
			/// Takes exactly the constructor's nine arguments in the same order and passes each one
			/// through unchanged. The new designer comes back typed as object. Because the method
			/// is virtual, a derived factory can return a different class.
			/// </summary>
			public virtual object CreateInstance([System.Runtime.InteropServices.In] Elrevia.Vcl.Design.IComponentDesigner Designer, [System.Runtime.InteropServices.In] Elrevia.Vcl.Design.IDesignerModule AModule, [System.Runtime.InteropServices.In] System.String AFileName, bool Existing, [System.Runtime.InteropServices.In] Elrevia.Vcl.Design.IDatedStream RootStream, [System.Runtime.InteropServices.In] Elrevia.Vcl.Design.IDatedStream DesignStream, [System.Runtime.InteropServices.In] System.String ARootName, [System.Runtime.InteropServices.In] System.String AAncestor, [System.Runtime.InteropServices.In] System.String AFileSystem)
			{
				// Each call makes a new designer and nothing is cached, so two calls with the same
				// file name give two separate objects.
				object result = new Elrevia.Vcl.Design.FormRootDesigner(Designer, AModule, AFileName, Existing, RootStream, DesignStream, ARootName, AAncestor, AFileSystem);
				return result;
			}
		}

        /// <summary>
        /// Event-info overload of CreateMethod. IDesigner80 reaches it through the member below,
        /// while the type-data overload is reached only through IDesigner60.CreateMethod.
        /// </summary>
        protected internal Elrevia.Delphi.TMethod CreateMethod([System.Runtime.InteropServices.In] System.String Name, [System.Runtime.InteropServices.In] Elrevia.Vcl.Design.IEventInfo AEventInfo)
        {
            // The base. prefix is required. An unqualified call with these argument types would
            // bind to this wrapper itself and recurse until the stack overflows. The casts only
            // restate the declared types.
            Elrevia.Delphi.TMethod result = base.CreateMethod((string)Name, (Elrevia.Vcl.Design.IEventInfo)AEventInfo);
            return result;
        }


        /// <summary>
        /// Explicit members can be called only through an interface reference. Inside the class,
        /// this.CreateMethod therefore finds the protected internal wrapper rather than this
        /// member.
        /// </summary>
        Elrevia.Delphi.TMethod IDesigner80.CreateMethod(string Name, Elrevia.Vcl.Design.IEventInfo AEventInfo)
        {
            return this.CreateMethod(Name, AEventInfo);
        }

        protected internal void GetMethods([System.Runtime.InteropServices.In] IEventInfo AEventInfo, TGetStrProc Proc)
        {
            // Proc goes to the base unchanged, so whatever names the base reports reach the
            // caller's callback directly, with no filtering at this level.
            base.GetMethods(AEventInfo, Proc);
        }

        void Elrevia.Vcl.Design.IDesigner80.GetMethods(Elrevia.Vcl.Design.IEventInfo AEventInfo, Elrevia.Vcl.Design.TGetStrProc Proc)
        {
            this.GetMethods(AEventInfo, Proc);
        }

        /// <summary>
        /// Takes a design object, while the IDesigner60 overload takes a plain instance. The
        /// different parameter types keep the two from binding to each other.
        /// </summary>
        protected internal void SelectComponent([System.Runtime.InteropServices.In] IDesignObject ADesignObject)
        {
            base.SelectComponent(ADesignObject);
        }

        void Elrevia.Vcl.Design.IDesigner80.SelectComponent(Elrevia.Vcl.Design.IDesignObject ADesignObject)
        {
            this.SelectComponent(ADesignObject);
        }

        /// <summary>
        /// IDesigner60, ISurfaceHost and IInternalRoot all mark the module modified through this
        /// one method. Tab order, creation order, scaling, flipping and pasting all call it.
        /// </summary>
        protected internal void Modified()
        {
            // Every modified notice from the three interfaces goes through this one call, so any
            // behavior added here applies to all of them at once.
            base.Modified();
        }

        void Elrevia.Vcl.Design.IDesigner60.Modified()
        {
            this.Modified();
        }

        void Elrevia.Vcl.Design.ISurfaceHost.Modified()
        {
            this.Modified();
        }

        /// <summary>
        /// All three Modified entries call the same wrapper, so they cannot drift apart.
        /// </summary>
        void Elrevia.Vcl.Design.IInternalRoot.Modified()
        {
            this.Modified();
        }

        /// <summary>
        /// The IDesigner60 version takes type data, while IDesigner80 takes event info. Both go
        /// straight to the matching base overloads.
        /// </summary>
        Elrevia.Delphi.TMethod Elrevia.Vcl.Design.IDesigner60.CreateMethod([System.Runtime.InteropServices.In] System.String Name, TTypeData TypeData)
        {
            // No wrapper exists for the type-data overload, so this member goes to base directly.
            // The string cast changes nothing.
            Elrevia.Delphi.TMethod result = base.CreateMethod((string)Name, TypeData);
            return result;
        }

        protected internal string GetMethodName([System.Runtime.InteropServices.In] Elrevia.Delphi.TMethod Method)
        {
            // The base's name for Method is returned unchanged. Nothing here maps or caches it.
            string result = (string)base.GetMethodName(Method);
            return result;
        }

        string Elrevia.Vcl.Design.IDesigner60.GetMethodName(Elrevia.Delphi.TMethod Method)
        {
            return this.GetMethodName(Method);
        }

        /// <summary>
        /// Type-data overload kept for IDesigner60. IDesigner80 uses the event-info overload above.
        /// </summary>
        void Elrevia.Vcl.Design.IDesigner60.GetMethods(TTypeData TypeData, Elrevia.Vcl.Design.TGetStrProc Proc)
        {
            // Uses base. instead of this. because the only GetMethods wrapper takes event info,
            // not type data.
            base.GetMethods(TypeData, Proc);
        }

        protected internal string GetPathAndBaseExeName()
        {
            // This getter and the next two return the base value as is. Nothing is cached, so each
            // call asks the base again and sees any change it has made since.
            string result = (string)base.GetPathAndBaseExeName();
            return result;
        }

        string Elrevia.Vcl.Design.IDesigner60.GetPathAndBaseExeName()
        {
            return this.GetPathAndBaseExeName();
        }

        protected internal string GetPrivateDirectory()
        {
            string result = (string)base.GetPrivateDirectory();
            return result;
        }

        string Elrevia.Vcl.Design.IDesigner60.GetPrivateDirectory()
        {
            return this.GetPrivateDirectory();
        }

        protected internal string GetBaseRegKey()
        {
            string result = (string)base.GetBaseRegKey();
            return result;
        }

        string Elrevia.Vcl.Design.IDesigner60.GetBaseRegKey()
        {
            return this.GetBaseRegKey();
        }

        protected internal TCustomIniFile GetIDEOptions()
        {
            // The ini object comes straight from the base. This wrapper neither creates nor frees
            // it, so this layer takes no ownership of it.
            TCustomIniFile result = base.GetIDEOptions();
            return result;
        }

        TCustomIniFile Elrevia.Vcl.Design.IDesigner60.GetIDEOptions()
        {
            return this.GetIDEOptions();
        }

        protected internal void GetSelections([System.Runtime.InteropServices.In] Elrevia.Vcl.Design.IDesignerSelections List)
        {
            // The caller's List is handed to the base. No list is created or returned here, so the
            // caller reads any results from the object it passed in.
            base.GetSelections(List);
        }

        void Elrevia.Vcl.Design.IDesigner60.GetSelections(Elrevia.Vcl.Design.IDesignerSelections List)
        {
            this.GetSelections(List);
        }

        protected internal bool MethodExists([System.Runtime.InteropServices.In] System.String Name)
        {
            // The answer comes only from the base. This layer adds no check on Name, so an empty
            // or null name reaches the base exactly as given.
            bool result = (bool)base.MethodExists((string)Name);
            return result;
        }

        bool Elrevia.Vcl.Design.IDesigner60.MethodExists(string Name)
        {
            return this.MethodExists(Name);
        }

        protected internal void RenameMethod([System.Runtime.InteropServices.In] System.String CurName, [System.Runtime.InteropServices.In] System.String NewName)
        {
            // Both names reach the base unchanged, current name first. Nothing here checks whether
            // NewName differs from CurName or is already taken.
            base.RenameMethod((string)CurName, (string)NewName);
        }

        void Elrevia.Vcl.Design.IDesigner60.RenameMethod(string CurName, string NewName)
        {
            this.RenameMethod(CurName, NewName);
        }

        /// <summary>
        /// Goes straight to the base with no wrapper. IDesigner80 selects through a design object
        /// instead.
        /// </summary>
        void Elrevia.Vcl.Design.IDesigner60.SelectComponent(MarshalByRefObject Instance)
        {
            // The instance is passed as is. It is not converted to a design object, which is what
            // the IDesigner80 path takes.
            base.SelectComponent(Instance);
        }

        protected internal void SetSelections([System.Runtime.InteropServices.In] Elrevia.Vcl.Design.IDesignerSelections List)
        {
            // The same List object the caller holds is passed to the base, not a copy made here.
            base.SetSelections(List);
        }

        void Elrevia.Vcl.Design.IDesigner60.SetSelections(Elrevia.Vcl.Design.IDesignerSelections List)
        {
            this.SetSelections(List);
        }

        protected internal void ShowMethod([System.Runtime.InteropServices.In] System.String Name)
        {
            // Name is passed as given, and the string cast is a no-op.
            base.ShowMethod((string)Name);
        }

        void Elrevia.Vcl.Design.IDesigner60.ShowMethod(string Name)
        {
            this.ShowMethod(Name);
        }

        protected internal void GetComponentNames(TTypeData TypeData, Elrevia.Vcl.Design.TGetStrProc Proc)
        {
            // Component names exist only in a type-data form here, unlike GetMethods, which has
            // both a type-data and an event-info form.
            base.GetComponentNames(TypeData, Proc);
        }

        void Elrevia.Vcl.Design.IDesigner60.GetComponentNames(TTypeData TypeData, Elrevia.Vcl.Design.TGetStrProc Proc)
        {
            this.GetComponentNames(TypeData, Proc);
        }

        protected internal System.ComponentModel.Component GetComponent([System.Runtime.InteropServices.In] System.String Name)
        {
            // If the base returns null, the cast leaves it null, so the caller receives null.
            System.ComponentModel.Component result = (System.ComponentModel.Component)base.GetComponent((string)Name);
            return result;
        }

        System.ComponentModel.Component Elrevia.Vcl.Design.IDesigner60.GetComponent(string Name)
        {
            return this.GetComponent(Name);
        }

        protected internal string GetComponentName(System.ComponentModel.Component Component)
        {
            // The component goes to the base as is, and the name comes back unchanged. The casts
            // only restate the types.
            string result = (string)base.GetComponentName((System.ComponentModel.Component)Component);
            return result;
        }

        string Elrevia.Vcl.Design.IDesigner60.GetComponentName(System.ComponentModel.Component Component)
        {
            return this.GetComponentName(Component);
        }

        protected internal MarshalByRefObject GetObject([System.Runtime.InteropServices.In] System.String Name)
        {
            // Works like GetComponent but is typed as MarshalByRefObject. A null from the base
            // passes through the cast as null.
            MarshalByRefObject result = (MarshalByRefObject)base.GetObject((string)Name);
            return result;
        }

        MarshalByRefObject Elrevia.Vcl.Design.IDesigner60.GetObject(string Name)
        {
            return this.GetObject(Name);
        }

        protected internal string GetObjectName(MarshalByRefObject Instance)
        {
            // Returns the base's name for Instance unchanged. Nothing here keeps a name table of
            // its own.
            string result = (string)base.GetObjectName((MarshalByRefObject)Instance);
            return result;
        }

        string Elrevia.Vcl.Design.IDesigner60.GetObjectName(MarshalByRefObject Instance)
        {
            return this.GetObjectName(Instance);
        }

        protected internal void GetObjectNames(TTypeData TypeData, Elrevia.Vcl.Design.TGetStrProc Proc)
        {
            // Type data and Proc go to the base unchanged, in the same way as GetComponentNames
            // above.
            base.GetObjectNames(TypeData, Proc);
        }

        void Elrevia.Vcl.Design.IDesigner60.GetObjectNames(TTypeData TypeData, Elrevia.Vcl.Design.TGetStrProc Proc)
        {
            this.GetObjectNames(TypeData, Proc);
        }

        protected internal bool MethodFromAncestor([System.Runtime.InteropServices.In] Elrevia.Delphi.TMethod Method)
        {
            // The TMethod value is handed to the base as is. The bool cast only restates the type.
            bool result = (bool)base.MethodFromAncestor(Method);
            return result;
        }

        bool Elrevia.Vcl.Design.IDesigner60.MethodFromAncestor(Elrevia.Delphi.TMethod Method)
        {
            return this.MethodFromAncestor(Method);
        }

        protected internal System.ComponentModel.Component CreateComponent([Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.ClassReference))] Elrevia.Delphi.ClassReference ComponentClass, System.ComponentModel.Component Parent, int Left, int Top, int Width, int Height)
        {
            // Left, Top, Width and Height go to the base unchanged. PlaceAtFreePosition below is
            // not called on this path, so no shifting away from siblings happens here.
            System.ComponentModel.Component result = (System.ComponentModel.Component)base.CreateComponent(ComponentClass, (System.ComponentModel.Component)Parent, Left, Top, Width, Height);
            return result;
        }

        System.ComponentModel.Component Elrevia.Vcl.Design.IDesigner60.CreateComponent(Elrevia.Delphi.ClassReference ComponentClass, System.ComponentModel.Component Parent, int Left, int Top, int Width, int Height)
        {
            return this.CreateComponent(ComponentClass, Parent, Left, Top, Width, Height);
        }

        protected internal System.ComponentModel.Component CreateCurrentComponent(System.ComponentModel.Component Parent, [System.Runtime.InteropServices.In] TRect Rect)
        {
            // The class to create is not a parameter of this method, unlike CreateComponent.
            // Parent and Rect pass through unchanged.
            System.ComponentModel.Component result = (System.ComponentModel.Component)base.CreateCurrentComponent((System.ComponentModel.Component)Parent, Rect);
            return result;
        }

        System.ComponentModel.Component Elrevia.Vcl.Design.IDesigner60.CreateCurrentComponent(System.ComponentModel.Component Parent, TRect Rect)
        {
            return this.CreateCurrentComponent(Parent, Rect);
        }

        protected internal bool IsComponentLinkable(System.ComponentModel.Component Component)
        {
            // Linkable and hidden queries each go to their own base method. This class keeps no
            // flags of its own for them.
            bool result = (bool)base.IsComponentLinkable((System.ComponentModel.Component)Component);
            return result;
        }

        bool Elrevia.Vcl.Design.IDesigner60.IsComponentLinkable(System.ComponentModel.Component Component)
        {
            return this.IsComponentLinkable(Component);
        }

        protected internal bool IsComponentHidden(System.ComponentModel.Component Component)
        {
            bool result = (bool)base.IsComponentHidden((System.ComponentModel.Component)Component);
            return result;
        }

        bool Elrevia.Vcl.Design.IDesigner60.IsComponentHidden(System.ComponentModel.Component Component)
        {
            return this.IsComponentHidden(Component);
        }

        protected internal void MakeComponentLinkable(System.ComponentModel.Component Component)
        {
            // Returns nothing, so a caller that needs the new state must ask IsComponentLinkable
            // afterwards.
            base.MakeComponentLinkable((System.ComponentModel.Component)Component);
        }

        void Elrevia.Vcl.Design.IDesigner60.MakeComponentLinkable(System.ComponentModel.Component Component)
        {
            this.MakeComponentLinkable(Component);
        }

        protected internal void Revert(System.MarshalByRefObject Instance, System.Reflection.MemberInfo PropInfo)
        {
            // IDesigner60 and IInternalRoot both revert through this wrapper, so a property
            // reverted through either interface takes the same path.
            base.Revert(Instance, PropInfo);
        }

        void Elrevia.Vcl.Design.IDesigner60.Revert(System.MarshalByRefObject Instance, System.Reflection.MemberInfo PropInfo)
        {
            this.Revert(Instance, PropInfo);
        }

        void Elrevia.Vcl.Design.IInternalRoot.Revert(System.MarshalByRefObject Instance, System.Reflection.MemberInfo PropInfo)
        {
            this.Revert(Instance, PropInfo);
        }

        /// <summary>
        /// IDesigner60 asks dormancy through this method, while IInternalRoot and the show and hide
        /// methods use IsDormant below.
        /// </summary>
        protected internal bool GetIsDormant()
        {
            bool result = (bool)base.GetIsDormant();
            return result;
        }

        bool Elrevia.Vcl.Design.IDesigner60.GetIsDormant()
        {
            return this.GetIsDormant();
        }

        protected internal void GetProjectModules(TGetModuleProc Proc)
        {
            // Proc is passed through without any module filtering at this level.
            base.GetProjectModules(Proc);
        }

        void Elrevia.Vcl.Design.IDesigner60.GetProjectModules(Elrevia.Vcl.Design.TGetModuleProc Proc)
        {
            this.GetProjectModules(Proc);
        }

        protected internal IDesigner GetAncestorDesigner()
        {
            // The IDesigner cast leaves a null result null. It throws only if the base returns an
            // object that does not implement IDesigner.
            IDesigner result = (Elrevia.Vcl.Design.IDesigner)base.GetAncestorDesigner();
            return result;
        }

        Elrevia.Vcl.Design.IDesigner Elrevia.Vcl.Design.IDesigner60.GetAncestorDesigner()
        {
            return this.GetAncestorDesigner();
        }

        protected internal bool IsSourceReadOnly()
        {
            bool result = (bool)base.IsSourceReadOnly();
            return result;
        }

        bool Elrevia.Vcl.Design.IDesigner60.IsSourceReadOnly()
        {
            return this.IsSourceReadOnly();
        }

        protected internal TPoint GetScrollRanges([System.Runtime.InteropServices.In] TPoint ScrollPosition)
        {
            // ScrollPosition goes in, and the base's range comes back as a TPoint. Nothing is
            // stored here.
            TPoint result = base.GetScrollRanges(ScrollPosition);
            return result;
        }

        TPoint Elrevia.Vcl.Design.IDesigner60.GetScrollRanges(TPoint ScrollPosition)
        {
            return this.GetScrollRanges(ScrollPosition);
        }

        protected internal void Edit([System.Runtime.InteropServices.In] System.ComponentModel.Component Component)
        {
            // IDesigner60 and IInternalRoot both edit through this wrapper. ISurfaceHost uses
            // EditComponent instead, which calls a different base method.
            base.Edit((System.ComponentModel.Component)Component);
        }

        void Elrevia.Vcl.Design.IDesigner60.Edit(System.ComponentModel.Component Component)
        {
            this.Edit(Component);
        }

        void Elrevia.Vcl.Design.IInternalRoot.Edit(System.ComponentModel.Component Component)
        {
            this.Edit(Component);
        }

        protected internal void ChainCall([System.Runtime.InteropServices.In] System.String MethodName, [System.Runtime.InteropServices.In] System.String InstanceName, [System.Runtime.InteropServices.In] System.String InstanceMethod, TTypeData TypeData)
        {
            // Type-data form of ChainCall. The event-info form below has no wrapper and goes to
            // base directly.
            base.ChainCall(MethodName, InstanceName, InstanceMethod, TypeData);
        }

        void Elrevia.Vcl.Design.IDesigner60.ChainCall(string MethodName, string InstanceName, string InstanceMethod, TTypeData TypeData)
        {
            this.ChainCall(MethodName, InstanceName, InstanceMethod, TypeData);
        }

        /// <summary>
        /// This event-info overload exists only as an explicit IDesigner60 implementation, with no
        /// protected wrapper.
        /// </summary>
        void Elrevia.Vcl.Design.IDesigner60.ChainCall([System.Runtime.InteropServices.In] System.String MethodName, [System.Runtime.InteropServices.In] System.String InstanceName, [System.Runtime.InteropServices.In] System.String InstanceMethod, [System.Runtime.InteropServices.In] Elrevia.Vcl.Design.IEventInfo AEventInfo)
        {
            base.ChainCall(MethodName, InstanceName, InstanceMethod, AEventInfo);
        }

        /// <summary>
        /// ADoAll defaults to false. EditAction and CutSelection both pass false, so they delete
        /// only the current selection.
        /// </summary>
        protected internal void DeleteSelection([System.Runtime.InteropServices.DefaultParameterValue(false)]  bool ADoAll)
        {
            // The Boolean casts in both interface entries change nothing, since bool and Boolean
            // are the same type. ADoAll therefore arrives exactly as the caller sent it.
            base.DeleteSelection(ADoAll);
        }

        void Elrevia.Vcl.Design.IDesigner60.DeleteSelection(bool ADoAll)
        {
            this.DeleteSelection((Boolean)ADoAll);
        }

        void Elrevia.Vcl.Design.ISurfaceHost.DeleteSelection(bool ADoAll)
        {
            // ISurfaceHost shares this path with IDesigner60, so deletion behaves the same through
            // either interface.
            this.DeleteSelection((Boolean)ADoAll);
        }

        protected internal void ClearSelection()
        {
            // ClearSelection and NoSelection are separate base calls. This layer does not link
            // them or order them.
            base.ClearSelection();
        }

        void Elrevia.Vcl.Design.IDesigner60.ClearSelection()
        {
            this.ClearSelection();
        }

        protected internal void NoSelection()
        {
            base.NoSelection();
        }

        void Elrevia.Vcl.Design.IDesigner60.NoSelection()
        {
            this.NoSelection();
        }

        protected internal void ModuleFileNames(ref System.String ImplFileName, ref System.String IntfFileName, ref System.String FormFileName)
        {
            // The three ref parameters let the base write file names back. The caller's own
            // variables are passed on by reference, so the base's writes reach them, and any
            // variable it leaves untouched keeps the caller's value.
            base.ModuleFileNames(ref ImplFileName, ref IntfFileName, ref FormFileName);
        }

        void Elrevia.Vcl.Design.IDesigner60.ModuleFileNames(ref System.String ImplFileName, ref System.String IntfFileName, ref System.String FormFileName)
        {
            this.ModuleFileNames(ref ImplFileName, ref IntfFileName, ref FormFileName);
        }

        protected internal string GetRootClassName()
        {
            // The class name comes straight from the base and is not cached.
            string result = (string)base.GetRootClassName();
            return result;
        }

        string Elrevia.Vcl.Design.IDesigner60.GetRootClassName()
        {
            return this.GetRootClassName();
        }

        /// <summary>
        /// ISurfaceHost and IDesigner60 name new components through the same generator, which keeps
        /// names unique across both.
        /// </summary>
        protected internal string UniqueName([System.Runtime.InteropServices.In] System.String ClassName)
        {
            // Every UniqueName entry ends in this single base call, so no second name counter
            // exists at this level.
            string result = (string)base.UniqueName((string)ClassName);
            return result;
        }

        string Elrevia.Vcl.Design.IDesigner60.UniqueName(string ClassName)
        {
            return this.UniqueName(ClassName);
        }

        string Elrevia.Vcl.Design.ISurfaceHost.UniqueName(string ClassName)
        {
            return this.UniqueName(ClassName);
        }

        /// <summary>
        /// IDesigner60 and IRoot share this one lookup, so both report the same root.
        /// </summary>
        protected internal System.ComponentModel.Component GetRoot()
        {
            // Unlike most getters here, the base result is returned without a cast.
            System.ComponentModel.Component result = base.GetRoot();
            return result;
        }

        System.ComponentModel.Component Elrevia.Vcl.Design.IDesigner60.GetRoot()
        {
            return this.GetRoot();
        }

        System.ComponentModel.Component Elrevia.Vcl.Design.IRoot.GetRoot()
        {
            return this.GetRoot();
        }

        protected internal void ModalEdit(char EditKey, [System.Runtime.InteropServices.In] IActivatable ReturnWindow)
        {
            // EditKey is passed as a char unchanged. The Char casts in both entries are no-ops.
            base.ModalEdit(EditKey, ReturnWindow);
        }

        void Elrevia.Vcl.Design.IDesigner60.ModalEdit(char EditKey, IActivatable ReturnWindow)
        {
            this.ModalEdit((Char)EditKey, ReturnWindow);
        }

        void Elrevia.Vcl.Design.ISurfaceHost.ModalEdit(char EditKey, IActivatable ReturnWindow)
        {
            this.ModalEdit((Char)EditKey, ReturnWindow);
        }

        protected internal void SelectItemName([System.Runtime.InteropServices.In] System.String PropertyName)
        {
            // PropertyName reaches the base as given. The same path serves IDesigner60 and
            // ISurfaceHost.
            base.SelectItemName((string)PropertyName);
        }

        void Elrevia.Vcl.Design.IDesigner60.SelectItemName(string PropertyName)
        {
            this.SelectItemName(PropertyName);
        }

        void Elrevia.Vcl.Design.ISurfaceHost.SelectItemName(string PropertyName)
        {
            this.SelectItemName(PropertyName);
        }

        /// <summary>
        /// Show and ShowAs call this before touching Form, so a dormant root is restored first.
        /// </summary>
        protected internal void Resurrect()
        {
            base.Resurrect();
        }

        void Elrevia.Vcl.Design.IInternalRoot.Resurrect()
        {
            // IInternalRoot and IDesigner60 both reach the same Resurrect wrapper.
            this.Resurrect();
        }

        void Elrevia.Vcl.Design.IDesigner60.Resurrect()
        {
            this.Resurrect();
        }

        protected internal System.ComponentModel.Component FindRootAncestor([System.Runtime.InteropServices.In] System.String AClassName)
        {
            // Only IDesigner70 asks for this. The class name goes to the base unchanged, and a
            // null result passes back through the cast as null.
            System.ComponentModel.Component result = (System.ComponentModel.Component)base.FindRootAncestor((string)AClassName);
            return result;
        }

        System.ComponentModel.Component Elrevia.Vcl.Design.IDesigner70.FindRootAncestor(string AClassName)
        {
            return this.FindRootAncestor(AClassName);
        }

        /// <summary>
        /// The palette enables an affect according to GetAlignAffectState, where only the three
        /// form-level affects are ever enabled.
        /// </summary>
        protected internal void Align(Elrevia.Studio.ToolsAPI.OTAAffect Affect)
        {
            // Affect is passed straight through. Any filtering by the affect state happens outside
            // this wrapper.
            base.Align(Affect);
        }

        void Elrevia.Studio.ToolsAPI.IOTAAlignable.Align(Elrevia.Studio.ToolsAPI.OTAAffect Affect)
        {
            this.Align(Affect);
        }

        /// <summary>
        /// GetSizeAffectState reports every size affect disabled for this root.
        /// </summary>
        protected internal void Size(Elrevia.Studio.ToolsAPI.OTASizeAffect Affect, int Value)
        {
            // Affect and Value pass unchanged. Value is a plain int with no range check at this
            // level.
            base.Size(Affect, Value);
        }

        void Elrevia.Studio.ToolsAPI.IOTAAlignable.Size(Elrevia.Studio.ToolsAPI.OTASizeAffect Affect, Int32 Value)
        {
            this.Size(Affect, Value);
        }

        /// <summary>
        /// Together with GetCompName, GetCompType and GetNVComp, this defines the index range used
        /// for creation ordering. GetNVComp returns null for controls and icon-less components
        /// within that range.
        /// </summary>
        protected internal Int32 GetCompCount()
        {
            int result = (int)base.GetCompCount();
            return result;
        }

        int Elrevia.Studio.ToolsAPI.IOTACreateOrderable.GetCompCount()
        {
            // IOTACreateOrderable and IRoot share this count and the two per-index getters below,
            // so both interfaces see the same numbering.
            return this.GetCompCount();
        }

        int Elrevia.Vcl.Design.IRoot.GetCompCount()
        {
            return this.GetCompCount();
        }

        protected internal String GetCompName(Int32 Index)
        {
            // Index reaches the base unchanged. No bounds check is made here, so an out-of-range
            // index gets whatever response the base gives.
            string result = (string)base.GetCompName((int)Index);
            return result;
        }

        string Elrevia.Studio.ToolsAPI.IOTACreateOrderable.GetCompName(Int32 Index)
        {
            return this.GetCompName(Index);
        }

        string Elrevia.Vcl.Design.IRoot.GetCompName(int Index)
        {
            return this.GetCompName(Index);
        }

        protected internal String GetCompType(Int32 Index)
        {
            // Uses the same Index numbering as GetCompName, so a name and a type read at one index
            // belong together.
            string result = (string)base.GetCompType((int)Index);
            return result;
        }

        string Elrevia.Studio.ToolsAPI.IOTACreateOrderable.GetCompType(Int32 Index)
        {
            return this.GetCompType(Index);
        }

        string Elrevia.Vcl.Design.IRoot.GetCompType(int Index)
        {
            return this.GetCompType(Index);
        }

        protected internal System.ComponentModel.Component FindGlobalComponent([System.Runtime.InteropServices.In] System.String Name)
        {
            // Name is passed as given. A null result stays null after the Component cast.
            System.ComponentModel.Component result = (System.ComponentModel.Component)base.FindGlobalComponent((string)Name);
            return result;
        }

        System.ComponentModel.Component Elrevia.Vcl.Design.ISurfaceHost.FindGlobalComponent(string Name)
        {
            return this.FindGlobalComponent(Name);
        }

        protected internal ICustomModule GetCustomModule()
        {
            // ISurfaceHost and IInternalRoot get the same module object from this single call.
            ICustomModule result = base.GetCustomModule();
            return result;
        }

        ICustomModule Elrevia.Vcl.Design.ISurfaceHost.GetCustomModule()
        {
            return this.GetCustomModule();
        }

        ICustomModule Elrevia.Vcl.Design.IInternalRoot.GetCustomModule()
        {
            return this.GetCustomModule();
        }

        protected internal Elrevia.Vcl.Design.ISelectionEditorList GetSelectionEditors()
        {
            // Selection editors and the component editor come from two separate base calls.
            // Neither is cached here.
            Elrevia.Vcl.Design.ISelectionEditorList result = (Elrevia.Vcl.Design.ISelectionEditorList)base.GetSelectionEditors();
            return result;
        }

        Elrevia.Vcl.Design.ISelectionEditorList Elrevia.Vcl.Design.ISurfaceHost.GetSelectionEditors()
        {
            return this.GetSelectionEditors();
        }

        protected internal Elrevia.Vcl.Design.IComponentEditor GetComponentEditor()
        {
            Elrevia.Vcl.Design.IComponentEditor result = (Elrevia.Vcl.Design.IComponentEditor)base.GetComponentEditor();
            return result;
        }

        Elrevia.Vcl.Design.IComponentEditor Elrevia.Vcl.Design.ISurfaceHost.GetComponentEditor()
        {
            return this.GetComponentEditor();
        }

        protected internal IItem FindSelection(System.MarshalByRefObject Instance)
        {
            // Returns the base's item for Instance. A null from the base stays null after the
            // IItem cast.
            IItem result = (Elrevia.Vcl.Design.IItem)base.FindSelection((System.MarshalByRefObject)Instance);
            return result;
        }

        Elrevia.Vcl.Design.IItem Elrevia.Vcl.Design.ISurfaceHost.FindSelection(System.MarshalByRefObject Instance)
        {
            return this.FindSelection(Instance);
        }

        protected internal bool IsAnchorSelection(System.MarshalByRefObject Instance)
        {
            // Only passes the question on. This class does not track which selection is the
            // anchor.
            bool result = (bool)base.IsAnchorSelection((System.MarshalByRefObject)Instance);
            return result;
        }

        bool Elrevia.Vcl.Design.ISurfaceHost.IsAnchorSelection(System.MarshalByRefObject Instance)
        {
            return this.IsAnchorSelection(Instance);
        }

        protected internal IInternalPaletteItem GetPaletteItem([Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.ClassReference))] Elrevia.Delphi.ClassReference ComponentClass)
        {
            // The class reference goes to the base as is. A null result stays null after the
            // IInternalPaletteItem cast.
            IInternalPaletteItem result = (Elrevia.Vcl.Design.IInternalPaletteItem)base.GetPaletteItem(ComponentClass);
            return result;
        }

        Elrevia.Vcl.Design.IInternalPaletteItem Elrevia.Vcl.Design.ISurfaceHost.GetPaletteItem(Elrevia.Delphi.ClassReference ComponentClass)
        {
            return this.GetPaletteItem(ComponentClass);
        }

        protected internal void ValidateRename(System.ComponentModel.Component AComponent, [System.Runtime.InteropServices.In] string CurName, [System.Runtime.InteropServices.In] string NewName)
        {
            // Returns nothing, so the outcome of the check can reach a caller only through side
            // effects or an exception raised in the base.
            base.ValidateRename(AComponent, CurName, NewName);
        }

        void Elrevia.Vcl.Design.ISurfaceHost.ValidateRename(System.ComponentModel.Component AComponent, string CurName, string NewName)
        {
            this.ValidateRename(AComponent, CurName, NewName);
        }

        protected internal void InstanceInserted(System.MarshalByRefObject AInstance)
        {
            // InstanceInserted and InstanceRemoved are separate calls that share no state in this
            // class.
            base.InstanceInserted((System.MarshalByRefObject)AInstance);
        }

        void Elrevia.Vcl.Design.ISurfaceHost.InstanceInserted(System.MarshalByRefObject AInstance)
        {
            this.InstanceInserted(AInstance);
        }

        protected internal void InstanceRemoved(System.MarshalByRefObject AInstance)
        {
            base.InstanceRemoved((System.MarshalByRefObject)AInstance);
        }

        void Elrevia.Vcl.Design.ISurfaceHost.InstanceRemoved(System.MarshalByRefObject AInstance)
        {
            this.InstanceRemoved(AInstance);
        }

        protected internal bool ModifiableFrame(System.ComponentModel.Component AComponent)
        {
            // Returns the base's answer for the given component, with only a no-op bool cast.
            bool result = (bool)base.ModifiableFrame((System.ComponentModel.Component)AComponent);
            return result;
        }

        bool Elrevia.Vcl.Design.ISurfaceHost.ModifiableFrame(System.ComponentModel.Component AComponent)
        {
            return this.ModifiableFrame(AComponent);
        }

        protected internal void ValidateModification()
        {
            // Takes no arguments and returns nothing. Whatever it checks is read from base state.
            base.ValidateModification();
        }

        void Elrevia.Vcl.Design.ISurfaceHost.ValidateModification()
        {
            this.ValidateModification();
        }

        protected internal bool HasSelectableChildren(System.ComponentModel.Component AComponent)
        {
            // Passes AComponent as is and returns the base's answer.
            bool result = (bool)base.HasSelectableChildren((System.ComponentModel.Component)AComponent);
            return result;
        }

        bool Elrevia.Vcl.Design.ISurfaceHost.HasSelectableChildren(System.ComponentModel.Component AComponent)
        {
            return this.HasSelectableChildren(AComponent);
        }

        protected internal void EditComponent([System.Runtime.InteropServices.In] System.ComponentModel.Component Component)
        {
            // This is the ISurfaceHost route. Edit above is the IDesigner60 and IInternalRoot
            // route, and each calls its own base method.
            base.EditComponent(Component);
        }

        void Elrevia.Vcl.Design.ISurfaceHost.EditComponent(System.ComponentModel.Component Component)
        {
            this.EditComponent(Component);
        }

        protected internal bool GetTextDFM()
        {
            // The flag is read from the base on every call and never stored here.
            bool result = (bool)base.GetTextDFM();
            return result;
        }

        bool Elrevia.Vcl.Design.ISurfaceHost.GetTextDFM()
        {
            return this.GetTextDFM();
        }

        protected internal bool CanRevert()
        {
            // Parameterless check. The two-argument CanRevert used by IInternalRoot is a different
            // base overload.
            bool result = (bool)base.CanRevert();
            return result;
        }

        bool Elrevia.Vcl.Design.ISurfaceHost.CanRevert()
        {
            return this.CanRevert();
        }

        protected internal bool CanModify()
        {
            // CanModify, GetSelection and GetLocked below each answer straight from the base at
            // the moment of the call.
            bool result = (bool)base.CanModify();
            return result;
        }

        bool Elrevia.Vcl.Design.ISurfaceHost.CanModify()
        {
            return this.CanModify();
        }

        protected internal Elrevia.Vcl.Design.IDesignerSelections GetSelection()
        {
            Elrevia.Vcl.Design.IDesignerSelections result = (Elrevia.Vcl.Design.IDesignerSelections)base.GetSelection();
            return result;
        }

        Elrevia.Vcl.Design.IDesignerSelections Elrevia.Vcl.Design.ISurfaceHost.GetSelection()
        {
            return this.GetSelection();
        }

        protected internal bool GetLocked()
        {
            // Returns the base's locked state unchanged.
            bool result = (bool)base.GetLocked();
            return result;
        }

        bool Elrevia.Vcl.Design.ISurfaceHost.GetLocked()
        {
            return this.GetLocked();
        }

        /// <summary>
        /// GetEditState sets esCanUndo from this, and EditAction maps undo to DoUndelete.
        /// </summary>
        protected internal bool CanUndelete()
        {
            bool result = (bool)base.CanUndelete();
            return result;
        }

        bool Elrevia.Vcl.Design.ISurfaceHost.CanUndelete()
        {
            return this.CanUndelete();
        }

        protected internal void Dialog(Elrevia.Vcl.Design.TDesignDialog Dialog)
        {
            // The parameter has the same name as the method. Inside the body, Dialog alone means
            // the parameter, so the base. prefix is what makes this a method call.
            base.Dialog(Dialog);
        }

        void Elrevia.Vcl.Design.ISurfaceHost.Dialog(Elrevia.Vcl.Design.TDesignDialog Dialog)
        {
            this.Dialog(Dialog);
        }

        protected internal void Command(Elrevia.Vcl.Design.TDesignCommand Command)
        {
            // Same naming as Dialog: Command alone is the parameter, and base.Command is the
            // method.
            base.Command(Command);
        }

        void Elrevia.Vcl.Design.ISurfaceHost.Command(Elrevia.Vcl.Design.TDesignCommand Command)
        {
            this.Command(Command);
        }

        /// <summary>
        /// Undo from EditAction lands here, restoring deleted components.
        /// </summary>
        protected internal void DoUndelete()
        {
            base.DoUndelete();
        }

        void Elrevia.Vcl.Design.ISurfaceHost.DoUndelete()
        {
            this.DoUndelete();
        }

        protected internal void ShowHelp()
        {
            // Goes to the base's ShowHelp, not to the private ShowControlHelp helper below.
            base.ShowHelp();
        }

        void Elrevia.Vcl.Design.ISurfaceHost.ShowHelp()
        {
            this.ShowHelp();
        }

        protected internal int GetSelectableComponentCount()
        {
            // The count and the per-index getter below both read the base. They agree as long as
            // the base's list does not change between the two calls.
            int result = (int)base.GetSelectableComponentCount();
            return result;
        }

        int Elrevia.Vcl.Design.ISurfaceHost.GetSelectableComponentCount()
        {
            return this.GetSelectableComponentCount();
        }

        protected internal System.ComponentModel.Component GetSelectableComponents(int Index)
        {
            // Index reaches the base unchanged, and the result is cast to Component. A null from
            // the base stays null.
            System.ComponentModel.Component result = (System.ComponentModel.Component)base.GetSelectableComponents((int)Index);
            return result;
        }

        System.ComponentModel.Component Elrevia.Vcl.Design.ISurfaceHost.GetSelectableComponents(int Index)
        {
            return this.GetSelectableComponents(Index);
        }

        protected internal string GetDesignerExtension()
        {
            // Reached through IDesigner itself, not through one of its numbered versions.
            string result = (string)base.GetDesignerExtension();
            return result;
        }

        string Elrevia.Vcl.Design.IDesigner.GetDesignerExtension()
        {
            return this.GetDesignerExtension();
        }

        /// <summary>
        /// Calls the two-argument CanRevert, not the parameterless wrapper above.
        /// </summary>
        bool Elrevia.Vcl.Design.IInternalRoot.CanRevert(System.MarshalByRefObject Instance, System.Reflection.MemberInfo PropInfo)
        {
            bool result = (bool)CanRevert((System.MarshalByRefObject)Instance, PropInfo);
            return result;
        }

        /// <summary>
        /// Streams the selection into the caller's stream and unit list. The clipboard path in
        /// CopySelection streams separately.
        /// </summary>
        protected internal void CopySelectionToStream(TMemoryStream S, TStrings UnitDependencies)
        {
            base.CopySelectionToStream(S, UnitDependencies);
        }

        void Elrevia.Vcl.Design.IInternalRoot.CopySelectionToStream(TMemoryStream S, TStrings UnitDependencies)
        {
            this.CopySelectionToStream(S, UnitDependencies);
        }

        protected internal TBaseCustomModule.CustomModuleClass2 GetCustomModuleClass()
        {
            // The module class reference is returned as the base gives it, without a cast.
            TBaseCustomModule.CustomModuleClass2 result = base.GetCustomModuleClass();
            return result;
        }

        TBaseCustomModule.CustomModuleClass2 Elrevia.Vcl.Design.IInternalRoot.GetCustomModuleClass()
        {
            return this.GetCustomModuleClass();
        }

        protected internal string GetRootBaseClass()
        {
            // Base class name and root class reference are separate base calls. They are not
            // derived from each other here.
            string result = (string)base.GetRootBaseClass();
            return result;
        }

        string Elrevia.Vcl.Design.IInternalRoot.GetRootBaseClass()
        {
            return this.GetRootBaseClass();
        }

        [return: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.ClassReference))]
        protected internal Elrevia.Delphi.ClassReference GetRootClass()
        {
            // The class reference is returned without a cast.
            Elrevia.Delphi.ClassReference result = base.GetRootClass();
            return result;
        }

        Elrevia.Delphi.ClassReference Elrevia.Vcl.Design.IInternalRoot.GetRootClass()
        {
            return this.GetRootClass();
        }

        protected internal IInternalComponentDesigner GetComponentDesigner()
        {
            // The cast to IInternalComponentDesigner leaves null as null.
            IInternalComponentDesigner result = (Elrevia.Vcl.Design.IInternalComponentDesigner)base.GetComponentDesigner();
            return result;
        }

        Elrevia.Vcl.Design.IInternalComponentDesigner Elrevia.Vcl.Design.IInternalRoot.GetComponentDesigner()
        {
            return this.GetComponentDesigner();
        }

        protected internal Elrevia.Vcl.Design.IUpdateManager GetUpdateManager()
        {
            // The update manager comes from the base on each call and is not kept here.
            Elrevia.Vcl.Design.IUpdateManager result = (Elrevia.Vcl.Design.IUpdateManager)base.GetUpdateManager();
            return result;
        }

        Elrevia.Vcl.Design.IUpdateManager Elrevia.Vcl.Design.IInternalRoot.GetUpdateManager()
        {
            return this.GetUpdateManager();
        }

        protected internal Elrevia.Vcl.Design.TComponentRoot Implementor()
        {
            // The cast to TComponentRoot only restates the declared type.
            Elrevia.Vcl.Design.TComponentRoot result = (Elrevia.Vcl.Design.TComponentRoot)base.Implementor();
            return result;
        }

        Elrevia.Vcl.Design.TComponentRoot Elrevia.Vcl.Design.IInternalRoot.Implementor()
        {
            return this.Implementor();
        }

        /// <summary>
        /// DesignerHide and DesignerShow skip all window work while this reports true.
        /// </summary>
        protected internal bool IsDormant()
        {
            bool result = (bool)base.IsDormant();
            return result;
        }

        bool Elrevia.Vcl.Design.IInternalRoot.IsDormant()
        {
            return this.IsDormant();
        }

        protected internal bool IsFrame(System.MarshalByRefObject AInstance)
        {
            // AInstance goes to the base as is, and the bool cast is a no-op.
            bool result = (bool)base.IsFrame((System.MarshalByRefObject)AInstance);
            return result;
        }

        bool Elrevia.Vcl.Design.IInternalRoot.IsFrame(System.MarshalByRefObject AInstance)
        {
            return this.IsFrame(AInstance);
        }

        /// <summary>
        /// Reads components from a stream supplied by the caller. Clipboard paste goes through
        /// PasteSelection instead.
        /// </summary>
        protected internal void PasteSelectionFromStream(TMemoryStream S, System.ComponentModel.Component Parent, [System.Runtime.InteropServices.In] TRect Rect)
        {
            base.PasteSelectionFromStream(S, Parent, Rect);
        }

        void Elrevia.Vcl.Design.IInternalRoot.PasteSelectionFromStream(TMemoryStream S, System.ComponentModel.Component Parent, TRect Rect)
        {
            this.PasteSelectionFromStream(S, Parent, Rect);
        }

        protected internal void RemoveDependenciesOn([System.Runtime.InteropServices.In] System.ComponentModel.Component Component)
        {
            // Component is passed unchanged. This class holds no dependency list of its own.
            base.RemoveDependenciesOn(Component);
        }

        void Elrevia.Vcl.Design.IInternalRoot.RemoveDependenciesOn(System.ComponentModel.Component Component)
        {
            this.RemoveDependenciesOn(Component);
        }

        protected internal void Select(System.MarshalByRefObject Component, bool Extend)
        {
            // Component and Extend pass unchanged, and the bool cast is a no-op.
            base.Select((System.MarshalByRefObject)Component, (bool)Extend);
        }

        void Elrevia.Vcl.Design.IInternalRoot.Select(System.MarshalByRefObject Component, bool Extend)
        {
            this.Select(Component, Extend);
        }

        protected internal void SetActive(bool Value)
        {
            // SetActive and SetControlsLocked each take a bool and store nothing at this level.
            base.SetActive((bool)Value);
        }

        void Elrevia.Vcl.Design.IInternalRoot.SetActive(bool Value)
        {
            this.SetActive(Value);
        }

        protected internal void SetControlsLocked(bool Value)
        {
            base.SetControlsLocked((bool)Value);
        }

        void Elrevia.Vcl.Design.IInternalRoot.SetControlsLocked(bool Value)
        {
            this.SetControlsLocked(Value);
        }

        protected internal void UpdateDependencies()
        {
            // UpdateDependencies and UpdateOptions are parameterless forwards with no ordering
            // enforced between them here.
            base.UpdateDependencies();
        }

        void Elrevia.Vcl.Design.IInternalRoot.UpdateDependencies()
        {
            this.UpdateDependencies();
        }

        protected internal void UpdateOptions()
        {
            base.UpdateOptions();
        }

        void Elrevia.Vcl.Design.IInternalRoot.UpdateOptions()
        {
            this.UpdateOptions();
        }

        protected internal void Close()
        {
            // Close is exposed only through IRoot.
            base.Close();
        }

        void Elrevia.Vcl.Design.IRoot.Close()
        {
            this.Close();
        }

        void Elrevia.Vcl.Design.IRoot.CreateComponent(Elrevia.Vcl.Design.IInternalPaletteItem Item)
        {
            // There is no this. or base. prefix, and no wrapper here takes a palette item. The
            // call therefore binds to a single-argument CreateComponent that accepts one, not to
            // the six-argument wrapper above.
            CreateComponent(Item);
        }

        protected internal void CreateComponentPos(Elrevia.Vcl.Design.IInternalPaletteItem Item, int X, int Y)
        {
            // Item, X and Y go to the base unchanged.
            base.CreateComponentPos(Item, X, Y);
        }

        void Elrevia.Vcl.Design.IRoot.CreateComponentPos(Elrevia.Vcl.Design.IInternalPaletteItem Item, int X, int Y)
        {
            this.CreateComponentPos(Item, X, Y);
        }

        protected internal string FindCompClass([System.Runtime.InteropServices.In] System.String CompName)
        {
            // CompName is passed as given, and the class name comes back unchanged.
            string result = (string)base.FindCompClass((string)CompName);
            return result;
        }

        string Elrevia.Vcl.Design.IRoot.FindCompClass(string CompName)
        {
            return this.FindCompClass(CompName);
        }

        protected internal string GetAncestorName()
        {
            string result = (string)base.GetAncestorName();
            return result;
        }

        string Elrevia.Vcl.Design.IRoot.GetAncestorName()
        {
            return this.GetAncestorName();
        }

        protected internal void GetDependentRoots(TGetRootProc Proc)
        {
            // GetDependentRoots and GetDependencies both take a TGetRootProc, but each passes it
            // to a different base method.
            base.GetDependentRoots(Proc);
        }

        void Elrevia.Vcl.Design.IRoot.GetDependentRoots(Elrevia.Vcl.Design.TGetRootProc Proc)
        {
            this.GetDependentRoots(Proc);
        }

        protected internal string GetDesignClassName()
        {
            string result = (string)base.GetDesignClassName();
            return result;
        }

        string Elrevia.Vcl.Design.IRoot.GetDesignClassName()
        {
            return this.GetDesignClassName();
        }

        protected internal void GetDependencies(TGetRootProc Proc)
        {
            base.GetDependencies(Proc);
        }

        void Elrevia.Vcl.Design.IRoot.GetDependencies(Elrevia.Vcl.Design.TGetRootProc Proc)
        {
            this.GetDependencies(Proc);
        }

        protected internal ICompInfo GetCompInfo(int Index)
        {
            // Index reaches the base unchanged. The cast to ICompInfo leaves null as null.
            ICompInfo result = (Elrevia.Vcl.Design.ICompInfo)base.GetCompInfo((int)Index);
            return result;
        }

        Elrevia.Vcl.Design.ICompInfo Elrevia.Vcl.Design.IRoot.GetCompInfo(int Index)
        {
            return this.GetCompInfo(Index);
        }

        protected internal IDesignerModule GetModule()
        {
            // Returns the module object from the base, not a copy made here.
            IDesignerModule result = (Elrevia.Vcl.Design.IDesignerModule)base.GetModule();
            return result;
        }

        Elrevia.Vcl.Design.IDesignerModule Elrevia.Vcl.Design.IRoot.GetModule()
        {
            return this.GetModule();
        }

        protected internal string GetFileSystem()
        {
            // The file system name is read from the base on every call, so it reflects the last
            // SetFileSystem.
            string result = (string)base.GetFileSystem();
            return result;
        }

        string Elrevia.Vcl.Design.IRoot.GetFileSystem()
        {
            return this.GetFileSystem();
        }

        protected internal string GetRootName()
        {
            string result = (string)base.GetRootName();
            // The root name is read from the base on every call, so it reflects the last
            // SetRootName.
            return result;
        }

        string Elrevia.Vcl.Design.IRoot.GetRootName()
        {
            return this.GetRootName();
        }

        protected internal void GetUnits(TGetStrProc Proc)
        {
            base.GetUnits(Proc);
        }

        void Elrevia.Vcl.Design.IRoot.GetUnits(Elrevia.Vcl.Design.TGetStrProc Proc)
        {
            this.GetUnits(Proc);
        }

        protected internal void GoDormant()
        {
            // GoDormant and Resurrect are separate wrappers. Dormancy itself lives in the base and
            // is read back through IsDormant or GetIsDormant.
            base.GoDormant();
        }

        void Elrevia.Vcl.Design.IRoot.GoDormant()
        {
            this.GoDormant();
        }

        protected internal void RenameRootMethod([System.Runtime.InteropServices.In] string CurName, [System.Runtime.InteropServices.In] string NewName)
        {
            // Both names pass unchanged, current name first, and the same order is used by
            // RenameMethod.
            base.RenameRootMethod(CurName, NewName);
        }

        void Elrevia.Vcl.Design.IRoot.RenameRootMethod(string CurName, string NewName)
        {
            this.RenameRootMethod(CurName, NewName);
        }

        protected internal bool RenameComponent([System.Runtime.InteropServices.In] System.String CurName, [System.Runtime.InteropServices.In] System.String NewName)
        {
            // Returns the base's success flag. No renaming logic runs at this level.
            bool result = (bool)base.RenameComponent((string)CurName, (string)NewName);
            return result;
        }

        bool Elrevia.Vcl.Design.IRoot.RenameComponent(string CurName, string NewName)
        {
            return this.RenameComponent(CurName, NewName);
        }

        protected internal void RemoveDependentLinks()
        {
            // Parameterless and without a result, so a caller cannot learn from here which links
            // were removed.
            base.RemoveDependentLinks();
        }

        void Elrevia.Vcl.Design.IRoot.RemoveDependentLinks()
        {
            this.RemoveDependentLinks();
        }

        protected internal void SetFileSystem([System.Runtime.InteropServices.In] System.String FileSystem)
        {
            base.SetFileSystem((string)FileSystem);
        }

        void Elrevia.Vcl.Design.IRoot.SetFileSystem(string FileSystem)
        {
            this.SetFileSystem(FileSystem);
        }

        protected internal void SetRootName([System.Runtime.InteropServices.In] System.String AName)
        {
            base.SetRootName((string)AName);
        }

        void Elrevia.Vcl.Design.IRoot.SetRootName(string AName)
        {
            this.SetRootName(AName);
        }

        protected internal void SetSelection([System.Runtime.InteropServices.In] System.String Name)
        {
            // Selects by name. Select above works from an instance instead.
            base.SetSelection((string)Name);
        }

        void Elrevia.Vcl.Design.IRoot.SetSelection(string Name)
        {
            this.SetSelection(Name);
        }

        protected internal Elrevia.Studio.ToolsAPI.IOTAFormEditor GetFormEditor()
        {
            // The IOTAFormEditor cast leaves null as null.
            Elrevia.Studio.ToolsAPI.IOTAFormEditor result = (Elrevia.Studio.ToolsAPI.IOTAFormEditor)base.GetFormEditor();
            return result;
        }

        Elrevia.Studio.ToolsAPI.IOTAFormEditor Elrevia.Vcl.Design.IRoot.GetFormEditor()
        {
            return this.GetFormEditor();
        }

        protected internal TStream FormFileOpen()
        {
            // The stream comes from the base. This wrapper neither closes nor frees it.
            TStream result = base.FormFileOpen();
            return result;
        }

        TStream Elrevia.Vcl.Design.IFile.FormFileOpen()
        {
            return this.FormFileOpen();
        }

        protected internal string GetFileName()
        {
            string result = (string)base.GetFileName();
            return result;
        }

        string Elrevia.Vcl.Design.IFile.GetFileName()
        {
            return this.GetFileName();
        }

        protected internal int GetTimeAtLoad()
        {
            // Load time and modify time are plain int values from the base. Nothing here converts
            // or compares them.
            int result = (int)base.GetTimeAtLoad();
            return result;
        }

        int Elrevia.Vcl.Design.IFile.GetTimeAtLoad()
        {
            return this.GetTimeAtLoad();
        }

        protected internal int GetModifyTime()
        {
            int result = (int)base.GetModifyTime();
            return result;
        }

        int Elrevia.Vcl.Design.IFile.GetModifyTime()
        {
            return this.GetModifyTime();
        }

        protected internal bool CheckFileDate()
        {
            // Returns the base's result unchanged. Any comparison of the two times happens in the
            // base.
            bool result = (bool)base.CheckFileDate();
            return result;
        }

        bool Elrevia.Vcl.Design.IFile.CheckFileDate()
        {
            return this.CheckFileDate();
        }

        protected internal void Rename([System.Runtime.InteropServices.In] System.String NewFileName)
        {
            // NewFileName goes to the base as given. Rename and Save are both reached only through
            // IFile.
            base.Rename((string)NewFileName);
        }

        void Elrevia.Vcl.Design.IFile.Rename(string NewFileName)
        {
            this.Rename(NewFileName);
        }

        protected internal void Save()
        {
            base.Save();
        }

        void Elrevia.Vcl.Design.IFile.Save()
        {
            this.Save();
        }

        /// <summary>
        /// Pushes a newly placed control to a free spot. It is first clamped inside the parent's
        /// client area. It then steps diagonally by one grid cell while any other sibling has
        /// exactly the same top-left corner. Example: with an 8x8 grid, a control at (16,16) on top
        /// of a sibling at (16,16) moves to (24,24), and moves on to (32,32) if another sibling
        /// sits there. Siblings that only overlap at other coordinates are not counted.
        /// </summary>
        private static void PlaceAtFreePosition(FormRootDesigner Self, System.ComponentModel.Component Component)
        {
            // Callers must pass a TControl that has a parent, since Control and Control.Parent are
            // used without null checks.
            TControl Control = Component as TControl;
            int NewTop = Control.Top;
            int NewLeft = Control.Left;
            bool Moved;
            // When the control is taller or wider than the client area, this clamp makes the
            // coordinate negative.
            if (NewTop + Control.Height > Control.Parent.ClientHeight)
            {
                NewTop = Control.Parent.ClientHeight - Control.Height;
            }
            if (NewLeft + Control.Width > Control.Parent.ClientWidth)
            {
                NewLeft = Control.Parent.ClientWidth - Control.Width;
            }
            do
            {
                Moved = false;
                // Scans from the last child down. The order only decides which sibling triggers a
                // step, and every step has the same size, so the final spot does not depend on it.
                for (int I = Control.Parent.ControlCount - 1; I >= 0; I--)
                {
                    TControl Sibling = Control.Parent.get_Controls(I);
                    // The object.Equals test leaves out the control itself. It is one of the
                    // parent's children and would otherwise match whenever its new corner equals
                    // its current one.
                    if (Sibling.Top == NewTop && Sibling.Left == NewLeft && !object.Equals(Sibling, Component))
                    {
                        int OldTop = NewTop;
                        int OldLeft = NewLeft;
                        // The step comes from the surface's grid. With a 0 by 0 grid, a match
                        // changes nothing, Moved stays false and the loop ends at once.
                        NewTop += Self.SurfaceDesigner.GridSize.Y;
                        NewLeft += Self.SurfaceDesigner.GridSize.X;
                        if (NewTop + Control.Height > Control.Parent.ClientHeight)
                        {
                            NewTop = Control.Parent.ClientHeight - Control.Height;
                        }
                        if (NewLeft + Control.Width > Control.Parent.ClientWidth)
                        {
                            NewLeft = Control.Parent.ClientWidth - Control.Width;
                        }
                        // Once clamping pins the control at the bottom-right edge, a step changes
                        // nothing. Moved is then false and the loop ends even though a sibling
                        // still shares the corner, so the loop always terminates.
                        Moved = NewLeft != OldLeft || NewTop != OldTop;
                        // The sibling scan restarts after each move, because a sibling already
                        // passed may sit at the new corner.
                        break;
                    }
                }
            }
            while (Moved);
            // Width and Height stay as they were, and only the position changes, applied in a
            // single SetBounds call.
            Control.SetBounds(NewLeft, NewTop, Control.Width, Control.Height);
        }

        /// <summary>
        /// Moves the control from the old bounds into the new rectangle and keeps its offset.
        /// Example: with bounds left 100 and rect left 40, a control at left 120 lands at 60. A
        /// control that touched the old right or bottom edge also grows by however much the rect is
        /// wider or taller than the bounds. It never shrinks.
        /// </summary>
        private static void AdjustToBounds(ref AdjustmentBoundsState State, System.ComponentModel.Component Component)
        {
            // State is only read here, never written, even though it is passed by ref. Component
            // must be a TControl, because Control is used without a null check.
            TControl Control = Component as TControl;
            int NewLeft = Control.Left - State.AdjustmentBounds.Left + State.AdjustmentRect.Left;
            // Top follows the same rule as Left. With bounds top 50 and rect top 10, a control at
            // top 70 lands at 30.
            int NewTop = Control.Top - State.AdjustmentBounds.Top + State.AdjustmentRect.Top;
            int NewWidth = Control.Width;
            int NewHeight = Control.Height;
            int Delta;
            // The edge test uses the control's position before the move, measured against the old
            // bounds.
            if (Control.Left + NewWidth == State.AdjustmentBounds.Right)
            {
                // Example: a rect 300 wide and bounds 200 wide give Delta 100, so a control on the
                // right edge gains 100 pixels. A negative Delta is ignored.
                Delta = State.AdjustmentRect.Right - State.AdjustmentRect.Left - (State.AdjustmentBounds.Right - State.AdjustmentBounds.Left);
                if (Delta > 0)
                {
                    NewWidth += Delta;
                }
            }
            // This test is independent of the width test. A control on both the right and bottom
            // edges grows in both directions, and one strictly inside the bounds keeps its size.
            if (Control.Top + NewHeight == State.AdjustmentBounds.Bottom)
            {
                // Example: a rect 150 tall and bounds 100 tall give Delta 50. A rect 80 tall gives
                // -30, which the check below skips.
                Delta = State.AdjustmentRect.Bottom - State.AdjustmentRect.Top - (State.AdjustmentBounds.Bottom - State.AdjustmentBounds.Top);
                if (Delta > 0)
                {
                    NewHeight += Delta;
                }
            }
            // The new position and any growth are applied together in one SetBounds call.
            Control.SetBounds(NewLeft, NewTop, NewWidth, NewHeight);
        }

        /// <summary>
        /// Never returns normally. Every call throws System.Exception with a message loaded from
        /// the VclFormDesigner resource strings, so no bool result is ever produced and Component
        /// is not read.
        /// </summary>
        private static bool ShowControlHelp(System.ComponentModel.Component Component)
        {
            throw new System.Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Design.Units.VclFormDesigner), "Elrevia.Vcl.Design.VclFormDesigner:sNoHelpFile"));
        }

        /// <summary>
        /// Returns false as soon as a selected component has no icon. Items that are not components
        /// do not block copying. An empty selection counts as copyable.
        /// </summary>
        private static bool SelectionCanBeCopied(FormRootDesigner Self)
        {
            // Example: for a selection of a component with an icon, a non-component item and an
            // icon-less component, the first passes, the second is skipped and the third returns
            // false.
            int LastIndex = Self.Selections.Count - 1;
            for (int I = 0; I <= LastIndex; I++)
            {
                // The is test guards the as cast, so IsNoIconComponent never receives null here.
                // The cast to object lets the test run on whatever type the selections indexer
                // returns.
                if ((object)Self.Selections[I] is System.ComponentModel.Component && Elrevia.Vcl.Design.Units.ComponentDesigner.IsNoIconComponent((object)Self.Selections[I] as System.ComponentModel.Component))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Stricter than the copy check: every item must be a component, and each must have an
        /// icon.
        /// </summary>
        private static bool SelectionCanBeTemplate(FormRootDesigner Self)
        {
            int LastIndex = Self.Selections.Count - 1;
            for (int I = 0; I <= LastIndex; I++)
            {
                // The || short-circuits. A non-component returns false before IsNoIconComponent
                // runs, so that call never receives a null from the as cast.
                if (!((object)Self.Selections[I] is System.ComponentModel.Component) || Elrevia.Vcl.Design.Units.ComponentDesigner.IsNoIconComponent((object)Self.Selections[I] as System.ComponentModel.Component))
                {
                    return false;
                }
            }
            // Only a selection in which every item passed both tests gets here. An empty selection
            // does too, because the loop body never runs.
            return true;
        }
	}
}
