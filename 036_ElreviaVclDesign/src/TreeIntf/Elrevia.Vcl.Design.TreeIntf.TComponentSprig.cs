using System;
using System.Runtime.CompilerServices;

namespace Elrevia.Vcl.Design.TreeIntf
{
	///<summary><para>Provides information about the display and layout of a component in the Object Inspector tree view.</para></summary>
	public partial class TComponentSprig : TPersistentSprig
	{
		internal TSprig FOwner;
		/// <summary>
		/// Name shown for the node: the component's Name, or when that is null or empty a
		/// placeholder built from its position in its owner's component list.
		/// </summary>
		protected internal override string UniqueName()
		{
			string result;
			if ((object)Item != null)
			{
				// A non-component item yields a null cast here, so the name lookup receives null.
				string s = Elrevia.Vcl.Classes.TComponentHelper.get_Name((object)Item as System.ComponentModel.Component);
				if (string.IsNullOrEmpty(s))
				{
					s = Elrevia.Vcl.Units.SysUtils.Format(Elrevia.Delphi.Units.System.LoadResString(typeof (Unit), "Elrevia.Vcl.Design.TreeIntf:SUnnamedItemCaption"), new object[]{
						Elrevia.Vcl.Classes.TComponentHelper.get_ComponentIndex((object)Item as System.ComponentModel.Component)
					});
				}
				result = s;
			}
			else
			{
				// With no item there is nothing to name, so the base class decides.
				result = base.UniqueName();
			}
			return result;
		}
		///<summary><para>Initializes a new instance of the <see cref="TComponentSprig"></see> class.</para></summary>
		///<param name="AItem">Component item represented by a sprig.</param>
		public TComponentSprig(System.MarshalByRefObject AItem) : base(AItem)
		{
			ImageIndex = 4;
		}
		///<summary><para>Initializes a new instance of the <see cref="TComponentSprig"></see> class.</para></summary>
		///<param name="AItem">Component item represented by a sprig.</param>
		///<param name="AOwner">Parent sprig.</param>
		public TComponentSprig(System.MarshalByRefObject AItem, TSprig AOwner) : this(AItem)
		{
			// Stored only here; the single-argument constructor leaves the parent null.
			FOwner = AOwner;
		}
		///<summary><para>Provides access to the parent TSprig object parent.</para></summary>
		public override TSprig Owner()
		{
			return FOwner;
		}
		static TComponentSprig()
		{
			// Forces the unit's static initialization first, so unit-level resources are ready
			// before any sprig is used.
			RuntimeHelpers.RunClassConstructor(typeof (Unit).TypeHandle);
		}

		public TComponentSprig()
		{
		}
	}
}
