/*
 * Assigns an integer level to each Vertex so that vertical links keep a direction between levels,
 * then moves components and single vertices to shorten links and reduce same-level crossings.
 * assignLevels is the one entry point and runs the steps in a fixed order: cycle removal,
 * longest-path placement, grouping into components joined by one-level vertical edges, shifting
 * those components, optional per-vertex tuning, compaction to 0..N-1 and cycle restoration. The
 * shift steps share the fields minLevel, maxLevel, minShift, maxShift, linkCounts and penalties. A
 * bounds method fills minShift and maxShift, then an optimum method fills the two arrays and picks
 * a shift.
 */
using System;
namespace com.tormera.modules.impl.nlayout.alg.legacy.auto
{
	using Math = java.lang.Math;
	using ObjectImpl = com.ms.vjsharp.lang.ObjectImpl;

	public class LevelsAssigner
	{
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public Optioner myOptioner;
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public Vertex[] myVertices;
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public Edge[] myEdges;
		private VerticalCyclesManager myCycleManager;
		/// <summary>
		/// Number of non-empty levels after adjustLevels; -1 until assignLevels has run.
		/// </summary>
		private int myLevelCount;
		/// <summary>
		/// Flips which sign of Link.iDirected counts as the child direction; set from orientation
		/// in the constructor.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public bool inverseInheritances;
		/// <summary>
		/// Current extent of vertex levels; the shift steps widen it as vertices move, and
		/// adjustLevels scans exactly this range.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public int minLevel;
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public int maxLevel;
		/// <summary>
		/// Number of components from buildOneSpanComponents; components are numbered from 1, and 0
		/// marks a vertex not yet labelled.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public int oneSpanComponentCount;
		/// <summary>
		/// Inclusive range of shifts allowed for the vertex or component being examined; minShift
		/// greater than maxShift means no move is possible.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public int minShift;
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public int maxShift;
		/// <summary>
		/// Histograms indexed by shift minus minShift: linkCounts counts links at each clamped
		/// level difference, and penalties adds crossing costs.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public int[] linkCounts;
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public int[] penalties;

		/// <summary>
		/// Orientation values 2 and 4 turn on inverseInheritances; any other value leaves it off.
		/// </summary>
		public LevelsAssigner(Optioner optioner)
		{
			myVertices = null;
			myEdges = null;
			myLevelCount = -1;
			inverseInheritances = false;
			oneSpanComponentCount = -1;
			linkCounts = null;
			penalties = null;
			myOptioner = optioner;
			int itemp;
			switch (myOptioner.orientation)
			{
				case 2:
				case 4:
				{
					itemp = 1;
					break;
				}

				default:
				{
					itemp = 0;
					break;
				}
			}
			inverseInheritances = itemp != 0;
			myCycleManager = new VerticalCyclesManager();
		}

		/// <summary>
		/// Vertices and edges are kept in fields for the private steps, and each step reads the
		/// levels the previous one wrote, so the order of the calls matters.
		/// </summary>
		public virtual void assignLevels(Vertex[] vertices, Edge[] edges)
		{
			LevelsAssigner _this = this;
			myVertices = vertices;
			myEdges = edges;
			// найти и удалить вертикальные цилклы путем переброски
			// входящих в их состав ребер на вершину, расположенную ниже
			// либо выше (в зависимости от направления ребра)
			myCycleManager.removeVerticalCycles(myVertices, myEdges);
			// назначить уровни, расставив вершины по порядку сверху вниз
			// с учетом направления вертикальных ребер (в одном уровне
			// могут находиться вершины, вертикальные ребра которых направлены
			// снизу вверх), при этом ни одно вертикальное ребро не может быть
			// короче одного уровня
			_this.placeVertices();
			// сформировать одно- и многоуровневые компоненты графа,
			// в которых вершины распределены согласно родственным связям
			_this.buildOneSpanComponents();
			// расставить вершины внутри одноуровневых компонент
			// согласно родственным связям
			_this.biNormalize();
			// провести некоторые улучшения расстановки на основе всей
			// доступной информации
			if (myOptioner.fineTuneLevels)
			{
				_this.tuneLevels();
			}
			// привести все уровни к виду 0..N, где N - общее количество
			// уровней с учетом добавленных вершин
			_this.adjustLevels();
			// восстановить структуру вертикальных циклов
			myCycleManager.restoreVerticalCycles();
		}

		[com.ms.vjsharp.cor.JavaFlags(0x11)]
		public int getLevelCount()
		{
			return myLevelCount;
		}

		/// <summary>
		/// Longest-path layering. Roots get level 0 and every other vertex -1. Each pass takes the
		/// vertices on the current level and puts every vertical neighbour reached through a
		/// child-direction link on the next level, overwriting any earlier value, so a vertex ends
		/// on the deepest level any path reaches. The loop stops after a pass that assigns nothing,
		/// which happens only if such links form no cycle.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(0x12)]
		private void placeVertices()
		{
			// разместить корни
			int i;
			for (i = 0; i < myVertices.Length; i++)
			{
				// список связей вершины
				Link[] link = myVertices[i].myLinks;
				// все нисходящие
				int nlevel;
				for (nlevel = 0; nlevel < link.Length; nlevel++)
				{
					if (link[nlevel].myEdge.isVertical())
					{
						if (!inverseInheritances
							? link[nlevel].iDirected > 0
							: link[nlevel].iDirected < 0)
						{
							break;
						}
					}
				}
				// nlevel reaching link.Length means no vertical link in the parent direction
				// exists, so the vertex is a root.
				myVertices[i].level = (nlevel != link.Length) ? -1 : 0;
			}
			// осуществить проход по всем вершинам с присваиванием
			// уровней с учетом направления ребер
			int changecount = 1;
			int newlevel = 0;
			while (changecount > 0)
			{
				changecount = 0;
				for (i = 0; i < myVertices.Length; i++)
				{
					if (myVertices[i].level == newlevel)
					{
						Link[] link = myVertices[i].myLinks;
						for (int j = 0; j < link.Length; j++)
						{
							if (link[j].myEdge.isVertical())
							{
								if (!inverseInheritances
									? link[j].iDirected < 0
									: link[j].iDirected > 0)
								{
									link[j].myVertex.level = newlevel + 1;
									changecount++;
								}
							}
						}
					}
				}
				newlevel++;
			}
			minLevel = 0;
			// newlevel is one past the last level that pushed anything: for levels 0..2 the loop
			// exits with newlevel 3, giving maxLevel 2.
			maxLevel = newlevel - 1;
		}

		/// <summary>
		/// Renumbers levels densely from 0 and drops empty ones. Each non-empty level is first
		/// moved above maxLevel so it cannot collide with a level still to be scanned, then all
		/// levels are lowered by maxLevel + 1. Example: levels -1, 2, 5 in range -1..5 become 6, 7,
		/// 8 and then 0, 1, 2, with myLevelCount 3.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(0x14)]
		public void adjustLevels()
		{
			int levelCount = 0;
			int i;
			for (i = minLevel; i <= maxLevel; i++)
			{
				int nc = 0;
				for (int j = 0; j < myVertices.Length; j++)
				{
					Vertex vertex = myVertices[j];
					if (vertex.level == i)
					{
						vertex.level = maxLevel + 1 + levelCount;
						nc++;
					}
				}
				if (nc > 0)
				{
					levelCount++;
				}
			}
			for (i = 0; i < myVertices.Length; i++)
			{
				myVertices[i].level = myVertices[i].level - (maxLevel + 1);
			}
			myLevelCount = levelCount;
		}

		/// <summary>
		/// Labels groups of vertices joined by vertical edges spanning exactly one level.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(0x12)]
		private void buildOneSpanComponents()
		{
			LevelsAssigner _this = this;
			for (int i = 0; i < myVertices.Length; i++)
			{
				myVertices[i].myOneSpanComponent = 0;
			}
			int i2 = 0;
			int componentIndex = 0;
			for (; i2 < myVertices.Length; i2++)
			{
				if (myVertices[i2].myOneSpanComponent == 0)
				{
					_this.fillComponent((++componentIndex), myVertices[i2]);
				}
			}
			oneSpanComponentCount = componentIndex;
		}

		/// <summary>
		/// Recursive depth-first fill; a neighbour is followed only when unlabelled, so each vertex
		/// is visited once.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(0x12)]
		private void fillComponent(int componentIndex, Vertex vertex)
		{
			LevelsAssigner _this = this;
			vertex.myOneSpanComponent = componentIndex;
			Link[] link = vertex.myLinks;
			for (int i2 = 0; i2 < link.Length; i2++)
			{
				if (link[i2].myEdge.isVertical()
					&& Math.abs(vertex.level
					- link[i2].myVertex.level) == 1
					&& link[i2].myVertex.myOneSpanComponent == 0)
				{
					_this.fillComponent(componentIndex, link[i2].myVertex);
				}
			}
		}

		/// <summary>
		/// Counts vertices per component and passes sizes with the parallel index array to
		/// Service.sortBiIntArray. It then shifts the components named by the first
		/// oneSpanComponentCount - 1 entries of index; the final entry is never moved, and with one
		/// component nothing moves. Each shift's bounds use levels as they stand after the previous
		/// move.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(0x12)]
		private void biNormalize()
		{
			LevelsAssigner _this = this;
			int[] sizes = new int[oneSpanComponentCount];
			int[] index = new int[oneSpanComponentCount];
			for (int i = 1; i <= oneSpanComponentCount; i++)
			{
				sizes[i - 1] = 0;
				index[i - 1] = i;
			}
			for (int i = 0; i < myVertices.Length; i++)
			{
				sizes[myVertices[i].myOneSpanComponent - 1]++;
			}
			Service.sortBiIntArray(sizes, index);
			int componentIndex2 = 0;
			for (int i = 0; i < oneSpanComponentCount - 1; i++)
			{
				componentIndex2 = index[i];
				_this.calculateNodeLevelShiftBoundsForComponent(componentIndex2);
				int optimumNodeLevelShift = _this.getOptNodeLevelShiftFromBoundsAndComponent(componentIndex2);
				_this.changeLevelOfComponent(componentIndex2, optimumNodeLevelShift);
			}
		}

		/// <summary>
		/// Runs in two phases. First, level by level, all vertices of a level are hidden by setting
		/// int.MinValue, then restored one at a time and shifted; the bounds and scoring skip
		/// hidden neighbours, so each choice sees only settled vertices. Second, single-vertex
		/// shifts repeat over all vertices.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(0x12)]
		private void tuneLevels()
		{
			LevelsAssigner _this = this;
			// The upper bound is captured once in level, so vertices pushed past it are not
			// revisited in this phase, while ones pushed to a later level within it are handled
			// again.
			for (int level = maxLevel, tempLevel = minLevel; tempLevel <= level; tempLevel++)
			{
				for (int i = 0; i < myVertices.Length; i++)
				{
					Vertex vertex = myVertices[i];
					if (vertex.level == tempLevel)
					{
						vertex.level = int.MinValue;
					}
				}
				for (int i = 0; i < myVertices.Length; i++)
				{
					Vertex vertex = myVertices[i];
					if (vertex.level != int.MinValue)
					{
						continue;
					}
					vertex.level = tempLevel;
					_this.calculateNodeLevelShiftBounds(vertex);
					int shift = _this.getOptimumNodeLevelShift(vertex);
					if (shift != 0)
					{
						int ntemp = vertex.level;
						ntemp += shift;
						vertex.level = ntemp;
						minLevel = Math.min(minLevel, ntemp);
						maxLevel = Math.max(maxLevel, ntemp);
					}
				}
			}
			bool changed = true;
			// Ends only when a whole pass finds an optimum shift of 0 for every vertex.
			while (changed)
			{
				changed = false;
				for (int i = 0; i < myVertices.Length; i++)
				{
					Vertex vertex = myVertices[i];
					_this.calculateNodeLevelShiftBounds(vertex);
					int shift = _this.getOptimumNodeLevelShift(vertex);
					if (shift != 0)
					{
						int ntemp = vertex.level;
						ntemp += shift;
						vertex.level = ntemp;
						minLevel = Math.min(minLevel, ntemp);
						maxLevel = Math.max(maxLevel, ntemp);
					}
				}
			}
		}

		/// <summary>
		/// Uses minShift and maxShift from calculateNodeLevelShiftBoundsForComponent. An empty
		/// range returns 0 and a one-value range returns that value unscored. Otherwise every link
		/// from a component vertex to an outside vertex, vertical or not, is scored.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(0x12)]
		private int getOptNodeLevelShiftFromBoundsAndComponent(int componentId)
		{
			LevelsAssigner _this = this;
			if (minShift > maxShift)
			{
				return 0;
			}
			else if (minShift == maxShift)
			{
				return minShift;
			}
			// определить количество и вес связей
			_this.createPenaltyAndLinkCount();
			for (int i = 0; i < myVertices.Length; i++)
			{
				if (myVertices[i].myOneSpanComponent == componentId)
				{
					// учитывать только внешние связи
					Vertex u = myVertices[i];
					foreach (Link v in myVertices[i].myLinks)
					{
						if (v.myVertex.myOneSpanComponent != componentId)
						{
							_this.calculateYPenaltyAndLinkCount(u, v);
						}
					}
				}
			}
			{
				return _this.getShiftFromLinkCountAndPenalties();
			}
		}

		/// <summary>
		/// Single-vertex counterpart, used after calculateNodeLevelShiftBounds; self-links and
		/// hidden neighbours at int.MinValue are left out of the score.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(0x14)]
		public int getOptimumNodeLevelShift(Vertex vertex)
		{
			LevelsAssigner _this = this;
			if (minShift > maxShift)
			{
				return 0;
			}
			else if (minShift == maxShift)
			{
				return minShift;
			}
			_this.createPenaltyAndLinkCount();
			foreach (Link link in vertex.myLinks)
			{
				Vertex other = link.myVertex;
				if (other != vertex && other.level != int.MinValue)
				{
					_this.calculateYPenaltyAndLinkCount(vertex, link);
				}
			}
			{
				return _this.getShiftFromLinkCountAndPenalties();
			}
		}

		[com.ms.vjsharp.cor.JavaFlags(0x12)]
		private void createPenaltyAndLinkCount()
		{
			LevelsAssigner _this = this;
			// Index k of both arrays stands for shift minShift + k.
			_this.linkCounts = new int[this.maxShift - this.minShift + 1];
			for (int i = 0; i < linkCounts.Length; i++)
			{
				linkCounts[i] = 0;
			}
			_this.penalties = new int[this.maxShift - this.minShift + 1];
			for (int i = 0; i < penalties.Length; i++)
			{
				penalties[i] = 0;
			}
		}

		/// <summary>
		/// y is how many levels v lies from u, clamped into the shift range, so shifting u by y
		/// would put it on v's level. Every link adds one to linkCounts at y. With smartLevels set,
		/// an unclamped y also adds to penalties at y one plus the number of neighbours of u and of
		/// v, other than u and v, that sit on v's level.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(0x12)]
		private void calculateYPenaltyAndLinkCount(Vertex u, Link link)
		{
			LevelsAssigner _this = this;
			Vertex v = link.myVertex;
			int y = v.level - u.level;
			if (y < minShift)
			{
				y = minShift;
			}
			else if (y > maxShift)
			{
				y = maxShift;
			}
			else if (myOptioner.smartLevels)
			{
				// перекрестные связи
				int crosslinks = 0;
				foreach (Link uLink in u.myLinks)
				{
					Vertex other = uLink.myVertex;
					if (other.level == v.level && other != v && other != u)
					{
						crosslinks++;
					}
				}
				int cross2links = 0;
				foreach (Link vLink in v.myLinks)
				{
					Vertex other = vLink.myVertex;
					if (other.level == v.level && other != v && other != u)
					{
						cross2links++;
					}
				}
				_this.penalties[y - _this.minShift] = _this.penalties[y - _this.minShift] + crosslinks + cross2links + 1;
			}
			_this.linkCounts[y - _this.minShift] = _this.linkCounts[y - _this.minShift] + 1;
		}

		/// <summary>
		/// Scores each shift s as penalties[s] plus 2 * count * abs(i - s) over every bucket i,
		/// that is twice the total level span links would have after the move. It returns the
		/// cheapest shift and stops scoring a candidate once it exceeds the best. On a tie the
		/// later shift wins if its absolute value is at least as large. Example: range -1..1, one
		/// link at -1 and one at +1, and no penalties give a score of 4 for each shift, so -1 is
		/// kept over 0 and then replaced by 1.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(0x12)]
		private int getShiftFromLinkCountAndPenalties()
		{
			LevelsAssigner _this = this;
			// Returned only if no candidate scores below int.MaxValue.
			int bestShift = this.maxShift + 1;
			int bestPenalty = int.MaxValue;
			for (int shift = minShift; shift <= maxShift; shift++)
			{
				int curPenalty = _this.penalties[shift - minShift];
				for (int i = minShift; i <= maxShift; i++)
				{
					curPenalty += 2 * _this.linkCounts[i - minShift] * Math.abs(i - shift);
					if (curPenalty > bestPenalty)
					{
						break;
					}
				}
				if (curPenalty < bestPenalty)
				{
					bestPenalty = curPenalty;
					bestShift = shift;
				}
				else if (curPenalty == bestPenalty
					&& Math.abs(shift) >= Math.abs(bestShift))
				{
					bestShift = shift;
				}
			}
			return bestShift;
		}

		/// <summary>
		/// Starts from a range with one level of slack beyond the current extent and also rewrites
		/// minLevel and maxLevel while scanning. Each vertical link to an outside vertex then
		/// narrows the range so the link still spans at least one level in its direction. Example:
		/// a component vertex at 3 linked in the child direction to an outside vertex at 5 caps
		/// maxShift at 1.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(0x12)]
		private void calculateNodeLevelShiftBoundsForComponent(int componentId)
		{
			LevelsAssigner _this = this;
			int previousMinLevel = minLevel;
			int previousMaxLevel = maxLevel;
			for (int i = 0; i < myVertices.Length; i++)
			{
				if (myVertices[i].myOneSpanComponent == componentId)
				{
					int tmplvl = myVertices[i].level;
					minLevel = Math.min(previousMinLevel, tmplvl);
					maxLevel = Math.max(previousMaxLevel, tmplvl);
				}
			}
			minShift = minLevel - previousMaxLevel - 1;
			maxShift = maxLevel - previousMinLevel + 1;
			for (int jj = 0; jj < myVertices.Length; jj++)
			{
				if (myVertices[jj].myOneSpanComponent == componentId)
				{
					int tmpLevel = myVertices[jj].level;
					Link[] myvertex = myVertices[jj].myLinks;
					foreach (Link link in myvertex)
					{
						if (link.myEdge.isVertical())
						{
							Vertex v = link.myVertex;
							if (v.myOneSpanComponent != componentId)
							{
								if ((link.iDirected < 0 && !inverseInheritances)
									|| (link.iDirected > 0 && inverseInheritances))
								{
									maxShift = Math.min(maxShift, v.level - tmpLevel - 1);
								}
								else
								{
									minShift = Math.max(minShift, v.level - tmpLevel + 1);
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// The vertex may move one level beyond the current extent: at level 4 in 0..6 the range
		/// starts as -5..3. A child-direction vertical neighbour must stay at least one level
		/// greater, and any other vertical neighbour at least one level smaller. Neighbours hidden
		/// at int.MinValue are skipped.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(0x14)]
		public void calculateNodeLevelShiftBounds(Vertex vertex)
		{
			int initialLevel = vertex.level;
			minShift = minLevel - initialLevel - 1;
			maxShift = maxLevel - initialLevel + 1;
			foreach (Link link in vertex.myLinks)
			{
				if (link.myEdge.isVertical())
				{
					Vertex v = link.myVertex;
					if (v.level == int.MinValue)
					{
						continue;
					}
					if ((link.iDirected < 0 && !inverseInheritances)
						|| (link.iDirected > 0 && inverseInheritances))
					{
						maxShift = Math.min(maxShift, v.level - initialLevel - 1);
					}
					else
					{
						minShift = Math.max(minShift, v.level - initialLevel + 1);
					}
				}
			}
		}

		/// <summary>
		/// Moves every vertex of the component by shift and widens minLevel and maxLevel to cover
		/// the new levels; a zero shift returns at once.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(0x12)]
		private void changeLevelOfComponent(int componentId, int shift)
		{
			if (shift == 0)
			{
				return ;
			}
			for (int i = 0; i < this.myVertices.Length; i++)
			{
				if (myVertices[i].myOneSpanComponent == componentId)
				{
					int ntemp = myVertices[i].level;
					ntemp += shift;
					myVertices[i].level = ntemp;
					minLevel = Math.min(minLevel, ntemp);
					maxLevel = Math.max(maxLevel, ntemp);
				}
			}
		}

		[com.ms.vjsharp.cor.JavaFlags(0x408005)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual System.Object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		[com.ms.vjsharp.cor.JavaFlags(0x408001)]
		public override string ToString()
		{
			return ObjectImpl.jloToString(this);
		}
	}
}
