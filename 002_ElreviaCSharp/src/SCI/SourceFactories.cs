/*
 * Builds source objects from text and keeps a file's text in memory behind the IDE's virtual file
 * reader and writer interfaces. SourceGenericFactory turns text into SCI objects, but only
 * NewCodeBlock produces one here, wrapping the text in a SourceBody. SourceVirtualFile holds a
 * path and a string. Each GetReader call takes a UTF-8 copy of the current text. Each GetWriter
 * call copies the text into a StringBuilder that is written back only when that writer is closed.
 * SourceGenericFile presents such a text as an SciFile whose name is the file-name part of its
 * path.
 */
using System;
using Elrevia.SCI;

namespace Elrevia.CSharp.SCI {
	using System.IO;
	using System.Text;
	using System.Collections;

	using Elrevia.Studio.ToolsAPI;

	// This class contains methods to create a new objects from their textual representation
	public partial class SourceGenericFactory : SciGenericFactory {
		public SourceGenericFactory() {
		}
		public IEnumerable NewClasses(string text) { return null; }
		public SciInitializer NewInitializer(string text) { return null; }
		public SciExpression NewExpression(string text) { return null; }
		/// <summary>
		/// Every other factory method here returns null, so callers get an object only when they
		/// ask for a code block.
		/// </summary>
		public SciCodeBlock NewCodeBlock(string text) { return new SourceBody(text); }
		public SciMemberDefinition NewMemberDefinition(string text) { return null; }
		public SciAttributeSection NewAttributeSection(string text) { return null; }
		public SciStatement NewStatement(string text, SciScope context) { return null; }
		/// <summary>
		/// The one-argument interface overload is implemented explicitly, so it is reachable only
		/// through an SciGenericFactory reference, and it does not forward to the overload that
		/// takes a context.
		/// </summary>
		SciStatement SciGenericFactory.NewStatement(string text) { return null; }
		public SciFile NewFile(string text) { return null; }
		public SciFile NewFileIgnoreError(string text) { return null; }
		public SciMember NewMember(string text, SciClass context) { return null; }
		public SciClrAttribute NewClrAttribute(string text) { return null; }
		public IEnumerable NewMembers(string text, SciClass context) { return null; }
		public SciParameter NewParameter(string text) { return null; }
		public SciClass NewClass(string text) { return null; }
		public SciType NewType(string text) { return null; }
		public SciAccessor NewAccessor(string text) { return null; }
		public SciComment NewComment(string text) { return null; }
	}

	/// <summary>
	/// Readers and writers work on copies of the stored text, so a change becomes visible here only
	/// when a writer is closed.
	/// </summary>
	public class SourceVirtualFile : IOTAVirtualFile {
		string path;
		string text;
		public SourceVirtualFile(string path, string text) {
			this.path = path;
			this.text = text;
		}
		public string Text {
			get {
				return text;
			}
			set {
				text = value;
			}
		}
		/// <summary>
		/// Read by SourceGenericFile, which uses the path as its qualified name.
		/// </summary>
		internal string Path {
			get {
				return path;
			}
		}

		public IOTAFileWriter GetWriter() { 
			return new Writer(this); 
		}
		public IOTAFileReader GetReader(int offset) { 
			Reader r = new Reader(this, offset);
			return r;
		}

		/// <summary>
		/// After Close the text is null. A later GetReader then fails, because Encoding.GetBytes
		/// throws ArgumentNullException on null. A later GetWriter starts from an empty
		/// StringBuilder.
		/// </summary>
		public void Close() { 
			text = null;
		}
		/// <summary>
		/// Reads forward through a UTF-8 copy of the text taken when the reader is created, so
		/// later edits to the file do not reach it.
		/// </summary>
		class Reader : IOTAFileReader {
			byte[] bytes;
			int offset;
			internal Reader(SourceVirtualFile virtualFile, int offset) {
				bytes = Encoding.UTF8.GetBytes(virtualFile.Text);
				this.offset = offset;
			}
			public void Close() {
				bytes = null;
			}
			/// <summary>
			/// Returns up to length bytes from the current offset and advances past them. Zero
			/// padding bytes are appended only when the request runs past the end. With 10 bytes
			/// left at offset 0, Read(16, 2) returns 12 bytes, the last 2 of them zero. With
			/// padding 0, a call made at the end returns an empty array.
			/// </summary>
			public byte[] Read(int length, int padding) {
				byte[] result;
				int readLength = length;
				if (readLength > bytes.Length - offset) {
					readLength = bytes.Length - offset;
					result = new byte[readLength + padding];
				} else {
					result = new byte[readLength];
				}
				Array.Copy(bytes, offset, result, 0, readLength);
				offset += readLength;
				return result;
			}
		}
		/// <summary>
		/// Applies edits in ascending offsets of the original text. position is the last original
		/// offset reached, and index is the matching place in the edited StringBuilder; the two
		/// drift apart once text has been inserted or removed.
		/// </summary>
		class Writer : IOTAFileWriter {
			SourceVirtualFile file;
			int position;
			int index;
			StringBuilder text;
			internal Writer(SourceVirtualFile file) { 
				this.file = file;
				text = new StringBuilder(file.Text);
			}
			/// <summary>
			/// Distance from the last original offset reached to the requested one.
			/// </summary>
			int GetCurPosition(long offset) {
				return (int) (offset - position);
			}
			void SetCurPosition(long offset) {
				position = (int) offset;
			}
			/// <summary>
			/// Keeps the text up to offset by moving index forward by the same distance. Example:
			/// from position 0 and index 0, CopyTo(5) gives index 5 and position 5. Insert("ab")
			/// then gives index 7. DeleteTo(8) then removes 3 characters at index 7 and sets
			/// position to 8.
			/// </summary>
			void IOTAFileWriter.CopyTo(long offset) { 
				index += GetCurPosition(offset);
				SetCurPosition(offset);
			}
			/// <summary>
			/// Removes the original characters between the last offset and this one; index stays
			/// where it is, because the following text slides into place.
			/// </summary>
			void IOTAFileWriter.DeleteTo(long offset) { 
				text.Remove(index, GetCurPosition(offset));
				SetCurPosition(offset);
			}
			/// <summary>
			/// Index moves past the inserted text so that later copies and deletes keep lining up
			/// with the original offsets.
			/// </summary>
			public void Insert(string insertedText) { 
				text.Insert(index, insertedText);
				index += insertedText.Length;
			}
			/// <summary>
			/// Only here is the edited text stored back into the file, so the edits of a writer
			/// that is never closed do not reach the file.
			/// </summary>
			void IOTAFileWriter.Close() { 
				file.Text = text.ToString();
			}
			/// <summary>
			/// Decodes the bytes as UTF-8, the encoding Reader produces, and inserts the resulting
			/// string at the current index.
			/// </summary>
			void IOTAFileWriter.Insert(byte[] bytes, int offset, int count) {
				string newText = Encoding.UTF8.GetString(bytes, offset, count);
				Insert(newText);
			}
		}
	}

	/// <summary>
	/// Wraps an in-memory document as a file.
	/// </summary>
	public class SourceGenericFile : SourceVirtualFile, SciFile, SciScope, SciContainer, SciObject {
		private long timeStamp = 0;
		
		public SourceGenericFile(string qualifiedName, string text) : base (qualifiedName, text)
		{
		}
		
		/// <summary>
		/// The path given to the constructor serves as the qualified name.
		/// </summary>
		public string QualifiedName { get { return Path; } }
		
		/************** SciProjectItem implementation **************/
		public string Name { 
			get { 
				return System.IO.Path.GetFileName(QualifiedName); 
			}
			// The setter ignores the value, in line with CanSetName returning false.
			set { 
			}
		}
		
		public long TimeStamp { 
			get {
				return timeStamp;
			}
		}
		
		public bool ContainsString(string sample) {
			// Searches the stored text through base.Text, because this class's own Text property
			// returns null. IndexOf(string) compares using the current culture.
			return base.Text.IndexOf(sample) >= 0;
		}
		
		public SciObject ObjectAtPosition(SciObjectAtPositionLevel level, int offset) { return null; }
		SciObject SciFile.ObjectAtPosition(int offset) { return null; }

		public IEnumerable Classes { get { return null; } }
		
		public bool CanSetName(string value) { return false; } 

		public IEnumerable DeclaredElements { get { return null; } }
		public bool IsDeleted { get { return false; } }      
		
		public void VisitExpressions(SciExpressionVisitor visitor, int expressionKind) { }
		void SciScope.VisitExpressions(SciExpressionVisitor visitor) { }
		public void VisitStatements(SciStatementVisitor visitor, int statementKind) { }
		void SciScope.VisitStatements(SciStatementVisitor visitor) { }
		public void VisitReferences(SciReferenceVisitor vistior, SciElement referencedElement) { }
		void SciScope.VisitReferences(SciReferenceVisitor visitor) { }
		
		public bool CanPaste(SciObject obj, SciObject anchor, bool before) { return false; }
		public SciObject Paste(SciObject obj, SciObject anchor, bool before) { return null; }
		public IEnumerable Objects { get { return null; } }
		
		public bool ReadOnly { get { return false; } }
		public SciTextPositions Positions { get { return default(SciTextPositions); } }
		/// <summary>
		/// Copy and Cut take the stored text of the base file, so the new file starts with the
		/// same text.
		/// </summary>
		public SciObject Copy() { return new SourceGenericFile(this.QualifiedName, base.Text); }
		public SciScope ContainingScope { get { return null; } }
		public SciFile ContainingFile { get { return null; } }
		public bool CanReplace(SciObject newObj) { return newObj is SciFile; } 
		public bool CanDelete() { return false; } 
		public SciProject SciProject { get { return null; } } 
		public SciObject Replace(SciObject newObj) { return null;}
		public SciObject Cut() { return this.Copy(); } 
		public void Delete() { }
		public bool CanCut() { return false; } 
		public SciUserData UserData { get { return null; } }
		public SciProject Project { get { return null; } }
		
		
		public string GetText() { return null; }

		/// <summary>
		/// This Text hides the inherited SourceVirtualFile.Text. Code holding a SourceGenericFile
		/// reference sees null, while code holding a SourceVirtualFile or IOTAVirtualFile reference
		/// sees the stored text.
		/// </summary>
		public string Text { get { return null; } }
		
		public string Language { get { return null; } }
	}
}
