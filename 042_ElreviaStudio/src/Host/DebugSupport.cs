namespace Elrevia.Studio.Host {
	using System; 
	using System.Collections;
	using System.ComponentModel.Design;

	#region class StackTraceLogItem
	/// <summary>
	/// This class derives from the LogItems and implements a StackTrace feature.
	/// The StackTrace is a string retrieved by the System.Environment.StackTrace property. 
	/// This class takes such a StackTrace string and wraps Message and Stack access around it.
	/// <seealso cref="DebugLogItem"/>
	/// <seealso cref="CtorLogItem"/>
	/// <seealso cref="DisposeLogItem"/>
	/// <seealso cref="ServiceLogItem"/>
	/// </summary>
	public abstract class StackTraceLogItem {
		#region LoggingEnabled
		private static bool loggingEnabled = false;

		/// <summary>
		/// By setting LoggingEnabled, you can change the global flag used to control the StackTrace generation mechanism.
		/// Note: This setting only determines, wether the call stack of all DebugLogItems is recorded.
		/// The functionality of the LogItem classes is not changed by this flag.
		/// </summary>
		public static bool LoggingEnabled 
		{
			get { return loggingEnabled;  }
			set { loggingEnabled = value; }
		}
		#endregion

		#region constructor
		/// <summary>
		/// The nondefault constructor allows passing a message to the LogItem.
		/// This is useful in the case of native .NET classes that can't be derived.
		/// </summary>
		/// <param name="message">Message to log</param>
		public StackTraceLogItem(string message) { this.message = message; }
		
		/// <summary>
		/// The default constructor will automatically record the stack if LoggingEnabled==true.
		/// </summary>
		public StackTraceLogItem() { 
			if (LoggingEnabled) 
				stackTrace = System.Environment.StackTrace; }
		#endregion

		protected abstract string StackToken { get; }

		private string parameters = string.Empty;
		private string message = string.Empty;
		private string caller = string.Empty;

		#region Caller, StackEntries, Stacktrace
		/// <summary>
		/// This property returns a short string which describes the current method context.
		/// The caller is provided by the topmost entry of the call-stack. The outermost part
		/// of the call (namespace etc..) is removed.
		/// </summary>
		public string Caller 
		{
			get 
			{
				if (stackTrace == null || stackTrace == string.Empty)
					return string.Empty;

				// The caller string is computed once and cached, and it is kept as the last two
				// dot-separated parts of the first non-empty stack line, such as "at Foo.Bar()"
				// becoming "Foo.Bar".
				if (caller == string.Empty) {
					caller = "Unknown caller";

					foreach (string stackTraceLine in StackEntries) {
						if (stackTraceLine.Length > 0) {
							caller = stackTraceLine;

							// The argument list is cut off at the first '(' so the dots inside
							// parameter types are not counted.
							int cutoff = caller.IndexOf('(');
							if (cutoff > 0)
								caller = caller.Remove(cutoff, caller.Length - cutoff);

							string[] callerElements = caller.Split('.');
							int index = callerElements.Length - 1;
							int count = 0;
							caller = string.Empty;

							while (index >= 0 && count < 2) {
								if (callerElements[index] != string.Empty) {
									if (count > 0)
										caller = "." + caller;
									caller = callerElements[index] + caller;
									++count;
								}

								--index;
							}

							break;
						}
					}
				}
				return caller;
			}
		}

		public static string[] StackEntriesFromStackTrace(string stackTrace, string Token)
		{
			// determine the depth of the current call-stack
			if( stackTrace != null ) 
            {
				// Splitting on both '\r' and '\n' leaves empty lines between entries; Caller skips
				// them.
				string[] stackTraceLines = stackTrace.Split('\r','\n');
				// remove the first entries of the stack, as this describes the call to the CT of
				// this class and the .ctor of the Object-class.
				int index=0, skipCount=0;
				foreach( string l in stackTraceLines ) 
                {
					// Everything up to and including the last line that contains the token is
					// dropped, so the log item's own constructor frames are left out.
					if( l.IndexOf(Token)!=-1 ) 
						skipCount = index+1;
					
					++index;
				}

				// Skip the lines if neccessary...
				if( skipCount< stackTraceLines.Length ) 
                {
					string[] final = new string[stackTraceLines.Length-skipCount];
					System.Array.Copy( stackTraceLines, skipCount, final, 0, final.Length );
					return final;
				}

				return(stackTraceLines);
			}
			return( new string[0] );
		}

		/// <summary>
		/// Property StackEntries retrieves an array of strings, each string being one 
		/// method call in the execution history.
		/// </summary>
		public string[] StackEntries 
		{
			get 
			{
				if( stackEntries==null )
					stackEntries = StackEntriesFromStackTrace( stackTrace, this.StackToken );

				return( stackEntries );
			}
		}
		private string[] stackEntries = null;

		/// <summary>
		/// Returns the stack trace without removing the needless tokens.
		/// </summary>
		public string StackTrace
		{
			get { return stackTrace; }
		}
		#endregion

		public override string ToString() 
		{
			return Message;
		}

		public string Message 
		{
			// An empty message falls back to the caller name, which is empty when no stack was
			// recorded.
			get { return message == string.Empty ? Caller : message; }
			set { message = value; }
		}
		private string stackTrace;
	}
	#endregion

	#region class DebugLogItem
	/// <summary>
	/// This is the fundamendal class for all Debugging support classes.
	/// This class will treat messages and parameters passed to it. Either a message set,
	/// passed to the Constructor or a Parameter-Set passed to the constructor
	/// will be displayed by ToString().
	/// <para>
	/// Message will override the Message of the call stack.
	/// </para>
	/// </summary>
	/// <see cref="DisposeLogItem"/>
	/// <see cref="CtorLogItem"/>
	/// <see cref="ServiceLogItem"/>
	public class DebugLogItem : StackTraceLogItem {
		private object[] parameterList;
		private string parameters = string.Empty;

		public DebugLogItem(object parameter) : this(new object[]{parameter}) {}
		public DebugLogItem(object[] parameterList) {
			this.parameterList = parameterList;
		}
		public DebugLogItem() {}

		protected override string StackToken 
		{ 
			get { return "DebugLogItem"; }
		}

		/// <summary>
		/// Parameter strings provided from the derived classes are made accessible by this read-only Property.
		/// </summary>
		public string Parameters 
		{
			get 
			{
				if( parameterList!=null && parameters == string.Empty ) 
				{
					foreach( object parameter in parameterList ) 
					{
						if( parameters != string.Empty ) 
						{
							parameters += ", ";
						}
						// A null entry in the parameter list is written as "null".
						parameters += parameter == null ? "null" : parameter.GetType() + ": " + parameter.ToString();
					}
				}
				return parameters;
			}
		}
        /// <summary>
		/// Returns the stack token, the message and the parameters as one string.
		/// </summary>
		/// <returns>stream-lined trace-output</returns>
		public override string ToString() 
		{
			return StackToken + " " + Message + " " + Parameters;
		}
	}
	#endregion

	#region class DisposeLogItem
	/// <summary>
	/// This class is derived from DebugLogItem and will take care that the 'Dispose'-Token is
	/// skipped when concerning the Caller-string.
	/// <seealso cref="DebugLogItem"/>
	/// <seealso cref="CtorLogItem"/>
	/// <seealso cref="ServiceLogItem"/>
	/// </summary>
	public class DisposeLogItem : DebugLogItem {
		public DisposeLogItem() {}
		protected override string StackToken 
		{ 
			get { return "DisposeLogItem"; }
		}
	}
	#endregion

	#region class CtorLogItem
	/// <summary>
	/// This class is derived from DebugLogItem and will take care that the 'CTor'-Token is
	/// skipped when concerning the Caller-string.
	/// <seealso cref="DebugLogItem"/>
	/// <seealso cref="DisposeLogItem"/>
	/// <seealso cref="ServiceLogItem"/>
	/// </summary>
	public class CtorLogItem : DebugLogItem {
		public CtorLogItem() {}
		protected override string StackToken 
		{ 
			get { return "CtorLogItem"; }
		}
	}
	#endregion

	#region class ServiceLogItem
	/// <summary>
	/// This class is derived from DebugLogItem and will take care that the 'ServiceLogItem'-Token is
	/// skipped when concerning the Caller-string. In addition to DebugLogItems standard Parameter-Set
	/// this class will handle a System.Type as Parameter and display it accessible in the property 'ServiceType'
	/// <seealso cref="ServiceType"/>
	/// <seealso cref="DebugLogItem"/>
	/// <seealso cref="DisposeLogItem"/>
	/// <seealso cref="CtorLogItem"/>
	/// </summary>
	public class ServiceLogItem : DebugLogItem {
		private Type serviceType;

		protected override string StackToken 
		{ 
			get { return "ServiceLogItem"; }
		}
		public ServiceLogItem(Type serviceType) { this.serviceType = serviceType; }
		public ServiceLogItem(Type serviceType, object[] parametersList) : base(parametersList) { this.serviceType = serviceType; }
		public ServiceLogItem(Type serviceType, object parameter) : base(parameter) { this.serviceType = serviceType; }

		/// <summary>
		/// This property returns the System.Type of the requested service.
		/// </summary>
		public Type ServiceType { 
			get { return serviceType; }
		}
		public override string ToString() {
			// ServiceType must not be null, or ToString throws.
			return StackToken + " " + ServiceType.ToString() + " " + Message + " " + Parameters;
		}
	}
	#endregion
}
