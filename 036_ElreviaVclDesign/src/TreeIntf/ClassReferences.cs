// The state the TreeIntf bodies read and no declaration held (the sprig types' classes, the
// type list's cache, the root's flags, the sprig's two-entry tables, the index's hash); the frame
// records of TRootSprig's nested procedures: the name (and class) FindItemByName
// matches, and the components Repopulate still has to give a sprig; and the shared instance of
// each TreeIntf class reference (MetaClass), which their class constructors set and the derived
// references take as their class parent.
using Elrevia.Delphi;

namespace Elrevia.Vcl.Design.TreeIntf
{
    public partial class TRootSprig
    {
        internal struct TNameMatch
        {
            public string AName;
            public ClassReference AClass;
        }

        internal struct TRepopulateState
        {
            public Elrevia.Vcl.Classes.TList LToDo;
        }
    }

    public partial class TSprig
    {
        // The two-entry tables the sprig picks from: the state image without and with problems,
        // the image and the delete style without and with an item.
        internal static class ProblemStateIndex { internal static readonly int[] Values = { Unit.CNoStateImage, 2 }; }
        internal static class ItemImageIndex { internal static readonly int[] Values = { Unit.CFakeSprigImage, Unit.CPersistentSprigImage }; }
        internal static class ItemDeleteStyle { internal static readonly TSprigDeleteStyle[] Values = { TSprigDeleteStyle.dsAbort, TSprigDeleteStyle.dsNormal }; }
    }

    public partial class TRootSprig
    {
        /// <summary>Set once Repopulate has filled the tree.</summary>
        internal bool populated;
        /// <summary>Set when a sprig is added, so the tree is sorted and painted again.</summary>
        internal bool FChildrenChanged;
    }

    public partial class TSprigType
    {
        internal ClassReference FClass;
        internal TSprig.MetaClass FSprigClass;
    }

    public partial class TSprigIntfType
    {
        internal TSprig.MetaClass FSprigClass;

        /// <summary>Whether AClass implements every interface of the entry.</summary>
        public bool Match(ClassReference AClass)
        {
            System.Type T = AClass.InstanceType();
            foreach (System.RuntimeTypeHandle H in FInterfaces)
                if (!System.Type.GetTypeFromHandle(H).IsAssignableFrom(T)) return false;
            return true;
        }
    }

    public partial class TSprigTypeList
    {
        internal ClassReference FCachedClass;
        internal TSprig.MetaClass FCachedSprigClass;
    }

    public partial class Unit
    {
        /// <summary>The sprig index's bucket (of 256) for an item.</summary>
        internal static int HashOf(System.MarshalByRefObject AItem)
        {
            return AItem == null ? 0 : System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(AItem) & 255;
        }
    }

    partial class TAbstractCollectionSprig { partial class MetaClass { public static new MetaClass Instance; } }
    partial class TAbstractSprig { partial class MetaClass { public static new MetaClass Instance; } }
    partial class TCollectionItemSprig { partial class MetaClass { public static new MetaClass Instance; } }
    partial class TCollectionSprig { partial class MetaClass { public static new MetaClass Instance; } }
    partial class TComponentSprig { partial class MetaClass { public static new MetaClass Instance; } }
    partial class TDragSprigs { partial class MetaClass { public static new MetaClass Instance; } }
    partial class THackTreeView { partial class MetaClass { public static new MetaClass Instance; } }
    partial class TInformant { partial class MetaClass { public static new MetaClass Instance; } }
    partial class TPersistentSprig { partial class MetaClass { public static new MetaClass Instance; } }
    partial class TPropertySprig { partial class MetaClass { public static new MetaClass Instance; } }
    partial class TRootSprig { partial class MetaClass { public static new MetaClass Instance; } }
    partial class TRootSprigList { partial class MetaClass { public static new MetaClass Instance; } }
    partial class TSprig { partial class MetaClass { public static new MetaClass Instance; } }
    partial class TSprigIndex { partial class MetaClass { public static new MetaClass Instance; } }
    partial class TSprigIntfType { partial class MetaClass { public static new MetaClass Instance; } }
    partial class TSprigTreeNode { partial class MetaClass { public static new MetaClass Instance; } }
    partial class TSprigType { partial class MetaClass { public static new MetaClass Instance; } }
    partial class TSprigTypeList { partial class MetaClass { public static new MetaClass Instance; } }
    partial class TTransientCollectionSprig { partial class MetaClass { public static new MetaClass Instance; } }
    partial class TTransientSprig { partial class MetaClass { public static new MetaClass Instance; } }
}
