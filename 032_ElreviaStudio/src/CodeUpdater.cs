using System;
using System.Collections;
using Elrevia.Studio.ToolsAPI;

namespace Elrevia.Studio
{
	/// <summary>
	/// CodeUpdater allows the conversion of a "forward only" file into something that
	/// allows random modification.  Through a series of Adds and Deletes the required changes
	/// are calculated.  The file is then re-written to perform the required changes.
	/// </summary>
	public class CodeUpdater
	{
		const int buffSize = 1024;

		IOTAFileWriter writer;
		ArrayList modifications;
		/// <summary>
		/// Subtracted from every offset passed to Add and Delete, so stored offsets count from the
		/// start of the file. With fileBase 100, Add(130, "x") is stored at offset 30.
		/// </summary>
		int fileBase;

		public CodeUpdater(IOTAFileWriter writer, int fileBase)
		{
			this.writer = writer;
			this.fileBase = fileBase;
			modifications = new ArrayList();
		}

		public CodeUpdater(int fileBase) {
			this.fileBase = fileBase;
			modifications = new ArrayList();
		}

		public CodeUpdater(IOTAFileWriter writer) : this(writer, 0) {}

		public void Add(int offset, string text)
		{
			// Null or empty text is not recorded, so a no-op insert leaves HasChanges false.
			if (text != null && text != "")
				modifications.Add(new AddText(offset - fileBase, text));
		}

		public void Delete(int offset, int length)
		{
			modifications.Add(new DeleteText(offset - fileBase, length));
		}

		/**
		 * If the specified delete has been registered then remove it
		 */
		public void RemoveDeletion(int offset) {
			for (int i = 0; i < modifications.Count; i++) {
				Modification mod = (Modification) modifications[i];
				// Compared against the stored offset, which has already had fileBase subtracted.
				// Only the first matching deletion is removed.
				if (mod is DeleteText && mod.offset == offset - fileBase) {
					modifications.Remove(mod);
					return;
				}
			}
		}

		public bool HasChanges {
			get { return modifications.Count > 0; }
		}

		public void Commit() {
			Commit(writer);
		}

		public void Commit(IOTAFileWriter writer)
		{
			// Sorting puts changes in file order, because the writer can only move forward. At
			// equal offsets an insertion sorts before a deletion. Insertions at the same offset
			// keep the order in which they were added.
			modifications.Sort();

			int writerLocation = 0;
			foreach (Modification mod in modifications) {
				// Copies the unchanged text up to the next change. Changes at the current position
				// are applied without moving.
				if (mod.offset != writerLocation) {
					writerLocation = mod.offset;
					writer.CopyTo(writerLocation);
				}

				mod.CommitTo(writer);
			}

			// The list is emptied and the writer closed, so a later Commit needs a new writer.
			modifications.Clear();
			writer.Close();
		}

		public void ValidateOffsets(IOTAFileReader reader)
		{
		}

		private void ReadTo(IOTAFileReader reader, int newLocation, int curLocation) {
			int length = newLocation - curLocation;
			// Reads in chunks of at most buffSize. A gap of 2500 reads 1024, 1024, then 452.
			while (length > buffSize) {
				reader.Read(buffSize, 0);
				length -= buffSize;
			}

			if (length > 0)
				reader.Read(length, 0);
		}

		//Types and variables to manage the modifications made on files
		abstract class Modification : IComparable {
			protected enum Kind {Delete, Add}
			protected Kind kind;
			internal int offset;

			protected Modification(Kind kind, int offset)
			{
				this.kind = kind;
				this.offset = offset;
			}

			public abstract void CommitTo(IOTAFileWriter writer);

			virtual public int CompareTo(object obj) {
				if (obj is Modification) {
					Modification mod = (Modification) obj;
					// Sorts by offset first. On a tie, mod.kind - kind gives -1 when this is an
					// Add and mod is a Delete (Delete is 0, Add is 1), so the insertion comes
					// first.
					int rc = offset - mod.offset;
					if (rc == 0)
						rc = (int) (mod.kind - kind);
					return rc;
				}
				return -1;
			}
		}

		class DeleteText : Modification {
			internal int length;

            internal DeleteText(int offset, int length) : base(Kind.Delete, offset)
			{
				this.length = length;
			}

			public override void CommitTo(IOTAFileWriter writer) {
				writer.DeleteTo(offset+length);
			}
		}

		class AddText : Modification {
			//We need to be able to order the AddText's in the order that
			//they are created.
			static int nextIndex = 0;
			int index;
			string text;

			internal AddText(int offset, string text) : base(Kind.Add, offset)
			{
				// The counter is static and shared by all updaters, so indexes only need to rise
				// in creation order.
				index = nextIndex++;
				this.text = text;
			}

			public override void CommitTo(IOTAFileWriter writer) {
				writer.Insert(text);
			}

			public override int CompareTo(object obj) {
				int rc = base.CompareTo(obj);
				if (rc == 0) {
					// The base returns 0 only for the same offset and the same kind, so obj is an
					// AddText here.
					AddText addText = (AddText) obj;
					rc = index - addText.index;
				}
				return rc;
			}
		}
	}

}
