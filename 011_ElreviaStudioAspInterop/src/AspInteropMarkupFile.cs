/*
 * Presents an AspMarkupFile through the markup-file interface, forwarding most members to the
 * wrapped file or its DocumentDirective. The file type and the directive check both come from the
 * wrapped file's runtime class, tested in the same order. UpdateDocumentDirective writes directive
 * attributes flagged as modified back into the EditorFile's text.
 */
using System;
using System.Collections;
using System.CodeDom;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Design;
using Elrevia.Studio.ToolsAPI;
using Elrevia.Studio.AspHost;

namespace Elrevia.Studio.AspInterop
{
	/// <summary>
	/// AspInteropMarkupFile implements the IAspInteropMarkupFile interface.
	/// </summary>
	internal class AspInteropMarkupFile : IAspInteropMarkupFile
	{
		private AspMarkupFile aspMarkupFile;

		public AspInteropMarkupFile(AspMarkupFile aspMarkupFile)
		{
			this.aspMarkupFile = aspMarkupFile;
		}

		/// <summary>
		/// Returns the AspMarkupFile of which this instance is a proxy.
		/// </summary>
		public AspMarkupFile AspMarkupFile
		{
			get
			{
				return aspMarkupFile;
			}
		}

		/// <summary>
		/// Returns false here; the interface property forwards to this virtual member so a derived
		/// wrapper can report a designer by overriding it.
		/// </summary>
		protected virtual bool HasHTMLDesigner
		{
			get
			{
				return false;
			}
		}

		bool IAspInteropMarkupFile.Modified
		{
			get { return aspMarkupFile.Modified; }
			set { aspMarkupFile.Modified = value; }
		}

		bool IAspInteropMarkupFile.HasHTMLDesigner
		{
			get { return HasHTMLDesigner; }
		}

		string IAspInteropMarkupFile.CodeBehindFileName
		{
			get
			{
				return aspMarkupFile.DocumentDirective.CodeBehind;
			}
			set
			{
				aspMarkupFile.DocumentDirective.CodeBehind = value;
			}
		}

		string IAspInteropMarkupFile.CodeBehindClassName
		{
			get
			{
				return aspMarkupFile.DocumentDirective.CodeBehindClassName;
			}
			set
			{
				aspMarkupFile.DocumentDirective.CodeBehindClassName = value;
			}
		}

		protected IOTAVirtualFile EditorFile
		{
			get { return aspMarkupFile.EditorFile; }
			set { aspMarkupFile.EditorFile = value; }
		}

		IOTAVirtualFile IAspInteropMarkupFile.EditorFile
		{
			get { return EditorFile; }
			set { EditorFile = value; }
		}

		bool IAspInteropMarkupFile.HasValidDocumentDirective
		{
			get
			{
				// True only when the directive's runtime type matches the file's kind, so an
				// AspPageFile whose directive is a MasterDirective yields false. The first
				// matching test wins, so a file class derived from another listed class would have
				// to be tested before it.
				DocumentDirective docdir = aspMarkupFile.DocumentDirective;
				if (aspMarkupFile is AspPageFile)
				{
					return docdir is PageDirective;
				}
				else if (aspMarkupFile is AspMasterFile)
				{
					return docdir is MasterDirective;
				}
				else if (aspMarkupFile is AspServiceFile)
				{
					return docdir is WebServiceDirective;
				}
				else if (aspMarkupFile is AspControlFile)
				{
					return docdir is ControlDirective;
				}
				else if (aspMarkupFile is AspApplicationFile)
				{
					return docdir is ApplicationDirective;
				}
				else if (aspMarkupFile is AspWebHandlerFile)
				{
					return docdir is WebHandlerDirective;
				}
				// Reached only when the wrapped file is none of the six listed kinds; the message
				// comes from the resource table.
				throw new Exception(AspGlobalResources.GetString("strUnknownFileType"));
			}
		}

		AspInteropMarkupFileType IAspInteropMarkupFile.FileType
		{
			get
			{
				if (aspMarkupFile is AspPageFile)
				{
					return AspInteropMarkupFileType.ASPX;
				}
				else if (aspMarkupFile is AspMasterFile)
				{
					return AspInteropMarkupFileType.Master;
				}
				else if (aspMarkupFile is AspServiceFile)
				{
					return AspInteropMarkupFileType.ASMX;
				}
				else if (aspMarkupFile is AspControlFile)
				{
					return AspInteropMarkupFileType.ASCX;
				}
				else if (aspMarkupFile is AspApplicationFile)
				{
					return AspInteropMarkupFileType.ASAX;
				}
				else if (aspMarkupFile is AspWebHandlerFile)
				{
					return AspInteropMarkupFileType.ASHX;
				}

				throw new Exception(AspGlobalResources.GetString("strUnknownFileType"));
			}
		}

		string IAspInteropMarkupFile.Text
		{
			get	{ return aspMarkupFile.Text; }
			set { aspMarkupFile.Text = value; }
		}

		string IAspInteropMarkupFile.DirectivesText
		{
			get { return aspMarkupFile.DirectivesText; }
		}

		int IAspInteropMarkupFile.DirectivesEnd
		{
			get { return aspMarkupFile.DirectivesEnd; }
		}

		void IAspInteropMarkupFile.UpdateDocumentDirective()
		{
			IOTAFileWriter writer = EditorFile.GetWriter();
			
			try
			{
				// For each modified attribute, text up to its Offset is copied, its old Length
				// characters are dropped and its current text inserted; with Offset 40 and Length
				// 12, characters 40 to 51 are replaced.
				foreach (DictionaryEntry entry in aspMarkupFile.DocumentDirective.Dictionary)
				{
					DirectiveAttribute attribute = entry.Value as DirectiveAttribute;
					// Entries that aren't a DirectiveAttribute, or are unchanged, are skipped and
					// so carried over by the next copy.
					if ((attribute != null) && (attribute.Modified))
					{
						// CopyTo to attribute.Offset
						writer.CopyTo(attribute.Offset);
						// DeleteTo to attribute.Offset + attribute.Length
						writer.DeleteTo(attribute.Offset + attribute.Length);
						// Insert attribute
						writer.Insert(attribute.ToString());
					}
				}
				// CopyTo the end of the file
				writer.CopyTo(Int32.MaxValue);
			}
			finally
			{
				// Runs even if an edit throws, so the writer is closed and its COM reference
				// released rather than left for the garbage collector.
				writer.Close();
				Marshal.ReleaseComObject(writer);
			}
		}
	}
}
