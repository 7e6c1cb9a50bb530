using System;
using System.Collections.Generic;
using System.ComponentModel;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using java.lang;
using java.lang.reflect;
using java.util;
using com.elrevia.tg.sci;
using com.elrevia.refactoring.api;
using Exception = java.lang.Exception;

namespace com.elrevia.refactoring.plugins.changer
{
	public abstract class BaseChanges
	{
		/// <summary>
		///      Invalid positions
		/// </summary>
		[JavaFlags(0x1C)]
		public static readonly SciTextPositions INVALID_POSITIONS;

		/// <summary>
		///      Old text to use
		/// </summary>
		private string oldText;

		/// <summary>
		///      List of textual changes
		/// </summary>
		private List changes;

		/// <summary>
		///      Base offset
		/// </summary>
		private int baseOffset;

		/// <summary>
		///      Flag to tell if a high priority insert was already added
		/// </summary>
		private bool hasInsertFlag;

		/// <summary>
		///      Calculate old text
		/// </summary>
		/// <returns></returns>
		[JavaFlags(0x404)]
		public abstract string createOldText();

		/// <summary>
		///      Calculate base offset
		/// </summary>
		/// <returns></returns>
		[JavaFlags(0x404)]
		public abstract int calculateBaseOffset();

		/// <summary>
		///      Set new text into base element
		/// </summary>
		/// <param name="newText"></param>
		[JavaFlags(0x404)]
		public abstract void setNewText(StringBuffer newText);

		/// <summary>
		///      Get base element
		/// </summary>
		/// <returns></returns>
		[JavaFlags(0x404)]
		public abstract SciObject getBase();

		/// <summary>
		///      Dump base element
		/// </summary>
		[JavaFlags(0x404)]
		public abstract void dumpBaseElement();

		/// <summary>
		///      Textual change
		/// </summary>
		[JavaInterfaces(@"1;com/elrevia/tg/sci/SciTextPositions;")]
		[JavaFlags(0x24)]
		[InnerAttribute()]
		public class TextualChange : SciTextPositions
		{
			/// <summary>
			///      Textual change
			/// </summary>
			[JavaFlags(0x4)]
			public string newText;

			/// <summary>
			///      Start to replace oldly
			/// </summary>
			private int oldStart;

			/// <summary>
			///      End to replace oldly
			/// </summary>
			private int oldEnd;

			/// <summary>
			///      Start for new text
			/// </summary>
			private int newStartOffsetRelativeToFile;

			/// <summary>
			///      Container which holds us
			/// </summary>
			[JavaFlags(0x8002), EditorBrowsable(EditorBrowsableState.Never)]
			private BaseChanges owner;

			/// <summary>
			/// </summary>
			/// <param name="start"></param>
			/// <param name="end"></param>
			/// <param name="newText"></param>
			[JavaFlags(0x0)]
			public TextualChange(BaseChanges d, int start, int end, string newText)
			{
				this.owner = d;
				if (d == null)
				{
					ObjectImpl.getClass(d);
				}
				this.oldStart = start;
				this.oldEnd = end;
				this.newText = newText;
				this.newStartOffsetRelativeToFile = start;
				this.dump("TextualChange.ctor ");
			}

			/// <summary>
			///      Dump textual change
			/// </summary>
			/// <param name="title"></param>
			public virtual void  dump(string title)
			{
			}

			/// <summary>
			///      Get start for replaced text
			/// </summary>
			/// <returns></returns>
			public virtual int getOldStart()
			{
				return this.oldStart;
			}

			/// <summary>
			///      Get end for replaced text
			/// </summary>
			/// <returns></returns>
			public virtual int getOldEnd()
			{
				return this.oldEnd;
			}

			/// <summary>
			///      Get new text
			/// </summary>
			/// <returns></returns>
			public virtual string getNewText()
			{
				return this.newText;
			}

			public virtual int getStartOffset()
			{
				// Converts the body-relative start back to an absolute offset using the current
				// base offset.
				return this.owner.getBaseOffset() + this.newStartOffsetRelativeToFile;
			}

			public virtual int getEndOffset()
			{
				// The end is the start plus the new text length, not the old end, so a null new
				// text throws here.
				return this.owner.getBaseOffset() + this.newStartOffsetRelativeToFile + this.newText.Length;
			}

			[JavaFlags(0x0)]
			public virtual void  setNewStartOffsetRelativeToFile(int newStartOffsetRelativeToFile)
			{
				this.newStartOffsetRelativeToFile = newStartOffsetRelativeToFile;
			}

			public virtual int getEndColumn()
			{
				throw new RuntimeException("The method or operation is not implemented.");
			}

			public virtual int getEndLine()
			{
				throw new RuntimeException("The method or operation is not implemented.");
			}

			public virtual int getStartColumn()
			{
				throw new RuntimeException("The method or operation is not implemented.");
			}

			public virtual int getStartLine()
			{
				throw new RuntimeException("The method or operation is not implemented.");
			}

			[JavaFlags(0x4227077), JavaThrownExceptions(@"1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(0x4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}

		[JavaFlags(0x22), InnerAttribute()]
		private class HighPriorityTextualChange : TextualChange
		{
			[JavaFlags(0x8002), EditorBrowsable(EditorBrowsableState.Never)]
			private BaseChanges owner;

			[JavaFlags(0)]
			public HighPriorityTextualChange(BaseChanges d, int start, int end, string newText) : base(d, start, end, newText)
			{
				this.owner = d;
				if (d == null)
				{
					ObjectImpl.getClass(d);
				}
			}
		}

		[JavaInterfaces(@"1;com/elrevia/tg/sci/SciTextPositions;")]
		[JavaFlags(0x20)]
		[InnerAttribute()]
		public class InvalidTextPositions : SciTextPositions
		{
			/// <summary>
			/// SciPositions Members
			/// </summary>
			public virtual int getStartOffset()
			{
				return 0;
			}

			public virtual int getEndOffset()
			{
				return 0;
			}

			public virtual int getEndColumn()
			{
				throw new RuntimeException("The method or operation is not implemented.");
			}

			public virtual int getEndLine()
			{
				throw new RuntimeException("The method or operation is not implemented.");
			}

			public virtual int getStartColumn()
			{
				throw new RuntimeException("The method or operation is not implemented.");
			}

			public virtual int getStartLine()
			{
				throw new RuntimeException("The method or operation is not implemented.");
			}

			public InvalidTextPositions()
			{
			}

			[JavaFlags(0x4227077), JavaThrownExceptions(@"1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(0x4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}

		[JavaInterfaces(@"1;java/util/Comparator;"), InnerAttribute(), JavaFlags(0x20)]
		public class ChangesComparator : Comparator
		{
			[JavaFlags(0x8002), EditorBrowsable(EditorBrowsableState.Never)]
			private BaseChanges owner;

			public virtual int compare(object o1, object o2)
			{
				if (o1 is TextualChange && o2 is TextualChange)
				{
					TextualChange change1 = (TextualChange) o1;
					TextualChange change2 = (TextualChange) o2;
					// Orders by old start; equal starts are ordered by old end, so an insert
					// (start equal to end) sorts before a replacement at the same offset.
					int result = change1.getOldStart() - change2.getOldStart();
					if (result == 0)
					{
						// A high priority insert sorts before any other change at the same start,
						// so its text comes first in the rebuilt body.
						if (o1 is HighPriorityTextualChange)
						{
							return - 1;
						}
						if (o2 is HighPriorityTextualChange)
						{
							return 1;
						}
						result = change1.getOldEnd() - change2.getOldEnd();
					}
					return result;
				}
				else
				{
					// Objects that are not textual changes compare as equal; the list only ever
					// holds TextualChange instances.
					return 0;
				}
			}

			// end of method compare(Objc1, Objc2)
			
			public ChangesComparator(BaseChanges c)
			{
				this.owner = c;
				if (c == null)
				{
					ObjectImpl.getClass(c);
				}
			}

			[JavaThrownExceptions(@"1;java/lang/CloneNotSupportedException;"), JavaFlags(0x4227077)]
			public virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(0x4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}

		/// <summary>
		///      Ctor
		/// </summary>
		public BaseChanges()
		{
			changes = new ArrayList();
			hasInsertFlag = false;
		}

		[JavaFlags(0x4)]
		public virtual int getBaseOffset()
		{
			return baseOffset;
		}

		[JavaFlags(0x14)]
		public void init()
		{
			// Base offset must be computed before any change is added, since every add method
			// subtracts it.
			baseOffset = calculateBaseOffset();
			oldText = createOldText();
		}

		/// <summary>
		///      Get old body text
		/// </summary>
		/// <returns></returns>
		[JavaFlags(0x4)]
		public virtual string getOldText()
		{
			return oldText;
		}

		/// <summary>
		///      Add change
		/// </summary>
		/// <param name="objToReplace"></param>
		/// <param name="newText"></param>
		/// <returns></returns>
		public virtual SciTextPositions addChange(SciObject objToReplace, string newText)
		{
			// Stored offsets are relative to the body start, so an absolute position 150 with a
			// base offset of 100 becomes 50.
			int localBaseOffset = getBaseOffset();
			SciTextPositions objPositions = objToReplace.getPositions();
			int replacedStart = null != objPositions ? objPositions.getStartOffset() : -1;
			int replacedEnd = null != objPositions ? objPositions.getEndOffset() : -1;
			// A range of 0-0 is treated as missing positions, the same as null or negative
			// offsets; such changes are logged and not recorded, and null is returned.
			if (null == objPositions || replacedStart < 0 || replacedEnd < 0
				|| replacedStart == 0 && replacedEnd == 0)
			{
				logIncorrectPositions(objPositions);
				return null;
			}
			TextualChange result = new TextualChange(
				this, replacedStart - localBaseOffset, replacedEnd - localBaseOffset, newText);
			changes.add(result);
			return result;
		}

		public virtual SciTextPositions addChange(SciTextPositions pos, string newText)
		{
			int localBaseOffset = getBaseOffset();
			int replacedStart = null != pos ? pos.getStartOffset() : -1;
			int replacedEnd = null != pos ? pos.getEndOffset() : -1;
			if (null == pos || replacedStart < 0 || replacedEnd < 0
				|| replacedStart == 0 && replacedEnd == 0)
			{
				logIncorrectPositions(pos);
				return null;
			}
			TextualChange result = new TextualChange(
				this, replacedStart - localBaseOffset, replacedEnd - localBaseOffset, newText);
			changes.add(result);
			return result;
		}

		/// <summary>
		///      Add change to insert
		/// </summary>
		/// <param name="anchor">
		///      object to use as new body position
		/// </param>
		/// <param name="newText">
		///      text to insert
		/// </param>
		/// <param name="before">
		///      <code>true</code> to insert before anchor,<code>false</code> to insert after
		/// </param>
		/// <returns></returns>
		public virtual SciTextPositions addInsert(SciObject anchor, string newText, bool before)
		{
			SciTextPositions objPositions = anchor.getPositions();
			int insertedStart = null != objPositions ? objPositions.getStartOffset() : -1;
			int insertedEnd = null != objPositions ? objPositions.getEndOffset() : -1;
			if (null == objPositions || insertedStart < 0 || insertedEnd < 0
				|| insertedStart == 0 && insertedEnd == 0)
			{
				logIncorrectPositions(objPositions);
				return null;
			}
			int localBaseOffset = getBaseOffset();
			// Inserting after the anchor uses its exclusive end offset, so an anchor ending at 40
			// gives an insert at 40.
			int offset = before ? insertedStart : insertedEnd;
			TextualChange result = new TextualChange(
				this, offset - localBaseOffset, offset - localBaseOffset, newText);
			changes.add(result);
			return result;
		}

		/// <summary>
		///      Add an INSERT modification
		/// </summary>
		/// <param name="start">
		///      Insertion offset
		/// </param>
		/// <param name="newText">
		///      Text
		/// </param>
		/// <param name="high_priority">
		///      <code>true</code> to use high priority insert
		/// </param>
		/// <returns>
		///      Textual change
		/// </returns>
		public virtual SciTextPositions addInsert(int start, string newText, bool high_priority)
		{
			// Zero and negative offsets are rejected without logging.
			if (start < 0 || start == 0)
			{
				return null;
			}
			int localBaseOffset = getBaseOffset();
			TextualChange result;
			if (high_priority)
			{
				// Only one high priority insert is ever accepted per instance; later ones return
				// null and add nothing.
				if (this.hasInsertFlag)
				{
					// Insert section already exists, skip
					return null;
				}
				hasInsertFlag = true;
				result = new HighPriorityTextualChange(
					this, start - localBaseOffset, start - localBaseOffset, newText);
			}
			else
			{
				result = new TextualChange(
					this, start - localBaseOffset, start - localBaseOffset, newText);
			}
			changes.add(result);
			return result;
		}

		private void  logIncorrectPositions(SciTextPositions c)
		{
			string localStr = (null != c ? "" + c.getStartOffset() + '-' 
				+ c.getEndOffset() : "null");
			Logger.getLogger().severe(new Exception("Incorrect positions " + localStr));
		}

		/// <summary>
		///      Do changes into text
		/// </summary>
		public virtual void performChanges()
		{
			// With no changes the body is left untouched and setNewText is never called.
			if (this.changes.isEmpty())
			{
				// No changes, nothing to be done
				return ;
			}
			sortChanges();
			string localStr = oldText;
			int localInt1 = changes.size();
			string[] arrayString = new string[localInt1 + 1];
			// The first segment runs from the start of the body to the earliest change, so sorting
			// must happen before this; a change with a negative or out-of-range old start makes
			// Substring throw.
			arrayString[0] = localStr.Substring(0, getChange(0).getOldStart());
			StringBuffer localStringBuffer = new StringBuffer(arrayString[0]);
			BaseChanges.TextualChange localTextualChange1;
			int i;
			for (i = 1; i < localInt1; ++i)
			{
				localTextualChange1 = getChange(i - 1);
				// Each middle segment is the untouched text between the end of one change and the
				// start of the next. Overlapping changes give a negative length here and Substring
				// throws, so callers must keep replaced ranges disjoint.
				arrayString[i] = localStr.Substring(
					localTextualChange1.getOldEnd(), getChange(i).getOldStart() - localTextualChange1.getOldEnd());
			}
			// The tail runs from the end of the last change to the end of the old body; for an old
			// body of length 20 and a last change ending at 15 it is the 5 characters after offset
			// 15.
			arrayString[localInt1] = localStr.Substring(getChange(localInt1 - 1).getOldEnd());
			for (i = 0; i < localInt1; ++i)
			{
				localTextualChange1 = getChange(i);
				// Records where this change's text starts in the rebuilt body, before appending
				// it, so getStartOffset and getEndOffset later point at the new fragment rather
				// than the replaced one.
				localTextualChange1.setNewStartOffsetRelativeToFile(localStringBuffer.length());
				string localStr1 = localTextualChange1.getNewText();
				// A null or empty new text deletes the replaced range; only the following
				// untouched segment is appended.
				if ((null != localStr1) && (localStr1.Length > 0))
				{
					localStringBuffer.append(localStr1);
				}
				localStringBuffer.append(arrayString[i + 1]);
			}
			setNewText(localStringBuffer);
		}

		/// <summary>
		///      Get change
		/// </summary>
		/// <param name="i"></param>
		/// <returns></returns>
		private TextualChange getChange(int i)
		{
			return (TextualChange) changes.get(i);
		}

		/// <summary>
		///      Sort changes
		/// </summary>
		private void  sortChanges()
		{
			java.util.Collections.sort(changes, new BaseChanges.ChangesComparator(this));
			mergeChanges();
		}

		/// <summary>
		///      Merge changes
		/// </summary>
		private void  mergeChanges()
		{
			// Restarts the scan after each removal because removing shifts later indices; only
			// adjacent entries are compared, which relies on the list being sorted first.
			bool removed = true;
			while (removed)
			{
				removed = false;
				for (int i = 1; i < changes.size(); i++)
				{
					TextualChange current = (TextualChange) changes.get(
						i - 1);
					TextualChange next = (TextualChange) changes.get(
						i);
					// Only exact duplicates (same range and same text) are dropped; two different
					// texts for the same range both stay.
					if (current.getOldStart() == next.getOldStart() && current.getOldEnd() == next.getOldEnd() && 
						StringImpl.equals(current.getNewText(), next.getNewText()))
					{
						changes.remove(i);
						removed = true;
						break;
					}
				}
			}
		}

		public virtual void  dump(string title)
		{
		}

		[JavaFlags(0x4227077), JavaThrownExceptions(@"1;java/lang/CloneNotSupportedException;")]
		public virtual object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		[JavaFlags(0x4227073)]
		public override string ToString()
		{
			return ObjectImpl.jloToString(this);
		}
	}
}
