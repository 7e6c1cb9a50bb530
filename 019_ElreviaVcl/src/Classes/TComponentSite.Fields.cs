using System.ComponentModel;

namespace Elrevia.Vcl.Classes
{
	/// <summary>
	/// The per-component data that TComponentHelper keeps on the component's Site: owner, owned
	/// components, name, state, style, tag, design position and free-notify links.
	/// </summary>
	public partial class TComponentSite
	{
		internal Component FComponentInstance;
		internal Component FOwner;
		internal TList Components;
		internal TList FFreeNotifies;
		internal string FComponentName;
		internal TComponentState FComponentState;
		internal TComponentStyle FComponentStyle = TComponentStyle.csInheritable;
		internal int FDesignInfo;
		internal object FTag;

		public TComponentSite(Component AInstance, Component AOwner)
		{
			FComponentInstance = AInstance;
			FOwner = AOwner;
		}

		internal string FName { get { return FComponentName; } set { FComponentName = value; } }
		internal Component FComponentOwner { get { return FOwner; } }
		internal TList FComponentList { get { return Components ?? new TList(); } }
		internal bool FComponentDesigned { get { return (FComponentState & TComponentState.csDesigning) != 0; } }

		public partial class TInstance
		{
			internal static TInstance FInstance;
		}
	}
}
