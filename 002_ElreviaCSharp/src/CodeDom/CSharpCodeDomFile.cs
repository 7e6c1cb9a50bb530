/*
 * Builds a CodeDOM tree for one C# source file of a project and writes an edited tree back into
 * that file as text edits. GetDom, under the shared language lock, refreshes the project's
 * symbols, converts the parsed unit to CodeDOM and tags the tree with this object and the file's
 * offset. WriteDom refuses a tree made from another project or from an older project version, then
 * lets DomUpdater compare each namespace, type and member with the parse nodes stored in its
 * UserData. Deletes and inserts are queued on a CodeUpdater at positions relative to the file
 * start and applied by Commit.
 */
using System.CodeDom;
using System.CodeDom.Compiler;
using System.IO;
using System.Text;
using Elrevia.Studio.ToolsAPI;
using Elrevia.Studio;
using System;
using System.Collections;


namespace Elrevia.CSharp.CodeDom
{
	// Does the work of producing a CodeObject representing the file and updating
	// the file using a CodeDomProvider
	internal class CSharpCodeDomFile : IOTACodeDomFile
	{
		private CSharpProject project;
		private IOTAModule module;
		/// <summary>
		/// Project version seen when this object was made or last produced a tree; WriteDom
		/// compares the tree's producer's value with the current version to reject stale trees.
		/// </summary>
		private int projectVersion;
		private string filename;

		/// <summary>
		/// Leaves the module null, so GetDom and WriteDom fall back to the stored file name.
		/// </summary>
		public CSharpCodeDomFile(CSharpProject project, string filename) : this(project, (IOTAModule) null)
		{
			this.filename = filename;
		}

		public CSharpCodeDomFile(CSharpProject project, IOTAModule module)
		{
			this.project = project;
			this.module = module;
			projectVersion = project.GetVersion();
		}

		#region IOTACodeDomFile Members

		CodeObject IOTACodeDomFile.GetDom()
		{
			lock (CSharpLanguage.barrier)
			{
				// Symbols are refreshed before the version is read, so the stamped version matches
				// the state being converted.
				project.EnsureValidSymbols();
				projectVersion = project.GetVersion();
				string filename;
				if (module != null)
					filename = CSharpProject.GetCSharpFileName(module);
				else
					filename = this.filename;
				// A module with no C# file name yields no tree rather than an exception.
				if (filename == null)
					return (CodeObject) null;
				CompilationUnitNode unit = project.GetUnit(filename);
				string[] assemblies = project.GetAssemblies();
				CodeObject dom = NodeConverter.DomFromNodes(unit, assemblies);
				// "File" lets WriteDom check the project and version, and "Offset" is subtracted
				// from absolute node locations to get positions inside this file.
				dom.UserData["File"] = this;
				dom.UserData["Offset"] = Sources.FileOffset(filename);
				return dom;
			}
		}

		void IOTACodeDomFile.WriteDom(CodeCompileUnit dom, IOTACodeDomGeneratorOptions generatorOptions)
		{
			try
			{
				lock (CSharpLanguage.barrier)
				{
					CSharpCodeDomFile domfile = dom.UserData["File"] as CSharpCodeDomFile;
					int domProjectVersion;
					// A tree not tagged by GetDom takes the current version, so the staleness
					// check below always passes for it.
					if (domfile != null)
					{
						if (project != domfile.project)
							throw new Exception(GlobalResources.GetString("strCodeDomAnotherProj"));
						domProjectVersion = domfile.projectVersion;
					}
					else
					{
						domProjectVersion = project.GetVersion();
					}
					// Example: a tree made at version 5 after an edit moved the project to version
					// 6 is rejected here.
					if (project.GetVersion() != domProjectVersion)
						throw new Exception(GlobalResources.GetString("strWritingOutDateDom"));
					CodeCompileUnit unit = dom as CodeCompileUnit;
					if (unit == null)
						throw new Exception(GlobalResources.GetString("strWritingOutDateDom"));
					string filename = (module != null) ? CSharpProject.GetCSharpFileName(module) : this.filename;
					IOTAVirtualFile file = project.OpenFile(filename);
					if (file == null)
						throw new Exception(string.Format(GlobalResources.GetString("strCantGetWriterForFile"), filename));
					IOTAFileWriter writer = file.GetWriter();
					CodeUpdater updater = new CodeUpdater(writer);
					// Explicit options win; otherwise the module's own .NET code generator options
					// are used when available.
					if ((generatorOptions == null) && (module != null))
					{
						IOTADotNetModule dnModule = (IOTADotNetModule) ((IOTAServiceProvider) module).GetService(typeof (IOTADotNetModule));
						if (dnModule != null)
							generatorOptions = dnModule.CodeGeneratorOptions;
					}

					DomUpdater domUpdater = new DomUpdater(updater, generatorOptions);
					domUpdater.Update(unit);

					// Nothing reaches the file until every edit has been queued and Commit runs.
					updater.Commit();
					return;
				}
			}
			catch (Exception e)
			{
				// The failure is logged and then rethrown unchanged to the caller.
				CSharpLanguage.LogException(e);
				throw;
			}
		}

		#endregion

	}

	// works out the changes need to be made to an existing file AND
	// generates code for new nodes inside the file.
	// Done as an internal "mini generator" in order to have access to
	// the internal data of Nodes and CodeUpdate

	internal class DomUpdater
	{
		internal CodeUpdater updater;
		internal Generator generator;

		/// <summary>
		/// Copies the caller's formatting options into a CodeGeneratorOptions; with none given, the
		/// Generator receives null.
		/// </summary>
		internal DomUpdater(CodeUpdater updater, IOTACodeDomGeneratorOptions generatorOptions)
		{
			this.updater = updater;
			CodeGeneratorOptions cgo = null;
			if (generatorOptions != null)
			{
				cgo = new CodeGeneratorOptions();
				cgo.BlankLinesBetweenMembers = generatorOptions.BlankLinesBetweenMembers;
				cgo.BracingStyle = generatorOptions.BracingStyle;
				cgo.ElseOnClosing = generatorOptions.ElseOnClosing;
				cgo.IndentString = generatorOptions.IndentString;
			}
			generator = new Generator(cgo);
		}

		/// <summary>
		/// Returns the children recorded at conversion time under "children" that no longer appear
		/// in the current child lists; an object with no recorded children yields an empty list.
		/// </summary>
		internal static ArrayList FindDeletedNodes(CodeObject obj, params IEnumerable[] lists)
		{
			ArrayList nodelist = new ArrayList();
			ArrayList children = (ArrayList) obj.UserData["children"];
			if (children != null)
			{
				ArrayList list = NodeConverter.GetChildren(lists);
				Hashtable html = new Hashtable(list.Count);
				foreach (CodeObject o in list)
				{
					html[o] = o;
				}
				foreach (CodeObject o in children)
				{
					if (html[o] == null)
						nodelist.Add(o);
				}
			}
			return nodelist;
		}

		/// <summary>
		/// Only the base type name and array rank are compared, so two references differing in
		/// anything else still count as compatible.
		/// </summary>
		internal bool CompatibleTypes(CodeTypeReference t1, CodeTypeReference t2)
		{
			return (t1.BaseType == t2.BaseType) && (t1.ArrayRank == t2.ArrayRank);
		}

		/// <summary>
		/// Parameters are matched by position on direction and type only; names are ignored, and
		/// two null collections match.
		/// </summary>
		internal bool CompatibleParameters(CodeParameterDeclarationExpressionCollection p1, CodeParameterDeclarationExpressionCollection p2)
		{
			if (p1 == null)
			{
				if (p2 == null)
					return true;
				else
					return false;
			}
			else
			{
				if (p2 == null)
					return false;
				else
				{
					if (p1.Count != p2.Count)
						return false;
					for (int i = 0; i < p1.Count; i++)
					{
						CodeParameterDeclarationExpression e1 = p1[i];
						CodeParameterDeclarationExpression e2 = p2[i];
						if (e1.Direction != e2.Direction || !CompatibleTypes(e1.Type, e2.Type))
						{
							return false;
						}
					}
					return true;
				}
			}
		}

		/// <summary>
		/// Members must share a name; when the first one is not a method the name alone decides,
		/// even if the second one is.
		/// </summary>
		internal bool CompatibleMembers(CodeTypeMember m1, CodeTypeMember m2)
		{
			if (m1.Name != m2.Name)
			{
				return false;
			}
			CodeMemberMethod m1m = m1 as CodeMemberMethod;
			CodeMemberMethod m2m = m2 as CodeMemberMethod;
			if (m1m == null)
			{
				return true;
			}
			else
			{
				if (m2m == null)
				{
					return false;
				}
				else
				{
					if (!CompatibleParameters(m1m.Parameters, m2m.Parameters))
					{
						return false;
					}
					return true;
				}
			}
		}

		/// <summary>
		/// For each removed object that has a parse node, a compatible new member inherits that
		/// node as "ReplacementNode" and only the span from startLoc is deleted, keeping the text
		/// between markLoc and startLoc for the replacement; otherwise the whole span from markLoc
		/// to endLoc goes.
		/// </summary>
		internal void DeleteDeletedNodes(CodeObject obj, int fileStart, ArrayList newMembers, params IEnumerable[] lists)
		{
			ArrayList list = FindDeletedNodes(obj, lists);
			foreach (CodeObject o in list)
			{
				Node n = (Node) o.UserData["Node"];
				if (n != null)
				{
					bool keepNode = true;
					if ((newMembers != null) && (o is CodeTypeMember))
					{
						CodeTypeMember oMember = (CodeTypeMember) o;
						for (int i = 0; i < newMembers.Count; i++)
						{
							CodeTypeMember newMember = (CodeTypeMember) newMembers[i];
							// The first compatible new member wins; later candidates are not
							// tried.
							if (CompatibleMembers(newMember, oMember))
							{
								Node oNode = (Node) oMember.UserData["Node"];
								newMember.UserData["ReplacementNode"] = n;
								keepNode = false;
								break;
							}
						}
					}
					if (keepNode)
					{
						updater.Delete(n.markLoc - fileStart, n.endLoc - n.markLoc);
					}
					else
					{
						updater.Delete(n.startLoc - fileStart, n.endLoc - n.startLoc);
					}
				}
			}
		}

		/// <summary>
		/// Each Insert overload renders its CodeDOM piece with the shared Generator at a fixed or
		/// given indent level (0 for units and namespaces, 1 for types, 2 for members) and queues
		/// the text at the location.
		/// </summary>
		internal void Insert(int location, CodeCompileUnit unit)
		{
			StringWriter writer = new StringWriter();
			generator.WriteTo(unit, writer, 0);
			updater.Add(location, writer.ToString());
		}

		internal void Insert(int location, CodeNamespace space)
		{
			StringWriter writer = new StringWriter();
			generator.WriteTo(space, writer, 0);
			updater.Add(location, writer.ToString());
		}

		internal void InsertTypeDeclaration(int location, CodeTypeDeclaration type)
		{
			StringWriter writer = new StringWriter();
			generator.WriteTo(type, writer, 1);
			updater.Add(location, writer.ToString());
		}

		internal void Insert(int location, CodeTypeDeclaration type, CodeTypeMember member, bool replacement)
		{
			StringWriter writer = new StringWriter();
			generator.WriteTo(type, member, writer, 2, replacement);
			updater.Add(location, writer.ToString());
		}

		internal void Insert(int location, CodeAttributeDeclarationCollection attributes, int indent)
		{
			StringWriter writer = new StringWriter();
			generator.WriteTo(attributes, writer, indent);
			updater.Add(location, writer.ToString());
		}

		internal void Insert(int location, CodeTypeReferenceCollection types, int indent)
		{
			StringWriter writer = new StringWriter();
			generator.WriteTo(types, writer, indent);
			updater.Add(location, writer.ToString());
		}

		/// <summary>
		/// A constructor is renamed through its name node; only an Unresolved name node is
		/// rewritten, and only when its text differs from the new name.
		/// </summary>
		internal void NameUpdate(string name, Node node, int fileStart)
		{
			if (node.kind == Node.Kind.Ctor)
			{
				CtorNode c = (CtorNode) node;
				node = c.name;
			}
			if (node.kind == Node.Kind.Unresolved)
			{
				Unresolved u = (Unresolved) node;
				if (name != u.name)
				{
					updater.Delete(node.startLoc - fileStart, node.endLoc - node.startLoc);
					updater.Add(node.startLoc - fileStart, name);
				}
			}
		}

		/// <summary>
		/// Compares the attribute list recorded at conversion with the member's current attributes
		/// element by element by reference; no recorded list counts as empty.
		/// </summary>
		private bool AttributesChanged(CodeTypeMember member)
		{
			CodeAttributeDeclarationCollection attributes = member.CustomAttributes;
			ArrayList list = member.UserData["Attributes"] as ArrayList;
			if (list == null)
				list = new ArrayList();
			if (attributes.Count != list.Count)
				return true;
			for (int i = 0; i < list.Count; i++)
			{
				if (list[i] != attributes[i])
					return true;
			}
			return false;
		}

		/// <summary>
		/// On change, the old attribute block is removed from its markLoc and the full current set
		/// is written at the member's markLoc.
		/// </summary>
		internal void UpdateAttributes(CodeTypeMember member, int indent, int fileStart)
		{
			if (AttributesChanged(member))
			{
				AttributableNode node = member.UserData["Node"] as AttributableNode;
				if (node != null)
				{
					if (node.attributes != null)
						updater.Delete(node.attributes.markLoc - fileStart, node.attributes.endLoc - node.attributes.markLoc);
					Insert(node.markLoc - fileStart, member.CustomAttributes, indent);
				}
			}
		}

		/// <summary>
		/// Runs only when the original base types were recorded; a changed list replaces the old
		/// type list in place, or is written right after the type name when none existed.
		/// </summary>
		internal void UpdateBaseTypes(CodeTypeDeclaration type, int indent, int fileStart)
		{
			ArrayList baseTypes = type.UserData["BaseTypes"] as ArrayList;
			if (baseTypes != null)
			{
				bool changed = false;
				if (baseTypes.Count != type.BaseTypes.Count)
				{
					changed = true;
				}
				else
				{
					for (int i = 0; i < baseTypes.Count; i++)
					{
						if (baseTypes[i] != type.BaseTypes[i])
						{
							changed = true;
							break;
						}
					}
				}
				if (changed)
				{
					AggregateNode node = type.UserData["Node"] as AggregateNode;
					if (node != null)
					{
						int location = 0;
						if (node.typeList != null)
						{
							Node token = node.typeList;
							updater.Delete(token.markLoc - fileStart, token.endLoc - token.markLoc);
							location = token.markLoc;
						}
						else if (node.name != null)
							location = node.name.endLoc;
						// Location 0 means neither a type list nor a name was found, so nothing is
						// inserted.
						if (location != 0)
							Insert(location - fileStart, type.BaseTypes, indent);
					}
				}
			}
		}

		/// <summary>
		/// Maps an absolute location inside a region directive to that region's end offset, using
		/// the first matching region; otherwise returns it unchanged.
		/// </summary>
		private int Unregion(int location)
		{
			if (Sources.Directives != null)
			{
				foreach (Directive d in Sources.Directives)
				{
					if ((d.kind == Directive.Kind.Region) && 
						(d.startOffset <= location) &&
						(d.endOffset >= location))
					{
						return d.endOffset;
					}
				}
			}
			return location;      // didn't find one.
		}

		/// <summary>
		/// Walks the tree in document order, keeping location as the file-relative insertion point
		/// for the next new item; each existing item moves it past its own end.
		/// </summary>
		internal void Update(CodeCompileUnit unit)
		{
			CompilationUnitNode unitNode = (CompilationUnitNode) unit.UserData["Node"];
			int location = 0;
			if (unitNode == null)
			{
				// A unit with no parse node is written whole at the end of the file.
				Insert(int.MaxValue, unit);
				return;
			}
			int fileStart = (int) unit.UserData["Offset"];
			DeleteDeletedNodes(unit, fileStart, null, NodeConverter.GetChildLists(unit));
			for (int i = 0; i < unit.Namespaces.Count; i++)
			{
				CodeNamespace dom = unit.Namespaces[i];
				ContainerNode node = (ContainerNode) dom.UserData["Node"];
				if (node == null)
				{
					// either we don't have an existing namespace node to attach this 
					// code to, or our attribution has been damaged
					Insert(location, dom);
				}
				else
				{
					// New imports, those without a parse node, go after the existing using block,
					// or just before the namespace's first nested node when there is none.
					if (dom.UserData["Imports"] != null)
					{
						// now see what changed about them
						IndentedTextWriter writer = new IndentedTextWriter(new StringWriter(), "\t");
						writer.Indent = 1;
						bool needsLeadingLineFeed = false;
						int location0 = 0;
						if (node.uses != null)
						{
							location0 = node.uses.endLoc - fileStart;
							needsLeadingLineFeed = true;
						}
						else if (node.nodes != null)
						{
							location0 = node.nodes.startLoc - 1 - fileStart;
							needsLeadingLineFeed = false;
						}

						// With no anchor found, new imports are skipped.
						if (location0 != 0)
						{
							foreach (CodeNamespaceImport import in dom.Imports)
							{
								if (import.UserData["Node"] == null)
								{
									if (needsLeadingLineFeed)
									{
										writer.WriteLine();
									}
									writer.Write("using ");
									writer.Write(import.Namespace);
									writer.Write(";");
									needsLeadingLineFeed = true;
								}
							}
							// When the namespace had no using directives, a line break separates
							// the new ones from the following code.
							if (needsLeadingLineFeed)
							{
								if ((node.uses == null) ||
									(node.uses.Count == 0))
								{
									writer.WriteLine();
								}
							}
							string s = writer.InnerWriter.ToString();
							if (s != null) updater.Add(location0, s);
						}
					}
					if (dom.UserData["Types"] != null)
					{
						// New types go at the first existing nested node, or just before the
						// namespace's closing brace.
						if (node.nodes != null)
						{
							location = node.nodes.markLoc - fileStart;
						}
						else
						{
							location = node.endLoc - 1 - fileStart;
						}
						DeleteDeletedNodes(dom, fileStart, null, NodeConverter.GetChildLists(dom));
						for (int j = 0; j < dom.Types.Count; j++)
						{
							CodeTypeDeclaration typeDom = dom.Types[j];
							Node typeNode = (Node) typeDom.UserData["Node"];
							if (typeNode == null)
							{
								InsertTypeDeclaration(location, typeDom);
							}
							else
							{
								if (typeNode is NamedNode)
								{
									NameUpdate(typeDom.Name, ((NamedNode) typeNode).name, fileStart);
								}
								UpdateAttributes(typeDom, 1, fileStart);
								UpdateBaseTypes(typeDom, 1, fileStart);
								if (typeDom.UserData["Members"] != null)
								{
									if (typeNode is AggregateNode && ((AggregateNode) typeNode).members != null)
									{
										// New members start just inside the type's opening brace,
										// or before its closing brace when the type has no member
										// list.
										location = ((AggregateNode) typeNode).members.startLoc + 1 - fileStart;
									}
									else
									{
										location = typeNode.endLoc - 1 - fileStart;
									}
									// New members are collected before deletions so removed
									// members can be matched to them as replacements.
									ArrayList members = new ArrayList();
									foreach (CodeTypeMember member in typeDom.Members)
									{
										if (member.UserData["Node"] == null)
										{
											members.Add(member);
										}
									}
									DeleteDeletedNodes(typeDom, fileStart, members, NodeConverter.GetChildLists(typeDom));
									foreach (CodeTypeMember member in typeDom.Members)
									{
										UpdateAttributes(member, 2, fileStart);
										Node memberNode = (Node) member.UserData["Node"];
										if (memberNode == null)
										{
											Node replacementNode = (Node) member.UserData["ReplacementNode"];
											if (replacementNode != null)
											{	// is this a replacement, if so put in the old spot.
												// A replacement takes the old member's place in the
												// file.
												location = replacementNode.startLoc - fileStart;
											}
											else if ((member.UserData["KeepInRegion"] == null) && (Unregion(typeNode.startLoc) == typeNode.startLoc))
											{	// not in the same region, so unregion it
												location = Unregion(location + fileStart) - fileStart;
											}
											Insert(location, typeDom, member, replacementNode != null);
										}
										else
										{
											if (member is CodeConstructor)
											{
												NameUpdate(typeDom.Name, memberNode, fileStart);
											}
											// Later new members land after this existing one,
											// keeping their order relative to it.
											location = memberNode.endLoc - fileStart;
										}
									}
								}
								location = typeNode.endLoc - fileStart;
							}
						}
						// A namespace that had no nested nodes gets a line break after the
						// inserted types.
						if (node.nodes == null)
						{
							updater.Add(location, "\r\n");
						}
					}
					location = node.endLoc - fileStart;
				}
			}
		}
	}
}
