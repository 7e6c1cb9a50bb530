using System;
using System.Collections;
using Elrevia.SCI;

namespace Elrevia.CSharp.SCI
{
	#region CSharp Space/Enumerables

	// The Space class is a helper class describing a tree of namespaces and the types they contain.
	
	internal class Space
	{
		// name is the last part of our fully qualified name
		
		internal string name;
		
		// types is a list of nested types (of namespaces) or members (of types).
		
		internal ArrayList types;
		
		// spaces is a hashtable from sub-namespace names to sub-namespaces (or sub-types).
		
		internal Hashtable spaces;
		
		// Constructor
		
		internal Space(string name)
		{
			this.name = name;
			spaces = new Hashtable();
		}
		
		// AddType(node) adds node to our types.
		
		internal void AddType(ScopedNode node)
		{
			if (types == null)
			{
				types = new ArrayList();
			}
			types.Add(node);
		}
		
		// Optimize() performs space optimizations on the subtree rooted at us.
		
		internal void Optimize()
		{
			// The root space has the name "" and is never merged, so top-level namespaces stay
			// separate entries.
			if (name != "")		// don't optimize root space
			{
				// Since we never optimize away namespaces that define types (i.e.
				// we never optimize the "SomeNamespace" in "System.Drawing.SomeNamespace.SomeClass")
				// we only need to look at namespaces that doesn't contain any types.
				
				while ((types == null || types.Count == 0)
					&& spaces.Count == 1)
				{
					Space subSpace = null;
					foreach (Space space in spaces.Values)
					{
						subSpace = space;
					}
					if (subSpace == null)
					{
						// can't happen, unless something is wrong with our hashtable
						break;
					}
					// Takes over the child's contents and joins the names, then checks again in
					// case the merged child also had one child.
					spaces = subSpace.spaces;
					types = subSpace.types;
					name = name + "." + subSpace.name;
				}
			}
			// Children are optimized after the merge, so the children that were taken over are
			// processed as well.
			foreach (Space space in spaces.Values)
			{
				space.Optimize();
			}
		}
		
		// NamespaceOf(node) returns the name of the namespace of node.
		
		internal static string NamespaceOf(ScopedNode node)
		{
			if (node.type != null
				&& node.type.symbol != null
				&& node.type.symbol.container != null)
			{
				// A type's namespace is the full name of its symbol's container; types not yet
				// resolved go under the root.
				return node.type.symbol.container.fullName;
			}
			else
			{
				// return empty string for nodes that doesn't have a namespace (yet)
				return "";
			}
		}
		
		// CollectTypesIn(root, node) recurse through node and its children
		// collecting all types within namespaces and adding them to the space
		// tree rooted at root.
		
		private static void CollectTypesIn(Space root, Node node)
		{
			// Only units and namespaces are walked into; types nested inside classes are not
			// collected.
			foreach (Node child in node)
			{
				switch (child.kind)
				{
					case Node.Kind.Unit:
						CollectTypesIn(root, child);
						break;
					
					case Node.Kind.Namespace:
						CollectTypesIn(root, child);
						break;

					case Node.Kind.Class:
					case Node.Kind.Struct:
					case Node.Kind.Interface:
					case Node.Kind.Enum:
					case Node.Kind.Delegate:
					{
						ScopedNode child2 = (ScopedNode) child;
						Space space = FindSpace(NamespaceOf(child2), root);
						space.AddType(child2);
						break;
					}
				}
			}
		}
		
		// SpacesFrom(sourceProject) returns a Space tree (rooted at the returned
		// Space) describing the namespaces in sourceProject.
		
		internal static Space SpacesFrom(SourceProject sourceProject)
		{
			CSharpProject project = sourceProject.LangProject;
			Space root = new Space("");

			// References are made valid before the files are read, so type symbols and their
			// containers can be resolved.
			project.EnsureValidReferences();

			sourceProject.EnsureFileList();
			foreach (string path in project.Files)
			{
				SourceFile file = sourceProject.FileFor(path);
				CompilationUnitNode parsedNode = project.GetUnit(path);
				// The parsed unit is stored on the file even when it is null, which replaces any
				// earlier node.
				file.Node = parsedNode;
				if (parsedNode != null)
				{
					CollectTypesIn(root, parsedNode);
				}
			}
			return root;
		}
		
		// FindSpace(name, space) returns the Space for a sub-namespace of space
		// named name.

		private static Space FindSpace(string name, Space space)
		{
			string shortName;
			string restName;
			int dotPos = name.IndexOf('.');
			if (dotPos >= 0)
			{
				shortName = name.Substring(0, dotPos);
				restName  = name.Substring(dotPos+1);
			}
			else
			{
				shortName = name;
				restName  = "";
			}
			// An empty name maps to the space passed in, so types with no namespace are added to
			// the root.
			if (shortName == "")	// happens if root node
			{
				return space;
			}
			// Missing levels are created as needed; for example, "A.B" builds "A" and then "B"
			// under it.
			Space subSpace = space.spaces[shortName] as Space;
			if (subSpace == null)
			{
				subSpace = new Space(shortName);
				space.spaces[shortName] = subSpace;
			}
			if (restName != null && restName != "")
			{
				return FindSpace(restName, subSpace);
			}
			return subSpace;
		}
	}
		
		
	#endregion CSharp Space/Enumerables
}
