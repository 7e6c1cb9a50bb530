using com.ms.vjsharp.cor;
namespace com.elrevia.refactoring.gate {
	
	/// <summary> <code>com.elrevia.refactoring.gate.SciGateAccess</code> simply
	/// returns installed <code>com.elrevia.refactoring.gate.SciGate</code> by plugin
	/// implementation.
	/// Since there is no way to derive extention from SciObjects neither from SciStream
	/// all code, based on com.elrevia.refactoring.gate package, is NOT portable across
	/// all implementations!
	/// 
	/// </summary>
	/// <since>    ART 0.9
	/// </since>
	/// <seealso cref="SciGate">
	/// </seealso>
	public class SciGateAccess
	{
		/// <summary>
		/// Null until the plugin calls setGate; getGate returns whatever was set last.
		/// </summary>
		private static SciGate gate;
		private SciGateAccess()
		{
		}
		
		/// <summary> Returns real implementation of <code>SciGateAccess</code>, only after
		/// initialization.
		/// </summary>
		public static SciGate getGate()
		{
			return gate;
		}
		public static void  setGate(SciGate gate)
		{
			SciGateAccess.gate = gate;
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
