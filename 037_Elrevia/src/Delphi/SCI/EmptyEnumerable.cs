using System;
using System.Collections;

namespace Elrevia.Delphi.SCI
{
	/// <summary>
	/// Enumerable with no elements; instance() hands out one shared object.
	/// </summary>
	class EmptyEnumerable: IEnumerable 
	{
		private static IEnumerable theInstance;
		
		internal EmptyEnumerable() 
		{
		}
		
		IEnumerator IEnumerable.GetEnumerator()
		{
			return new EmptyEnumerator();
		}
		
		/// <summary>
		/// Created lazily on first call, without locking.
		/// </summary>
		internal static IEnumerable instance()
		{
			if (theInstance == null)
				theInstance = new EmptyEnumerable();
			return theInstance;
		}

		private class EmptyEnumerator: IEnumerator
		{
			internal EmptyEnumerator()
			{
			}
			#region IEnumerator Members

			object IEnumerator.Current
			{
				get
				{
					return null;
				}
			}

			bool IEnumerator.MoveNext()
			{
				return false;
			}

			void IEnumerator.Reset()
			{
			}

			#endregion
		}
	}
	
	/// <summary>
	/// Base for views that pass through only the elements Include accepts. The source is enumerated
	/// afresh on each GetEnumerator, so changes to it show up in later enumerations.
	/// </summary>
	abstract class FilteredEnumerable : IEnumerable
	{	
		protected IEnumerable enumerable;

		protected FilteredEnumerable(IEnumerable enumerable)
		{
			this.enumerable = enumerable;
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return new FilteredEnumerator(this);
		}

		protected abstract bool Include(object obj);

		#region FilterEnumerator
		/// <summary>
		/// Current comes straight from the source enumerator, so it is only valid after MoveNext
		/// returned true.
		/// </summary>
		private class FilteredEnumerator : IEnumerator
		{
			private FilteredEnumerable parent;
			private IEnumerator targetEnumerator;

			internal FilteredEnumerator(FilteredEnumerable parent)
			{
				this.parent = parent;
				// Get enumerator for target
				targetEnumerator = parent.enumerable.GetEnumerator();
			}

			object IEnumerator.Current
			{
				get
				{
					return targetEnumerator.Current;
				}
			}

			/// <summary>
			/// Skips rejected elements; with an empty source or no accepted element, the first call
			/// returns false.
			/// </summary>
			bool IEnumerator.MoveNext()
			{
				// Search for next one to include
				while (true)
				{
					// Get next object from target enumerator
					if (targetEnumerator.MoveNext() == false)
					{
						// End of enumeration
						return false;
					}
					// Return if that object should be included
					if (parent.Include(targetEnumerator.Current))
					{
						return true;
					}
				}
			}

			void IEnumerator.Reset()
			{
				targetEnumerator.Reset();
			}
		}
		#endregion
	}

	/// <summary>
	/// Everything except nested classes.
	/// </summary>
	class MembersEnumerable : FilteredEnumerable
	{
		internal MembersEnumerable(IEnumerable members) : base (members)
		{
		}
		protected override bool Include(object obj)
		{
			return !(obj is SourceClass);
		}
	}

	class FieldEnumerable : FilteredEnumerable
	{
		
		internal FieldEnumerable(IEnumerable members) : base (members)
		{
		}

		protected override bool Include(object obj)
		{
			return obj is SourceField;
		}
	}

	class MethodEnumerable : FilteredEnumerable
	{
		internal MethodEnumerable(IEnumerable members) : base (members)
		{
		}

		protected override bool Include(object obj)
		{
			return obj is SourceMethod;	
		}
	}

	class ClassEnumerable : FilteredEnumerable
	{

		internal ClassEnumerable(IEnumerable members) : base (members)
		{
		}

		protected override bool Include(object obj)
		{
			return obj is SourceClass;	
		}
	}

	class NamespaceEnumerable : FilteredEnumerable
	{
		internal NamespaceEnumerable(IEnumerable enumerable) : base (enumerable)
		{
		}
		protected override bool Include(object obj)
		{
			return obj is SourceNamespace;
		}
	}

	/// <summary>
	/// Drops source objects that are no longer owned; elements that are not SourceObjects always
	/// pass.
	/// </summary>
	class FilterDeletedEnumerable : FilteredEnumerable
	{
		internal FilterDeletedEnumerable(IEnumerable enumerable) : base (enumerable)
		{
		}
		protected override bool Include(object obj)
		{
			SourceObject sobj = obj as SourceObject;
			return (sobj == null || sobj.IsOwned());
		}
	}

	/**
	 * This enumerable concatenates a bunch of enumerables together
	 */
	class ConcatenatedEnumerables : IEnumerable
	{	
		private IEnumerable[] sources;

		/// <summary>
		/// Sources are enumerated in the order given. Each GetEnumerator takes new enumerators from
		/// all sources at once; a null source fails there.
		/// </summary>
		internal ConcatenatedEnumerables(params IEnumerable[] enumerables)
		{
			sources = enumerables;
		}

		 IEnumerator IEnumerable.GetEnumerator()
		{
			// Collect enumerators for all sources
			IEnumerator[] enums = new IEnumerator[sources.Length];
			for (int i = 0; i < enums.Length; ++i)
				enums[i] = sources[i].GetEnumerator();
			
			// return enum for aggregate
			return new ConcatenatedEnumerators(enums);
		}

		private class ConcatenatedEnumerators : IEnumerator
		{
			private IEnumerator[] enumerators;
			private int enumIndex;

			internal ConcatenatedEnumerators(params IEnumerator[] enumerators)
			{
				this.enumerators = enumerators;
			}
			#region IEnumerator Members

			/// <summary>
			/// Once every source is exhausted, Current returns null instead of throwing.
			/// </summary>
			object IEnumerator.Current
			{
				get
				{
					if (enumIndex < enumerators.Length)
					{
						return enumerators[enumIndex].Current;
					}
					else
						return null;
				}
			}

			/// <summary>
			/// Advances the current source and, when it ends, moves on, skipping empty ones.
			/// Sources of sizes 2, 0 and 1 yield three elements while the index goes 0, 0, 2.
			/// </summary>
			bool IEnumerator.MoveNext()
			{
				if (enumIndex < enumerators.Length)
				{
					while (!enumerators[enumIndex].MoveNext())
					{
						enumIndex++;
						if (enumIndex >= enumerators.Length)
							return false;
					}
					return true;
				}
				return false;
			}

			/// <summary>
			/// Resets every source, including those not yet reached.
			/// </summary>
			void IEnumerator.Reset()
			{
				foreach (IEnumerator e in enumerators)
					e.Reset();
				enumIndex = 0;
			}
			#endregion
		}
	}

	/**
	 * Namespace represenation
	 */
	internal class Space
	{
		// name (may be qualified)
		internal string name;
		// For collecting the classes in a namespace
		internal System.Collections.Hashtable classes;
		// For collecting sub namespaces
		internal System.Collections.Hashtable spaces;
		// Node for current subnode
		internal UnitNode unitNode;

		/// <summary>
		/// Sub-namespace lookup ignores case, so "System" and "system" share one node. The classes
		/// table is created on demand and keys by node reference.
		/// </summary>
		internal Space(string name)
		{
			this.name = name;
			// For now it is enough that we search finds refs which have
			// been capitalized in different ways.
			spaces = new System.Collections.Hashtable(
				System.Collections.CaseInsensitiveHashCodeProvider.Default,
				System.Collections.CaseInsensitiveComparer.Default);
		}

		private UnitNode CurrentNode
		{
			get
			{
				return unitNode;
			}
			set
			{
				unitNode = value;
			}
		}

		internal void addClass(ScopedNode node, UnitNode unitNode)
		{
			if (classes == null) classes = new System.Collections.Hashtable();
			classes[node] = unitNode;
		}

		/// <summary>
		/// Only type sections directly in the unit body are scanned.
		/// </summary>
		private static void addClasses(Space space, UnitNode unode)
		{
			foreach (Node node in unode.body.statements)
			{
				if (node.kind == Node.Kind.TypeSection)
				{
					addClasses(space, ((SectionNode) node).decl_list, unode);
				}
			}
		}
		
		private static void addClasses(Space space, NodeList nodes, UnitNode unode)
		{
			foreach (Node node in nodes)
			{
				Node node1 = node;
				switch(node1.kind)
				{
					// Declarations without a member list are skipped.
					case Node.Kind.Class:
					case Node.Kind.Interface:
					case Node.Kind.Record:
						// Remember all classes
						AggregateNode aggr = (AggregateNode)node1;
						if (aggr.decl_list != null)
							space.addClass(aggr, unode);
						break;
					case Node.Kind.ClassHelper:
						// never include helper classes
						break;
					// Records with members and enums are stored under the declaring BasicTypeNode,
					// not under the inner type node.
					case Node.Kind.BasicType:
						// Only remember sub-class types
						BasicTypeNode bnode = (BasicTypeNode)node1;
						switch (bnode.type.kind)
						{
							case Node.Kind.Record:
								AggregateNode rnode = (AggregateNode)bnode.type;
								if (rnode.decl_list != null)
									space.addClass(bnode, unode);
								break;
							case Node.Kind.Enum:
								space.addClass(bnode, unode);
								break;
						}
						break;
				}
			}
		}

		/**
		 * Build a tree of all spaces
		 */
		internal static Space buildSpaces(SourceProject proj)
		{
			Elrevia.Studio.Delphi.DelphiProjectSymbolManager mgr = proj.symbols();
			Space root = new Space("");

			foreach (string fileName in mgr.GetFileList())
			{
				// Add all classes in this unit namespace
				UnitNode unode = mgr.ParserGoal(fileName) as UnitNode;
				string uname = null;
				if (unode != null)
				{
					// Remember node
					SourceFile sfile = proj.sfile(fileName);
					// Side effect: the parsed node is stored on the source file.
					sfile.Node = unode;

					uname = unode.Unit.FullName;
				}
				else
				{
					// Didn't get the file, maybe because of pending edit in an editor. Flag to refresh later
					proj.refreshRoot();					
				}	
				
				if (unode != null && uname != null)
				{
					// Namespaces not seen by the compiler does not
					// have a unit name, so we use the default namespace
					// from the project
					int dotIndex = uname.LastIndexOf('.');
					// A leading dot (index 0) takes the default-namespace branch as well.
					if (dotIndex > 0)
					{
						uname = uname.Remove(dotIndex, uname.Length - dotIndex);
					}else
					{
						// Add extra namespace qualifier
						if (proj.project() != null && proj.project().Project != null)
						{
							String defns = (String)proj.project().Project.ProjectOptions.GetOptionValue("DefaultNamespace");
							if (defns != null && defns != "")
							{
								uname = defns;
							}
						}
					}
					
					// Traverse space tree
					Space space = buildSpace(uname, root, unode);
					// Collect all classes
					addClasses(space, unode);
				}
			}
			return root;
		}

		/**
		 * Add namespace to all the spaces and return the similar space
		 */
		private static Space buildSpace(string name, Space parent, UnitNode unode)
		{
			// Find head and tail of name
			int index = name.IndexOf('.');
			string head, tail;
			if (index >= 0)
			{
				head = name.Substring(0, index);
				tail = name.Substring(index + 1);

			}
			else
			{
				head = name;
				tail = "";
			}

			// No namespace or end of name space has been reached
			if (head == "")
				return parent;

			// Get child space for this name and add new node if necessary
			Space space = parent.spaces[head] as Space;
			if (space == null)
			{
				space = new Space(head);
				parent.spaces[head] = space;
			}

			// Add rest of namespace
			if (tail != null && tail != "")
				return buildSpace(tail, space, unode);
			// Done, return space for the complete name
			return space;
		}

	}
}
