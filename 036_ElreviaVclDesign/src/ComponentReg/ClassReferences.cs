// The class references (metaclasses) of the component registry's classes and the one record its
// package cache reader names, under the names the ComponentReg unit calls them by; and the
// ToolsAPI members (IOTAPackageComponent, IOTAPackageInformation, IOTAPackageInstallService,
// IOTAComponentList) that the registry's classes hold as get_X methods or protected members.
using System;
using System.Drawing;
using Elrevia.Delphi;
using Elrevia.Studio.ToolsAPI;

namespace Elrevia.Vcl.Design.ComponentReg
{
    public partial class TProfileData
    {
        public class gt : ClassReference
        {
            public static gt Instance = new gt();
            public gt() { FInstanceTypeHandle = typeof(TProfileData).TypeHandle; }
        }

        /// <summary>A package cache entry: the rest of a '|'-separated line, split by NextField.</summary>
        internal struct av
        {
            public string Item;
        }

        // The registration hooks in place when the profile began; each profiling handler passes
        // its call on to them, and EndProfile puts them back.
        internal Elrevia.Vcl.Design.DesignIntf.TRegisterPropertyEditorProc FSavedPropertyEditorProc;
        internal Elrevia.Vcl.Design.DesignIntf.TRegisterPropertyMapperProc FSavedPropertyMapperProc;
        internal Elrevia.Vcl.Design.DesignIntf.TRegisterComponentEditorProc FSavedComponentEditorProc;
        internal Elrevia.Vcl.Design.DesignIntf.TRegisterSelectionEditorProc FSavedSelectionEditorProc;
        internal Elrevia.Vcl.Design.DesignIntf.TRegisterCustomModuleProc FSavedCustomModuleProc;
        internal Elrevia.Vcl.Classes.TRegisterNoIconProc FSavedNoIconProc;

        /// <summary>A property mapper picks editors at run time, so no package set can vouch for it.</summary>
        internal void RegisterPropertyMapper(Elrevia.Vcl.Design.DesignIntf.TPropertyMapperFunc Mapper)
        {
            FHasRegistrations = true;
            if (FSavedPropertyMapperProc != null)
                FSavedPropertyMapperProc.Invoke(Mapper);
            FCanDemandLoad = false;
            FReport.Add(Elrevia.Delphi.Units.System.LoadResourceString(typeof(Unit), "Elrevia.Vcl.Design.ComponentReg:sDemandLoadPropertyMapper"));
            FContents.Add(Elrevia.Delphi.Units.System.LoadResourceString(typeof(Unit), "Elrevia.Vcl.Design.ComponentReg:sContentPropertyMapper"));
        }
    }

    internal partial class TNoIconComponentItem
    {
        public class gu : ClassReference
        {
            public gu() { FInstanceTypeHandle = typeof(TNoIconComponentItem).TypeHandle; }
        }

        /// <summary>The registered class, once it is loaded.</summary>
        internal ClassReference FComponentClass;
    }

    internal partial class TCustomModuleItem
    {
        public class gv : ClassReference
        {
            public gv() { FInstanceTypeHandle = typeof(TCustomModuleItem).TypeHandle; }
        }
    }

    public partial class TRegClass
    {
        public class MetaClass : ClassReference
        {
            public static MetaClass Instance = new MetaClass();
            public MetaClass() { FInstanceTypeHandle = typeof(TRegClass).TypeHandle; }
        }

        /// <summary>The class, once its package is loaded; ClassRef loads it on demand.</summary>
        [NonSerialized]
        internal ClassReference FClassRef;

        string IOTAPackageComponent.Name => get_Name();
        string IOTAPackageComponent.Unit => get_Unit();
        string IOTAPackageComponent.Page => get_Page();
        string IOTAPackageComponent.Qualified => get_Qualified();
        Bitmap IOTAPackageComponent.Image => get_Image();
        /// <summary>The entry keeps the one palette image its class's resource gave, for any size.</summary>
        Bitmap IOTAPackageComponent.ComponentImage(OTAComponentImageSize Size) => get_Image();
    }

    public partial class TInstalledPackage
    {
        public class MetaClass : ClassReference
        {
            public static MetaClass Instance = new MetaClass();
            public MetaClass() { FInstanceTypeHandle = typeof(TInstalledPackage).TypeHandle; }
        }

        [NonSerialized]
        private TComponentManager FManager;

        string IOTAPackageInformation.PackageLocation => get_PackageLocation();
        bool IOTAPackageInformation.Enabled { get { return get_Enabled(); } set { set_Enabled(value); } }
        string IOTAPackageInformation.DisplayName => get_DisplayName();
        IOTAPackageComponent[] IOTAPackageInformation.Components => get_Components();
    }

    public partial class EInstalledPackageError
    {
        public class MetaClass : ClassReference
        {
            public static MetaClass Instance = new MetaClass();
            public MetaClass() { FInstanceTypeHandle = typeof(EInstalledPackageError).TypeHandle; }
        }
    }

    public partial class Unit
    {
        /// <summary>The IDE's one component manager, made by the unit's start.</summary>
        internal static TComponentManager ComponentManager;
    }

    public partial class TComponentManager
    {
        IOTAPackageInformation[] IOTAPackageInstallService.InstalledPackages => InstalledPackages;
        string IOTAComponentList.ComponentList => ComponentList;
        /// <summary>The package of a unit, as the component list gives it for a unit name.</summary>
        string IOTAPackageInstallService.GetPackageFromUnit(string unitName) => GetPackageFromUnitName(unitName, false);
    }
}
