namespace Elrevia.Vcl.Classes {
	/// <summary>
	/// The design-time side of the class groups, as the design-time registry (036) calls it: the
	/// group number registrations are stamped with, and the head class of the group a class (or an
	/// object's class) falls in; the component a designer makes of a class.
	/// </summary>
	public partial class Unit {
		/// <summary>The editor group registrations are made in; -1 until a group is opened.</summary>
		public static int CurrentGroup = -1;

		public static Elrevia.Delphi.ClassReference ClassGroupOf(Elrevia.Delphi.ClassReference AClass) {
			RegGroups.Lock();
			try {
				TRegGroup Group = RegGroups.FindGroup(AClass);
				return Group == null ? null : Elrevia.Delphi.Units.System.GetMetaFromObject(Group.FGroupClasses[0]);
			} finally {
				RegGroups.Unlock();
			}
		}

		public static Elrevia.Delphi.ClassReference ClassGroupOf(object Instance) {
			return ClassGroupOf(Elrevia.Delphi.TObjectHelper.ClassType(Instance));
		}

		/// <summary>
		/// Makes a component of ComponentClass for a designer (a root, an inline frame, one read
		/// back from an ancestor), marked designing, a design instance and inline as asked, and
		/// inserts it into Owner.
		/// </summary>
		public static System.ComponentModel.Component CreateDesignComponent(Elrevia.Delphi.ClassReference ComponentClass, System.ComponentModel.Component Owner, bool Designing, bool DesignInstance, bool Inline) {
			System.ComponentModel.Component Result = TComponentHelper.CreateInstance(ComponentClass, null);
			if (Designing) TComponentHelper.SetDesigning(Result, true, true);
			if (DesignInstance) TComponentHelper.SetDesignInstance(Result, true);
			if (Inline) TComponentHelper.SetInline(Result, true);
			if (Owner != null) TComponentHelper.InsertComponent(Owner, Result);
			return Result;
		}
	}
}
