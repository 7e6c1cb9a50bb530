namespace Elrevia.Together.InternalAPI.Diagnostics
{
	using System;
	using System.Collections.Generic;
	using System.Text;

	/// <summary>
	/// Encapsulates possibly extensible performer's registration map
	/// That map is a hierarchy of categories, where each catgeory
	/// 
	/// - has a name (text) specified in the PerformerCategory field
	/// - has a list of parameters (some of them are application-specific)
	/// - has a list of nested categories
	/// 
	/// Categories are used by Generator to query corresponding performers
	/// </summary>
	public class RegistrationData
	{
		/// <summary>
		/// Represents a registration parameter
		/// </summary>
		public interface Parameters
		{
			/// <summary>
			/// - must be a valid C# type (e.g. typeof(string) or c# enum (e.g. typeof(GenMetaKind)
			/// - passed in TgPerformerParameter.oValue when calling TgPerformer.Execute()
			/// </summary>
			Type Type
			{
				get;
			}

			/// <summary>
			/// - describes the semantic (usage) of the parameter (e.g. from_end, aggregation_kind)
			/// - passed in TgPerformerParameter.sName when calling TgPerformer.Execute()
			/// </summary>
			string Name
			{
				get;
			}

			/// <summary>
			/// - a collections of constant valid values (e.g. association end names or GenMetaKind enums)
			/// - similar to SCI's name binding (lexical token set)
			/// - can be omitted if the Type is enum-based or GenLanguageKind type is specified
			/// </summary>
			System.Collections.ICollection ValueSet
			{
				get;
			}

			/// <summary>
			/// - Mandatory parameters must be specified when generating for given performer category.
			/// - A run-time exception will be thrown by the PGF host if a mandatory parameter is missing
			/// </summary>
			bool IsMandatory
			{
				get;
			}
		}

		/// <summary>
		/// Display name of the perforner category (e.g. "Code Generation", "Database Designer", "Forward Engineering").
		/// You'll query perfomer services using a category name.
		/// </summary>
		public string PerformerCategory;
		/// <summary>
		/// A list of parameters specific for the performer categody (eg. for "Code Generation": GenLanguageKind)
		/// </summary>
		public Parameters[] parameters;
		/// <summary>
		/// A hierarchy of performers categories (e.g. "Progress SQL Database")
		/// </summary>
		public RegistrationData[] categories;
	}

	/// <summary>
	/// Represents log that enlist traces passed to its Trace method
	/// 
	/// Thread-safe.
	/// </summary>
	public class Log
	{
		/// <summary>
		/// Encapsulates single trace information
		/// </summary>
		public class TraceRecord
		{
			private DateTime mTime;
			private string mCategory;
			private string mSubSystem;
			private string mSender;
			private string mMessage;
			private string mDetailMessage;
			/// <summary>
			/// Captured from the log's indent when the record is created, so later indent changes
			/// do not alter it.
			/// </summary>
			private int mIndent;
			private int mImportanceLevel;

			/// <summary>
			/// Creates Trace record
			/// </summary>
			/// <param name="Time">Time.</param>
			/// <param name="Category">Category.</param>
			/// <param name="SubSystem">Subsystem.</param>
			/// <param name="Sender">Sender.</param>
			/// <param name="Message">Message.</param>
			/// <param name="DetailMessage">Detail message.</param>
			/// <param name="Indent">Indent level in log.</param>
			/// <param name="ImportanceLevel">Importance level.</param>
			public TraceRecord (DateTime Time, string Category,
				string SubSystem, string Sender, string Message,
				string DetailMessage, int Indent, int ImportanceLevel)
			{
				mTime = Time;
				mCategory = Category;
				mSubSystem = SubSystem;
				mSender = Sender;
				mMessage = Message;
				mDetailMessage = DetailMessage;
				mIndent = Indent;
				mImportanceLevel = ImportanceLevel;
			}

			/// <summary>
			/// Time message was sent to log
			/// </summary>
			public DateTime Time {
				get {
					return mTime;
				}
			}

			/// <summary>
			/// Returns category of logged information
			/// </summary>
			public string Category {
				get {
					return mCategory;
				}
			}

			/// <summary>
			/// Returns subsystem that is logged information is related to
			/// </summary>
			public string SubSystem {
				get {
					return mSubSystem;
				}
			}

			/// <summary>
			/// Returns sender of traced information
			/// </summary>
			public string Sender {
				get {
					return mSender;
				}
			}

			/// <summary>
			/// Returns main logged message of trace information
			/// </summary>
			public string Message {
				get {
					return mMessage;
				}
			}

			/// <summary>
			/// Detailed message that is optionally can be specified
			/// </summary>
			public string DetailMessage {
				get {
					return mDetailMessage;
				}
			}

			/// <summary>
			/// Indent level in the log when given trace was traced
			/// </summary>
			public int Indent {
				get {
					return mIndent;
				}
			}

			/// <summary>
			/// Importance level given trace was traced with
			/// </summary>
			public int ImportanceLevel {
				get {
					return mImportanceLevel;
				}
			}

			/// <summary>
			/// Returns stringinfied representation of Time, Sender, Category, Subsytem and Message properties
			/// </summary>
			public override string ToString ()
			{
				StringBuilder Stream = new StringBuilder();

				Stream.AppendLine("Time: " + this.Time.ToString());
				Stream.AppendLine("Category: " + this.Category);
				Stream.AppendLine("Subsystem: " + this.SubSystem);
				Stream.AppendLine("Sender: " + this.Sender);
				Stream.AppendLine("Message: " + this.Message);
				Stream.AppendLine("Details: " + this.DetailMessage);

				return Stream.ToString();
			}
		}

		/// <summary>
		/// Importance levels
		/// </summary>
		public static class Level
		{
			/// <summary>
			/// Critical error. Should always be sent to a user
			/// </summary>
			public const int CriticalError = 100;
			/// <summary>
			/// Event that operations can't run with as high a severity as IntenalError
			/// </summary>
			public const int HighSeverityError = 90;
			/// <summary>
			/// Event that operations can't run with as medium a severity as IntenalError
			/// </summary>
			public const int MediumSeverityError = 80;
			/// <summary>
			/// Event that operations can't run with as low a severity as IntenalError
			/// </summary>
			public const int LowSeverityError = 70;
			/// <summary>
			/// Exception tracing level
			/// </summary>
			public const int ExceptionInfo = 10;
			/// <summary>
			/// Informational
			/// </summary>
			public const int Info = 5;
			/// <summary>
			/// Method call tracing level
			/// </summary>
			public const int CallStack = 0;
			/// <summary>
			/// Maximum level
			/// </summary>
			public const int Maximum = int.MaxValue;
		}

		/// <summary>
		/// Pre-defined categories
		/// </summary>
		public static class Category
		{
			/// <summary>
			/// Host error
			/// </summary>
			public const string HostError = "Host error";
			/// <summary>
			/// Method call tracing
			/// </summary>
			public const string CallStack = "Call stack";
			/// <summary>
			/// Logic error
			/// </summary>
			public const string LogicError = "Logic error";
			/// <summary>
			/// Informational
			/// </summary>
			public const string Info = "Info";
			/// <summary>
			/// Exception information
			/// </summary>
			public const string ExceptionInfo = "Exception info";
		}

		/// <summary>
		/// Raised by EnterMethod and lowered by ExitMethod. An unmatched Enter leaves later records
		/// indented.
		/// </summary>
		private int mIndent = 0;
		private int mLogLevel;

		/// <summary>
		/// Notifies that log entry was added to the log
		/// </summary>
		public event OnTraceHandler OnTrace {
			add {
				// Handlers are kept in a list, so the same handler added twice is called twice;
				// Remove drops one occurrence.
				lock (mTraceListeners) {
					mTraceListeners.Add (value);
				}
			}

			remove {
				lock (mTraceListeners) {
					mTraceListeners.Remove (value);
				}
			}
		}

		private List<OnTraceHandler> mTraceListeners = new List<OnTraceHandler>();

		/// <summary>
		/// Creates log instance
		/// </summary>
		/// <param name="ImportanceLevel">Importance level (no trace entries
		/// with lower importance level will go into the log)</param>
		public Log (int ImportanceLevel)
		{
			mLogLevel = ImportanceLevel;

			// Logged at Maximum so this line passes any threshold, including one set above every
			// named level.
			Trace(Level.Maximum, Category.Info, "Log system", this, "Log started, importance level: " + ImportanceLevel.ToString());
		}

		/// <summary>
		/// Logs method call entry message using format string to format method arguments
		/// </summary>
		/// <param name="SubSystem">Subsystem.</param>
		/// <param name="Sender">Sender.</param>
		/// <param name="MethodName">Method name.</param>
		/// <param name="ParametersFormatString">Parameters format string.</param>
		/// <param name="Parameters">Parameters.</param>
		public void EnterMethod (string SubSystem, object Sender, string MethodName, string ParametersFormatString, params object[] Parameters)
		{
			// The level is checked first, so formatting is skipped when call tracing is filtered
			// out.
			if (Level.CallStack >= mLogLevel) {
				EnterMethod(SubSystem, Sender, MethodName, string.Format (ParametersFormatString, Parameters));
			}
		}

		/// <summary>
		/// Logs method call entry message using format string to format method arguments
		/// </summary>
		/// <param name="SubSystem">Subsystem.</param>
		/// <param name="Sender">Sender.</param>
		/// <param name="MethodName">Method name.</param>
		public void EnterMethod (string SubSystem, object Sender, string MethodName)
		{
			if (Level.CallStack >= mLogLevel) {
				EnterMethod(SubSystem, Sender, MethodName, null);
			}
		}

		/// <summary>
		/// Logs method enter message using format string to format method arguments.
		///
		/// Don't forget to add ExitMethod call on each method return code path or,
		/// better, at exit.
		///
		/// Does indent log increments after log is completed
		/// </summary>
		/// <param name="SubSystem">Subsystem.</param>
		/// <param name="Sender">Sender.</param>
		/// <param name="MethodName">Method name.</param>
		/// <param name="DetailMessage">Detail message.</param>
		public void EnterMethod (string SubSystem, object Sender, string MethodName, string DetailMessage)
		{
			if (Level.CallStack >= mLogLevel) {
				// A null method name is reported but not fatal; the entry is still written as
				// "Enter to ".
				if (null == MethodName) {
					Trace(Level.Maximum, "Log system error", "Log system", ToString (), "EnterMethod method: MethodName is null");
				}

				// The indent is raised before tracing, and ExitMethod lowers it after tracing, so
				// a matching enter and exit are recorded at the same, deeper indent.
				mIndent++;
				Trace (Level.CallStack, Category.CallStack, SubSystem, Sender,
					"Enter to " + MethodName, DetailMessage);
			}
		}

		/// <summary>
		/// Logs method return message
		///
		/// Should be called once per method and at method exit;
		/// 
		/// Keep in mind that it's lexically up to you to decide will you add
		/// additional information regarding call in Message parameter each time
		/// the method is called or will you specify additional data description
		/// only once in EnterMethod call in Message parameter and log actual
		/// arguments in ReturnValue parameter.
		///
		/// See conventions at SCI log page.
		/// </summary>
		/// <param name="SubSystem">Subsystem.</param>
		/// <param name="ClassName">Class name.</param>
		/// <param name="MethodName">Method name.</param>
		public void ExitMethod (string SubSystem, string ClassName, string MethodName)
		{
			if (Level.CallStack >= mLogLevel) {
				ExitMethod(SubSystem, ClassName, MethodName, null);
			}
		}

		/// <summary>
		/// Logs method return message
		///
		/// Should be called once per method and at method exit;
		/// 
		/// Keep in mind that it's lexically up to you to decide will you add
		/// additional information regarding call in Message parameter each time
		/// the method is called or will you specify additional data description
		/// only once in EnterMethod call in Message parameter and log actual
		/// arguments in ReturnValue parameter.
		///
		/// See conventions at SCI log page.
		/// </summary>
		/// <param name="SubSystem">Subsystem.</param>
		/// <param name="ClassName">Class name.</param>
		/// <param name="MethodName">Method name.</param>
		/// <param name="ReturnValue">Return value.</param>
		public void ExitMethod (string SubSystem, string ClassName, string MethodName, string ReturnValue)
		{

			if (Level.CallStack >= mLogLevel) {
				if (null == MethodName) {
					Trace(Level.Maximum, "Log system error", "Log system", ToString (), "ExitMethod method: MethodName is null");
				}
				string DetailMessage = null;
				if (ReturnValue != null) {
					DetailMessage = "Return value: " + ReturnValue;
				}
				Trace(Level.CallStack, Category.CallStack, SubSystem, ClassName, "Exit from " + MethodName, DetailMessage);
				// The indent is never clamped here, so an extra ExitMethod can drive it below
				// zero, which the Indent setter would refuse.
				mIndent--;
			}
		}

		/// <summary>
		/// Logs an event in given category.
		///
		/// Events information is passed to all assigned OnTrace event handlers
		/// </summary>
		/// <param name="ImportanceLevel">Importance level.</param>
		/// <param name="Category">Category.</param>
		/// <param name="SubSystem">Subsystem.</param>
		/// <param name="Sender">Sender.</param>
		/// <param name="Message">Message.</param>
		public void Trace (int ImportanceLevel, string Category,
			string SubSystem, object Sender, string Message)
		{
			// The same check is repeated in the overload called next. Keeping it here also skips
			// that call when the entry is filtered out.
			if (ImportanceLevel >= mLogLevel) {
				Trace (ImportanceLevel, Category, SubSystem, Sender, Message, null);
			}
		}

		/// <summary>
		/// Logs an event in given category.
		///
		/// Events information is passed to all assigned OnTrace event handlers
		///
		/// Detail message is formatted using DetailMessageFormatString format specification and FormatArgs arguments
		/// </summary>
		/// <param name="ImportanceLevel">Importance level.</param>
		/// <param name="Category">Category.</param>
		/// <param name="SubSystem">Subsystem.</param>
		/// <param name="Sender">Sender.</param>
		/// <param name="Message">Message.</param>
		/// <param name="DetailMessageFormatString">Detail message format string.</param>
		/// <param name="FormatArgs">Format arguments.</param>
		public void Trace (int ImportanceLevel, string Category,
			string SubSystem, object Sender, string Message,
			string DetailMessageFormatString, params object[] FormatArgs)
		{
			// string.Format runs only after the filter, so filtered entries never pay for
			// formatting.
			if (ImportanceLevel >= mLogLevel) {
				Trace (ImportanceLevel, Category, SubSystem, Sender, Message,
					string.Format (DetailMessageFormatString, FormatArgs));
			}
		}

		/// <summary>
		/// Logs an event in given category.
		///
		/// Events information is passed to all assigned OnTrace event handlers
		/// 
		/// </summary>
		/// <param name="ImportanceLevel">Importance level.</param>
		/// <param name="Category">Category.</param>
		/// <param name="SubSystem">Subsystem.</param>
		/// <param name="Sender">Sender.</param>
		/// <param name="Message">Message.</param>
		/// <param name="DetailMessage">Detail message.</param>
		public void Trace (int ImportanceLevel, string Category,
			string SubSystem, object Sender, string Message, string DetailMessage)
		{
			if (ImportanceLevel >= mLogLevel) {
				// Nulls become "Unknown" or empty, so listeners and category views always get
				// non-null strings.
				string RealCategory = (Category == null) ? "Unknown" : Category;
				string RealSubsystem = (SubSystem == null) ? "Unknown" : SubSystem;
				string RealSender = (Sender == null) ? "Unknown" : Sender.ToString ();
				string RealMessage = (Message == null) ? string.Empty : Message;
				string RealDetailMessage = (DetailMessage == null) ? string.Empty : DetailMessage;

				TraceRecord Record = new TraceRecord (System.DateTime.Now, RealCategory, RealSubsystem,
					RealSender, RealMessage, RealDetailMessage, mIndent, ImportanceLevel);

				// Listeners run synchronously on the calling thread.
				InvokeOnTrace(Record);
			}
		}

		/// <summary>
		/// Logs an exception event in Exception Info category.
		///
		/// Exception is stored at Data dictionary under Exception key. When
		/// OnTrace traces call for Exception Info are going to tracing,
		/// TraceRecord.Detailed message will contain formatted exception details.
		/// </summary>
		/// <param name="SubSystem">Subsystem.</param>
		/// <param name="Sender">Sender.</param>
		/// <param name="Exception">Exception.</param>
		public void TraceException (string SubSystem, object Sender, Exception Exception)
		{
			// Any failure while formatting the report, for example a null exception, is itself
			// logged at Info rather than thrown to the caller.
			try {
				if (Level.ExceptionInfo >= mLogLevel) {
					TraceException(SubSystem, Sender, Exception, null);
				}
			} catch (Exception x) {
				Elrevia.Together.InternalAPI.Diagnostics.DebugAssert.Exception(x);
				Trace(Level.Info, "Log system error", "Log system", ToString (), "TraceException: exception was thrown.", x.ToString());
			}
		}

		/// <summary>
		/// Logs an exception event in Exception Info category.
		///
		/// Exception is stored at Data dictionary under Exception key. When
		/// OnTrace traces call for Exception Info are going to tracing,
		/// TraceRecord.Detailed message will contain formatted exception details.
		///
		/// Detail message is formatted using DetailMessageFormatString format specification and FormatArgs arguments
		/// </summary>
		/// <param name="SubSystem">Subsystem.</param>
		/// <param name="Sender">Sender.</param>
		/// <param name="Exception">Exception.</param>
		/// <param name="DetailMessageFormatString">Detail message format string.</param>
		/// <param name="FormatArgs">Format arguments.</param>
		public void TraceException (string SubSystem, object Sender, Exception Exception, string DetailMessageFormatString, params object[] FormatArgs)
		{
			try {
				if (Level.ExceptionInfo >= mLogLevel) {
					TraceException(SubSystem, Sender, Exception, string.Format(DetailMessageFormatString, FormatArgs));
				}
			} catch (Exception x) {
				Elrevia.Together.InternalAPI.Diagnostics.DebugAssert.Exception(x);
				Trace(Level.Info, "Log system error", "Log system", ToString (), "TraceException: exception was thrown.", x.ToString());
			}
		}

		/// <summary>
		/// Logs an exception event in Exception Info category.
		///
		/// Exception is stored at Data dictionary under Exception key. When
		/// OnTrace traces call for Exception Info are going to tracing,
		/// TraceRecord.Detailed message will contain formatted exception details.
		/// </summary>
		/// <param name="SubSystem">Subsystem.</param>
		/// <param name="Sender">Sender.</param>
		/// <param name="Exception">Exception.</param>
		/// <param name="DetailMessage">Detail message.</param>
		public void TraceException (string SubSystem, object Sender, Exception Exception, string DetailMessage)
		{
			try {
				if (Level.ExceptionInfo >= mLogLevel) {
					// The indent is raised once per exception in the chain and then restored. The
					// single record written below uses the restored indent.
					int Save = mIndent;

					Exception x = Exception;
					string Message = "Exception of type " + x.GetType().ToString() + " has been thrown." + Environment.NewLine +
						"Message: " + x.Message;

					StringBuilder Details = new StringBuilder ("Stack trace:");

					// Walks the InnerException chain. Each level adds its stack trace and the
					// entries of its Data dictionary, followed by the type and message of the next
					// inner exception.
					do {
						Details.Append (Environment.NewLine);

						Details.Append (x.StackTrace);
						Details.Append(Environment.NewLine);

						if (x.Data != null)
						{
							Details.AppendLine();
							Details.AppendLine("Extra data:");
							foreach (System.Collections.DictionaryEntry entry in x.Data)
							{
								Details.AppendLine("Key: " + entry.Key + " Value: " + entry.Value);
							}
						}

						x = x.InnerException;
						if (x != null) {
							Details.Append(Environment.NewLine);
							Details.Append("Inner exception of type " + x.GetType().ToString() + Environment.NewLine +
								"Message: " + x.Message);
							Details.Append(Environment.NewLine);
						}

						mIndent++;
					} while (x != null);

					mIndent = Save;

					// The caller's detail message is appended after the whole chain.
					if (DetailMessage != null) {
						Details.Append (DetailMessage);
					}

					Trace (Level.ExceptionInfo, Category.ExceptionInfo, SubSystem, Sender, Message, Details.ToString());
				}
			} catch (Exception x) {
				Elrevia.Together.InternalAPI.Diagnostics.DebugAssert.Exception(x);
				// This fallback runs at Info (5), so the default threshold (10) drops it.
				Trace(Level.Info, "Log system error", "Log system", ToString (), "TraceException: exception was thrown.", x.ToString());
			}
		}

		private void InvokeOnTrace(TraceRecord Record)
		{
			// A throwing handler is ignored so the remaining listeners still get the record. The
			// handlers are taken from a copy of the list, so subscribing or unsubscribing meanwhile
			// does not affect this pass.
			OnTraceHandler[] handlers;
			lock (mTraceListeners) {
				handlers = mTraceListeners.ToArray ();
			}
			foreach (OnTraceHandler handler in handlers)
			{
				try {
					handler(Record);
				} catch (Exception) {
				}
			}
		}

		/// <summary>
		/// Gets or sets log indent level
		/// </summary>
		public int Indent {
			get {
				return mIndent;
			}

			set {
				// Negative values are refused, although ExitMethod decrements the field directly
				// without this check.
				if (0 > value) {
					throw new ArgumentException ("Indent can not be less than zero.");
				}

				mIndent = value;
			}
		}

		/// <summary>
		/// Gets or sets importance level.
		/// </summary>
		public int ImportanceLevel {
			get {
				return mLogLevel;
			}

			set {
				mLogLevel = value;
				// The change is logged at Maximum so it is recorded whatever the new threshold is.
				Trace(Level.Maximum, Category.Info, "Log system", this, "Importance level set to " + value.ToString());
			}
		}
	}
}
