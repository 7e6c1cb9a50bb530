namespace Elrevia.Vcl.Classes {
	public partial class Unit {
		/// <summary>The designer of the root an object (a component, a collection item ...)
		/// belongs to, as the object itself finds it; null outside a designer.</summary>
		public static IDesignerNotify FindRootDesigner(System.MarshalByRefObject Obj) {
			if (Obj == null) return null;
			return (Elrevia.Delphi.Units.System.As(Obj, typeof(TPersistentHelper)) as IPersistentHelper).GetRootDesigner();
		}
	}
}
