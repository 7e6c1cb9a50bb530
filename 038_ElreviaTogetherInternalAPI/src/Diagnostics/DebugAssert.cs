namespace Elrevia.Together.InternalAPI.Diagnostics
{
	using System;
	using System.Diagnostics;

	/// <summary>
	/// Tools for asserting and debugging
	/// </summary>
	public static class DebugAssert
	{
		/// <summary>
		/// Performs assert about the given system object, if all is well 
		/// returns <c>false</c>, returns <c>true</c> when there is an error
		/// </summary>
		public static bool Null (object Object)
		{
			// Passes no messages, so the result depends only on whether the object is null.
			return Null(Object, null, null);
		}

		/// <summary>
		/// Performs assert about the given system object, if all is well 
		/// returns <c>false</c>, returns <c>true</c> when there is an error
		/// </summary>
		public static bool Null (object Object, string Message)
		{
			return Null(Object, Message, null);
		}

		/// <summary>
		/// Performs assert about the given system object, if all is well 
		/// returns <c>false</c>, returns <c>true</c> when there is an error
		/// </summary>
		public static bool Null (object Object, string Message, string DetailMessage)
		{
			// The trace is captured but not used; only the null test decides the result.
			StackTrace stackTrace = new StackTrace ();

			// The result is inverted: true means the assertion failed, so callers can write "if
			// (DebugAssert.Null(x)) return;".
			if (null == Object) {
				return true;
			} else {
				return false;
			}
		}

		/// <summary>
		/// Performs assert about the given system boolean expression,
		/// if all is well returns <c>false</c>, returns <c>true</c> when there is an error
		/// </summary>
		public static bool Bool (bool Expression)
		{
			return Bool(Expression, null, null);
		}

		/// <summary>
		/// Performs assert about the given system boolean expression,
		/// if all is well returns <c>false</c>, returns <c>true</c> when there is an error
		/// </summary>
		public static bool Bool (bool Expression, string Message)
		{
			return Bool(Expression, Message, null);
		}

		/// <summary>
		/// Performs assert about the given system boolean expression,
		/// if all is well returns <c>false</c>, returns <c>true</c> when there is an error
		/// 
		/// Example:
		/// <code>
		///		if (DebugAssert.Bool(10 == 10, "10 should be equal to 10", "Maybe it's time to go to the doctor")) {
		///			return;
		///		}
		///
		///		theObject.DoStuff();
		/// </code>
		/// </summary>
		public static bool Bool (bool Expression, string Message, string DetailMessage)
		{
			StackTrace stackTrace = new StackTrace ();

			// A false expression counts as a failure and returns true, matching the convention of
			// Null.
			if (!Expression) {
				return true;
			} else {
				return false;
			}
		}

		/// <summary>
		/// Marks a code path that is not implemented
		/// </summary>
		public static void NotImplemented ()
		{
			NotImplemented(null);
		}

		/// <summary>
		/// Marks a code path that is not implemented, with given detail message
		/// </summary>
		public static void NotImplemented (string DetailMessage)
		{
			// No report is produced here, so execution continues past a path marked as not
			// implemented.
			StackTrace stackTrace = new StackTrace ();
		}

		/// <summary>
		/// Call this when running in debug mode if you need to notify user of
		/// exceptions
		/// </summary>
		/// <param name="Exception">Exception object.</param>
		public static void Exception (Exception Exception)
		{
		}
	}
}
