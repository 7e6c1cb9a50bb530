namespace Elrevia.Vcl.Classes {
	public partial class Unit {
		/// <summary>How many class parents lie from Descendent up to Ancestor: 0 for the class
		/// itself; -1 when Descendent does not descend from Ancestor.</summary>
		public static int CountGenerations(Elrevia.Delphi.ClassReference Ancestor, Elrevia.Delphi.ClassReference Descendent) {
			int Result = 0;
			while (Descendent != null && !object.Equals(Descendent.InstanceType(), Ancestor.InstanceType())) {
				Descendent = Descendent.ClassParent();
				++Result;
			}
			return Descendent == null ? -1 : Result;
		}

		/// <summary>The persistent a collection belongs to (its owner), as the object inspector
		/// and the structure view find a collection's home.</summary>
		public static System.MarshalByRefObject GetUltimateOwner(TCollection ACollection) {
			return (Elrevia.Delphi.Units.System.As(ACollection, typeof(TPersistentHelper)) as IPersistentHelper).GetOwner();
		}

		/// <summary>The owner of any persistent (a collection item's collection, a collection's
		/// owner ...), as 087's image index editors climb from an item to its component.</summary>
		public static System.MarshalByRefObject GetUltimateOwner(System.MarshalByRefObject APersistent) {
			return (Elrevia.Delphi.Units.System.As(APersistent, typeof(TPersistentHelper)) as IPersistentHelper).GetOwner();
		}
	}
}
