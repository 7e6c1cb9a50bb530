namespace Elrevia.Vcl.ToolWin
{
	public partial class TToolDockForm
	{
		public partial class __n5b9ad1005382f98885b67eff
		{
			/// <summary>The class reference's one instance, as the tool dock forms of 018 name it.</summary>
			public static __n5b9ad1005382f98885b67eff Instance;
		}
	}
}

namespace Elrevia.Vcl.ToolWin
{
	public partial class TToolDockObject
	{
		public partial class jz
		{
			public static jz cow;
		}
	}
}
