/*
 * Keeps one line of expression text with its error markers, held sorted in a TreeSet, and its
 * keyword markers. Stored marker columns are shifted right by the lengths of the hidden error
 * spans before them. getText undoes that shift while blanking those spans. addMarker refuses
 * markers that overlap an existing one or are empty, and keyword markers that do not match the
 * text.
 */
using System.Collections;
using java.lang;
using com.tormera.modules.impl.ocl.messages;
using Elrevia.Together.InternalAPI.Diagnostics;

namespace com.tormera.modules.impl.ocl.cs
{
	public class OclExpressionLineImpl
	{
		private java.util.Collection keywords;

		private java.util.Collection errors;

		/// <summary>
		/// Text with hidden error spans blanked, built lazily by getText and dropped whenever an
		/// error is added.
		/// </summary>
		private java.lang.StringBuffer cache;

		private int lineNumber;
		
		private int offset;
		
		private string line;

		public OclExpressionLineImpl(string line, int number, int offset)
		{
			// Both collections start as the shared empty list and are swapped for real ones on
			// first use; the identity tests below depend on that.
			this.keywords = java.util.Collections.EMPTY_LIST;
			this.errors = java.util.Collections.EMPTY_LIST;
			this.line = line;
			this.offset = offset;
			this.lineNumber = number;
		}
		
		public virtual void append(string nextToken)
		{
			line = new java.lang.StringBuffer().append(line).append(nextToken).ToString();
		}

		public virtual java.lang.StringBuffer getText()
		{
			if (cache == null)
			{
				cache = new java.lang.StringBuffer(line);
				int eliminated = 0;
				for (java.util.Iterator iterator = errors.iterator(); iterator.hasNext(); )
				{
					OclExpressionMarker marker = (OclExpressionMarker) iterator.next();
					if (!marker.hideText())
					{
						continue;
					}
					// Subtracting the lengths already counted maps a stored column back to the
					// line's own column. Characters are replaced by spaces, so the text keeps its
					// length.
					int start = marker.getStartColumn() - eliminated;
                    for (int end = marker.getEndColumn() - eliminated; start < end; start++)
					{
						cache.setCharAt(start, ' ');
					}
					eliminated += marker.getEndColumn() - marker.getStartColumn();
				}
			}
			return cache;
		}
		
		public virtual bool highlightError(ErrorMessage message, bool excludeFromText)
		{
			if (errors == java.util.Collections.EMPTY_LIST)
			{
				errors = new java.util.TreeSet();
			}
			// The marker is shifted before the range and overlap checks, so those checks compare
			// stored columns.
			bool result = addMarker(errors, shift(new OclExpressionMarkerImpl(this, message, excludeFromText)), true);
			cache = null;
			return result;
		}
		
		public virtual java.util.Collection getErrors()
		{
			return errors;
		}
		
		public virtual OclExpressionMarker addKeyword(string originalString, int startColumn)
		{
			if (keywords == java.util.Collections.EMPTY_LIST)
			{
				keywords = new java.util.ArrayList();
			}
			OclExpressionMarker keyword = shift(new OclExpressionMarkerImpl(this, startColumn, originalString));
			if (addMarker(keywords, keyword, false))
			{
				return keyword;
			}
            return null;
		}
		
		public virtual int getNumber()
		{
			return lineNumber;
		}
		
		public virtual int getOffset()
		{
			return offset;
		}
		
		private bool addMarker(java.util.Collection container, OclExpressionMarker marker, bool shouldBeInside)
		{
			if (shouldBeInside)
			{
				// An error outside the line or of zero width is kept only if the line has no
				// errors yet, as a fresh hidden marker built from its message; any later one is
				// refused.
				if ((marker.getStartColumn() > line.Length) || (marker.getEndColumn() > line.Length) || (marker.getStartColumn() == marker.getEndColumn()))
				{
					if (container.size() != 0)
					{
						return false;
					}
					else
					{
						container.add(new OclExpressionMarkerImpl(this, marker.getMessage(), true));
						return true;
					}
				}
			}
			for (java.util.Iterator iterator = container.iterator(); iterator.hasNext(); )
			{
				OclExpressionMarker o = (OclExpressionMarker) iterator.next();
				// Rejects a marker whose start or end falls inside an existing marker's half-open
				// span: with an existing 2–5, a new 4–7 is refused, while 5–8 is accepted.
				if (o.getStartColumn() <= marker.getStartColumn() && o.getEndColumn() > marker.getStartColumn() || o.getStartColumn() <= marker.getEndColumn() && o.getEndColumn() > marker.getEndColumn())
				{
					DebugMonitor.Trace(this, "OCL", new StringBuffer().append("Two different markers overlaps each other in line: ").append(line).append(", column: ").append(marker.getStartColumn()).append(":").append(marker.getEndColumn()).ToString());
					return false;
				}
			}
			
			if (marker.getStartColumn() == marker.getEndColumn())
			{
				DebugMonitor.Trace(this, "OCL", new StringBuffer().append("Unable to mark OCL expression with an empty marker: ").append(getNumber()).append(":").append(marker.getStartColumn()).append("-").append(getNumber()).append(":").append(marker.getEndColumn()).ToString());
				return false;
			}
			
			// A keyword marker must find its own text in the line at its start column.
			if (marker.getType() == OclExpressionMarker.Constants.TYPE_KEYWORD && !com.ms.vjsharp.lang.StringImpl.startsWith(line, marker.getMessage(), marker.getStartColumn()))
			{
				DebugMonitor.Trace(this, "OCL", new StringBuffer().append("Unable to create keyword: incorrect keyword position specified: ").append(getNumber()).append(":").append(marker.getStartColumn()).append("-").append(getNumber()).append(":").append(marker.getEndColumn()).append(" keyword = ").append(marker.getMessage()).ToString());
				return false;
			}
			
			container.add(marker);
			return true;
		}
		
		private OclExpressionMarker shift(OclExpressionMarker marker)
		{
			int eliminated = 0;
			for (java.util.Iterator iterator = errors.iterator(); iterator.hasNext(); )
			{
				OclExpressionMarker m = (OclExpressionMarker) iterator.next();
				if (!m.hideText())
				{
					continue;
				}
				// Walks the sorted hidden errors and stops at the first that begins after the new
				// marker. Example: with a hidden error at 2–5, a new marker at 4 is shifted by 3
				// to 7, and getText subtracts the 3 again, blanking from 4.
				if (m.getStartColumn() - eliminated > marker.getStartColumn())
				{
					break;
				}
				eliminated += m.getEndColumn() - m.getStartColumn();
			}
			marker.shift(eliminated);
			return marker;
		}
    }
}
