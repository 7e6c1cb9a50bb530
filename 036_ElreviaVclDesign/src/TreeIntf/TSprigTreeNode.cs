/*
 * Defines the metaclass for TSprigTreeNode, a TTreeNode subclass. It derives from TTreeNode.nv and
 * overrides the TTreeNodes factory, so node creation through this singleton yields TSprigTreeNode
 * objects.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Design.TreeIntf;
using Elrevia.Studio.ToolsAPI;
using Elrevia.Vcl.ComCtrls;

namespace Elrevia.Vcl.Design.TreeIntf
{
	#region [ Elrevia.Vcl.Design.TreeIntf.TSprigTreeNode ]
	public partial class TSprigTreeNode : TTreeNode
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		public partial class MetaClass : TTreeNode.nv
		{
			public MetaClass()
				: base()
			{
				this.FInstanceTypeHandle = typeof(TSprigTreeNode).TypeHandle;
				// The parent reference is looked up from TTreeNode's type handle rather than read
				// from a singleton field.
				this.FClassParent = Elrevia.Delphi.Units.System.GetClassReference(typeof(TTreeNode).TypeHandle);
			}
			static MetaClass()
			{
				TSprigTreeNode.MetaClass.Instance = new TSprigTreeNode.MetaClass();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TSprigTreeNode).TypeHandle);
			}
			public override object __n44d8890f883820620ec58307(TTreeNodes AOwner)
			{
				object result = new TSprigTreeNode(AOwner);
				return result;
			}
		}
	}

	#endregion
}
