namespace Elrevia.Vcl.SysUtils
{
	// The shared class references that the SysUtils unit's class-reference constructors set.
	public partial class EAbort { public partial class MetaEAbort { public static MetaEAbort Instance; } }
	public partial class EExternal { public partial class MetaEExternal { public static MetaEExternal Instance; } }
	public partial class EExternalException { public partial class MetaEExternalException { public static MetaEExternalException Instance; } }
	public partial class EOSError { public partial class MetaEOSError { public static MetaEOSError Instance; } }
	public partial class TLanguages { public partial class MetaTLanguages { public static MetaTLanguages Instance; } }
	public partial class TMultiReadExclusiveWriteSynchronizer
	{
		public partial class MetaTMultiReadExclusiveWriteSynchronizer { public static MetaTMultiReadExclusiveWriteSynchronizer Instance; }
	}
}
