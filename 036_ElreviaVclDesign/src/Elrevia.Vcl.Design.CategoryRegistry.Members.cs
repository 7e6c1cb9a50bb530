namespace Elrevia.Vcl.Design
{
    /// <summary>
    ///   <para>
    ///     Keeps the property categories by name and removes filters whose types come from an assembly that the design environment unloads.
    ///   </para>
    /// </summary>
    internal partial class CategoryRegistry : System.IDisposable
    {
        #region Fields

        /// <summary>
        /// Maps a category name to its FilterCollection. Hashtable string keys are case-sensitive,
        /// so names differing only in case make separate categories.
        /// </summary>
        private System.Collections.Hashtable FHashtable;

        protected internal bool Disposed_;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// If IDE services already exist, the handler is hooked now. Otherwise hooking waits for
        /// ServicesCreated, so unload events are never subscribed before the service exists.
        /// </summary>
        public CategoryRegistry()
        {
            if ((Elrevia.Studio.ToolsAPI.ElreviaIDE.Services != null))
            {
                ((Elrevia.Studio.ToolsAPI.IOTAAssemblyUnloadedService)(Elrevia.Studio.ToolsAPI.ElreviaIDE.GetService(typeof(Elrevia.Studio.ToolsAPI.IOTAAssemblyUnloadedService)))).AssemblyUnloaded += new Elrevia.Studio.ToolsAPI.AssemblyUnloadedEventHandler(
                    OnAssemblyUnloaded);
            }
            else
            {
                Elrevia.Studio.ToolsAPI.ElreviaIDE.ServicesCreated += new System.EventHandler(
                    OnServicesCreated);
            }
            FHashtable = new System.Collections.Hashtable();
        }

        /// <summary>
        /// Unhooks AssemblyUnloaded, which assumes the service can be got at this point.
        /// </summary>
        public virtual void Dispose()
        {
            if (!Disposed_)
            {
                ((Elrevia.Studio.ToolsAPI.IOTAAssemblyUnloadedService)(Elrevia.Studio.ToolsAPI.ElreviaIDE.GetService(typeof(Elrevia.Studio.ToolsAPI.IOTAAssemblyUnloadedService)))).AssemblyUnloaded -= new Elrevia.Studio.ToolsAPI.AssemblyUnloadedEventHandler(
                    OnAssemblyUnloaded);
                Elrevia.Delphi.TObjectHelper.Free(((System.Object)(FHashtable)));
                Disposed_ = true;
            }
        }

        static CategoryRegistry()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.Interop).TypeHandle);
        }

        #endregion

        #region Methods

        protected void OnServicesCreated(object Sender, System.EventArgs Args)
        {
            // Removes itself first, so the unload handler is added only once even if
            // ServicesCreated fires again.
            Elrevia.Studio.ToolsAPI.ElreviaIDE.ServicesCreated -= new System.EventHandler(OnServicesCreated);
            ((Elrevia.Studio.ToolsAPI.IOTAAssemblyUnloadedService)(Elrevia.Studio.ToolsAPI.ElreviaIDE.GetService(typeof(Elrevia.Studio.ToolsAPI.IOTAAssemblyUnloadedService)))).AssemblyUnloaded += new Elrevia.Studio.ToolsAPI.AssemblyUnloadedEventHandler(
                OnAssemblyUnloaded);
        }

        /// <summary>
        /// Drops every ComponentPropertyFilter whose component class or property type comes from
        /// the unloaded assembly. Plain name filters are kept.
        /// </summary>
        protected void OnAssemblyUnloaded(object Sender, Elrevia.Studio.ToolsAPI.AssemblyUnloadedEventArgs Args)
        {
            FilterCollection LFilterCollection;
            ComponentPropertyFilter LFilter;
            try
            {
                System.Collections.IDictionaryEnumerator LEnumerator = FHashtable.GetEnumerator();
                while (LEnumerator.MoveNext())
                {
                    LFilterCollection = (FilterCollection)LEnumerator.Value;
                    // Walks backwards so that removing an entry does not shift the ones still to
                    // be visited. Only the inner list changes, so the hashtable enumerator stays
                    // valid.
                    for (int I = LFilterCollection.Count() - 1; I >= 0; I--)
                    {
                        if ((LFilterCollection[I] is ComponentPropertyFilter))
                        {
                            LFilter = (ComponentPropertyFilter)LFilterCollection[I];
                            if ((((LFilter.ComponentClass != null)
                                        && object.Equals(Elrevia.Delphi.TObjectHelper.ClassInfo(LFilter.ComponentClass).Assembly, Args.Assembly))
                                        || ((LFilter.PropertyType != null)
                                        && object.Equals(LFilter.PropertyType.Assembly, Args.Assembly))))
                            {
                                LFilterCollection.Remove(LFilter);
                            }
                        }
                    }
                }
            }
            catch (System.Exception LException)
            {
                // Errors surface only through Debug.Assert. In builds without DEBUG they are
                // silently swallowed and the remaining collections are not visited.
                System.Diagnostics.Debug.Assert(false, LException.Message);
            }
        }

        /// <summary>
        /// Creates and registers a category on its first request. With no design environment it
        /// returns null and stores nothing, so a later call tries again.
        /// </summary>
        public FilterCollection FindCategory([System.Runtime.InteropServices.In()]
string ACategoryName)
        {
            FilterCollection LCategory = (FilterCollection)FHashtable[ACategoryName];
            if ((LCategory == null))
            {
                IInteropDesignEnvironment LInteropDesignEnvironment = Elrevia.Vcl.Design.Units.Interop.DEToInteropDE(Elrevia.Vcl.Design.Units.Interop.DesignEnvironment);
                if ((LInteropDesignEnvironment != null))
                {
                    LCategory = new FilterCollection(ACategoryName);
                    FHashtable.Add(ACategoryName, LCategory);
                    // Registers the collection itself, which implements IInteropPropertyFilter.
                    LInteropDesignEnvironment.RegisterPropertyInCategory(ACategoryName, "", LCategory);
                }
            }
            return LCategory;
        }

        public int Count()
        {
            return FHashtable.Count;
        }

        public void Free()
        {
            Elrevia.Delphi.TObjectHelper.Free(((System.Object)(this)));
        }

        [return: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.ClassReference))]
        public Elrevia.Delphi.ClassReference ClassType()
        {
            return Elrevia.Delphi.TObjectHelper.ClassType(((System.Object)(this)));
        }

        [Elrevia.Delphi.TMethodAttribute(4U)]
        public static string ClassName(CategoryRegistryClass Self)
        {
            return Elrevia.Delphi.TObjectHelper.ClassName(((Elrevia.Delphi.ClassReference)(Self)));
        }

        [Elrevia.Delphi.TMethodAttribute(4U)]
        public static bool ClassNameIs(CategoryRegistryClass Self, [System.Runtime.InteropServices.In()]
string Name)
        {
            return Elrevia.Delphi.TObjectHelper.ClassNameIs(((Elrevia.Delphi.ClassReference)(Self)), Name);
        }

        [Elrevia.Delphi.TMethodAttribute(4U)]
        [return: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.ClassReference))]
        public static Elrevia.Delphi.ClassReference ClassParent(CategoryRegistryClass Self)
        {
            return Elrevia.Delphi.TObjectHelper.ClassParent(((Elrevia.Delphi.ClassReference)(Self)));
        }

        [Elrevia.Delphi.TMethodAttribute(4U)]
        public static System.Type ClassInfo(CategoryRegistryClass Self)
        {
            return Elrevia.Delphi.TObjectHelper.ClassInfo(((Elrevia.Delphi.ClassReference)(Self)));
        }

        [Elrevia.Delphi.TMethodAttribute(4U)]
        public static bool InheritsFrom(CategoryRegistryClass Self, Elrevia.Delphi.ClassReference AClass)
        {
            return Elrevia.Delphi.TObjectHelper.InheritsFrom(((Elrevia.Delphi.ClassReference)(Self)), AClass);
        }

        [Elrevia.Delphi.TMethodAttribute(4U)]
        public static System.Reflection.MemberInfo MethodAddress(CategoryRegistryClass Self, [System.Runtime.InteropServices.In()]
string AName)
        {
            return Elrevia.Delphi.TObjectHelper.MethodAddress(((Elrevia.Delphi.ClassReference)(Self)), AName);
        }

        [Elrevia.Delphi.TMethodAttribute(4U)]
        public static string MethodName(CategoryRegistryClass Self, System.Reflection.MemberInfo ACode)
        {
            return Elrevia.Delphi.TObjectHelper.MethodName(((Elrevia.Delphi.ClassReference)(Self)), ACode);
        }

        public object FieldAddress([System.Runtime.InteropServices.In()]
string AName)
        {
            return Elrevia.Delphi.TObjectHelper.FieldAddress(((System.Object)(this)), AName);
        }

        public void Dispatch(ref object Message)
        {
            Elrevia.Delphi.TObjectHelper.Dispatch(((System.Object)(this)), ref Message);
        }

        #endregion
    }
}
