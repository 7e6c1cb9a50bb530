using System.ComponentModel;
using System.Runtime.CompilerServices;
using Elrevia.Vcl.ComCtrls;

namespace Elrevia.Vcl.Design.TreeIntf
{
	/// <summary>
	/// Subclass exists to reach the tree's node collection through a public Items property.
	/// </summary>
	internal partial class THackTreeView : Elrevia.Vcl.ComCtrls.TCustomTreeView
	{
		[Browsable(false)]
		///<summary><para>Provides access to the collection of tree node items for a tree.</para></summary>
		public new Elrevia.Vcl.ComCtrls.TTreeNodes Items
		{
			get
			{
				return base.Items;
			}
			set
			{
				base.Items = value;
			}
		}
		static THackTreeView()
		{
			// Runs the unit's static initialization before the first tree view of this type is
			// created.
			RuntimeHelpers.RunClassConstructor(typeof (Unit).TypeHandle);
		}
		///<summary>Initializes a new instance of the <see cref="THackTreeView"></see> class.</summary>
		///<param name="AOwner">Supplies information about the owner of the class instance.</param>
		public THackTreeView(System.ComponentModel.Component AOwner) : base(AOwner)
		{
		}
	}
}
