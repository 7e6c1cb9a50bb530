/*
 * Base for a change-parameters refactoring that collects per-file text edits, lists where they
 * occur and commits them to source buffers. SetupChangeParams builds the description root and then
 * either applies at once or only prepares, depending on the constructor flag. Preparing clears
 * results and calls the subclass's DoFindReferences, which reports each hit through
 * AddChangeParamsReference. That method lazily creates one BufferPositions per file and replaces
 * the span there. Applying first re-runs setup when there are no buffers or any buffer reports
 * Modified, then commits each file in first-seen order.
 */
using System;
using System.IO;
using System.Collections;
using System.Xml;

using Elrevia.Studio.ToolsAPI;

namespace Elrevia.Studio.Refactoring
{
	public abstract class BaseChangeParamsRefactoring : BaseRefactoring
	{
		private bool execNow;
		/// <summary>
		/// SetupChangeParams formats this into the description; if it is still null, it appears as
		/// empty.
		/// </summary>
		protected string	newSignature;
		/// <summary>
		/// Keys are full filenames and values are BufferPositions. Null means there are no prepared
		/// edits.
		/// </summary>
		private Hashtable			sourceBuffers;
		/// <summary>
		/// Files are kept in first-seen order because Hashtable order is unspecified, and commits
		/// follow this list.
		/// </summary>
		private ArrayList			sourceFileNames;
		private XmlElement			refactoringNode;

		// derived class implement this to get refactoring results
		protected abstract void DoFindReferences();
		protected abstract void GetSymbolInformation(out string namespaceName, out string oldParamSig, out string newParamSig,
													 out string symbolKind, out string returnSig, out string containingUnit,
													 out string project, out string outputName, out string personality);

		public BaseChangeParamsRefactoring(bool execNow)
		{
			this.execNow = execNow;
		}

		/// <summary>
		/// Format slots {0} to {5} take method, old params, newSignature, namespace, module and
		/// extension in that order.
		/// </summary>
		public void SetupChangeParams(string methodName, string oldParams, string nsName, string modName, string ext)
		{
			string refTemplate = GlobalResources.GetString("strChangeParamsDescription");
			string refDesc = string.Format(refTemplate, methodName, oldParams, newSignature, nsName, modName, ext);
			this.CreateRootNode(refDesc);			
			if (execNow)
				this.DoRefactoring();
			else
				this.SetupRefactoring();
		}

		/// <summary>
		/// Exceptions from the search become error entries instead of propagating to the caller.
		/// </summary>
		protected override void DoSetupRefactoring()
		{
			this.ClearNodeData();
			try
			{
				this.DoFindReferences();
			}
			catch(Exception exc)
			{
				this.AddError(exc.Message);
			}			
		}

		/// <summary>
		/// Both collections are nulled together, so a null sourceBuffers reliably means nothing is
		/// prepared.
		/// </summary>
		private void FreeBuffers()
		{
			if (sourceBuffers != null)
			{
				foreach (BufferPositions bf in sourceBuffers.Values)
					((IDisposable)bf).Dispose();
				sourceBuffers = null;
				sourceFileNames = null;
			}
		}

		protected override void DoRefactoringWork()
		{
			// Once applied, further calls do nothing.
			if (!RefactoringApplied)
			{
				bool modified;
				try
				{
					// Edits computed against old text would be stale. For example, with buffers
					// for a.cs and b.cs where b.cs is Modified, setup runs again from scratch.
					modified = sourceBuffers == null;
					if (sourceBuffers != null)
					{
						foreach (BufferPositions bf in sourceBuffers.Values)
							if (bf.Modified)
							{
								modified = true;
								break;
							}
					}
					if (modified)
					{
						// The status message shows only when earlier buffers existed, not on a
						// first apply.
						if (sourceBuffers != null)
							StatusMessage(GlobalResources.GetString("strFilesChangedSettingup"));
						this.ClearNodeData();
						this.FreeBuffers();
						this.SetupRefactoring();
						// This waits for the setup started above before checking its result. If
						// setup failed or found no references, sourceBuffers stays null and the
						// method stops with an error.
						this.DoWaitForThread();
						if (sourceBuffers == null)
						{
							this.AddError(GlobalResources.GetString("strFailedToSetupRef"));
							StatusMessage("");
							return;
						}
					}
				}
				catch (Exception ex)
				{
					// Everything is cleared so a later apply starts fresh.
					ClearNodeData();
					FreeBuffers();
					AddError(GlobalResources.GetString("strFailedToApplyRenameRef"));
					AddError(ex.Message);
					StatusMessage("");
					return;
				}

				CreateUndoLabel();
				if (sourceFileNames != null)
				{
					// The refactoring is marked applied before the commits, so a failing file does
					// not allow a second apply. Per-file errors are recorded and the loop
					// continues.
					this.RefactoringApplied = true;
					for (int i = 0; i < sourceFileNames.Count; i++)
					{
						// this handles updating text changes		
						BufferPositions bf = (BufferPositions)sourceBuffers[sourceFileNames[i]];
						try
						{
							bf.CommitChanges();
						}
						catch(Exception ex)
						{
							string FileName = Path.GetFileName(bf.Filename);
							AddError(FileName + ": " + ex.Message);
						}
					}
				}
			}            
		}

		/// <summary>
		/// EncodeName escapes characters that are invalid in XML names, such as a space becoming
		/// _x0020_, so "int x" becomes "int_x0020_x". This also keeps quotes from breaking the
		/// attributes.
		/// </summary>
		protected override XmlElement GetRefactoringNode()
		{
			if (refactoringNode == null)
			{
				string namespaceName, oldParamSig, newParamSig, symbolKind, returnSig, containingUnit;
				string project, outputName, personality;
				GetSymbolInformation(out namespaceName, out oldParamSig, out newParamSig, out symbolKind, out returnSig, out containingUnit,
					out project, out outputName, out personality);

				string refTemplate =
					"<Refactorings>\t<Refactoring Kind=\"{0}\">\t\t<Symbol" +
					"\t\t\tNamespace=\"{1}\"" +
					"\t\t\tKind=\"{2}\"" + 
					"\t\t\tOldParamSignature=\"{3}\"" + 
					"\t\t\tNewParamSignature=\"{4}\"" + 
					"\t\t\tReturnSignature=\"{5}\"" +
                    "           ContainingUnit=\"{6}\">" +
					"\t\t</Symbol>" +
					"\t\t<Project" + 
					"\t\t\tName=\"{7}\"" +
					"\t\t\tOutputName=\"{8}\"" +
					"\t\t\tPersonality=\"{9}\"/>" + 
					"\t</Refactoring></Refactorings>";
				string refXml = string.Format(refTemplate, 
					XmlConvert.EncodeName(RefactoringKinds.ChangeParamsKind),
					XmlConvert.EncodeName(namespaceName), 
					XmlConvert.EncodeName(symbolKind),
					XmlConvert.EncodeName(oldParamSig),
					XmlConvert.EncodeName(newParamSig),
					XmlConvert.EncodeName(returnSig),
					XmlConvert.EncodeName(containingUnit),
					XmlConvert.EncodeName(project),
					XmlConvert.EncodeName(outputName),
					XmlConvert.EncodeName(personality));

				// now doctor xml
				XmlDocument xdoc = new XmlDocument();
				xdoc.LoadXml(refXml);
					
				// LoadXml drops whitespace-only text by default, so the first child is the
				// Refactoring element, not the tab before it.
				refactoringNode = (XmlElement)xdoc.DocumentElement.ChildNodes[0];
			}
			return refactoringNode;
		}

        /// <summary>
        /// Each call replaces length characters at location with newText in that file's buffer and
        /// adds a display entry for the line.
        /// </summary>
        protected void AddChangeParamsReference(string lineText, string filename, int line, int col, 
            int location, int length, int boldStart, int boldEnd, string newText)
        {
            BufferPositions bp;
            if (sourceBuffers == null)
            {
                sourceBuffers = new Hashtable();
                sourceFileNames = new ArrayList();
            }

            bp = (BufferPositions)sourceBuffers[filename];
            // On the first hit in a file, a buffer is created, its order is recorded and the file
            // is registered for undo just once.
            if (bp == null)
            {
                string shortname = Path.GetFileName(filename);
                bp = new BufferPositions(filename, shortname);
                sourceBuffers[filename] = bp;
                sourceFileNames.Add(filename);
                AddFileToUndoList(filename);
            }
            bp.DeleteText(location, length);
            bp.AddText(location, newText);
            AddFileLine(filename, line, col, boldStart, boldEnd, lineText);
        }
    }
}
