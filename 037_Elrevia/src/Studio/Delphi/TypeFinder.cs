/*
 * Finds classes descending from a given class by parsing candidate source files and collecting
 * object types whose direct ancestor is the class being sought. Each class found is then searched
 * for in turn, so indirect descendants are collected too. typesSearched stops any symbol from
 * being searched twice, and parentSymbol holds the class currently sought, saved and restored
 * around each recursion. Public symbols are searched across candidate files from the project
 * group, while others are searched only in their own unit's file. Progress text goes to the
 * optional status form.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Elrevia.Delphi;
using Elrevia.Studio.ToolsAPI;
using Elrevia.Studio.Delphi.STAPI;
using Elrevia.Studio.Refactoring;
using Elrevia.Studio;

namespace Elrevia.Studio.Delphi
{
	internal class TypeFinder
	{
		/// <summary>
		/// Collects the object types found over the whole search. It stays null if nothing is
		/// found, so FindTypes can return null.
		/// </summary>
		private System.Collections.ArrayList typesFound;
		private Interop.StatusForm statusForm = null;
		private System.Collections.ArrayList typesSearched = null;
		/// <summary>
		/// Holds the class symbols found in a single parsed file, and is reset at the start of each
		/// file.
		/// </summary>
		private System.Collections.ArrayList typeSymbolsFound = null;
		private Elrevia.Delphi.Symbol parentSymbol;

		public TypeFinder(Studio.Interop.StatusForm statusForm)
		{
			this.statusForm = statusForm;
		}

		public System.Collections.ArrayList FindTypes(Elrevia.Delphi.Symbol baseSymbol)
		{
			FindTypesForSymbol(baseSymbol);
			return typesFound;
		}

		private void FindTypesForSymbol(Elrevia.Delphi.Symbol sym)
		{
			if (this.typesSearched == null)
				this.typesSearched = new System.Collections.ArrayList();

			// A symbol already searched is skipped, which ends the recursion when classes reach
			// each other again.
			if (this.typesSearched.Contains(sym)) // found a type, this will lead to wild loops, so don't.
				return;

			this.typesSearched.Add(sym);

			this.parentSymbol = sym;
			SourceUnitType unit = sym.Container.SymType.Unit as SourceUnitType;
			// Only symbols whose container's type belongs to a source unit are searched.
			if (unit != null)
			{
				IOTAProject activeProject = unit.Project;
				if (activeProject != null)
				{
					DelphiProjectSymbolManager symManager = (DelphiProjectSymbolManager)activeProject.GetService(typeof(DelphiProjectSymbolManager));
					if (BaseRefactoringItem.IsPublicSymbol(sym) && activeProject != null)
					{
						IOTAModuleServices modService = ElreviaIDE.ModuleServices;
						IOTAProjectGroup projectGroup = modService.MainProjectGroup;
						Studio.Refactoring.ProjectGroupRefactoringManager groupRefactoringManager = null;
						// The project group's COM wrapper is released once the service has been
						// fetched, even if fetching it fails.
						try
						{
							groupRefactoringManager = (Studio.Refactoring.ProjectGroupRefactoringManager)projectGroup.GetService(
                     typeof(Studio.Refactoring.ProjectGroupRefactoringManager));
						}
						finally
						{
							if (projectGroup is Studio.Interop.IInteropModule)
							{
								System.Runtime.InteropServices.Marshal.ReleaseComObject(projectGroup);
								projectGroup = null;
							}
						}

						// The file table is case-insensitive, so a file listed by several
						// projects, or with differing case, is parsed only once per symbol.
						System.Collections.Hashtable searchedFiles = new System.Collections.Hashtable(StringComparer.CurrentCultureIgnoreCase);

						IOTAProject project = activeProject;
						StatusMessage(GlobalResources.GetString("strFindingCandidateFiles"));
						string name = sym.Name;
						foreach (Studio.Refactoring.ProjectCandidates prjCandidates in
                       groupRefactoringManager.FindCandidateFiles(project, name))
						{
							IOTAProject project2 = prjCandidates.project;
							DelphiProjectSymbolManager symManager2 = (DelphiProjectSymbolManager)
                        project2.GetService(typeof(DelphiProjectSymbolManager));
							if (symManager2 != null)
							{
								foreach (string filename in prjCandidates.candidates)
								{
									if (searchedFiles.Contains(filename) == false)
									{
										searchedFiles[filename] = true;
										DoFindChildTypes(symManager2, filename);
									}
								}
							}
						}
					}
					else if (symManager != null)
						DoFindChildTypes(symManager, unit.Filename);
				}
			}
		}

		private void StatusMessage(string message)
		{
			if (statusForm != null)
				statusForm.labelMessage.Text = message;
		}

		private void DoFindChildTypes(DelphiProjectSymbolManager psm, string filename)
		{
		   string shortFilename = System.IO.Path.GetFileName(filename);
		   string toolTipText = String.Format(GlobalResources.GetString("strLookingIn"), shortFilename);

			StatusMessage(toolTipText);

			Node node = psm.ParserGoal(filename);
			StatusMessage(toolTipText + @"...");
			if (node != null)
			{
				typeSymbolsFound = null;
				FindTypesInNode(node);
				if (typeSymbolsFound != null)
				{
					// The list is copied first because each nested FindTypesForSymbol call parses
					// files that reset typeSymbolsFound.
					Elrevia.Delphi.Symbol[] symbols = new Elrevia.Delphi.Symbol[typeSymbolsFound.Count];
					typeSymbolsFound.CopyTo(symbols, 0);
					Elrevia.Delphi.Symbol savedParent = this.parentSymbol;
					foreach (Elrevia.Delphi.Symbol sym in symbols)
						FindTypesForSymbol(sym);
					// Restored because the recursive calls overwrite parentSymbol, and later
					// matches in the caller's files still compare against the original class.
					this.parentSymbol = savedParent;
				}
			}
		}

		private void FindTypesInNode(Node parentNode)
		{
			AggregateNode agg = parentNode as AggregateNode;
			if (agg != null && agg.type != null)
			{
				ObjectType objectType = agg.type as ObjectType;
				if (objectType != null)
				{
					// Matches only direct descendants, by comparing the ancestor reference with
					// the sought type. Deeper levels are reached through recursion.
					if (objectType.Ancestor == this.parentSymbol.SymType)
					{
						if (this.typeSymbolsFound == null)
							this.typeSymbolsFound = new System.Collections.ArrayList();

						this.typeSymbolsFound.Add(objectType.Symbol);
						if (this.typesFound == null)
							this.typesFound = new System.Collections.ArrayList();
						this.typesFound.Add(objectType);

						// If we found a type, we don't need to descend even further for child classes
						return;
					}
				}
			}
			// Statement blocks and asm blocks are not entered; every other node's children are
			// searched.
			switch (parentNode.kind)
			{
				case Node.Kind.Compound:
				case Node.Kind.AsmCompound:
					// Only look outside of procedures and compounds
					break;
				default:
					foreach (Node childNode in parentNode)
						FindTypesInNode(childNode);
					break;
			}
		}
	}
}
