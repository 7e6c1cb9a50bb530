using System;

using Elrevia.Studio.ToolsAPI;

namespace Elrevia.Studio.Together.Impl.Output
{
	/// <summary>
	/// A single-line message with no children, always reported at line 1, column 1.
	/// </summary>
	public class QUAVABEXCustomMessage : IOTACustomMessage
	{
		private string lineText = String.Empty;
		private string fileName = String.Empty;

		/// <summary>
		/// fileName may be null; the output pane passes null for plain text lines.
		/// </summary>
		public QUAVABEXCustomMessage(string fileName, string message)
		{
			this.fileName = fileName;
			this.lineText = message;
		}

		public int ColumnNumber
		{
			get { return 1; }
		}

		public int ChildCount
		{
			get { return 0; }
		}

		public int LineNumber
		{
			get { return 1; }
		}

		public void ShowHelp()
		{
		}

		public string FileName
		{
			get { return fileName; }
		}

		public IOTACustomMessage GetChild(int index)
		{
			return null;
		}

		public string LineText
		{
			get { return lineText; }
		}
	}
}
