/*
 * Moves the editor to a symbol's source. GetTargetNodeForSymbol maps imported and inherited
 * symbols to one that has node data, and finds the project symbol manager that owns its source.
 * For methods it can also move the target into the implementation body. GotoSymbolImpl turns that
 * node into a file location, records a history entry, opens the module, finds a source editor and
 * moves its cursor there. It releases the COM objects it takes as it goes.
 */
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Studio.ToolsAPI;
using Elrevia.Studio.Refactoring;
namespace Elrevia.Studio.Delphi
{
	internal class GotoSymbolItem : BaseRefactoringItem, IRefactoringItem
	{
		/// <summary>
		/// Native entry point that records a navigation history entry from a wide-string file name,
		/// a line and a column, using stdcall.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("coreide280.bpl", EntryPoint = "AddHistoryItem", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
		private static extern void AddHistoryItem([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)] string aFileName, int aLine, int aCol);
		public GotoSymbolItem(DelphiFileSymbolManager manager) : base(manager)
		{
		}
		protected override string Caption
		{
			get
			{
				string text = GlobalResources.GetString("strGotoSymbol");
				if (CurrentSymbol != null)
				{
					// The resource string is formatted with three values: the symbol kind, the
					// symbol name and the full name of its container's type.
					text = string.Format(text, GetSymbolType(CurrentSymbol), CurrentSymbol.Name, CurrentSymbol.Container.SymType.FullName);
				}
				return text;
			}
		}
		public override Elrevia.Delphi.Symbol CurrentSymbol
		{
			get
			{
				return base.CurrentSymbol;
			}
			// Only symbols with valid node data are accepted; anything else clears the current
			// symbol.
			set
			{
				if (value != null && value.ContainsValidNodeData)
				{
					base.CurrentSymbol = value;
					return;
				}
				base.CurrentSymbol = null;
			}
		}
		/// <summary>
		/// An ImportedSymbol is replaced by its original when that has data, and a method symbol
		/// without data follows its BaseMethodSymbol chain until one has data or the chain ends.
		/// The owning manager is the one of the source unit's project, or else the file manager's
		/// project manager; the method returns false only when neither exists.
		/// </summary>
		public static bool GetTargetNodeForSymbol(Elrevia.Delphi.Symbol sym, DelphiFileSymbolManager fileManager, int currentOffset, out Elrevia.Delphi.Node nodeForSymbol, out DelphiProjectSymbolManager managerThatContainsNode, bool preferMethodImpl)
		{
			if (sym is ImportedSymbol && ((ImportedSymbol)sym).OriginalSymbol.Data != null)
			{
				sym = ((ImportedSymbol)sym).OriginalSymbol;
			}
			bool flag = sym is Elrevia.Delphi.MethodSymbol;
			if (flag)
			{
				while (sym.Data == null)
				{
					Elrevia.Delphi.MethodSymbol methodSymbol = (Elrevia.Delphi.MethodSymbol)sym;
					if (methodSymbol.BaseMethodSymbol == null || methodSymbol.BaseMethodSymbol.Data == null)
					{
						break;
					}
					sym = methodSymbol.BaseMethodSymbol;
				}
			}
			nodeForSymbol = sym.GetSymbolsNode();
			Elrevia.Delphi.SourceUnitType sourceUnitType = sym.Container.SymType.Unit as Elrevia.Delphi.SourceUnitType;
			managerThatContainsNode = null;
			if (sourceUnitType.Project != null)
			{
				managerThatContainsNode = (DelphiProjectSymbolManager)sourceUnitType.Project.GetService(typeof(DelphiProjectSymbolManager));
			}
			if (managerThatContainsNode == null)
			{
				managerThatContainsNode = fileManager.ProjectManager;
			}
			if (managerThatContainsNode == null)
			{
				return false;
			}
			if (flag)
			{
				// Inside the enclosing method: if the symbol's node lies in that method's
				// statements, the method name becomes the target. Otherwise, if the cursor is in
				// the current file on the name of the method that contains the body, the
				// declaration node is kept. In all other cases the body's statement list, or the
				// statements block, becomes the target.
				if (preferMethodImpl)
				{
					CompiledNode compiledNode = managerThatContainsNode.ParserGoal(sourceUnitType.Filename);
					MethodNode methodNode = (MethodNode)ASTUpdater.FindContainerNodeOfType(compiledNode, nodeForSymbol, typeof(MethodNode));
					if (methodNode != null && methodNode.body != null && methodNode.body.statements != null)
					{
						if (methodNode.body.statements.ContainsOffset(nodeForSymbol.startLoc))
						{
							nodeForSymbol = methodNode.name;
						}
						else
						{
							MethodNode methodNode2 = (MethodNode)ASTUpdater.FindContainerNodeOfType(compiledNode, methodNode.body, typeof(MethodNode));
							if (methodNode2 != null && methodNode2.name != null && compiledNode == fileManager.CompiledNode && methodNode2.name.ContainsOffset(currentOffset))
							{
								return true;
							}
							if (methodNode.body.statements.statementList != null)
							{
								nodeForSymbol = methodNode.body.statements.statementList;
							}
							else
							{
								nodeForSymbol = methodNode.body.statements;
							}
						}
					}
				}
			}
			return true;
		}
		protected void GotoSymbolImpl(Elrevia.Delphi.Symbol sym)
		{
			Elrevia.Delphi.Node node;
			DelphiProjectSymbolManager delphiProjectSymbolManager;
			if (!GetTargetNodeForSymbol(sym, Manager, Manager.GetCurrentEditorOffset(), out node, out delphiProjectSymbolManager, true))
			{
				return;
			}
			// The node's file marker and start offset give the location; a null file name ends
			// navigation without any effect.
			Location location = delphiProjectSymbolManager.LocationFromOffset(node.fileMarker, node.startLoc);
			if (location.Filename != null)
			{
				AddHistoryItem(location.Filename, location.Line, location.Column);
				IOTAModule iOTAModule = ElreviaIDE.ModuleServices.OpenModule(location.Filename);
				if (iOTAModule != null)
				{
					try
					{
						iOTAModule.ShowFileName(location.Filename);
						IOTASourceEditor iOTASourceEditor = iOTAModule.CurrentEditor as IOTASourceEditor;
						if (iOTASourceEditor == null)
						{
							// When the module's current editor is not a source editor, the first
							// source editor among its module file editors is used.
							for (int i = 0; i < iOTAModule.ModuleFileCount; i++)
							{
								iOTASourceEditor = (iOTAModule.ModuleFileEditors(i) as IOTASourceEditor);
								if (iOTASourceEditor != null)
								{
									break;
								}
							}
						}
						// Only the first edit view is used: the cursor is moved, the view scrolled
						// to it and then repainted.
						if (iOTASourceEditor != null && iOTASourceEditor.EditViewCount > 0)
						{
							IOTAEditView editView = iOTASourceEditor.GetEditView(0);
							try
							{
								IOTAEditPosition position = editView.Position;
								try
								{
									position.Move(location.Line, location.Column);
									editView.MoveViewToCursor();
									editView.Paint();
								}
								finally
								{
									// Each COM object is released in its own finally block, so a
									// failing Move still releases both the position and the view.
									// The module is released only when it is an interop module.
									if (position != null)
									{
										Marshal.ReleaseComObject(position);
									}
									position = null;
								}
							}
							finally
							{
								if (editView != null)
								{
									Marshal.ReleaseComObject(editView);
								}
								editView = null;
							}
						}
					}
					finally
					{
						if (iOTAModule is Elrevia.Studio.Interop.IInteropModule)
						{
							Marshal.ReleaseComObject(iOTAModule);
							iOTAModule = null;
						}
					}
				}
			}
		}
		protected override void Invoke()
		{
			GotoSymbolImpl(CurrentSymbol);
		}
		protected override string GetKind()
		{
			return RefactoringKinds.GotoSymbolKind;
		}
		protected override int HelpContextId
		{
			get
			{
				return RefactoringHelpContextIds.GotoSymbolHelpContextId;
			}
		}
	}
}
