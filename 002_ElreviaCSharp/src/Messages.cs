/*
 * Collects errors, warnings and hints in one static list and prints them sorted. Every report
 * overload ends in the five-argument form, which formats the text with string.Format and records
 * start, end and a sort order. Node overloads drop nodes whose start and end are both zero or
 * less. Overloads without an offset use Sources.LastOffset. RelatedLocation attaches a second
 * position to the most recent message, so it must be called right after the report it belongs to.
 * WriteMessages sorts, prints and then empties the list.
 */
using System;
using System.Collections;
using System.Resources;
using System.Text;
using Tools = Elrevia.Studio.ToolsAPI;

namespace Elrevia.CSharp
{
	// Messages - a class for collecting up messages

	internal class Messages {
		// Messages

		internal class Message: IComparable {
			internal	Kind	kind;
			internal	string	msg;
			internal	int		location;
			internal	int		end;
			internal	int		order;
			internal	int		relatedLocation;

			internal Message(Kind kind, string msg, int location, int end, int order) {
				this.kind = kind;
				this.msg = msg;
				this.location = location;
				this.end = end;
				this.order = order;
				relatedLocation = 0;
			}

			// IComparable methods

			int IComparable.CompareTo(Object value) {
				// Sorts ascending by order only; ArrayList.Sort is not stable, so messages with
				// equal order may print in any relative order.
				return order - ((Message) value).order;
				}
			}

		internal enum Kind {
			Error,
			Warning,
			Hint
		}

		/// <summary>
		/// Every reported message stays here until WriteMessages or Clear empties it.
		/// </summary>
		internal static ArrayList	messages = new ArrayList();

		internal static void Warning(string msg, params object[] args) {
			Warning(Sources.LastOffset, msg, args);
			}

		internal static void Warning(Node node, string msg, params object[] args) {
			// A node with both startLoc and endLoc at zero or below counts as having no position,
			// and the warning is dropped without notice.
			if (node.startLoc > 0 || node.endLoc > 0)
				Warning(node.startLoc, node.endLoc, node.startLoc, msg, args);
			}

		internal static void Warning(int location, string msg, params object[] args) {
			Warning(location, location, location, msg, args);
			}

		/// <summary>
		/// order is the sort key for WriteMessages; the shorter overloads pass the start offset, so
		/// output follows source position.
		/// </summary>
		internal static void Warning(int location, int end, int order, string msg, params object[] args) {
			messages.Add(new Message(Kind.Warning, string.Format(msg, args), location, end, order));
			}

		internal static void Hint(string msg, params object[] args) {
			Hint(Sources.LastOffset, msg, args);
			}

		internal static void Hint(Node node, string msg, params object[] args) {
			if (node.startLoc > 0 || node.endLoc > 0)
				Hint(node.startLoc, node.endLoc, node.startLoc, msg, args);
			}

		internal static void Hint(int location, string msg, params object[] args) {
			Hint(location, location, location, msg, args);
			}

		internal static void Hint(int location, int end, int order, string msg, params object[] args) {
			messages.Add(new Message(Kind.Hint, string.Format(msg, args), location, end, order));
			}

		internal static void Error(Node node, string msg, params object[] args) {
			if (node.startLoc > 0 || node.endLoc > 0)
				Error(node.startLoc, node.endLoc, node.startLoc, msg, args);
			}

		internal static void Error(string msg, params object[] args) {
			Error(Sources.LastOffset, msg, args);
			}

		internal static void Error(int location, string msg, params object[] args) {
			Error(location, location, location, msg, args);
			}

		internal static void Error(int location, int end, int order, string msg, params object[] args) {
			messages.Add(new Message(Kind.Error, string.Format(msg, args), location, end,order));
			}

		internal static void RelatedLocation(Node node) {
			RelatedLocation(node.startLoc);
			}

		internal static void RelatedLocation(int location) {
			// With no messages this does nothing; otherwise it overwrites any related location
			// already set on the last message.
			if (messages.Count > 0) {
				Message message = (Message) messages[messages.Count - 1];
				message.relatedLocation = location;
				}
			}

		internal static bool ErrorIn(int start, int end) {
			foreach (Message m in messages) {
				// Only errors count, and only by their start offset: an error at 10 is found by
				// ErrorIn(5, 10), but one starting at 4 and ending at 12 is not found by
				// ErrorIn(5, 20).
				if (m.kind == Kind.Error && start <= m.location && end >= m.location)
					return true;
				}

			return false;
			}

		internal static bool ErrorIn(Node node) {
			return ErrorIn(node.startLoc, node.endLoc);
			}

		internal static void InternalError() {
			throw new Exception(GlobalResources.GetString("strInternalParserError"));
			}

		internal static void WriteMessages() {
			messages.Sort();

			foreach (Message message in messages) {
				// An offset of 0 or less means no source position, so only the kind and the text
				// are printed.
				if (message.location > 0) {
					Location loc = Sources.OffsetToLocation(message.location);

					Console.WriteLine("{0} {1} ({2}, {3}): {4}", KindName(message.kind),
							loc.name, loc.line, loc.column, message.msg);

					if (message.relatedLocation > 0) {
						loc = Sources.OffsetToLocation(message.relatedLocation);
						Console.WriteLine(GlobalResources.GetString("strLocationRElatedPrev"), KindName(message.kind),
							loc.name, loc.line, loc.column);
						}
					}
				else {
					Console.WriteLine("{0}: {1}", KindName(message.kind), message.msg);
					}
				}
			// Printing consumes the messages, so Count is 0 afterwards.
			Clear();
			}

		internal static void Clear() {
			messages.Clear();
			}

		internal static int Count {
			get {
				return messages.Count;
				}
			}

		private static string KindName(Kind kind) {
			switch (kind) {
			// Any kind not listed falls through to the error label.
			default:
			case Kind.Error:
				return GlobalResources.GetString("strError");
			case Kind.Warning:
				return GlobalResources.GetString("strWarning");
			case Kind.Hint:
				return GlobalResources.GetString("strHint");
				}
			}
		}
}
