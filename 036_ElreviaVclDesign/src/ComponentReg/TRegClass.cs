/*
 * TRegClass holds one component class that an installed package registered: its type names, unit,
 * palette page and bitmap, plus a live class reference. The constructor reads all of these from
 * the class reference and its assemblies. RegisterClass and UnregisterClass add the class to the
 * class registry or remove it, and tell the palette manager when one exists. Custom serialization
 * saves the names, unit, image and page but not the package or class reference, so a restored
 * entry needs Package set before ClassRef can load anything. Reading an empty ClassRef makes the
 * owning package load and register itself.
 */
namespace Elrevia.Vcl.Design.ComponentReg
{
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Design;
using System.IO;
using System.Reflection;
using System.Security.Policy;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.InteropServices;
using WinForms = System.Windows.Forms;
using Elrevia.Studio.Host;
using Elrevia.Studio.ToolsAPI;
using Elrevia.Vcl;
using Elrevia.Vcl.Design.Interop;
using Elrevia.Vcl.Design.ComponentDesigner;
using Elrevia.Vcl.Design.DesignIntf;
using Elrevia.Vcl.Design.DesignEditors;
using Elrevia.Delphi;
using _TClass = Elrevia.Delphi.ClassReference;
using Elrevia.Delphi.System;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.TypInfo;
using Elrevia.Vcl.Variants;
using Elrevia.Vcl.Windows;
[Serializable()]
    public partial class TRegClass : ISerializable, IOTAPackageComponent, IDisposable
    {
        private string FQualifiedName;
        private string FClassName;
        private string FUnitName;
        [NonSerialized()]
        private Bitmap FImage;
        [NonSerialized()]
        private string FPage;
        [NonSerialized()]
        private TInstalledPackage FPackage;
        /// <summary>
        /// Shared fallback bitmap, loaded once from the executing assembly's "DefaultImage.bmp"
        /// resource and given to every entry that finds no image of its own; if that resource is
        /// missing it stays null, and so do those entries' images.
        /// </summary>
        [NonSerialized()]
        private static Bitmap ZImage;
        /// <summary>
        /// Set once Dispose has run, so a second Dispose does not call UnregisterClass again.
        /// </summary>
        [NonSerialized()]
        protected internal bool Disposed_;
        
        // *************************************************************
        // *
        // *  Serialize support - may need to install serialize hooks and redirect
        // * to the plugin's serialization helper class.
        // *
        // *************************************************************
        protected TRegClass(SerializationInfo info, StreamingContext context)
        {
            // Rebuilds only the five saved values; FPackage and the class reference stay null
            // until the owning package sets Package and the class is loaded again.
            FQualifiedName = info.GetString("QualifiedName");
            FClassName = info.GetString("ClassName");
            FUnitName = info.GetString("UnitName");
            // A null image is saved as null, and the as-cast keeps it null when restored.
            FImage = info.GetValue("Image", typeof(Bitmap)) as Bitmap;
            FPage = info.GetString("Page");
        }
        
        protected void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("QualifiedName", FQualifiedName);
            info.AddValue("ClassName", FClassName);
            info.AddValue("UnitName", FUnitName);
            info.AddValue("Image", FImage, typeof(Bitmap));
            info.AddValue("Page", FPage);
        }
        
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            this.GetObjectData(info, context);
        }
        // *************************************************************
        // *
        // *  This routine was added to finally determine the correct location (DLL on disk)
        // * that the necessary component assembly comes from so the users project can be
        // * properly compiled. Otherwise, we may have a broken project.
        // *
        // *************************************************************
        protected void AddReferencesToProject(IOTAProject Project)
        {
            AssemblyName ProjectName = default(AssemblyName);
            
            try
            {
                // Reads the assembly name from the package file on disk, so the project refers to
                // the DLL the package was installed from.
                ProjectName = AssemblyName.GetAssemblyName(FPackage.get_PackageLocation());
            }
            catch (Exception)
            {
                
                // Fallback when the file cannot be read; it uses the name of the loaded assembly
                // instead, and PackageAssembly is null if the package has not been loaded.
                ProjectName = FPackage.PackageAssembly.GetName();
            }
            Elrevia.Vcl.Design.ComponentDesigner.Unit.AddReferencesToProject(Project, ProjectName);
        }
        
        void IOTAPackageComponent.AddReferencesToProject(IOTAProject Project)
        {
            this.AddReferencesToProject(Project);
        }
        
        public TRegClass(TInstalledPackage APackage, [TAliasType(typeof(TComponentClass))] _TClass AClassRef, [In()] string APage)
        {
            Stream ImgStream;
            
            // Must be set before the image lookup below, which reads the package's assembly.
            FPackage = APackage;
            try
            {
                //
                // We *could* use the resource manager here, but it will turn out to be too
                // expensive to hold one resource manager per TRegClass
                //
                string AResourceName = TObjectHelper.ClassInfo(AClassRef).FullName + ".bmp";
                // Image lookup order: the package assembly by full type name plus ".bmp", then by
                // class name plus ".bmp", then those two names in the assembly that defines the
                // class; the first stream found wins.
                ImgStream = FPackage.PackageAssembly.GetManifestResourceStream(AResourceName);
                if (ImgStream == null)
                    ImgStream = FPackage.PackageAssembly.GetManifestResourceStream(TObjectHelper.ClassName(AClassRef) + ".bmp");
                if (ImgStream == null)
                    ImgStream = TObjectHelper.ClassInfo(AClassRef).Assembly.GetManifestResourceStream(AResourceName);
                if (ImgStream == null)
                    ImgStream = TObjectHelper.ClassInfo(AClassRef).Assembly.GetManifestResourceStream(TObjectHelper.ClassName(AClassRef) + ".bmp");
                if (ImgStream != null)
                {
                    try
                    {
                        FImage = new Bitmap(ImgStream);
                        FImage.MakeTransparent();
                    }
                    finally
                    {
                        // The stream is closed even if the bitmap cannot be built from it.
                        ImgStream.Close();
                    }
                }
            }
            catch (Exception)
            {
                
            }
            // Reached when no resource matched or any step above threw, since the catch discards
            // errors.
            if (FImage == null)
            {
                // The default bitmap is built only the first time an entry needs it; later entries
                // reuse the same object.
                if (ZImage == null)
                {
                    ImgStream = Assembly.GetExecutingAssembly().GetManifestResourceStream("DefaultImage.bmp");
                    if (ImgStream != null)
                    {
                        try
                        {
                            ZImage = new Bitmap(ImgStream);
                            ZImage.MakeTransparent();
                        }
                        finally
                        {
                            ImgStream.Close();
                        }
                    }
                }
                FImage = ZImage;
            }
            
            FQualifiedName = TObjectHelper.ClassInfo(AClassRef).AssemblyQualifiedName;
            FClassName = TObjectHelper.ClassInfo(AClassRef).FullName;
            // The unit name comes from the type data of the class, not from its namespace.
            FUnitName = TypInfo.Unit.GetTypeData(TObjectHelper.ClassInfo(AClassRef)).UnitName();
            // Goes through the setter; FClassRef is still null here, so the setter only stores the
            // value.
            ClassRef = AClassRef;
            FPage = APage;
            // A null or empty page puts the component on the general page named by the resource
            // string.
            if (string.IsNullOrEmpty(FPage))
                FPage = Delphi.Units.System.LoadResString(typeof(Unit), "Elrevia.Vcl.Design.ComponentReg:sGeneralPage");
        }
        
        public TRegClass()
        {
        }
        
        public virtual void Dispose()
        {
            if (Disposed_ == false)
            {
                // Unregisters before setting the flag; if UnregisterClass throws, a later Dispose
                // tries again.
                this.UnregisterClass();
                Disposed_ = true;
            }
        }
        // *************************************************************
        // *
        // * This method is used to register a non-virtual method when we start up the package
        // *
        // *************************************************************
        public void RegisterClass()
        {
            // Reads the property, not the field, so an entry whose reference was cleared makes its
            // package load before it registers.
            if (ClassRef != null)
            {
                try
                {
                    Classes.Unit.RegisterClass(ClassRef);
                }
                catch (EFilerError)
                {
                    // EFilerError here is taken to mean a class of that name is already
                    // registered; the palette is searched for an item with that class name to
                    // report which package owns it.
                    object IDEServices = ElreviaIDE.GetService(typeof(IOTAPaletteServices));
                    if (IDEServices is IOTAPaletteServices)
                    {
                        // Next, find the component so we know what
                        IOTAPaletteServices PServices = IDEServices as IOTAPaletteServices;
                        IOTAComponentPaletteItem Item = PServices.BaseGroup.FindItemByName(TObjectHelper.ClassName(ClassRef), true) as IOTAComponentPaletteItem;
                        // Only an item with a non-empty package name gives the duplicate error,
                        // which names the class, this package and the other package; otherwise the
                        // original error is rethrown.
                        if ((Item != null) && !string.IsNullOrEmpty(Item.PackageName))
                        {
                            throw EStreamError.CreateFmt(new EFilerError.MetaEFilerError(), Delphi.Units.System.LoadResString(typeof(Unit), "Elrevia.Vcl.Design.ComponentReg:sDuplicateComponentClass"), new object[3] { (object)TObjectHelper.ClassName(ClassRef), (object)this.PackageName, (object)Item.PackageName });
                        }
                    }
                    throw;
                }
                catch (Exception)
                {
                    
                    throw;
                }
                // The palette hears of the component only after the class registry accepted it.
                if (Interop.Unit.ComponentPaletteManager != null)
                    Interop.Unit.ComponentPaletteManager.ComponentRegistered(this);
            }
        }
        // *************************************************************
        // *
        // * This method is used to unregister the component class from the IDE
        // *
        // *************************************************************
        public void UnregisterClass()
        {
            // Uses the field, not the property, so unregistering never triggers a package load;
            // clearing it makes a second call do nothing, and the palette is told only when a
            // class was registered.
            if (FClassRef != null)
            {
                Classes.Unit.UnRegisterClass(FClassRef);
                FClassRef = null;
                if (Interop.Unit.ComponentPaletteManager != null)
                    Interop.Unit.ComponentPaletteManager.ComponentUnregistered(this);
            }
        }
        
        public string get_Page()
        {
            return FPage;
        }
        
        public Bitmap get_Image()
        {
            return FImage;
        }
        
        public string get_Name()
        {
            return FClassName;
        }
        
        public string get_Unit()
        {
            return FUnitName;
        }
        /// <summary>
        /// This property allows us to get the type relating to this TRigClass object.
        /// It will auto-load the package if necessary if it has not been loaded.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [TAliasType(typeof(TComponentClass))]
        public _TClass ClassRef
        {
            [return: TAliasType(typeof(TComponentClass))]
            get
            {
                // Lazy load: RegisterPackage runs the package's Register methods, and each class
                // registered there goes through the package's AddClass, which finds this entry by
                // class name and sets its reference. RegisterPackage may throw, for example for a
                // missing file or a runtime-only package.
                if (FClassRef == null)
                {
                    Debug.Assert(FPackage != null, "Package should not be nil!");
                    FPackage.RegisterPackage();
                    // The package loaded but never registered this class, so the entry is dropped
                    // from the package's table and null is returned.
                    if (FClassRef == null)
                        FPackage.RemoveClass(this);
                }
                return FClassRef;
            }
            [param: TAliasType(typeof(TComponentClass))]
            set
            {
                // Changing the reference takes the old class out of the class registry but neither
                // registers the new one nor tells the palette; callers such as AddClass call
                // RegisterClass afterwards. Setting null, as InvalidateReferences does, only
                // removes the old class.
                if (object.Equals(FClassRef, value) == false)
                {
                    if (FClassRef != null)
                        Classes.Unit.UnRegisterClass(FClassRef);
                    FClassRef = value;
                }
            }
        }
        /// <summary>
        /// This property returns the package name
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public string PackageName
        {
            get
            {
                // An empty string stands in when the entry has no package, for example right after
                // deserialization.
                if (FPackage != null)
                    return FPackage.PackageName;
                else
                    return "";
            }
        }
        
        public string get_Qualified()
        {
            return FQualifiedName;
        }
        
        [System.ComponentModel.Browsable(false)]
        public string ClassName { get { return FClassName; } }
        
        [System.ComponentModel.Browsable(false)]
        public string UnitName { get { return FUnitName; } }
        
        [System.ComponentModel.Browsable(false)]
        public string QualifiedName { get { return FQualifiedName; } }
        
        [System.ComponentModel.Browsable(false)]
        public TInstalledPackage Package { get { return FPackage; } set { FPackage = value; } }
        
        public void Free()
        {
            TObjectHelper.Free(this);
        }
        
        [return: TAliasType(typeof(TClass))]
        public _TClass ClassType()
        {
            return TObjectHelper.ClassType(this);
        }
        
        public static bool ClassNameIs(MetaClass Self, [In()] string Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }
        
        [return: TAliasType(typeof(TClass))]
        public static _TClass ClassParent(MetaClass Self)
        {
            return TObjectHelper.ClassParent(Self);
        }
        
        public static Type ClassInfo(MetaClass Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }
        
        public static bool InheritsFrom(MetaClass Self, _TClass AClass)
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }
        
        public static MemberInfo MethodAddress(MetaClass Self, [In()] string AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }
        
        public static string MethodName(MetaClass Self, MemberInfo ACode)
        {
            return TObjectHelper.MethodName(Self, ACode);
        }
        
        public object FieldAddress([In()] string AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }
        
        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }

        static TRegClass()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }
    }
}
