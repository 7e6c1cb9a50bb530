using com.ms.vjsharp.cor;
namespace com.elrevia.refactoring.api {
	public abstract class Logger
	{
		/// <summary>
		/// Shared slot read by getLogger(); it starts out null, so callers fail until setLogger
		/// installs an implementation.
		/// </summary>
		[JavaFlags(8)]
		public static Logger logger;

		abstract public void  severe(System.String message);
		abstract public void  warning(System.String msg);
		abstract public void  info(System.String msg);
		abstract public void  fine(System.String msg);
		abstract public void  finer(System.String msg);
		abstract public void  finest(System.String msg);
		abstract public void  severe(java.lang.Throwable thr);
		abstract public void  warning(java.lang.Throwable thr);
		abstract public void  info(java.lang.Throwable thr);
		abstract public void  fine(java.lang.Throwable thr);
		abstract public void  finer(java.lang.Throwable thr);
		abstract public void  finest(java.lang.Throwable thr);
		/// <summary> Returns the only one <code>Logger</code> instance in Refactoring API context.
		/// 
		/// </summary>
		/// <returns> An reference to the only one <code>Logger</code> object instance.
		/// </returns>
		public static Logger getLogger()
		{
			// Returns whatever setLogger last installed, or null if nothing was set yet; there is
			// no default Logger.
			return Logger.logger;
		}
		/// <summary> Sets current Logger in Refactoring API context<br>
		/// Because the infrastructure may replace the actual <code>Logger</code>
		/// providing it's own implementation, Refactoring API allows to plug in another
		/// Logger implementation.
		/// </summary>
		/// <param name="logger">An reference to a new <code>Logger</code> instance to be plugged
		/// in for this context.
		/// 
		/// </param>
		[JavaFlags(12)]
		public static void  setLogger(Logger logger)
		{
			// Replaces the logger for every later caller; instances already fetched through
			// getLogger keep the old one.
			Logger.logger = logger;
		}

		public Logger() {}

		[JavaFlags(4227077)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual System.Object MemberwiseClone()
		{
			// Invoked for its side effect in the J# runtime before the shallow copy is made by
			// base.MemberwiseClone.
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
