namespace Elrevia.Vcl.Design
{
    /// <summary>
    ///   <para>
    ///     A named category of property filters that is registered with the design environment.
    ///   </para>
    /// </summary>
    internal partial class FilterCollection 
        : IInteropPropertyFilter, System.IDisposable
    {
        #region Fields

        /// <summary>
        /// Holds PropertyNameFilter entries only, since GetFilter casts every item to that type.
        /// Add inserts at index 0, so the newest filter sits first.
        /// </summary>
        private TObjectList FList;

        private string FName;

        protected internal bool Disposed_;

        #endregion

        #region Constructors and Destructors

        public FilterCollection([System.Runtime.InteropServices.In()]
string AName)
        {
            FName = AName;
            FList = new TObjectList();
        }

        /// <summary>
        /// The Disposed_ flag makes a second Dispose call a no-op, so the list is freed only once.
        /// </summary>
        public virtual void Dispose()
        {
            if (!Disposed_)
            {
                FList.Free();
                Disposed_ = true;
            }
        }

        /// <summary>
        /// Forces the Interop unit's class constructor to run before this class is used.
        /// </summary>
        static FilterCollection()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.Interop).TypeHandle);
        }

        #endregion

        #region Methods

        protected internal PropertyNameFilter GetFilter(int Index)
        {
            return ((PropertyNameFilter)(FList[Index]));
        }

        /// <summary>
        /// Both Supports checks must pass, or the result is false. When the first check fails,
        /// &amp;&amp; skips the second, LGetPropertyObject stays null and both casts give null.
        /// Those casts are only dereferenced when LSupported is true.
        /// </summary>
        protected internal bool Match([System.Runtime.InteropServices.In()]
IInteropDesignObject ADesignObject, [System.Runtime.InteropServices.In()]
Elrevia.Studio.Interop.IInteropProperty AProperty)
        {
            object LHostObject;
            object LGetPropertyObject = null;
            IInteropDesignObject LInteropDesignObject = ADesignObject;
            bool LSupported = Elrevia.Vcl.Units.SysUtils.Supports(((System.Object)(LInteropDesignObject)),
                typeof(IDesignObjectHost).TypeHandle, out LHostObject) && Elrevia.Vcl.Units.SysUtils.Supports(((System.Object)(AProperty)),
                typeof(IGetProperty).TypeHandle, out LGetPropertyObject);
            IDesignObjectHost LIDesignComponent = LHostObject as IDesignObjectHost;
            IGetProperty LGetProperty = LGetPropertyObject as IGetProperty;
            if (LSupported)
            {
                IProperty LProperty = LGetProperty.GetProperty();
                // Hands off to the class-based overload, so on this path only
                // ComponentPropertyFilter entries can ever match.
                return Match(LProperty.GetName(), Elrevia.Delphi.TObjectHelper.ClassType(((System.Object)(LIDesignComponent.Persistent))), LProperty.GetPropType());
            }
            return false;
        }

        bool IInteropPropertyFilter.Match(IInteropDesignObject ADesignObject, Elrevia.Studio.Interop.IInteropProperty AProperty)
        {
            return this.Match(ADesignObject, AProperty);
        }

        /// <summary>
        /// Inserting at 0 means later filters are tested first. Both Match overloads only report
        /// whether any filter matched, so order changes how soon the loop stops, not the result.
        /// </summary>
        public PropertyNameFilter Add(PropertyNameFilter AFilter)
        {
            FList.Insert(0, ((System.Object)(AFilter)));
            return AFilter;
        }

        public void Remove(PropertyNameFilter AFilter)
        {
            FList.Remove(((System.Object)(AFilter)));
        }

        public int Count()
        {
            return FList.Count;
        }

        /// <summary>
        /// APropertyName wins when it is non-empty. AProperty's name is used only when
        /// APropertyName is null or empty. One matching filter is enough, and an empty collection
        /// always returns false.
        /// </summary>
        public bool Match([System.Runtime.InteropServices.In()]
string APropertyName, [System.Runtime.InteropServices.In()]
IDesignObject DesignObject, [System.Runtime.InteropServices.In()]
[System.Runtime.InteropServices.DefaultParameterValue(null)]
IProperty AProperty)
        {
            bool Result = false;
            string LName = APropertyName;
            if (string.IsNullOrEmpty(LName) && (AProperty != null))
            {
                LName = AProperty.GetName();
            }
            int LCount = Count();
            for (int I = 0; I < LCount; I++)
            {
                if (this[I].Match(LName, DesignObject, AProperty))
                {
                    Result = true;
                    break;
                }
            }
            return Result;
        }

        public bool Match([System.Runtime.InteropServices.In()]
string APropertyName, [Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.ClassReference))]
Elrevia.Delphi.ClassReference AComponentClass, System.Type APropertyType)
        {
            PropertyNameFilter LFilter;
            bool Result = false;
            // With no property type but a known class, the type is looked up by property name. If
            // the class has no such property, APropertyType stays null and is passed on as null.
            if (((APropertyType == null) && (AComponentClass != null)))
            {
                System.Reflection.MemberInfo LPropInfo = Elrevia.Vcl.Units.TypInfo.GetPropInfo(
                    Elrevia.Delphi.TObjectHelper.ClassInfo(AComponentClass), APropertyName);
                if (LPropInfo != null)
                {
                    APropertyType = TPropInfoHelper.TypeInfo(LPropInfo);
                }
            }
            int LCount = Count();
            for (int I = 0; I < LCount; I++)
            {
                LFilter = this[I];
                // Plain PropertyNameFilter entries are skipped here; only ComponentPropertyFilter
                // can match by class and type.
                if (((LFilter is ComponentPropertyFilter)
                            && ((ComponentPropertyFilter)(LFilter)).Match(
                    APropertyName, AComponentClass, APropertyType)))
                {
                    Result = true;
                    break;
                }
            }
            return Result;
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
        public static string ClassName(FilterCollectionClass Self)
        {
            return Elrevia.Delphi.TObjectHelper.ClassName(((Elrevia.Delphi.ClassReference)(Self)));
        }

        [Elrevia.Delphi.TMethodAttribute(4U)]
        public static bool ClassNameIs(FilterCollectionClass Self, [System.Runtime.InteropServices.In()]
string Name)
        {
            return Elrevia.Delphi.TObjectHelper.ClassNameIs(((Elrevia.Delphi.ClassReference)(Self)), Name);
        }

        [Elrevia.Delphi.TMethodAttribute(4U)]
        [return: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.ClassReference))]
        public static Elrevia.Delphi.ClassReference ClassParent(FilterCollectionClass Self)
        {
            return Elrevia.Delphi.TObjectHelper.ClassParent(((Elrevia.Delphi.ClassReference)(Self)));
        }

        [Elrevia.Delphi.TMethodAttribute(4U)]
        public static System.Type ClassInfo(FilterCollectionClass Self)
        {
            return Elrevia.Delphi.TObjectHelper.ClassInfo(((Elrevia.Delphi.ClassReference)(Self)));
        }

        [Elrevia.Delphi.TMethodAttribute(4U)]
        public static bool InheritsFrom(FilterCollectionClass Self, Elrevia.Delphi.ClassReference AClass)
        {
            return Elrevia.Delphi.TObjectHelper.InheritsFrom(((Elrevia.Delphi.ClassReference)(Self)), AClass);
        }

        [Elrevia.Delphi.TMethodAttribute(4U)]
        public static System.Reflection.MemberInfo MethodAddress(FilterCollectionClass Self, [System.Runtime.InteropServices.In()]
string AName)
        {
            return Elrevia.Delphi.TObjectHelper.MethodAddress(((Elrevia.Delphi.ClassReference)(Self)), AName);
        }

        [Elrevia.Delphi.TMethodAttribute(4U)]
        public static string MethodName(FilterCollectionClass Self, System.Reflection.MemberInfo ACode)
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

        #region Properties

        /// <summary>
        /// Exposed under the indexer name "Filters". Index is passed straight to the list, so its
        /// range rules apply.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("Filters")]
        [System.ComponentModel.Browsable(false)]
        public PropertyNameFilter this[int Index]
        {
            get
            {
                return GetFilter(Index);
            }
        }

        [System.ComponentModel.Browsable(false)]
        public string Name
        {
            get
            {
                return FName;
            }
        }

        #endregion
    }
}
