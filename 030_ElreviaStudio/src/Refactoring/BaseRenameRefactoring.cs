/*
 * Base for rename refactorings that stage each rename as text edits in per-file buffers and then
 * commit them. A derived class's DoFindRenameReferences, run from setup, reports each occurrence
 * to AddRenameReference. That call opens a buffer for each new file, records the file for undo and
 * replaces the old name with newName. DoRefactoringWork first checks that no buffer changed since
 * setup, and redoes the setup if one did or none exist. It then commits every buffer in the order
 * its file was first seen, and SaveChangedFiles saves them in that order. GetRefactoringNode
 * describes the symbol as XML, built once from GetSymbolInformation and cached until
 * ResetRefactoringNode.
 */
using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using Elrevia.Studio;
using Elrevia.Studio.ToolsAPI;

namespace Elrevia.Studio.Refactoring
{
	/// <summary>
	/// base class for all rename refactorings
	///     the derived rename classes implement
	///     DoFindRenameReferences
	///     GetSymbolInformation
	/// </summary>
	public abstract class BaseRenameRefactoring : BaseRefactoring
	{
		protected string newName;
		/// <summary>
		/// When true, SetupRename applies the rename at once instead of only setting it up.
		/// </summary>
		private bool execNow;
		private Hashtable sourceBuffers;
		/// <summary>
		/// Keeps files in first-seen order, since Hashtable enumeration order is not defined;
		/// commits and saves follow this list.
		/// </summary>
		private ArrayList sourceFileNames;
		private XmlElement refactoringNode;

        #region constructors
		
		public BaseRenameRefactoring(string newName, bool execNow) : base()
		{
			this.newName = newName;
			this.execNow = execNow;
		}

        #endregion constructors

        #region main work of rename

		public void SetupRename(string description)
		{
			CreateRootNode(description);
			if (execNow)
				DoRefactoring();
			else
				SetupRefactoring();
		}
		
		public void SetupRename(string oldTypeName, string oldName, string nsName, 
		                        string modName, string ext)
		{
			string format = GlobalResources.GetString("strRenameDescription");
			// Format arguments go in this order: old type name, old name, new name, namespace,
			// module, extension.
			string descr = String.Format(format, oldTypeName, oldName, 
										newName, nsName, modName, ext);
			SetupRename(descr);
		}

        protected override System.Collections.IEnumerable GetBufferPositions()
		{
			// Null when no reference has been recorded yet or the buffers were freed.
			if (sourceBuffers != null)
				return sourceBuffers.Values;
			else
				return null;
		}
		
		protected void AddRenameReference(string lineText, string filename, int line, 
			int col, int location, int length, int boldStart, int boldEnd)
		{
			if (sourceBuffers == null)
			{
				sourceBuffers = new Hashtable();
				sourceFileNames = new ArrayList();
			}
				
			BufferPositions buffer = (BufferPositions)sourceBuffers[filename];

			// The first reference in a file opens its buffer, lists the file and saves an undo
			// copy; later references in that file reuse the buffer.
			if (buffer == null)
			{
				String shortName = Path.GetFileName(filename);
				buffer = new BufferPositions(filename, shortName);
				sourceBuffers[filename] = buffer;
				sourceFileNames.Add(filename);
				
				// we are going to change this file, save a copy.
				// if undo is requested, we will restore every file
				// we have saved here.  this works even if two
				// different renames are executed in a row
				AddFileToUndoList(filename);
			}
				
			// Replaces length characters at location with newName, e.g. location 120, length 3
			// over "Foo" with newName "Bar2" puts "Bar2" at 120.
			buffer.DeleteText(location, length);
			buffer.AddText(location, newName);
			
			AddFileLine(filename, line, col, boldStart, boldEnd, lineText);
		}
		protected override void DoRefactoringWork()
		{
			if (!RefactoringApplied)
			{
				try
				{
					bool isDirty;
					
					// With no buffers at all, setup is treated as needing a rerun.
					isDirty = sourceBuffers == null;
					
					if (sourceBuffers != null)
					{
						foreach (BufferPositions buffer in sourceBuffers.Values)
						{
							// Stops at the first modified buffer, so isDirty ends true if any
							// buffer was modified and false otherwise.
							isDirty = buffer.Modified;
							if (isDirty)
								break;
						}
					}
					
					if (isDirty)
					{
						// The message is shown only when buffers existed, that is when files
						// changed, not when setup never produced any.
						if (sourceBuffers != null)
							StatusMessage( GlobalResources.GetString("strFilesChangedSettingup"));

						// some files were changed, the user responded
						// to the dialog asking us to regenerate the 
						// source positions

						// throw away any info we have
						ClearNodeData();
						FreeBuffers();

						// and redo the setup
						SetupRefactoring();
						// Waits for the new setup to finish, so the null check below sees its
						// result.
						DoWaitForThread();

						// if it still failed, give up
						if (sourceBuffers == null)
						{
							AddError( GlobalResources.GetString("strFailedToSetupRef"));
							StatusMessage("");
							return;
						}
					}
				}
				catch (Exception e)
				{
					// it didn't work, not files changed, an internal error
					ClearNodeData();
					FreeBuffers();
					AddError( GlobalResources.GetString("strFailedToApplyRenameRef"));
					AddError(e.Message);
					StatusMessage("");
					return;
				}
				
				// The undo label is made before commits, even when no file ends up being changed.
				CreateUndoLabel();

				if (sourceFileNames != null)
				{
					// Marked applied before committing, so a failed commit still counts as applied
					// and the work is not repeated.
					RefactoringApplied = true;
					
					int counter;
					
					for(counter = 0; counter < sourceFileNames.Count; counter++)
					{
						BufferPositions buffer = 
							(BufferPositions)sourceBuffers[ sourceFileNames[counter]];

						try
						{
							buffer.CommitChanges();
						}
						catch (Exception e)
						{
							String shortName = Path.GetFileName(buffer.Filename);
							// Errors are reported per file with its short name, and the loop goes
							// on, so one failing file does not stop the others.
							AddError( shortName + ": " + e.Message);
						}
					}
				}
			}
		}
		
		protected override void SaveChangedFiles()
		{
			if (sourceFileNames != null)
			{
				for(int counter = 0; counter < sourceFileNames.Count; counter++)
				{
					BufferPositions buffer = 
						(BufferPositions)sourceBuffers[sourceFileNames[counter]];

					try
					{
						buffer.SaveChanges();
					}
					catch (Exception e)
					{
						String shortName = Path.GetFileName(buffer.Filename);
						AddError( shortName + ": " + e.Message);
					}
				}
			}
		}
		
		protected override void Closed()
		{
			FreeBuffers();
		}
		
		private void FreeBuffers()
		{
			if (sourceBuffers != null)
			{
				foreach (BufferPositions buffer in sourceBuffers.Values)
					((IDisposable)buffer).Dispose();

				sourceBuffers = null;
				sourceFileNames = null;
			}
		}
		
		protected override void DoSetupRefactoring()
		{
			ClearNodeData();

			try
			{
				DoFindRenameReferences();
			}
			catch (Exception e)
			{
				// Any exception from the derived search becomes an error node; buffers filled
				// before the throw are kept.
				AddError(e.Message);
			}
		}

        #endregion main work of rename
        
        #region refactor service callbacks
        
		protected abstract void DoFindRenameReferences();
		
		protected void ResetRefactoringNode()
		{
			refactoringNode = null;
		}

		protected override XmlElement GetRefactoringNode()
		{
			if (refactoringNode == null)
			{
				// This local newName hides the field, so the XML takes its NewName from
				// GetSymbolInformation, not from the field.
				string nsName,oldName,newName,kind,type,
					   parentClass,paramSig,returnSig;
				string project, outputName, personality;
				
				GetSymbolInformation(out nsName, out oldName,
					out newName, out kind, out type, out parentClass,
					out paramSig, out returnSig, out project,
					out outputName, out personality);

				// load the information we have about
				// the symbol to be renamed
                const string xmlFormat =
					@"<Refactorings>
						<Refactoring Kind=""RenameRefactoringKind"">
							<Symbol
								Namespace=""{0}"" 
								OldName=""{1}"" 
								NewName=""{2}"" 
								Kind=""{3}"" 
								Type=""{4}""
								ParentClass=""{5}""
								ParamSignature=""{6}""
								ReturnSignature=""{7}"">
							</Symbol>
							<Project
								Name=""{8}""
								OutputName=""{9}""
								Personality=""{10}""/>
						</Refactoring></Refactorings>";
				
				// EncodeName escapes characters not allowed in XML names, e.g. a space becomes
				// "_x0020_", so the values cannot break the attributes.
				string refactoringXml = System.String.Format(xmlFormat, XmlConvert.EncodeName(nsName)
					, XmlConvert.EncodeName(oldName), XmlConvert.EncodeName(newName)
					, XmlConvert.EncodeName(kind), XmlConvert.EncodeName(type)
					, XmlConvert.EncodeName(parentClass)
					, XmlConvert.EncodeName(paramSig)
					, XmlConvert.EncodeName(returnSig), XmlConvert.EncodeName(project)
					, XmlConvert.EncodeName(outputName), XmlConvert.EncodeName(personality));
				
				XmlDocument xml = new XmlDocument();
				xml.LoadXml(refactoringXml);
				// LoadXml drops the whitespace between elements by default, so the first child of
				// the root is the Refactoring element.
				refactoringNode = (XmlElement)xml.DocumentElement.ChildNodes[0];
			}
			
			return refactoringNode;
		}
        
		protected abstract void GetSymbolInformation(
			out string namespaceName,
			out string oldName, out string newName,
			out string symbolKind,
			out string typeName,
			out string parentClass,
			out string paramSig, out string returnSig,
			out string project, out string outputName,
			out string personality);

		#endregion refactor service callbacks
	}
}
