/*
 * Finds where new code goes inside a Delphi type declaration. InsertSpots caches one class section
 * per visibility, kept apart for type sections and non-type sections, and skips any section listed
 * in deletedNodes. When no usable section exists, it builds a placeholder section of kind Unknown
 * at the markLoc of the first section that ranks higher. GetLocation then tells the caller when a
 * visibility keyword must also be written. UpdaterList maps integer indexes to CodeUpdater objects
 * and creates empty ones on demand.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using System.Resources;
using Elrevia.Delphi;
using Elrevia.Studio.Interop;
using Elrevia.Studio.ToolsAPI;
using Elrevia.Studio.Refactoring;
namespace Elrevia.Studio.Delphi
{
	class CodeUpdatingException : Exception
	{
		public CodeUpdatingException(string message) : base(message) {}
	}
	class InsertSpots
	{
		const int visCount = 8;
		/// <summary>
		/// Rank table indexed by the Visibility value, filled on the first call to
		/// CompareVisibility.
		/// </summary>
		static int[] visRanks;
		AggregateNode typeNode;
		Hashtable deletedNodes;
		/// <summary>
		/// One slot per visibility, filled lazily by GetSectionNode; a slot can hold a real section
		/// or a placeholder.
		/// </summary>
		ClassSectionNode[] typeSectionNodes = new ClassSectionNode[visCount];
		ClassSectionNode[] nonTypeSectionNodes = new ClassSectionNode[visCount];
		bool isTypeNodeEmpty;
		int defaultLocation;
		Visibility lastVis;
		public InsertSpots(AggregateNode typeNode, Hashtable deletedNodes)
		{
			this.typeNode = typeNode;
			// A type with no members gets its placeholders at members.markLoc instead of
			// members.endLoc.
			isTypeNodeEmpty = typeNode.members.endLoc == typeNode.members.startLoc;
			if (isTypeNodeEmpty)
				defaultLocation = typeNode.members.markLoc;
			else 
				defaultLocation = typeNode.members.endLoc;
			this.deletedNodes = deletedNodes;
		}
		/// <summary>
		/// True only for a section whose single child is a type section, so such sections are kept
		/// apart from sections holding fields and methods.
		/// </summary>
		bool SectionContainsOnlyTypes(ClassSectionNode node)
		{
			return node.Count == 1 && 
				node[0].kind == Node.Kind.TypeSection;
		}
		/// <summary>
		/// Ranks are not enum order: for example, Private has rank 1 and Protected rank 0, so
		/// CompareVisibility(Private, Protected) returns 1.
		/// </summary>
		static int CompareVisibility(Visibility visA, Visibility visB)
		{
			if (visRanks == null)
			{
				visRanks = new int[visCount];
				visRanks[(int)Visibility.Protected] = 0;
				visRanks[(int)Visibility.Private] = 1;
				visRanks[(int)Visibility.Automated] = 2;
				visRanks[(int)Visibility.Published] = 3;
				visRanks[(int)Visibility.Public] = 4;
				visRanks[(int)Visibility.None] = 5;
				visRanks[(int)Visibility.StrictProtected] = 6;
				visRanks[(int)Visibility.StrictPrivate] = 7;
			}
			return visRanks[(int)visA].CompareTo(visRanks[(int)visB]);
		}
		/// <summary>
		/// Returns the first live section, with matching type-ness and an explicit visibility, that
		/// ranks strictly above the requested one, or null if there is none.
		/// </summary>
		ClassSectionNode FindDummyNodeLocation(Visibility visibility, bool isType)
		{
			foreach(ClassSectionNode section in typeNode.members)
			{
				if (section.visibility != Visibility.None &&
					CompareVisibility(section.visibility,visibility) > 0)
				{
					if (deletedNodes == null || 
						!deletedNodes.Contains(section))
					{
						if (SectionContainsOnlyTypes(section) == isType)
						{
							return section;
						}
					}
				}
			}
			return null;
		}
		ClassSectionNode CreateDummySectionNode(Visibility visibility, bool isType)
		{
			int atLoc = defaultLocation;
			ClassSectionNode sectionNode = new ClassSectionNode(visibility);
			// Kind Unknown marks the section as a placeholder, which GetLocation uses to decide
			// whether a visibility keyword is needed.
			sectionNode.kind = Node.Kind.Unknown;
			if (!isTypeNodeEmpty)
			{
				ClassSectionNode location = FindDummyNodeLocation(visibility,isType);
				if (location != null)
					atLoc = location.markLoc;
			}
			sectionNode.fieldInsertSpot = atLoc;
			sectionNode.procInsertSpot = atLoc;
			sectionNode.endLoc = atLoc;
			return sectionNode;
		}
		/// <summary>
		/// The first live section with exactly this visibility and type-ness is cached; otherwise a
		/// placeholder is cached, so later calls return the same object.
		/// </summary>
		ClassSectionNode GetSectionNode(ClassSectionNode[] sectionNodes,
			Visibility visibility, bool isType)
		{
			ClassSectionNode sectionNode = sectionNodes[(int)visibility];
			if (sectionNode == null)
			{
				foreach(ClassSectionNode section in typeNode.members)
				{
					if (section.visibility == visibility)
					{
						if (deletedNodes == null ||
							!deletedNodes.Contains(section))
						{
							if (SectionContainsOnlyTypes(section) == isType)
							{
								sectionNodes[(int)visibility] = section;
								sectionNode = section;
								break;
							}
						}
					}
				}
				if (sectionNode == null)
				{
					sectionNode = CreateDummySectionNode(visibility, isType);
					sectionNodes[(int)visibility] = sectionNode;
				}
			}
			return sectionNode;
		}
		internal static bool IsTypeDecl(Node.Kind nodeKind)
		{
			// Kinds from Class to Guid and inside the SubClsFwdDecl to ProceduralTypeDecl range
			// count as type declarations.
			return (nodeKind >= Node.Kind.Class && nodeKind <= Node.Kind.Guid) ||
				(nodeKind >= Node.Kind.SubClsFwdDecl && nodeKind <= Node.Kind.ProceduralTypeDecl);
		}
		/// <summary>
		/// Also true for placeholders, since they are cached in the same arrays.
		/// </summary>
		public bool IsSectionUsed(ClassSectionNode node)
		{
			for (int i = 0; i < visCount; i++)
			{
				if (node == this.typeSectionNodes[i] || node == this.nonTypeSectionNodes[i])
					return true;
			}
			return false;
		}
		public int GetLocation(Visibility visibility, Node.Kind nodeKind, out bool insertVisibility)
		{
			insertVisibility = false;
			// Interfaces skip the section lookup entirely and never request a visibility keyword.
			if (this.typeNode.kind == Node.Kind.Interface)
				return this.typeNode.endLoc - 4;

			int location = 0;
			ClassSectionNode sectionNode = null;
			if (InsertSpots.IsTypeDecl(nodeKind))
			{
				sectionNode = this.GetSectionNode(this.typeSectionNodes, visibility, true);
				location = sectionNode.endLoc;
			}
			else
			{
				sectionNode = this.GetSectionNode(this.nonTypeSectionNodes, visibility, false);
				if (nodeKind == Node.Kind.Field)
					location = sectionNode.fieldInsertSpot;
				else
					location = sectionNode.procInsertSpot;
			}
			// The keyword is requested once per run of the same visibility, so consecutive inserts
			// into one placeholder share a single keyword.
			if (sectionNode.kind == Node.Kind.Unknown && visibility != this.lastVis)
			{
				insertVisibility = true;
				lastVis = visibility;
			}
			// A zero insert spot falls back to the end of the members block.
			if (location == 0)
				location = typeNode.members.endLoc;
			return location;
		}
	}
}
namespace Elrevia.Studio.Delphi
{
	class UpdaterList
	{
		Hashtable updaters;
		public UpdaterList()
		{
			updaters = new Hashtable();
		}
		/// <summary>
		/// Reading a missing index adds a new CodeUpdater(0), so this getter also increases Count.
		/// </summary>
		public CodeUpdater this[int index]
		{
			get
			{
				if (!updaters.ContainsKey(index))
					updaters.Add(index, new CodeUpdater(0));
				return (CodeUpdater)updaters[index];
			}
		}
		public int Count
		{
			get { return updaters.Count; }
		}
		/// <summary>
		/// Hashtable.Add throws if the index already exists, including one created by the indexer.
		/// </summary>
		public void AddUpdater(int index, CodeUpdater up)
		{
			updaters.Add(index, up);
		}						
	}
}
