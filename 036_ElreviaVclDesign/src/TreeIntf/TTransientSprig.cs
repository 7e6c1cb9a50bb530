/*
 * Defines the metaclass for TTransientSprig, which sits beneath TAbstractSprig's and above
 * TTransientCollectionSprig's. It records the type handle, links to TAbstractSprig's singleton and
 * overrides the item and parameterless factories to return a TTransientSprig.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Design.TreeIntf
{
	#region [ Elrevia.Vcl.Design.TreeIntf.TTransientSprig ]
	public partial class TTransientSprig : TAbstractSprig
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		public partial class MetaClass : TAbstractSprig.MetaClass
		{
			public MetaClass()
				: base()
			{
				this.FInstanceTypeHandle = typeof(TTransientSprig).TypeHandle;
				this.FClassParent = TAbstractSprig.MetaClass.Instance;
			}
			static MetaClass()
			{
				TTransientSprig.MetaClass.Instance = new TTransientSprig.MetaClass();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TTransientSprig).TypeHandle);
			}
			/// <summary>
			/// This overrides TSprig's item factory through TAbstractSprig, so the most derived
			/// metaclass decides which type is created.
			/// </summary>
			public override object __n44d8890f883820620ec58307(MarshalByRefObject AItem)
			{
				object result = new TTransientSprig(AItem);
				return result;
			}
			public override object __n44d8890f883820620ec58307()
			{
				object result = new TTransientSprig();
				return result;
			}
		}
	}

	#endregion
}
