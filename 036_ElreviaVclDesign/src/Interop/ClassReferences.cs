// The class references (metaclasses) of the Interop unit's classes, under the names their class
// methods take them by.
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Design.Interop
{
    internal partial class TDesignEnvironment
    {
        /// <summary>
        /// Like every class reference in this file, it is marked not CLS-compliant and is hidden
        /// from COM.
        /// </summary>
        [CLSCompliant(false), ComVisible(false)]
        public class hx : ClassReference
        {
            /// <summary>
            /// Every constructor in this file does one thing: it ties the reference to its outer
            /// class by storing that class's runtime type handle in FInstanceTypeHandle.
            /// </summary>
            public hx() { FInstanceTypeHandle = typeof(TDesignEnvironment).TypeHandle; }
        }
    }

    internal partial class TInteropDependencies
    {
        /// <summary>
        /// No shared instance and no class parent is kept here, so each new hy is a separate object
        /// standing for the same class.
        /// </summary>
        [CLSCompliant(false), ComVisible(false)]
        public class hy : ClassReference
        {
            /// <summary>
            /// Points the reference at TInteropDependencies, as hx does for TDesignEnvironment.
            /// </summary>
            public hy() { FInstanceTypeHandle = typeof(TInteropDependencies).TypeHandle; }
        }
    }

    internal partial class TPropertyFilter
    {
        /// <summary>
        /// Protected internal, so only TPropertyFilter, its subclasses and this assembly can name
        /// this reference.
        /// </summary>
        [CLSCompliant(false), ComVisible(false)]
        protected internal class MetaTPropertyFilter : ClassReference
        {
            /// <summary>
            /// The static initializer creates the shared instance during type initialization, so
            /// the first read of any static member of this class finds it already set.
            /// </summary>
            public static MetaTPropertyFilter Instance = new MetaTPropertyFilter();
            /// <summary>
            /// Any further instance built with this constructor stands for the same class as
            /// Instance but is a different object.
            /// </summary>
            public MetaTPropertyFilter() { FInstanceTypeHandle = typeof(TPropertyFilter).TypeHandle; }
        }
    }

    public partial class TInteropComponentPaletteManager
    {
        /// <summary>
        /// Each outer class here declares its own nested MetaClass, and these are distinct types
        /// told apart only by their outer class.
        /// </summary>
        [CLSCompliant(false), ComVisible(false)]
        public class MetaClass : ClassReference
        {
            /// <summary>
            /// This is the only public outer class in this group, so its MetaClass is the one
            /// reachable from outside the assembly.
            /// </summary>
            public MetaClass() { FInstanceTypeHandle = typeof(TInteropComponentPaletteManager).TypeHandle; }
        }
    }

    internal partial class TInteropFramePaletteItem
    {
        [CLSCompliant(false), ComVisible(false)]
        public class MetaClass : ClassReference
        {
            /// <summary>
            /// Same pattern as the other MetaClass types; no shared instance is created here.
            /// </summary>
            public MetaClass() { FInstanceTypeHandle = typeof(TInteropFramePaletteItem).TypeHandle; }
        }
    }

    internal partial class TInteropComponentTemplateItem
    {
        [CLSCompliant(false), ComVisible(false)]
        public class MetaClass : ClassReference
        {
            /// <summary>
            /// Stands for TInteropComponentTemplateItem; the type handle is the only state it sets.
            /// </summary>
            public MetaClass() { FInstanceTypeHandle = typeof(TInteropComponentTemplateItem).TypeHandle; }
        }
    }

    internal partial class TInteropComponentPaletteItem
    {
        [CLSCompliant(false), ComVisible(false)]
        public class MetaClass : ClassReference
        {
            /// <summary>
            /// Stands for TInteropComponentPaletteItem; like its siblings, it records no class
            /// parent.
            /// </summary>
            public MetaClass() { FInstanceTypeHandle = typeof(TInteropComponentPaletteItem).TypeHandle; }
        }
    }

    // Instance, which each of these class references' static constructors sets
    partial class TDesignerModule { partial class MetaClass { public static MetaClass Instance; } }
    partial class TInteropCompInfo { partial class MetaClass { public static MetaClass Instance; } }
    partial class TInteropDesignObject { partial class MetaClass { public static MetaClass Instance; } }
    partial class TInteropEventInfo { partial class MetaClass { public static MetaClass Instance; } }
}

namespace Elrevia.Vcl.Design.Interop
{
    partial class TInteropComponentDesigner { partial class MetaClass { public static MetaClass Instance; } }
    partial class TInteropInternalComponentDesigners { partial class MetaClass { public static MetaClass Instance; } }

    // TVCLDotNetRootDesigner's fields under the names its methods read them by: the root it
    // wraps (set by its constructor), the root and string callbacks of a running enumeration
    public partial class TVCLDotNetRootDesigner
    {
        /// <summary>
        /// The constructor stores this root without checking it. Every forwarding member
        /// dereferences it, so a null root makes each of those calls throw NullReferenceException.
        /// </summary>
        internal Elrevia.Vcl.Design.ComponentDesigner.IRoot xa;
        /// <summary>
        /// Only GetRootCallback reads it. GetDependentRoots and GetDependencies both write it, so
        /// it is non-null only while one of them is running.
        /// </summary>
        internal IInteropGetRootProc xb;
        /// <summary>
        /// Only GetStrCallback reads it, and GetUnits sets and clears it around its call to the
        /// root.
        /// </summary>
        internal Elrevia.Studio.Interop.IInteropGetStr xc;
        /// <summary>
        /// Holds the shared designer metaclass once TVCLDotNetRootDesignerClass's static
        /// constructor has run.
        /// </summary>
        internal static TVCLDotNetRootDesignerClass aga;
    }

    public partial class TInteropReferenceProperty { internal static TInteropReferencePropertyClass agj; }
}
