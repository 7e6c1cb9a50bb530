/*
 * Collects errors, warnings and notes in one static list, later prints them sorted by an order
 * key, then empties the list. Every Report overload ends in a four-argument form that formats the
 * text with String.Format and stores start, end and order offsets; shorter forms use
 * ParseRecorder.GetLineStart or repeat one offset for all three. Forms taking a node record
 * nothing unless its start or end offset is positive. SetRelatedPrevious attaches a second
 * location to the most recently added message, so it must come right after the Report call it
 * belongs to.
 */
using System;
using System.Collections;

using Elrevia.CSharp;

partial class DiagnosticReporter {
	internal partial class DiagnosticMessage : IComparable {
		internal string Message;
		internal int Location;
		internal int EndLocation;
		internal int Order;
		/// <summary>
		/// Zero means none; PrintMessages prints the related-location line only when this is
		/// positive.
		/// </summary>
		internal int RelatedPrevious;
		internal DiagnosticMessage(DiagnosticKind kind, string msg, int location, int end, int order) {
			Kind = kind;
			Message = msg;
			Location = location;
			EndLocation = end;
			Order = order;
			RelatedPrevious = 0;
		}
		/// <summary>
		/// Sorting compares Order only, and ArrayList.Sort is not stable, so messages sharing an
		/// Order may print in any sequence.
		/// </summary>
		int IComparable.CompareTo(object value) {
			return Order-((DiagnosticMessage)value).Order;
		}
	}
	internal static ArrayList messages = new ArrayList();

	internal static void ReportError(string message, params object[] args) {
		ReportError(ParseRecorder.GetLineStart(), message, args);
	}
	internal static void ReportError(SyntaxNode node, string message, params object[] args) {
		// Example: a node spanning 0..0 is dropped, while one spanning 0..12 is reported with
		// location and order 0.
		if (node.StartPosition > 0 || node.EndPosition > 0) {
			ReportError(node.StartPosition, node.EndPosition, node.StartPosition, message, args);
		}
	}
	internal static void ReportError(int location, string message, params object[] args) {
		ReportError(location, location, location, message, args);
	}
	internal static void ReportError(int location, int end, int order, string message, params object[] args) {
		messages.Add(new DiagnosticMessage(DiagnosticKind.Error, String.Format(message, args), location, end, order));
	}
	internal static void ReportWarning(string message, params object[] args) {
		ReportWarning(ParseRecorder.GetLineStart(), message, args);
	}
	internal static void ReportWarning(SyntaxNode node, string message, params object[] args) {
		if (node.StartPosition > 0 || node.EndPosition > 0) {
			ReportWarning(node.StartPosition, node.EndPosition, node.StartPosition, message, args);
		}
	}
	internal static void ReportWarning(int location, string message, params object[] args) {
		ReportWarning(location, location, location, message, args);
	}
	internal static void ReportWarning(int location, int end, int order, string message, params object[] args) {
		messages.Add(new DiagnosticMessage(DiagnosticKind.Warning, String.Format(message, args), location, end, order));
	}
	internal static void ReportNote(string message, params object[] args) {
		ReportNote(ParseRecorder.GetLineStart(), message, args);
	}
	internal static void ReportNote(SyntaxNode node, string message, params object[] args) {
		if (node.StartPosition > 0 || node.EndPosition > 0) {
			ReportNote(node.StartPosition, node.EndPosition, node.StartPosition, message, args);
		}
	}
	internal static void ReportNote(int location, string message, params object[] args) {
		ReportNote(location, location, location, message, args);
	}
	internal static void ReportNote(int location, int end, int order, string message, params object[] args) {
		messages.Add(new DiagnosticMessage(DiagnosticKind.Trace, String.Format(message, args), location, end, order));
	}
	internal static void SetRelatedPrevious(SyntaxNode node) {
		SetRelatedPrevious(node.StartPosition);
	}
	internal static void SetRelatedPrevious(int location) {
		// With no messages recorded yet, the call does nothing.
		if (messages.Count > 0) {
			DiagnosticMessage last = (DiagnosticMessage)messages[messages.Count-1];
			last.RelatedPrevious = location;
		}
	}
	internal static bool CoversRange(SyntaxNode node) {
		return CoversRange(node.StartPosition, node.EndPosition);
	}
	/// <summary>
	/// Whether the range lies in the source being parsed.
	/// </summary>
	internal static bool CoversRange(int start, int end) {
		// Example: with 100 characters of text, 10..100 passes while 10..101 and 20..10 fail.
		return start >= 0 && start <= end && end <= SourceLoader.Text.Length;
	}
	internal static string GetKindText(DiagnosticKind kind) {
		// Anything other than Error or Warning, including the Trace kind that notes use, prints as
		// note.
		return kind == DiagnosticKind.Error ? "error" : kind == DiagnosticKind.Warning ? "warning" : "note";
	}
	internal static void ThrowInternalError() {
		throw new Exception(GlobalResources.GetString("strInternalParserError"));
	}
	internal static void PrintMessages() {
		messages.Sort();
		foreach (DiagnosticMessage message in messages) {
			// Offsets of zero or below skip the lexeme lookup and print only the kind and message.
			if (message.Location > 0) {
				LexemeInfo lexeme = ParseRecorder.BeginNode(message.Location);
				Console.WriteLine("{0} {1} ({2}, {3}): {4}", GetKindText(message.Kind), lexeme.Text, lexeme.Kind, lexeme.Start, message.Message);
				if (message.RelatedPrevious > 0) {
					lexeme = ParseRecorder.BeginNode(message.RelatedPrevious);
					Console.WriteLine(GlobalResources.GetString("strLocationRElatedPrev"), GetKindText(message.Kind), lexeme.Text, lexeme.Kind, lexeme.Start);
				}
			} else {
				Console.WriteLine("{0}: {1}", GetKindText(message.Kind), message.Message);
			}
		}
		// Printing empties the list, so CountMessages reads zero afterward.
		ClearMessages();
	}
	internal static void ClearMessages() {
		messages.Clear();
	}
	internal static int CountMessages {
		get {
			return messages.Count;
		}
	}
}
