/*
 * Profiles the registrations a design-time package makes, to decide whether the package can be
 * demand-loaded, and keeps that decision in an ini-file cache. BeginProfile saves the global
 * registration hooks in DesignIntf and Classes and installs this object's or ComponentReg's
 * handlers in their place. Each Register method here first passes the call to the saved hook, then
 * checks whether the classes involved come from an assembly in the package group, clearing the
 * demand-load flag and logging a reason when they do not. EndProfile restores the hooks and
 * settles the final flag. LoadPackageCache and SavePackageCache read and write the per-package
 * cache sections, and SavePackageCache can also write a report file.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Studio.ToolsAPI;
using Elrevia.Vcl;

namespace Elrevia.Vcl.Design

{
    [global::Elrevia.Delphi.TUnitName("Elrevia.Vcl.Design.ComponentReg")]
    public partial class TProfileData : IDisposable
    {
        /// <summary>
        /// The package being profiled; its PackageLocation names the cache section and its
        /// PackageName names the report file.
        /// </summary>
        internal TInstalledPackage FDesignPackage;
        /// <summary>
        /// Starts true in BeginProfile and is only ever and-ed with membership checks or cleared,
        /// so one class outside the group disqualifies the whole package until EndProfile applies a
        /// forced state.
        /// </summary>
        internal bool FCanDemandLoad;
        /// <summary>
        /// Set by most Register methods; EndProfile disqualifies a package that is still
        /// demand-loadable when this is false.
        /// </summary>
        internal bool FSomethingWasRegistered;
        /// <summary>
        /// Strings hold package locations and Objects hold the matching TInstalledPackage;
        /// IsAddressInGroup reads the Objects.
        /// </summary>
        internal TStrings FPackageGroup;
        /// <summary>
        /// Rebuilt from the ini Components section by LoadPackageCache and set to null by
        /// BeginProfile.
        /// </summary>
        internal TComponentCacheItem[] FComponentCache;
        /// <summary>
        /// Holds ComponentRegistration items; filled from the cache and merged with live
        /// RegisterNoIcon calls through FindNoIconComponent.
        /// </summary>
        internal TList FNoIconComponents;
        /// <summary>
        /// Holds ClassReference items whose FValidModules map a designer extension name to a
        /// boolean stored as the list object.
        /// </summary>
        internal TList FCustomModules;
        /// <summary>
        /// Human-readable lines describing what was registered; written to the report only when a
        /// detailed report was enabled.
        /// </summary>
        internal TStrings FPackageContents;
        /// <summary>
        /// Human-readable reasons why demand loading was refused; SavePackageCache may prepend
        /// header lines before writing them.
        /// </summary>
        internal TStrings FDisqualifiedReasons;
        /// <summary>
        /// Both report flags are reset by BeginProfile and only take effect through
        /// SavePackageCache with DoReport true.
        /// </summary>
        internal bool FReportEnable;
        internal bool FDetailedReport;
        /// <summary>
        /// The default value means no forced state; any other value is fixed once set and overrides
        /// FCanDemandLoad in EndProfile.
        /// </summary>
        internal TDemandLoadState FDemandLoadState;
        /// <summary>
        /// Guards Dispose so that the lists are freed at most once.
        /// </summary>
        protected internal bool Disposed_;

        /// <summary>
        /// The group currently holds only the design package itself, so IsAddressInGroup succeeds
        /// only for classes whose assembly lies at that package's location.
        /// </summary>
        internal void BuildPackageGroup()
        {
            FPackageGroup.Clear();
            AddPackageToGroup(this, FDesignPackage, true);
        }

        /// <summary>
        /// Resolves the class reference to its System.Type and delegates to the Type overload.
        /// </summary>
        internal bool IsAddressInGroup([global::Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.ClassReference))] Elrevia.Delphi.ClassReference Address)
        {
            bool result = IsAddressInGroup(TObjectHelper.ClassInfo(Address));
            return result;
        }

        /// <summary>
        /// Turns the assembly's escaped code base URI into a local file path and compares it
        /// without regard to case with each group package's location. With an empty group this
        /// returns false.
        /// </summary>
        internal bool IsAddressInGroup(System.Type Address)
        {
            string Location = new System.Uri(Address.Assembly.EscapedCodeBase).LocalPath;
            int Count = FPackageGroup.Count;
            for (int I = 0; I < Count; I++)
            {
                // The object stored with each location entry is the package added by
                // AddPackageToGroup.
                TInstalledPackage Package = FPackageGroup.get_Objects(I) as TInstalledPackage;
                if (Elrevia.Delphi.Units.System.CompareText(Package.PackageLocation, Location) == 0)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Builds a single content line that starts with a resource prefix and lists the class
        /// names separated by ", ". For classes A and B it becomes prefix + "A, B" + "]". Every
        /// class outside the group both clears FCanDemandLoad and adds one formatted reason naming
        /// it. If ComponentClasses is null or empty, only the bare prefix plus "]" is logged, yet
        /// the package still counts as having registered something.
        /// </summary>
        internal void RegisterComponents([global::System.Runtime.InteropServices.In] string Page, [global::System.Runtime.InteropServices.In] params Elrevia.Delphi.ClassReference[] ComponentClasses)
        {
            // Marked even when no classes are passed, so EndProfile will not treat the package as
            // empty.
            this.FSomethingWasRegistered = true;
            string Contents = Elrevia.Delphi.Units.System.LoadResourceString(typeof(Elrevia.Vcl.Design.Units.ComponentReg), "Elrevia.Vcl.Design.ComponentReg:sContentComponents");
            int Count = ComponentClasses != null ? ComponentClasses.Length : 0;
            for (int I = 0; I < Count; I++)
            {
                // Only the first name is appended without a separator, so the list never starts
                // with ", ".
                if (I > 0)
                    Contents = string.Concat(Contents, ", ", TObjectHelper.ClassName(ComponentClasses[I]));
                else
                    Contents += TObjectHelper.ClassName(ComponentClasses[I]);

                bool InGroup = this.IsAddressInGroup(ComponentClasses[I]);
                // A bitwise and on booleans, so once false the flag stays false for the rest of
                // the profile.
                this.FCanDemandLoad &= InGroup;
                if (!InGroup)
                {
                    string Reason = Elrevia.Delphi.Units.System.LoadResourceString(typeof(Elrevia.Vcl.Design.Units.ComponentReg), "Elrevia.Vcl.Design.ComponentReg:sDemandLoadComponent");
                    this.FDisqualifiedReasons.Add(Elrevia.Vcl.Units.SysUtils.Format(Reason, new object[] { TObjectHelper.ClassName(ComponentClasses[I]) }));
                }
            }
            this.FPackageContents.Add(string.Concat(Contents, "]"));
        }

        /// <summary>
        /// Passes the call on to the previous Classes hook, records the classes as ordinary
        /// registrations (which also runs the group check), then makes sure each class has a
        /// ComponentRegistration. Entries loaded from the cache carry no class, so a match by unit
        /// and class name only receives the live class reference instead of being duplicated.
        /// </summary>
        internal void RegisterNoIcon([global::System.Runtime.InteropServices.In] params Elrevia.Delphi.ClassReference[] ComponentClasses)
        {
            if (this.FRegisterNoIconProc != null)
            {
                this.FRegisterNoIconProc.Invoke(ComponentClasses);
            }

            this.RegisterComponents("", ComponentClasses);
            int Count = ComponentClasses != null ? ComponentClasses.Length : 0;
            for (int I = 0; I < Count; I++)
            {
                Elrevia.Delphi.ClassReference ComponentClass = ComponentClasses[I];
                // The unit name comes from the class's type data, which is the same key
                // SavePackageCache writes as "unit|class".
                string UnitName = Elrevia.Vcl.Units.TypInfo.GetTypeData(TObjectHelper.ClassInfo(ComponentClass)).UnitName();
                ComponentRegistration Registration = FindNoIconComponent(this, UnitName, TObjectHelper.ClassName(ComponentClass));
                if (Registration == null)
                {
                    Registration = new ComponentRegistration(UnitName, TObjectHelper.ClassName(ComponentClass), FDesignPackage, this, ComponentClass);
                    this.FNoIconComponents.Add(Registration);
                }
                else
                {
                    Registration.FComponentClass = ComponentClass;
                }
            }
        }

        /// <summary>
        /// Passes the call on to the saved hook first, then logs it. The editor qualifies if either
        /// the property type or the component class comes from the group, so an editor for a
        /// foreign property type on a group component still counts as in the group.
        /// </summary>
        internal void RegisterPropertyEditor(System.Type PropertyType, [global::Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.ClassReference))] Elrevia.Delphi.ClassReference ComponentClass, [global::System.Runtime.InteropServices.In] string PropertyName, TBasePropertyEditor.PropertyEditorClass EditorClass)
        {
            this.FSomethingWasRegistered = true;
            if (this.FRegisterPropertyEditorProc != null)
            {
                this.FRegisterPropertyEditorProc.Invoke(PropertyType, ComponentClass, PropertyName, EditorClass);
            }

            // Null arguments count as not in the group; with both null the result is false.
            bool InGroup = (PropertyType != null && this.IsAddressInGroup(PropertyType)) || (ComponentClass != null && this.IsAddressInGroup(ComponentClass));
            if (!InGroup && EditorClass != null)
            {
                string Reason = Elrevia.Delphi.Units.System.LoadResourceString(typeof(Elrevia.Vcl.Design.Units.ComponentReg), "Elrevia.Vcl.Design.ComponentReg:sDemandLoadPropertyEditor");
                this.FDisqualifiedReasons.Add(Elrevia.Vcl.Units.SysUtils.Format(Reason, new object[] { TBasePropertyEditor.ClassName(EditorClass) }));
            }

            this.FCanDemandLoad &= InGroup;
            string Content = Elrevia.Delphi.Units.System.LoadResourceString(typeof(Elrevia.Vcl.Design.Units.ComponentReg), "Elrevia.Vcl.Design.ComponentReg:sContentPropertyEditor");
            // GetClassName and GetTypeName from ComponentReg format the four parts of the content
            // line; each may receive a null argument here.
            this.FPackageContents.Add(Elrevia.Vcl.Units.SysUtils.Format(Content, new object[] {
                Elrevia.Vcl.Design.Units.ComponentReg.GetClassName(EditorClass),
                Elrevia.Vcl.Design.Units.ComponentReg.GetTypeName(PropertyType),
                PropertyName,
                Elrevia.Vcl.Design.Units.ComponentReg.GetClassName(ComponentClass) }));
        }

        /// <summary>
        /// Property mappers always disqualify demand loading, whatever function is passed, and a
        /// fixed reason is logged. The content line uses the delegate's ToString, so a null
        /// PropertyMapperFunc would throw here after the hook has already been called.
        /// </summary>
        internal void RegisterPropertyMapper(TPropertyMapperFunc PropertyMapperFunc)
        {
            if (this.FRegisterPropertyMapperProc != null)
            {
                this.FRegisterPropertyMapperProc.Invoke(PropertyMapperFunc);
            }

            this.FCanDemandLoad = false;
            this.FDisqualifiedReasons.Add(Elrevia.Delphi.Units.System.LoadResourceString(typeof(Elrevia.Vcl.Design.Units.ComponentReg), "Elrevia.Vcl.Design.ComponentReg:sDemandLoadPropertyMapper"));
            string Content = Elrevia.Delphi.Units.System.LoadResourceString(typeof(Elrevia.Vcl.Design.Units.ComponentReg), "Elrevia.Vcl.Design.ComponentReg:sContentPropertyMapper");
            this.FPackageContents.Add(Elrevia.Vcl.Units.SysUtils.Format(Content, new object[] { PropertyMapperFunc.ToString() }));
        }

        /// <summary>
        /// Same pattern as RegisterSelectionEditor: forward to the saved hook, check that the
        /// component class comes from the group, log a reason naming the editor when it does not,
        /// and add a content line. A null ComponentClass is treated as outside the group.
        /// </summary>
        internal void RegisterComponentEditor([global::Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.ClassReference))] Elrevia.Delphi.ClassReference ComponentClass, TBaseComponentEditor.ComponentEditorClass ComponentEditor)
        {
            this.FSomethingWasRegistered = true;
            if (this.FRegisterComponentEditorProc != null)
            {
                this.FRegisterComponentEditorProc.Invoke(ComponentClass, ComponentEditor);
            }

            bool InGroup = ComponentClass != null && this.IsAddressInGroup(ComponentClass);
            if (!InGroup)
            {
                string Reason = Elrevia.Delphi.Units.System.LoadResourceString(typeof(Elrevia.Vcl.Design.Units.ComponentReg), "Elrevia.Vcl.Design.ComponentReg:sDemandLoadComponentEditor");
                this.FDisqualifiedReasons.Add(Elrevia.Vcl.Units.SysUtils.Format(Reason, new object[] { TBaseComponentEditor.ClassName(ComponentEditor) }));
            }

            this.FCanDemandLoad &= InGroup;
            string Content = Elrevia.Delphi.Units.System.LoadResourceString(typeof(Elrevia.Vcl.Design.Units.ComponentReg), "Elrevia.Vcl.Design.ComponentReg:sContentComponentEditor");
            this.FPackageContents.Add(Elrevia.Vcl.Units.SysUtils.Format(Content, new object[] {
                Elrevia.Vcl.Design.Units.ComponentReg.GetClassName(ComponentEditor),
                Elrevia.Vcl.Design.Units.ComponentReg.GetClassName(ComponentClass) }));
        }

        /// <summary>
        /// Qualifies only when AClass is non-null and comes from an assembly in the group; the
        /// reason names the editor class rather than AClass.
        /// </summary>
        internal void RegisterSelectionEditor([global::Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.ClassReference))] Elrevia.Delphi.ClassReference AClass, TBaseSelectionEditor.SelectionEditorClass AEditor)
        {
            this.FSomethingWasRegistered = true;
            if (this.FRegisterSelectionEditorProc != null)
            {
                this.FRegisterSelectionEditorProc.Invoke(AClass, AEditor);
            }

            bool InGroup = AClass != null && this.IsAddressInGroup(AClass);
            if (!InGroup)
            {
                string Reason = Elrevia.Delphi.Units.System.LoadResourceString(typeof(Elrevia.Vcl.Design.Units.ComponentReg), "Elrevia.Vcl.Design.ComponentReg:sDemandLoadSelectionEditor");
                this.FDisqualifiedReasons.Add(Elrevia.Vcl.Units.SysUtils.Format(Reason, new object[] { TBaseSelectionEditor.ClassName(AEditor) }));
            }

            this.FCanDemandLoad &= InGroup;
            string Content = Elrevia.Delphi.Units.System.LoadResourceString(typeof(Elrevia.Vcl.Design.Units.ComponentReg), "Elrevia.Vcl.Design.ComponentReg:sContentSelectionEditor");
            this.FPackageContents.Add(Elrevia.Vcl.Units.SysUtils.Format(Content, new object[] {
                Elrevia.Vcl.Design.Units.ComponentReg.GetClassName(AEditor),
                Elrevia.Vcl.Design.Units.ComponentReg.GetClassName(AClass) }));
        }

        /// <summary>
        /// Unlike the editor methods, there is no null check before the group test, so
        /// ComponentBaseClass must be non-null. The base class is also appended to FCustomModules,
        /// which later feeds the Custom Modules cache section and LoadCustomModuleClass.
        /// </summary>
        internal void RegisterCustomModule(int Group, [global::Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.ClassReference))] Elrevia.Delphi.ClassReference ComponentBaseClass, TBaseCustomModule.CustomModuleClass2 CustomModuleClass)
        {
            this.FSomethingWasRegistered = true;
            if (this.FRegisterCustomModuleProc != null)
            {
                this.FRegisterCustomModuleProc.Invoke(Group, ComponentBaseClass, CustomModuleClass);
            }

            // A failing check produces a reason naming both the custom module class and its base
            // class.
            bool InGroup = this.IsAddressInGroup(ComponentBaseClass);
            if (!InGroup)
            {
                string Reason = Elrevia.Delphi.Units.System.LoadResourceString(typeof(Elrevia.Vcl.Design.Units.ComponentReg), "Elrevia.Vcl.Design.ComponentReg:sDemandLoadCustomModule");
                this.FDisqualifiedReasons.Add(Elrevia.Vcl.Units.SysUtils.Format(Reason, new object[] {
                    TBaseCustomModule.ClassName(CustomModuleClass),
                    TObjectHelper.ClassName(ComponentBaseClass) }));
            }

            this.FCanDemandLoad &= InGroup;
            this.FCustomModules.Add(new ClassReference(ComponentBaseClass));
            string Content = Elrevia.Delphi.Units.System.LoadResourceString(typeof(Elrevia.Vcl.Design.Units.ComponentReg), "Elrevia.Vcl.Design.ComponentReg:sContentCustomModule");
            this.FPackageContents.Add(Elrevia.Vcl.Units.SysUtils.Format(Content, new object[] {
                Elrevia.Vcl.Design.Units.ComponentReg.GetClassName(CustomModuleClass),
                Elrevia.Vcl.Design.Units.ComponentReg.GetClassName(ComponentBaseClass) }));
        }

        /// <summary>
        /// The first call with a non-default state fixes it. Calling again with the same state is
        /// allowed, while any different state, including the default, raises
        /// EInstalledPackageError. For example dlEnable followed by dlEnable passes, but dlEnable
        /// followed by dlDisable throws.
        /// </summary>
        internal void ForceDemandLoadState(TDemandLoadState DemandLoadState)
        {
            if ((this.FDemandLoadState != default(TDemandLoadState)) && (this.FDemandLoadState != DemandLoadState))
            {
                throw new EInstalledPackageError(Elrevia.Delphi.Units.System.LoadResourceString(typeof(Elrevia.Vcl.Design.Units.ComponentReg), "Elrevia.Vcl.Design.ComponentReg:sDemandLoadStateChange"));
            }

            this.FDemandLoadState = DemandLoadState;
        }

        /// <summary>
        /// Only the first call after BeginProfile has any effect, so the Detailed value passed by
        /// later calls is ignored until the next BeginProfile resets FReportEnable.
        /// </summary>
        internal void EnableDemandLoadReport(bool Detailed)
        {
            if(this.FReportEnable == false)
            {
                    this.FReportEnable = true;
                this.FDetailedReport = Detailed;
            }
            
            return;
        }

        /// <summary>
        /// Creates the owned lists before loading the cache, because LoadPackageCache fills
        /// FNoIconComponents and FCustomModules. The cache also sets the initial CanDemandLoad from
        /// the application ini file.
        /// </summary>
        public TProfileData(TInstalledPackage ADesignPackage)
        {
            this.FPackageGroup = new TStringList();
            this.FNoIconComponents = new TList();
            this.FDesignPackage = ADesignPackage;
            this.FPackageContents = new TStringList();
            this.FDisqualifiedReasons = new TStringList();
            this.FCustomModules = new TList();
            this.LoadPackageCache(Elrevia.Vcl.Design.Units.ComponentReg.AppIniFile());
        }

        /// <summary>
        /// Frees each owned list once; later calls return at once because of Disposed_.
        /// </summary>
        public virtual void Dispose()
        {
            if(this.Disposed_ != false)
            {
                    return;
            }
            
            this.FCustomModules.Free();
            this.FPackageContents.Free();
            this.FDisqualifiedReasons.Free();
            this.FNoIconComponents.Free();
            this.FPackageGroup.Free();
            this.Disposed_ = true;
        }

        /// <summary>
        /// Must be called before the package registers anything. It resets the flag and the logs,
        /// publishes this object as ComponentReg.CurrentProfile, and rebuilds the group. It then
        /// saves each global hook in a field before replacing it, because EndProfile restores
        /// exactly those saved values.
        /// </summary>
        public void BeginProfile()
        {
            this.FCanDemandLoad = true;
            this.FReportEnable = false;
            this.FDetailedReport = false;
            this.FDisqualifiedReasons.Clear();
            this.FPackageContents.Clear();
            // Set before any hook is replaced, so handlers reached through the new hooks already
            // see this profile.
            Elrevia.Vcl.Design.Units.ComponentReg.CurrentProfile = this;
            this.BuildPackageGroup();
            this.FRegisterPropertyEditorProc = Elrevia.Vcl.Design.Units.DesignIntf.RegisterPropertyEditorProc;
            // The property editor hook is bound directly to this instance's method; the others go
            // through static ComponentReg handlers.
            Elrevia.Vcl.Design.Units.DesignIntf.RegisterPropertyEditorProc = new TRegisterPropertyEditorProc(this.RegisterPropertyEditor);
            this.FRegisterPropertyMapperProc = Elrevia.Vcl.Design.Units.DesignIntf.RegisterPropertyMapperProc;
            Elrevia.Vcl.Design.Units.DesignIntf.RegisterPropertyMapperProc = new TRegisterPropertyMapperProc(Elrevia.Vcl.Design.Units.ComponentReg.RegisterPropertyMapper);
            this.FRegisterComponentEditorProc = Elrevia.Vcl.Design.Units.DesignIntf.RegisterComponentEditorProc;
            Elrevia.Vcl.Design.Units.DesignIntf.RegisterComponentEditorProc = new TRegisterComponentEditorProc(Elrevia.Vcl.Design.Units.ComponentReg.RegisterComponentEditor);
            this.FRegisterSelectionEditorProc = Elrevia.Vcl.Design.Units.DesignIntf.RegisterSelectionEditorProc;
            Elrevia.Vcl.Design.Units.DesignIntf.RegisterSelectionEditorProc = new TRegisterSelectionEditorProc(Elrevia.Vcl.Design.Units.ComponentReg.RegisterSelectionEditor);
            this.FRegisterCustomModuleProc = Elrevia.Vcl.Design.Units.DesignIntf.RegisterCustomModuleProc;
            Elrevia.Vcl.Design.Units.DesignIntf.RegisterCustomModuleProc = new TRegisterCustomModuleProc(Elrevia.Vcl.Design.Units.ComponentReg.RegisterCustomModule);

            // The Classes hook uses a different delegate type from the stored field, so a non-null
            // hook is wrapped by binding to its Invoke; null stays null.
            RegisterNoIconDelegate PreviousNoIconProc = Elrevia.Vcl.Units.Classes.RegisterNoIconProc;
            if (PreviousNoIconProc == null)
            {
                this.FRegisterNoIconProc = null;
            }
            else
            {
                this.FRegisterNoIconProc = new TRegisterNoIconProc(PreviousNoIconProc.Invoke);
            }
            Elrevia.Vcl.Units.Classes.RegisterNoIconProc = new RegisterNoIconDelegate(Elrevia.Vcl.Design.Units.ComponentReg.RegisterNoIcon);

            this.FComponentCache = null;
            // The contents log opens with a resource header followed by each group location
            // indented by two spaces.
            this.FPackageContents.Add(Elrevia.Delphi.Units.System.LoadResourceString(typeof(Elrevia.Vcl.Design.Units.ComponentReg), "Elrevia.Vcl.Design.ComponentReg:sContentPackages"));
            int Count = this.FPackageGroup.Count;
            for (int I = 0; I < Count; I++)
            {
                this.FPackageContents.Add(string.Concat("  ", this.FPackageGroup[I]));
            }
        }

        /// <summary>
        /// Delegates validation against the given custom module to every no-icon registration,
        /// whether it came from the cache or was registered live.
        /// </summary>
        public void CheckValid([global::System.Runtime.InteropServices.In] ICustomModule CustomModule)
        {
            int Count = this.FNoIconComponents.Count;
            for (int I = 0; I < Count; I++)
            {
                (this.FNoIconComponents[I] as ComponentRegistration).CheckValid(CustomModule);
            }
        }

        /// <summary>
        /// Restores every hook saved by BeginProfile, rewrapping the no-icon hook in the Classes
        /// delegate type. It then settles FCanDemandLoad: a package that is still demand-loadable
        /// but registered nothing is disqualified with a reason. After that a forced state
        /// overrides the result, so dlEnable can re-enable a package that was just disqualified for
        /// registering nothing.
        /// </summary>
        public void EndProfile()
        {
            Elrevia.Vcl.Design.Units.ComponentReg.CurrentProfile = null;
            Elrevia.Vcl.Design.Units.DesignIntf.RegisterPropertyEditorProc = this.FRegisterPropertyEditorProc;
            Elrevia.Vcl.Design.Units.DesignIntf.RegisterPropertyMapperProc = this.FRegisterPropertyMapperProc;
            Elrevia.Vcl.Design.Units.DesignIntf.RegisterComponentEditorProc = this.FRegisterComponentEditorProc;
            Elrevia.Vcl.Design.Units.DesignIntf.RegisterSelectionEditorProc = this.FRegisterSelectionEditorProc;
            Elrevia.Vcl.Design.Units.DesignIntf.RegisterCustomModuleProc = this.FRegisterCustomModuleProc;
            TRegisterNoIconProc SavedNoIconProc = this.FRegisterNoIconProc;
            if (SavedNoIconProc == null)
            {
                Elrevia.Vcl.Units.Classes.RegisterNoIconProc = null;
            }
            else
            {
                Elrevia.Vcl.Units.Classes.RegisterNoIconProc = new RegisterNoIconDelegate(SavedNoIconProc.Invoke);
            }

            if ((this.FCanDemandLoad != false) && (this.FSomethingWasRegistered == false))
            {
                this.FDisqualifiedReasons.Add(Elrevia.Delphi.Units.System.LoadResourceString(typeof(Elrevia.Vcl.Design.Units.ComponentReg), "Elrevia.Vcl.Design.ComponentReg:sDemandLoadNothing"));
                this.FCanDemandLoad = false;
            }

            if (this.FDemandLoadState != default(TDemandLoadState))
            {
                // Any non-default state other than dlEnable yields false.
                this.FCanDemandLoad = this.FDemandLoadState == TDemandLoadState.dlEnable;
            }
        }

        /// <summary>
        /// Looks up the designer's extension in each cached custom module. A module without an
        /// entry for that extension makes the package register, and the search goes on. A module
        /// with an entry triggers registration and returns true only when its class name matches
        /// AClassName case-insensitively and the stored flag is true. For example, with module X
        /// lacking the extension and module Y matching, RegisterPackage runs twice and the result
        /// is true.
        /// </summary>
        public bool LoadCustomModuleClass([global::System.Runtime.InteropServices.In] string AClassName, [global::System.Runtime.InteropServices.In] IComponentDesigner Designer)
        {
            bool Result = false;
            int Count = this.FCustomModules.Count;
            for (int I = 0; I < Count; I++)
            {
                ClassReference Module = this.FCustomModules[I] as ClassReference;
                int Index = Module.FValidModules.IndexOf(Designer.GetExtension());
                if (Index > -1)
                {
                    if (Elrevia.Vcl.Units.SysUtils.SameText(Module.FClassName, AClassName) && object.Equals(Module.FValidModules.get_Objects(Index), true))
                    {
                        this.FDesignPackage.RegisterPackage();
                        Result = true;
                        break;
                    }
                }
                else
                {
                    this.FDesignPackage.RegisterPackage();
                }
            }
            return Result;
        }

        /// <summary>
        /// Reads the section written by SavePackageCache. Backslashes in the package path are
        /// replaced with "|", so a location such as C:\p\a.bpl becomes the section "Package
        /// Cache\C:|p|a.bpl" and the backslash only separates section levels. When the cached flag
        /// is false, the method returns early and leaves the component, no-icon and custom module
        /// lists as they were.
        /// </summary>
        public void LoadPackageCache([global::System.Runtime.InteropServices.In] TCustomIniFile IniFile)
        {
            string PackageSection = string.Concat("Package Cache\\", Elrevia.Vcl.Units.SysUtils.StringReplace(this.FDesignPackage.PackageLocation, "\\", "|", TReplaceFlags.rfReplaceAll));
            this.FCanDemandLoad = IniFile.ReadBool(PackageSection, "Demand Load Package", false);
            if (this.FCanDemandLoad == false)
            {
                return;
            }

            string Section = string.Concat(PackageSection, "\\Components");
            TStrings Names = new TStringList();
            try
            {
                IniFile.ReadSection(Section, Names);
                int NameCount = Names.Count;
                // The cache array is resized to the number of key names, keeping any overlapping
                // old entries, and then each entry is overwritten from its key.
                TComponentCacheItem[] NewCache = new TComponentCacheItem[NameCount];
                if (this.FComponentCache != null)
                {
                    System.Array.Copy(this.FComponentCache, NewCache, System.Math.Min(this.FComponentCache.Length, NameCount));
                }
                this.FComponentCache = NewCache;

                ItemHolder Holder = new ItemHolder();
                for (int I = 0; I < NameCount; I++)
                {
                    Holder.Item = Names[I];
                    // Each Components key has the form "page|unit|class", and the three calls
                    // consume it left to right.
                    this.FComponentCache[I].FPageName = ReadNextField(ref Holder);
                    this.FComponentCache[I].FUnitName = ReadNextField(ref Holder);
                    this.FComponentCache[I].FClassName = ReadNextField(ref Holder);
                }

                Section = string.Concat(PackageSection, "\\NoIconComponents");
                Names.Clear();
                IniFile.ReadSection(string.Concat(Section, "\\Names"), Names);
                // Cached no-icon entries replace, rather than merge with, the current list.
                this.FNoIconComponents.Clear();
                TStrings Modules = new TStringList();
                try
                {
                    NameCount = Names.Count;
                    for (int I = 0; I < NameCount; I++)
                    {
                        Holder.Item = Names[I];
                        // Built before ReadNextField consumes Holder.Item, because the subsection
                        // name needs the whole "unit|class" key.
                        string ComponentSection = string.Concat(Section, "\\", Holder.Item);
                        string UnitName = ReadNextField(ref Holder);
                        string ComponentClassName = ReadNextField(ref Holder);
                        // The class is left null until RegisterNoIcon finds this entry by unit and
                        // class name and fills it in.
                        ComponentRegistration Registration = new ComponentRegistration(UnitName, ComponentClassName, this.FDesignPackage, this, null);
                        this.FNoIconComponents.Add(Registration);
                        IniFile.ReadSection(ComponentSection, Modules);
                        int ModuleCount = Modules.Count;
                        for (int J = 0; J < ModuleCount; J++)
                        {
                            string ModuleName = Modules[J];
                            // Each value under the component's subsection is a module name with a
                            // boolean stored as the list object.
                            Registration.FValidModules.AddObject(ModuleName, IniFile.ReadBool(ComponentSection, ModuleName, false));
                        }
                    }
                }
                finally
                {
                    Modules.Free();
                }

                Names.Clear();
                this.FCustomModules.Clear();
                Section = string.Concat(PackageSection, "\\Custom Modules");
                IniFile.ReadSection(string.Concat(Section, "\\Names"), Names);
                Modules = new TStringList();
                try
                {
                    NameCount = Names.Count;
                    for (int I = 0; I < NameCount; I++)
                    {
                        Holder.Item = Names[I];
                        ClassReference Module = new ClassReference(Holder.Item);
                        this.FCustomModules.Add(Module);
                        string ModuleSection = string.Concat(Section, "\\", Holder.Item);
                        // Cleared for each module, so module names from one custom module do not
                        // carry over to the next.
                        Modules.Clear();
                        IniFile.ReadSection(ModuleSection, Modules);
                        int ModuleCount = Modules.Count;
                        for (int J = 0; J < ModuleCount; J++)
                        {
                            Module.FValidModules.AddObject(Modules[J], IniFile.ReadBool(ModuleSection, Modules[J], false));
                        }
                    }
                }
                finally
                {
                    Modules.Free();
                }
            }
            finally
            {
                Names.Free();
            }
        }

        /// <summary>
        /// Asks the IDE for the palette services and, if they exist, issues an empty begin/end
        /// update pair.
        /// </summary>
        public void RegisterComponentCache()
        {
            IOTAPaletteServices PaletteServices = (IOTAPaletteServices)ElreviaIDE.GetService(typeof(IOTAPaletteServices));
            if (PaletteServices != null)
            {
                PaletteServices.OnBeginUpdate();
                PaletteServices.OnEndUpdate();
            }
        }

        /// <summary>
        /// Writes the demand-load flag for this package's section. Only a demand-loadable package
        /// gets its Components section erased and its no-icon and custom module entries written
        /// back, using the same "unit|class" keys and module-to-boolean values that
        /// LoadPackageCache reads. Both logs are cleared at the end whether or not a report was
        /// written.
        /// </summary>
        public void SavePackageCache([global::System.Runtime.InteropServices.In] TCustomIniFile IniFile, [global::System.Runtime.InteropServices.DefaultParameterValue(false)] bool DoReport)
        {
            string PackageSection = string.Concat("Package Cache\\", Elrevia.Vcl.Units.SysUtils.StringReplace(this.FDesignPackage.PackageLocation, "\\", "|", TReplaceFlags.rfReplaceAll));
            IniFile.WriteBool(PackageSection, "Demand Load Package", this.FCanDemandLoad);
            if (this.FCanDemandLoad)
            {
                string Section = string.Concat(PackageSection, "\\Components");
                IniFile.EraseSection(Section);

                Section = string.Concat(PackageSection, "\\NoIconComponents");
                int Count = this.FNoIconComponents.Count;
                for (int I = 0; I < Count; I++)
                {
                    ComponentRegistration Registration = this.FNoIconComponents[I] as ComponentRegistration;
                    string Name = Elrevia.Vcl.Units.SysUtils.Format("%s|%s", new object[] { Registration.FUnitName, Registration.FClassName });
                    string ComponentSection = string.Concat(Section, "\\", Name);
                    // The Names subsection only lists keys; the value true is a placeholder that
                    // LoadPackageCache never reads back.
                    IniFile.WriteBool(string.Concat(Section, "\\Names"), Name, true);
                    int ModuleCount = Registration.FValidModules.Count;
                    for (int J = 0; J < ModuleCount; J++)
                    {
                        Name = Registration.FValidModules[J];
                        IniFile.WriteBool(ComponentSection, Name, (bool)Registration.FValidModules.get_Objects(J));
                    }
                }

                Section = string.Concat(PackageSection, "\\Custom Modules");
                Count = this.FCustomModules.Count;
                for (int I = 0; I < Count; I++)
                {
                    ClassReference Module = this.FCustomModules[I] as ClassReference;
                    string Name = Module.FClassName;
                    string ModuleSection = string.Concat(Section, "\\", Name);
                    IniFile.WriteBool(string.Concat(Section, "\\Names"), Name, true);
                    int ModuleCount = Module.FValidModules.Count;
                    for (int J = 0; J < ModuleCount; J++)
                    {
                        IniFile.WriteBool(ModuleSection, Module.FValidModules[J], object.Equals(Module.FValidModules.get_Objects(J), true));
                    }
                }
            }

            if (DoReport && this.FReportEnable)
            {
                // The report file is the package name with its extension changed to .rpt.
                TStream Report = new TFileStream(Elrevia.Vcl.Units.SysUtils.ChangeFileExt(this.FDesignPackage.PackageName, ".rpt"), 65535);
                try
                {
                    // The forced-enable note goes in first, so the generic report header inserted
                    // at index 0 below ends up above it.
                    if (this.FDisqualifiedReasons.Count > 0 && this.FDemandLoadState == TDemandLoadState.dlEnable)
                    {
                        this.FDisqualifiedReasons.Insert(0, Elrevia.Delphi.Units.System.LoadResourceString(typeof(Elrevia.Vcl.Design.Units.ComponentReg), "Elrevia.Vcl.Design.ComponentReg:sDemandLoadDisqualifiedForced"));
                    }
                    // When disabling was forced and nothing disqualified the package, a line is
                    // added so the report still explains the outcome.
                    if (this.FDisqualifiedReasons.Count == 0 && this.FDemandLoadState == TDemandLoadState.dlDisable)
                    {
                        this.FDisqualifiedReasons.Add(Elrevia.Delphi.Units.System.LoadResourceString(typeof(Elrevia.Vcl.Design.Units.ComponentReg), "Elrevia.Vcl.Design.ComponentReg:sDemandLoadQualifiedForced"));
                    }
                    if (this.FDisqualifiedReasons.Count > 0)
                    {
                        this.FDisqualifiedReasons.Insert(0, Elrevia.Delphi.Units.System.LoadResourceString(typeof(Elrevia.Vcl.Design.Units.ComponentReg), "Elrevia.Vcl.Design.ComponentReg:sDemandLoadReport"));
                        this.FDisqualifiedReasons.SaveToStream(Report);
                    }
                    // The detailed contents follow the reasons in the same stream, even when no
                    // reasons were written.
                    if (this.FDetailedReport)
                    {
                        if (this.FPackageContents.Count > 0)
                        {
                            this.FPackageContents.Insert(0, Elrevia.Delphi.Units.System.LoadResourceString(typeof(Elrevia.Vcl.Design.Units.ComponentReg), "Elrevia.Vcl.Design.ComponentReg:sContentDetailed"));
                        }
                        this.FPackageContents.SaveToStream(Report);
                    }
                }
                finally
                {
                    Report.Free();
                }
            }

            this.FDisqualifiedReasons.Clear();
            this.FPackageContents.Clear();
        }

        public void UnregisterComponentCache()
        {
        }

        /// <summary>
        /// Read after EndProfile to get the final decision, which includes any forced state.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        public bool CanDemandLoad
        {
            get
            {
                return this.FCanDemandLoad;
            }
        }

        /// <summary>
        /// This and the static members below pass straight through to TObjectHelper with this
        /// instance or class handle.
        /// </summary>
        public void Free()
        {
            Elrevia.Delphi.TObjectHelper.Free(AObject:  this);
        }

        [return: global::Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.ClassReference))]
        public Elrevia.Delphi.ClassReference ClassType()
        {
            return TObjectHelper.ClassType(AObject:  this);
        }

        [global::Elrevia.Delphi.TMethodAttribute(4u)]
        public static string ClassName(TProfileData.ClassHandle Self)
        {
            return TObjectHelper.ClassName(AClass:  Self);
        }

        [global::Elrevia.Delphi.TMethodAttribute(4u)]
        public static bool ClassNameIs(TProfileData.ClassHandle Self, [global::System.Runtime.InteropServices.In] string Name)
        {
            return TObjectHelper.ClassNameIs(AClass:  Self, Name:  Name);
        }

        [global::Elrevia.Delphi.TMethodAttribute(4u)]
        [return: global::Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.ClassReference))]
        public static Elrevia.Delphi.ClassReference ClassParent(TProfileData.ClassHandle Self)
        {
            return TObjectHelper.ClassParent(AClass:  Self);
        }

        [global::Elrevia.Delphi.TMethodAttribute(4u)]
        public static System.Type ClassInfo(TProfileData.ClassHandle Self)
        {
            return TObjectHelper.ClassInfo(AClass:  Self);
        }

        [global::Elrevia.Delphi.TMethodAttribute(4u)]
        public static bool InheritsFrom(TProfileData.ClassHandle Self, Elrevia.Delphi.ClassReference AClass)
        {
            return TObjectHelper.InheritsFrom(AClass:  Self, BClass:  AClass);
        }

        [global::Elrevia.Delphi.TMethodAttribute(4u)]
        public static System.Reflection.MemberInfo MethodAddress(TProfileData.ClassHandle Self, [global::System.Runtime.InteropServices.In] string AName)
        {
            return TObjectHelper.MethodAddress(AClass:  Self, Name:  AName);
        }

        [global::Elrevia.Delphi.TMethodAttribute(4u)]
        public static string MethodName(TProfileData.ClassHandle Self, System.Reflection.MemberInfo ACode)
        {
            return TObjectHelper.MethodName(AClass:  Self, Address:  ACode);
        }

        public object FieldAddress([global::System.Runtime.InteropServices.In] string AName)
        {
            return TObjectHelper.FieldAddress(Instance:  this, Name:  AName);
        }

        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(Instance:  this, Message:  ref  Message);
        }

        /// <summary>
        /// Runs the ComponentReg unit's type initializer before this class is first used, so its
        /// resources and shared state are ready.
        /// </summary>
        static TProfileData()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.ComponentReg).TypeHandle);
        }

        /// <summary>
        /// Adds the package only if its location is not listed yet, so a repeated call leaves one
        /// entry per location.
        /// </summary>
        private static void AddPackageToGroup([global::System.Runtime.InteropServices.In] TProfileData Self, TInstalledPackage APackage, bool AtRoot)
        {
            if (Self.FPackageGroup.IndexOf(APackage.PackageLocation) < 0)
            {
                Self.FPackageGroup.AddObject(APackage.PackageLocation, APackage);
            }
        }

        private static void ClearGroupRoot(TInstalledPackage GroupRoot)
        {
        }

        /// <summary>
        /// Returns the text before the first "|" in Holder.Item and removes that text and the
        /// separator. For "Pg|Unit|Cls" the Pos result is 3, the call returns "Pg" and leaves
        /// "Unit|Cls". When no "|" is found, Position becomes int.MaxValue, so the whole remainder
        /// is returned and the item is left empty.
        /// </summary>
        private static string ReadNextField([global::System.Runtime.InteropServices.In] ref ItemHolder Holder)
        {
            int Position = Elrevia.Delphi.Units.System.Pos("|", Holder.Item);
            if (Position == 0)
            {
                Position = int.MaxValue;
            }

            string Result = Elrevia.Delphi.Units.System.Copy(Holder.Item, 1, Position - 1);
            Elrevia.Delphi.Units.System.Delete(ref Holder.Item, 1, Position);
            return Result;
        }

        /// <summary>
        /// Returns the first registration whose unit and class names both match, ignoring case, or
        /// null if none does.
        /// </summary>
        private static ComponentRegistration FindNoIconComponent([global::System.Runtime.InteropServices.In] TProfileData Self, [global::System.Runtime.InteropServices.In] string AUnitName, [global::System.Runtime.InteropServices.In] string AClassName)
        {
            int Count = Self.FNoIconComponents.Count;
            for (int I = 0; I < Count; I++)
            {
                ComponentRegistration Registration = Self.FNoIconComponents[I] as ComponentRegistration;
                if (Elrevia.Vcl.Units.SysUtils.SameText(Registration.FUnitName, AUnitName) && Elrevia.Vcl.Units.SysUtils.SameText(Registration.FClassName, AClassName))
                {
                    return Registration;
                }
            }
            return null;
        }

    }

}
