using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using Starbase.CaliberRM.Interop;

using Elrevia.Studio.ToolsAPI;

namespace Elrevia.Caliber.Tracing
{
	//========================================================================
	/// <summary>
	/// IDE Agnostic API that deals with implementation of source code traceability
	/// </summary>
	//========================================================================
	[ClassInterface(ClassInterfaceType.None)]
	[ComVisible(true)]
	[Guid("851F7C8E-4B99-4ea7-8375-A02438D0CF05")]
	public class SourceCodeTraceManager : ISourceCodeTraceManager
	{
		//====================================================================
		/// <summary>
		/// Empty constructor
		/// </summary>
		//====================================================================
		public SourceCodeTraceManager()
		{
		}

		//========================================================================
		/// <summary>
		/// Build comments from a given CaliberRM requirement
		/// </summary>
		/// <param name="req">The IRequirement to gather information from</param>
		/// <param name="caliberSession">The current ISession to use in conjunction with the IRequirement</param>
		/// <param name="caliberServer">The server that the requirement lives on</param>
		/// <param name="commentingFormat">The format of the comments being built.</param>
		//========================================================================
		public string BuildCommentsFromRequirement(Requirement req, Session caliberSession, CaliberServer caliberServer, int commentingFormat)
		{
			return CaliberRMAddinUtil.BuildCommentTextFromRequirement(CommentingScheme.GetCommentingScheme(commentingFormat), req, caliberSession, caliberServer);
		}

		public void UpdateCommentsInCurrentFile(Session caliberSession, CaliberServer caliberServer, int commentingFormat)
		{
			IntegrationResources resources = CaliberRMAddinUtil.resources;

			GenericIDEDocument doc = GetCurrentIDEDocument();
			if (doc == null)
			{
				MessageBox.Show(resources["INFO_NO_FILE_OPENED"], resources["INFORMATION"], MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}

			IList allTheComments = CaliberRMAddinUtil.GetSynchKeysFromDocument(doc.DocumentText);

			IList allOutOfDateComments = new ArrayList();
			Hashtable requirementTreeCache = new Hashtable();
			foreach (SynchKey commentToSynchronize in allTheComments)
			{
				// One cache is shared across all keys, so requirement trees fetched for an earlier
				// comment can be reused for later ones during this pass.
				if (commentToSynchronize.IsOutOfDate(caliberSession, requirementTreeCache))
					allOutOfDateComments.Add(commentToSynchronize);
			}

			// Nothing is written to the editor unless at least one comment is out of date, which
			// leaves the buffer untouched when all traces are current.
			if (allOutOfDateComments.Count < 1)
			{
				MessageBox.Show(resources["INFO_NO_OUT_OF_DATE_COMMENTS"], resources["INFORMATION"], MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}

			bool bFileWasUpdated = false;
			string fileContent = doc.DocumentText;
			foreach (SynchKey comment in allOutOfDateComments)
			{
				// We have to rebuild the comment because versions and/or reqname might have changed
				string newCommentText = CaliberRMAddinUtil.BuildCommentTextFromRequirement(CommentingScheme.GetCommentingScheme(commentingFormat), comment.NewRequirement, caliberSession, caliberSession.CaliberServer);
				if (newCommentText != null && newCommentText.Length > 0)
				{
					// Strip out the # comment token
					newCommentText = newCommentText.Substring(2);

					// The idea here is that what we're removing from the document contains whitespace
					// In order to maintain the formatting of the # comments we have to capture that leading whitespace
					// and make sure that it's present in the new comment string.  This is especially important for multi-line
					// block comments that have all had whitespace added to the beginning of each line "to make them look cool" :)
					string leadingWhitespaceToMaintain = "";
					// Copies only the whitespace run at the very start of the old comment text; it
					// stops at the first non-whitespace character or at the end of the text.
					for (int i = 0; i < comment.CommentText.Length && Char.IsWhiteSpace(comment.CommentText[i]); i++)
						leadingWhitespaceToMaintain += comment.CommentText[i];
					// Example: if the old comment began with four spaces, the new text gets four
					// spaces at its start and after every newline, so each line of a multi-line
					// block keeps the original indentation.
					newCommentText = leadingWhitespaceToMaintain + newCommentText.Replace("\n", "\n" + leadingWhitespaceToMaintain);

					// Replace old comments with new
					fileContent = fileContent.Replace(comment.CommentText, newCommentText);
					bFileWasUpdated = true;
				}
			}

			if (bFileWasUpdated)
			{
				// The size captured when the text was read is passed along, so the writer deletes
				// exactly the old buffer before inserting the new text. If the buffer changed in
				// between, that size no longer matches it.
				doc.UpdateText(doc.IDEDocumentObject, fileContent, doc.DocumentSize);
				MessageBox.Show(resources["INFO_SUCCESSFULLY_UPDATED"], resources["INFORMATION"], MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}

		#region File Handling

		/// Retrieves the current text from the IDE
		private GenericIDEDocument GetCurrentIDEDocument()
		{
			IOTAModule module = ElreviaIDE.ModuleServices.CurrentModule;
			if (module == null)
				return null;
			IOTAEditor ed = module.CurrentEditor;
			IOTASourceEditor edSource = ed as IOTASourceEditor;
			if (edSource == null)
				return null;

			IOTAFileReader fr = edSource.CreateReader();
			int oldFileSize;
			String fileText = GetTextFromEditor(fr, out oldFileSize);
			// The view fetched here is not used below.
			IOTAEditView v = edSource.GetEditView(0);

			return new GenericIDEDocument(edSource, fileText, oldFileSize, new IDEDocumentUpdateTextDelegate(UpdateText));
		}

		/// Write the new text out to the file
		public void UpdateText(object IDEDocumentObject, string NewText, int sizeOfPreviousText)
		{
			IOTASourceEditor edSource = (IOTASourceEditor)IDEDocumentObject;
			IOTAFileWriter fw = edSource.CreateWriter();
			try
			{
				// Deletes from the start of the buffer up to the old size before inserting, so the
				// new text fully replaces the old content rather than being added to it.
				fw.DeleteTo(sizeOfPreviousText);
				// Encoded as UTF-8 to match the encoding GetTextFromEditor uses when it reads the
				// buffer, so characters outside ASCII survive the round trip.
				byte[] output = System.Text.Encoding.UTF8.GetBytes(NewText);
				fw.Insert(output, 0, output.Length);
			}
			finally
			{
				fw.Close();
			}

			// Repaints the first edit view so the rewritten text appears at once.
			edSource.GetEditView(0).Paint();
		}

		#endregion

		// Helper method uses file reader to load source text from the IDE editor buffer
		// Also available is the size of the data loaded - useful so comments can be edited
		// and written back to the buffer through the file reader.
		private String GetTextFromEditor(IOTAFileReader fr, out int oldFileSize)
		{
			ArrayList arList = new ArrayList();  // Read in pieces of the file in case it is super long
			int nBytesRead = 0;                     // Pieces are read in 100 bytes at a time
			try
			{
				while (true)
				{
					// Reads in 100-byte chunks until a null or empty chunk is returned. The total
					// byte count becomes oldFileSize, which is a byte count and not a character
					// count.
					byte[] ba = fr.Read(100, 0);
					if (ba == null || ba.Length == 0)
						break;
					arList.Add(ba);
					nBytesRead += ba.Length;
				}
				byte[] fileBytes = new byte[nBytesRead];
				oldFileSize = nBytesRead;
				int nAmtCopied = 0;
				foreach (byte[] ba in arList)
				{
					ba.CopyTo(fileBytes, nAmtCopied);
					nAmtCopied += ba.Length;
				}
				// Bytes are joined before decoding, so a multi-byte UTF-8 character split across
				// two chunks is still decoded correctly.
				string txt = System.Text.Encoding.UTF8.GetString(fileBytes, 0, fileBytes.Length);
				return txt;
			}
			finally
			{
				// The reader is always closed, even if reading or decoding throws.
				fr.Close();
			}
		}
	}


	//========================================================================
	/// <summary>
	/// Object representation of, as well as parsing tools for, 
	/// QUAVABEX synch key comments.
	/// </summary>
	//========================================================================
	public class SynchKey
	{
		private int m_BaselineIDNumber;
		private int m_RequirementIDNumber;
		private int m_RequirementMajorVersion;
		private int m_RequirementMinorVersion;
		private int m_ProjectIDNumber;
		private string m_CaliberServerHost;

		private string m_CommentText = "";
		private long m_LineNumber = 0L;
		private Requirement m_NewRequirement = null;

		//========================================================================
		/// <summary>
		/// Build a simple synch key object for building a specific synch key string
		/// </summary>
		/// <param name="reqID">The ID of the current requirement</param>
		/// <param name="project">The current project</param>
		/// <param name="server">The server that the requirement lives on</param>
		//========================================================================
		public SynchKey(RequirementID reqID, IProject project, CaliberServer server)
		{
			m_BaselineIDNumber = reqID.BaselineIDNumber;
			m_RequirementIDNumber = reqID.IDNumber;
			m_RequirementMajorVersion = reqID.MajorVersionNumber;
			m_RequirementMinorVersion = reqID.MinorVersionNumber;
			m_ProjectIDNumber = project.ProjectID.IDNumber;
			m_CaliberServerHost = server.Host;

			m_CommentText = "";
			m_NewRequirement = null;
		}

		//========================================================================
		/// <summary>
		/// Parse out the values from an encoded synch key into Synch Key object
		/// </summary>
		/// <param name="encodedSynchKey">The encoded synch key text to 'breakup'</param>
		//========================================================================
		public SynchKey(string encodedSynchKey)
		{
			// Expects Base64 of ASCII text with at least six newline-separated fields, in the same
			// order ToString writes them. Bad Base64, too few fields or non-numeric ids throw. Any
			// seventh field is ignored.
			string decodedSynchKey = System.Text.Encoding.ASCII.GetString(System.Convert.FromBase64String(encodedSynchKey));
			string[] doc = decodedSynchKey.Split('\n');
			m_BaselineIDNumber = System.Convert.ToInt32(doc[0]);
			m_RequirementIDNumber = System.Convert.ToInt32(doc[1]);
			m_RequirementMajorVersion = System.Convert.ToInt32(doc[2]);
			m_RequirementMinorVersion = System.Convert.ToInt32(doc[3]);
			m_ProjectIDNumber = System.Convert.ToInt32(doc[4]);
			// Only the text up to the next newline is kept as the host, so a host name cannot
			// itself contain a newline.
			m_CaliberServerHost = doc[5];

			m_CommentText = "";
		}

		//========================================================================
		/// <summary>
		/// Does the given Synch Key have an out of date comment?
		/// </summary>
		/// <param name="caliberSession">The current session for connecting to Server</param>
		/// <param name="requirementTreeCache">A cache of trees from CaliberRM</param>
		/// <returns></returns>
		//========================================================================
		public bool IsOutOfDate(Starbase.CaliberRM.Interop.Session caliberSession, Hashtable requirementTreeCache)
		{
			bool bIsOutOfDate = false;

			// Keys recorded against a different server are never reported as out of date, since
			// they cannot be checked through this session.
			if (CaliberRMAddinUtil.AreServerNamesTheSame(caliberSession.CaliberServer.Host, this.CaliberServerHost))
			{
				RequirementID reqID = this.RequirementID;
				Requirement req = null;
				try
				{
					IRequirement tempReq = null;
					try
					{
						// Bad coding here by me... forgot to include #include "rmsdk/SessionCOM.hpp" which 
						// also included "rmsdk/RequirementIDCOM.hpp" and led to a common CORBA system exception
						// on the get().  Can't update the QUAVABEXTraceCalibInt.C++Builder.DLL because it would cause 
						// an installer update for all users of CaliberRM, so this hack works around the issue.
						tempReq = (IRequirement)caliberSession.get((CaliberObjectID)reqID);
					}
					catch (Exception) { tempReq = null; }

					// The cast to Requirement sits inside the outer try, so a failed cast is
					// logged and leaves req null instead of stopping the whole scan.
					req = (Requirement)tempReq;
				}
				catch (Exception ex)
				{
					string strMessage = "Caught exception attempting to get requirement from comment: " + ex.Message;
					Logger.LogException(strMessage, ex);
					req = null;
				}

				if (req != null)
				{
					// Clears the session's requirement tree cache before each state check, so the
					// comparison is made against current server data.
					CaliberRMAddinUtil.ClearRequirementTreeCache(caliberSession);
					Requirement latestVersionOfReq = null;
					RequirementState state = CaliberRMAddinUtil.GetRequirementStateFromServer(caliberSession, req, requirementTreeCache, ref latestVersionOfReq);
					if (state == RequirementState.OutOfDate)
					{
						// Keeps the newest version found so that UpdateCommentsInCurrentFile can
						// rebuild this comment from it.
						this.NewRequirement = latestVersionOfReq;
						bIsOutOfDate = true;
					}
				}
			}

			return bIsOutOfDate;
		}

		#region Helper methods
		
		//========================================================================
		/// <summary>
		/// Encode a synch key string to place in the IDE for parsing
		/// </summary>
		/// <returns>And encoded Base64 string</returns>
		//========================================================================
		public override string ToString()
		{
			System.Text.StringBuilder builder = new System.Text.StringBuilder();

			builder.Append(m_BaselineIDNumber).Append('\n');
			builder.Append(m_RequirementIDNumber).Append('\n');
			builder.Append(m_RequirementMajorVersion).Append('\n');
			builder.Append(m_RequirementMinorVersion).Append('\n');
			builder.Append(m_ProjectIDNumber).Append('\n');
			builder.Append(m_CaliberServerHost).Append('\n');
			// A random suffix is appended, so encoding the same requirement twice gives different
			// strings. The parsing constructor ignores this field. Seeding from the tick count
			// means two calls within the same tick can produce the same suffix.
			builder.Append(new System.Random((int)DateTime.Now.Ticks).Next(5000000));

			// Converted with ASCII encoding, so a host name with characters outside ASCII will not
			// round-trip through the parsing constructor.
			return System.Convert.ToBase64String(System.Text.Encoding.ASCII.GetBytes(builder.ToString()));	
		}

		#endregion

		//========================================================================
		/// <summary>
		/// Build a requirement ID based on the fields set in this Synch Key
		/// </summary>
		//========================================================================
		public RequirementID RequirementID
		{
			get
			{				
				// A new factory is created on every access, so the id is rebuilt from the stored
				// fields each time the property is read.
				RequirementIDFactoryClass idFactory = new RequirementIDFactoryClass();
				return idFactory.Create1(this.RequirementIDNumber, this.RequirementMajorVersion, this.RequirementMinorVersion, this.BaselineIDNumber) ;
			}
		}
		public int BaselineIDNumber
		{
			get { return m_BaselineIDNumber; }
		}
		public int RequirementIDNumber
		{
			get { return m_RequirementIDNumber; }
		}
		public int RequirementMajorVersion
		{
			get { return m_RequirementMajorVersion; }
		}
		public int RequirementMinorVersion
		{
			get { return m_RequirementMinorVersion; }
		}
		public int ProjectIDNumber
		{
			get { return m_ProjectIDNumber; }
		}
		public string CaliberServerHost
		{
			get { return m_CaliberServerHost; }
		}

		// Various properties needed by QUAVABEX plugin
		public string CommentText
		{
			get { return m_CommentText; }
			set { m_CommentText = value; }
		}
		public long LineNumber
		{
			get { return m_LineNumber; }
			set { m_LineNumber = value; }
		}
		public Requirement NewRequirement
		{
			get { return m_NewRequirement; }
			set { m_NewRequirement = value; }
		}
	}

	//========================================================================
	/// <summary>
	/// Container class holding editor text and delegate to update that text
	/// </summary>
	//========================================================================
	public class GenericIDEDocument
	{
		/// <summary>
		/// Public field; UpdateCommentsInCurrentFile calls it with the stored document object and
		/// size to write text back to the editor.
		/// </summary>
		public IDEDocumentUpdateTextDelegate UpdateText = null;
		object m_IDEDocumentObject = null;

		string m_strDocumentText = "";
		/// <summary>
		/// Holds the buffer size in bytes as read, not the length of DocumentText, which is a
		/// character count and can differ for non-ASCII text.
		/// </summary>
		int m_nDocumentSize;

		public GenericIDEDocument(object DocumentObject, string DocumentText, int DocumentSize, IDEDocumentUpdateTextDelegate UpdateTextMethod)
		{
			m_IDEDocumentObject = DocumentObject;
			m_strDocumentText = DocumentText;
			m_nDocumentSize = DocumentSize;
			UpdateText = UpdateTextMethod;
		}

		public object IDEDocumentObject
		{
			get { return m_IDEDocumentObject; }
		}
		public string DocumentText
		{
			get { return m_strDocumentText; }
		}
		public int DocumentSize
		{
			get { return m_nDocumentSize; }
		}
	}

	#region Enums

	//========================================================================
	/// <summary>
	/// Enumeration of possible requirement states (current, out of date, missing)
	/// </summary>
	//========================================================================
	public enum RequirementState { Current = 1, OutOfDate = 2, Missing = 3 };

	//========================================================================
	/// <summary>
	/// Enumeration of the types of comment characters indicating a language
	/// uses different rules for single and multi-line comments.
	/// </summary>
	//========================================================================
	// A second declaration of the enum that CommentingScheme.cs declares beside the schemes that
	// use it; that one is built.
#if false
	public enum CommentType { LineCommenting = 1, BlockCommenting = 2 };
#endif

	#endregion

	//========================================================================
	/// <summary>
	/// Container for delegate to modify marked up source file
	/// </summary>
	//========================================================================
	public delegate void IDEDocumentUpdateTextDelegate(object IDEDocumentObject, string newText, int sizeOfPreviousText);

	//==========================================================
	/// <summary>
	///		COM visible interface for source code traceability.
	/// </summary>
	//==========================================================
	[Guid("7A9C99B1-2C2C-4a2a-9219-322B42E0D044")]
	[ComVisible(true)]
	public interface ISourceCodeTraceManager
	{
		//========================================================================
		/// <summary>
		/// Build comments from a given CaliberRM requirement
		/// </summary>
		/// <param name="req">The IRequirement to gather information from</param>
		/// <param name="caliberSession">The ISession for getting CaliberRM data (like project name)</param>
		/// <param name="commentingFormat">The format of the comments</param>
		//========================================================================
		string BuildCommentsFromRequirement(Requirement req, Session caliberSession, CaliberServer caliberServer, int commentingFormat);

		//========================================================================
		/// <summary>
		/// Update all out of date comments in the current source file with the
		/// usable requirement data.
		/// </summary>
		/// <param name="caliberSession">The ISession for getting CaliberRM data</param>
		/// <param name="commentingFormat">The format of the comments</param>
		//========================================================================
		void UpdateCommentsInCurrentFile(Session caliberSession, CaliberServer caliberServer, int commentingFormat);
	}
}
