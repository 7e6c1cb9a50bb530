using com.ms.vjsharp.cor;
namespace com.elrevia.refactoring.service {
	/// <summary> This class represents read-only facility for retriving strings
	/// from resource bundle by key for current locale.
	/// </summary>
	/// <since>    ART 0.6
	/// </since>
	public abstract class I18n
	{
		/// <summary>
		/// Null until setInstance is called; AbstractRefactoring error reporting calls loadString
		/// on it and fails without it.
		/// </summary>
		private static I18n i18n;
		
		/// <summary> Returns  bundle singleton.
		/// 
		/// </summary>
		/// <since>     ART 0.9
		/// </since>
		public static I18n getInstance()
		{
			return i18n;
		}

		/// <summary> Sets actual i18n.
		/// 
		/// </summary>
		/// <since>     ART 0.9
		/// </since>
		[JavaFlags(12)]
		public static void  setInstance(I18n anInstance)
		{
			i18n = anInstance;
		}
		/// <summary>
		/// Each key lookup uses the current locale; the variants with arguments fill the loaded
		/// pattern with the given values.
		/// </summary>
		public abstract System.String loadString(System.String key);
		public abstract System.String loadString(System.String key, System.Object arg);
		public abstract System.String loadString(System.String key, System.Object arg1, System.Object arg2);
		public abstract System.String loadString(System.String key, System.Object arg1, System.Object arg2, System.Object arg3);
		public abstract System.String loadString(System.String key, System.Object[] args);
		public abstract char loadChar(System.String key, char defaultChar);
		public abstract char loadChar(System.String key);
		
		public I18n()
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
