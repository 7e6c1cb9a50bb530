namespace Elrevia.Vcl.Classes {
	/// <summary>
	/// The design-time side of the class groups, as the design-time registry (036) calls it: the
	/// group number registrations are stamped with, and the head class of the group a class (or an
	/// object's class) falls in.
	/// </summary>
	public partial class Unit {
		/// <summary>The editor group registrations are made in; -1 until a group is opened.</summary>
		public static int CurrentGroup = -1;

		public static Elrevia.Delphi.ClassReference ClassGroupOf(Elrevia.Delphi.ClassReference AClass) {
			ahy.Lock();
			try {
				TRegGroup Group = ahy.FindGroup(AClass);
				return Group == null ? null : Elrevia.Delphi.Units.System.GetMetaFromObject(Group.FGroupClasses[0]);
			} finally {
				ahy.Unlock();
			}
		}

		public static Elrevia.Delphi.ClassReference ClassGroupOf(object Instance) {
			return ClassGroupOf(Elrevia.Delphi.TObjectHelper.ClassType(Instance));
		}
	}
}
