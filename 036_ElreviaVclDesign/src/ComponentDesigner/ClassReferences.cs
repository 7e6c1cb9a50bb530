// The class references (metaclasses) of the ComponentDesigner unit's classes, under the names
// their class methods (ClassName, InheritsFrom ...) take them by; the frame record of
// Unit.SaveStreamToFile's nested RenameFile; and the members the unit's classes hold as
// get_X/add_X methods, joined to the interfaces (032's ToolsAPI, the Update unit's callback)
// that name them as properties and events.
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Studio.ToolsAPI;
using Elrevia.Vcl.Design.Update;

namespace Elrevia.Vcl.Design.ComponentDesigner
{
    internal partial class TCustomModuleReg
    {
        /// <summary>
        /// The constructor of this class reference only records the type handle, and the class
        /// keeps no static singleton, so each use builds a fresh reference object. The attributes
        /// keep these nested reference types out of COM export and exempt them from CLS compliance
        /// checks.
        /// </summary>
        [CLSCompliant(false), ComVisible(false)]
        public class TMetaClass : ClassReference
        {
            public TMetaClass() { FInstanceTypeHandle = typeof(TCustomModuleReg).TypeHandle; }
        }

        /// <summary>
        /// FBaseClass is the registered base class, held as a reference. FCustomModuleClass is a
        /// reference from the custom-module chain, whose virtual constructor builds a module from a
        /// root component and a designer.
        /// </summary>
        internal ClassReference FBaseClass;
        internal Elrevia.Vcl.Design.DesignIntf.TBaseCustomModule.bw FCustomModuleClass;
    }

    public partial class TCompInfo
    {
        /// <summary>
        /// TCompInfo, TBounder, the exception and the item classes below share one pattern: a
        /// constructor that sets only the instance type handle, with no parent link and no factory
        /// method.
        /// </summary>
        [CLSCompliant(false), ComVisible(false)]
        public class fd : ClassReference
        {
            public fd() { FInstanceTypeHandle = typeof(TCompInfo).TypeHandle; }
        }
    }

    public partial class ECannotDeleteNonComponentException
    {
        [CLSCompliant(false), ComVisible(false)]
        public class ff : ClassReference
        {
            public ff() { FInstanceTypeHandle = typeof(ECannotDeleteNonComponentException).TypeHandle; }
        }
    }

    internal partial class TBounder
    {
        [CLSCompliant(false), ComVisible(false)]
        public class fg : ClassReference
        {
            public fg() { FInstanceTypeHandle = typeof(TBounder).TypeHandle; }
        }
    }

    internal partial class TClassPaletteItem
    {
        /// <summary>
        /// This class and the event, rename and selection classes below all name their reference
        /// Meta. Because each one is nested, it is addressed as Owner.Meta, so the shared name does
        /// not clash.
        /// </summary>
        [CLSCompliant(false), ComVisible(false)]
        public class Meta : ClassReference
        {
            public Meta() { FInstanceTypeHandle = typeof(TClassPaletteItem).TypeHandle; }
        }

        /// <summary>
        /// Held as a plain Type rather than a ClassReference, unlike FBaseClass above.
        /// </summary>
        internal Type FComponentClass;
    }

    public partial class TEventItem
    {
        [CLSCompliant(false), ComVisible(false)]
        public class Meta : ClassReference
        {
            public Meta() { FInstanceTypeHandle = typeof(TEventItem).TypeHandle; }
        }
    }

    public partial class TEvents
    {
        [CLSCompliant(false), ComVisible(false)]
        public class Meta : ClassReference
        {
            public Meta() { FInstanceTypeHandle = typeof(TEvents).TypeHandle; }
        }
    }

    public partial class TRenames
    {
        [CLSCompliant(false), ComVisible(false)]
        public class Meta : ClassReference
        {
            public Meta() { FInstanceTypeHandle = typeof(TRenames).TypeHandle; }
        }
    }

    public partial class TRenameItem
    {
        [CLSCompliant(false), ComVisible(false)]
        public class Meta : ClassReference
        {
            public Meta() { FInstanceTypeHandle = typeof(TRenameItem).TypeHandle; }
        }
    }

    public partial class TSelections
    {
        [CLSCompliant(false), ComVisible(false)]
        public class Meta : ClassReference
        {
            public Meta() { FInstanceTypeHandle = typeof(TSelections).TypeHandle; }
        }
    }

    public abstract partial class TComponentDesigner
    {
        /// <summary>
        /// Unlike the references above, this one keeps a shared Instance, which callers reuse
        /// instead of constructing their own.
        /// </summary>
        [CLSCompliant(false), ComVisible(false)]
        public class Klass : ClassReference
        {
            public static Klass Instance = new Klass();
            public Klass() { FInstanceTypeHandle = typeof(TComponentDesigner).TypeHandle; }
            /// <summary>The designer's virtual constructor; the base class is abstract, so only a
            /// descendant's class reference makes one.</summary>
            public virtual object __n44d8890f883820620ec58307(IDesignEnvironment AEnvironment)
            {
                throw new InvalidOperationException("TComponentDesigner is abstract");
            }
        }

        /// <summary>Whether a registered base class may be designed by this designer.</summary>
        protected internal abstract bool ValidBaseClass(ClassReference ComponentClass);
    }

    public partial class TEnvironmentTools
    {
        [CLSCompliant(false), ComVisible(false)]
        public class Klass : ClassReference
        {
            public Klass() { FInstanceTypeHandle = typeof(TEnvironmentTools).TypeHandle; }
        }
    }

    public partial class Unit
    {
        /// <summary>SaveStreamToFile's frame, which its nested RenameFile reads.</summary>
        internal struct ak
        {
            public IInternalComponentDesigner Designer;
            public string AFileSystem;
        }
    }

    public partial class TOTAFormEditor
    {
        /// <summary>
        /// The EventHandler members below are plain internal delegate fields, not events, so code
        /// in the assembly can invoke or replace them directly.
        /// </summary>
        internal TComponentRoot FComponentRoot;
        internal IInternalFormEditorNotifier FInternalFormEditorNotifier;
        internal EventHandler Modified, AfterSave, BeforeSave, FormActivated, FormSaving;
        internal EventHandler FClosed;
        internal ComponentRenamedEventHandler ComponentRenamed;

        /// <summary>
        /// These explicit implementations forward every interface event, property and the form
        /// designer to the class's add_X, remove_X and get_X methods, so those methods carry the
        /// behaviour. The members can be reached only through an IOTAEditor, IOTAFormEditor or
        /// INTAFormEditor reference; a caller holding a TOTAFormEditor itself must call the methods
        /// by name.
        /// </summary>
        event EventHandler IOTAEditor.BeforeSave { add { add_BeforeSave(value); } remove { remove_BeforeSave(value); } }
        event EventHandler IOTAEditor.AfterSave { add { add_AfterSave(value); } remove { remove_AfterSave(value); } }
        event EventHandler IOTAEditor.Closed { add { add_Closed(value); } remove { remove_Closed(value); } }
        event EventHandler IOTAEditor.Modified { add { add_Modified(value); } remove { remove_Modified(value); } }
        string IOTAEditor.FileName => get_FileName();
        bool IOTAEditor.IsModified => get_IsModified();
        IOTAModule IOTAEditor.Module => get_Module();
        event EventHandler IOTAFormEditor.FormActivated { add { add_FormActivated(value); } remove { remove_FormActivated(value); } }
        event EventHandler IOTAFormEditor.FormSaving { add { add_FormSaving(value); } remove { remove_FormSaving(value); } }
        event ComponentRenamedEventHandler IOTAFormEditor.ComponentRenamed { add { add_ComponentRenamed(value); } remove { remove_ComponentRenamed(value); } }
        object INTAFormEditor.FormDesigner => get_FormDesigner();
    }

    public abstract partial class TComponentRoot
    {
        /// <summary>The class group the root's classes are looked up in while it is read.</summary>
        protected internal abstract ClassReference GetActiveClassGroup();
        /// <summary>Marks a component that takes no children on the designer.</summary>
        protected internal abstract void RefuseChildren(Component Component);
        /// <summary>Whether a class may be inserted as a frame.</summary>
        protected internal abstract bool CanClassBeFrame(ClassReference Cls);

        /// <summary>
        /// The callback interface reaches the abstract methods above through virtual dispatch, so
        /// each concrete root's override answers the update manager. The interface names its
        /// component parameter AComponent, while the abstract method names it Component.
        /// </summary>
        ClassReference IUpdateManagerCallback.GetActiveClassGroup() => GetActiveClassGroup();
        void IUpdateManagerCallback.RefuseChildren(Component AComponent) => RefuseChildren(AComponent);
    }

    /// <summary>
    /// The class methods' helpers as the Events-style classes of this unit call them: TObject's
    /// class methods, taken on the class reference (or, for ClassType, the instance).
    /// </summary>
    internal static class TObjectIgnoringDisposed
    {
        /// <summary>
        /// Only ClassType is taken on the instance. It returns the runtime Type through GetType, so
        /// a null Self throws NullReferenceException rather than returning null.
        /// </summary>
        public static Type ClassTypeIgnoringDisposed(this object Self) => Self.GetType();
        public static string ClassNameIgnoringDisposed(this ClassReference Self) => TObjectHelper.ClassName(Self);
        public static bool ClassNameIsIgnoringDisposed(this ClassReference Self, string Name) => TObjectHelper.ClassNameIs(Self, Name);
        /// <summary>
        /// The null-conditional operator makes a reference with no parent yield null instead of
        /// throwing. Otherwise the parent reference is turned back into its Type through
        /// InstanceType.
        /// </summary>
        public static Type ClassParentIgnoringDisposed(this ClassReference Self) => TObjectHelper.ClassParent(Self)?.InstanceType();
        public static Type ClassInfoIgnoringDisposed(this ClassReference Self) => TObjectHelper.ClassInfo(Self);
        /// <summary>
        /// The Type argument is cast to ClassReference before the check, so callers can pass a
        /// plain Type while TObjectHelper compares references.
        /// </summary>
        public static bool InheritsFromIgnoringDisposed(this ClassReference Self, Type AClass) => TObjectHelper.InheritsFrom(Self, (ClassReference)AClass);
        public static System.Reflection.MemberInfo MethodAddressIgnoringDisposed(this ClassReference Self, string AName) => TObjectHelper.MethodAddress(Self, AName);
        public static string MethodNameIgnoringDisposed(this ClassReference Self, System.Reflection.MemberInfo ACode) => TObjectHelper.MethodName(Self, ACode);
    }

    public partial class TOTAComponent
    {
        internal TComponentRoot FComponentRoot;
        internal MarshalByRefObject FPersistent;
        internal System.Reflection.MemberInfo[] FPropInfos;
        internal object FChildParam;
        internal TOTAGetChildCallback FChildProc;
        internal IOTAGetChildCallback FChildCallback;
        internal bool Disposed_;
    }
}
