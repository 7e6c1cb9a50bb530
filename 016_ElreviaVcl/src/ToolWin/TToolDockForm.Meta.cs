namespace Elrevia.Vcl.ToolWin
{
	public partial class TToolDockForm
	{
		public partial class MetaTToolDockForm
		{
			/// <summary>The class reference's one instance, as the tool dock forms of 018 name it.</summary>
			public static MetaTToolDockForm Instance;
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
