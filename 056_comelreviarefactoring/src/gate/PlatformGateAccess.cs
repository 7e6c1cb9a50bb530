using com.ms.vjsharp.cor;
namespace com.elrevia.refactoring.gate {
	
	/// <summary> Every refactoring plugin, uses platform initialization code to
	/// install platform gate so that <code>getGate()</code> returns it.
	/// </summary>
	/// <since>     ART 0.9
	/// </since>
	public abstract class PlatformGateAccess
	{
		/// <summary>
		/// Null until platform initialization calls setGate; callers such as startProgress and
		/// getFlag depend on it being set.
		/// </summary>
		private static PlatformGate gate;
		
		public static PlatformGate getGate()
		{
			return gate;
		}
		public static void  setGate(PlatformGate gate)
		{
			PlatformGateAccess.gate = gate;
		}
		
		public PlatformGateAccess()
		{
		}

		[JavaFlags(4227077)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual System.Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		[JavaFlags(4227073)]
		public override System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
