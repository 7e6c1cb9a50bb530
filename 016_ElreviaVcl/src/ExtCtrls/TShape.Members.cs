namespace Elrevia.Vcl.ExtCtrls
{
	public partial class TShape
	{
		public partial class kt
		{
			/// <summary>The shape's class reference's one instance, made by its static constructor.</summary>
			public static kt cpq;
		}
	}
}
