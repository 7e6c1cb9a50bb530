/*
 * Declares the class references of the Classes unit's list, stream, collection, thread-list,
 * registry and exception types, together with a few fields that hold such references. The fully
 * shown metaclasses derive from Elrevia.Delphi.ClassReference and record their type's handle in
 * the constructor; some also create their shared Instance eagerly. The remaining declarations only
 * add a static Instance field with no initialiser, which therefore holds null until something
 * assigns it, so any code reading one must run after that assignment.
 */
using System;

namespace Elrevia.Vcl.Classes
{
	// The class references of the Classes unit's list types, named by their class methods.

	public partial class TList
	{
		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		public partial class MetaTList : Elrevia.Delphi.ClassReference
		{
			/// <summary>
			/// A static readonly initialiser runs before the first access, so MetaTList.Instance is
			/// never null when read and can never be replaced.
			/// </summary>
			public static readonly MetaTList Instance = new MetaTList();
			public MetaTList() { FInstanceTypeHandle = typeof(TList).TypeHandle; }
		}
	}

	public partial class TInterfaceList
	{
		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		public partial class MetaTInterfaceList : Elrevia.Delphi.ClassReference
		{
			/// <summary>
			/// Records TInterfaceList's type handle; no shared instance is declared beside it, so
			/// each use constructs one, and every such object refers to the same class.
			/// </summary>
			public MetaTInterfaceList() { FInstanceTypeHandle = typeof(TInterfaceList).TypeHandle; }
		}
	}

	public partial class EListError
	{
		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		public partial class MetaEListError : Elrevia.Delphi.ClassReference
		{
			/// <summary>
			/// An eagerly built shared reference, as for TList, so EListError can be passed around
			/// as a class value.
			/// </summary>
			public static readonly MetaEListError Instance = new MetaEListError();
			public MetaEListError() { FInstanceTypeHandle = typeof(EListError).TypeHandle; }
		}
	}

	public abstract partial class TStream
	{
		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		public partial class MetaTStream : Elrevia.Delphi.ClassReference
		{
			/// <summary>
			/// Unlike the readonly Instance fields here, this one is assignable, so it can be
			/// replaced at run time.
			/// </summary>
			internal static MetaTStream Instance = new MetaTStream();
			public MetaTStream() { FInstanceTypeHandle = typeof(TStream).TypeHandle; }
			// TStream is abstract: creating it fails; the stream class references override this.
			public virtual object __Create() { return System.Activator.CreateInstance(typeof(TStream)); }
		}
	}

	internal partial class TListComparer
	{
		internal partial class MetaTListComparer : Elrevia.Delphi.ClassReference
		{
			/// <summary>
			/// TListComparer is internal, so its reference is internal too; it only records the
			/// type handle.
			/// </summary>
			public MetaTListComparer() { FInstanceTypeHandle = typeof(TListComparer).TypeHandle; }
		}
	}

	internal partial class TRegGroup
	{
		internal partial class MetaTRegGroup : Elrevia.Delphi.ClassReference
		{
			/// <summary>
			/// Shared reference for TRegGroup, built at type initialisation and read-only
			/// afterwards.
			/// </summary>
			public static readonly MetaTRegGroup Instance = new MetaTRegGroup();
			public MetaTRegGroup() { FInstanceTypeHandle = typeof(TRegGroup).TypeHandle; }
		}
	}

	public partial class TCollection
	{
		public partial class MetaTCollection
		{
			/// <summary>
			/// No initialiser, so this is null until assigned; anything reading it must come after
			/// that assignment.
			/// </summary>
			public static MetaTCollection Instance;
		}
	}

	public partial class TCollectionItem
	{
		public partial class MetaTCollectionItem
		{
			public static MetaTCollectionItem Instance;
		}
	}
}

namespace Elrevia.Vcl.Classes
{
	public partial class EStreamError
	{
		public partial class MetaEStreamError
		{
			/// <summary>
			/// Internal, so only this assembly can read or set it; it starts null, as do the other
			/// exception references below.
			/// </summary>
			internal static MetaEStreamError Instance;
		}
	}

	public partial class EFilerError
	{
		public partial class MetaEFilerError
		{
			internal static MetaEFilerError Instance;
		}
	}
}

namespace Elrevia.Vcl.Classes
{
	public partial class EComponentError
	{
		public partial class MetaEComponentError
		{
			internal static MetaEComponentError Instance;
		}
	}

	internal partial class TRegClassEntry
	{
		/// <summary>
		/// The class this registry entry stands for, held as a ClassReference, the base that the
		/// shown metaclasses derive from.
		/// </summary>
		internal Elrevia.Delphi.ClassReference _classRef;
	}

	internal partial class TRegGroups
	{
		// The class that GetClass favours when several groups hold the name.
		internal Elrevia.Delphi.ClassReference FActiveClass;
	}

	public partial class TCollection
	{
		// The class of the items that Add creates.
		internal TCollectionItem.MetaTCollectionItem FItemClass;
	}
}

namespace Elrevia.Vcl.Classes
{
	// The shared class references of TBits, TAtomicValues, TValue, TThreadList, TOwnedCollection
	// and TRecall, which their metaclass constructors set; TOwnedCollection's owner.

	public partial class TBits
	{
		public partial class MetaTBits
		{
			internal static MetaTBits Instance;
		}
	}

	public partial class TAtomicValues
	{
		public partial class MetaTAtomicValues
		{
			internal static MetaTAtomicValues Instance;
		}
	}

	internal partial class TValue
	{
		protected internal partial class MetaTValue
		{
			/// <summary>
			/// MetaTValue is protected internal inside an internal class, so only this assembly
			/// reaches this field.
			/// </summary>
			internal static MetaTValue Instance;
		}
	}

	public partial class TThreadList
	{
		public partial class MetaTThreadList
		{
			internal static MetaTThreadList Instance;
		}
	}

	public partial class TOwnedCollection
	{
		// The owner that GetOwner reports.
		internal MarshalByRefObject FOwner;

		public partial class MetaTOwnedCollection
		{
			/// <summary>
			/// Public and not readonly, unlike most Instance fields in this namespace, so code
			/// outside the assembly can both read and overwrite it.
			/// </summary>
			public static MetaTOwnedCollection Instance;
		}
	}

	public partial class TRecall
	{
		public partial class MetaTRecall
		{
			/// <summary>
			/// Public and assignable like MetaTOwnedCollection.Instance; null until set.
			/// </summary>
			public static MetaTRecall Instance;
		}
	}
}

namespace Elrevia.Vcl.Classes
{
	public partial class EFileStreamError
	{
		public partial class MetaEFileStreamError
		{
			internal static MetaEFileStreamError Instance;
		}
	}

	public partial class EFCreateError
	{
		public partial class MetaEFCreateError
		{
			internal static MetaEFCreateError Instance;
		}
	}

	public partial class EClassNotFound
	{
		public partial class MetaEClassNotFound
		{
			internal static MetaEClassNotFound Instance;
		}
	}

	public partial class EInvalidImage
	{
		public partial class MetaEInvalidImage
		{
			internal static MetaEInvalidImage Instance;
		}
	}

	internal partial class TPropFixup
	{
		protected internal partial class MetaTPropFixup
		{
			internal static MetaTPropFixup Instance;
		}
	}

	internal partial class TPropIntfFixup
	{
		protected internal partial class MetaTPropIntfFixup
		{
			internal static MetaTPropIntfFixup Instance;
		}
	}
}

namespace Elrevia.Vcl.Classes
{
	public partial class TCLRStreamWrapper
	{
		public partial class MetaTCLRStreamWrapper
		{
			internal static MetaTCLRStreamWrapper Instance;
		}
	}

	public partial class TFileStream
	{
		public partial class MetaTFileStream
		{
			internal static MetaTFileStream Instance;
		}
	}

	public abstract partial class TCustomMemoryStream
	{
		public partial class MetaTCustomMemoryStream
		{
			/// <summary>
			/// TCustomMemoryStream is abstract like TStream, yet its reference field has the same
			/// shape as those of the concrete streams around it.
			/// </summary>
			internal static MetaTCustomMemoryStream Instance;
		}
	}

	public partial class TMemoryStream
	{
		public partial class MetaTMemoryStream
		{
			internal static MetaTMemoryStream Instance;
		}
	}

	internal partial class TIntConst
	{
		protected internal partial class MetaTIntConst
		{
			/// <summary>
			/// The last of the unset Instance fields; like them it reads as null until assigned.
			/// </summary>
			internal static MetaTIntConst Instance;
		}
	}
}
