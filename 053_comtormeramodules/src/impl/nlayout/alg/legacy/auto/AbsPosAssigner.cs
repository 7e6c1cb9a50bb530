/*
 * Gives each vertex a position (absPos) inside its level and keeps every level as a row in that
 * order. assignAbsPos stores the vertices and builds one row per level in input order with
 * fillLevels. orderLevels then records each vertex's first same-level link in tempInt and runs the
 * barycenter sweeps, a downward one and then an upward one per phase. orderLevel sorts one row by
 * Bary and may move vertices within runs of equal barycenters, scoring each move with
 * crossingGain. Each move updates the row index and absPos together, because later steps read one
 * through the other.
 */
using System;

namespace com.tormera.modules.impl.nlayout.alg.legacy.auto
{
	/// <summary>Absolute positions assigner.</summary>
	public sealed partial class AbsPosAssigner
	{
		private Optioner myOptioner;
		private Vertex[] myVertices;
		/// <summary>
		/// Rows indexed by level; after fillLevels, a vertex's index in its row always equals its
		/// absPos.
		/// </summary>
		private Vertex[][] myLevels;
		/// <summary>
		/// Per level, true if some vertex links to another vertex on that same level; when false,
		/// crossingGain returns 0 at once.
		/// </summary>
		private bool[] myHasInnerLinks;
		
		public AbsPosAssigner(Optioner optioner)
		{
			myVertices = null;
			myLevels = null;
			myHasInnerLinks = null;
			myOptioner = optioner;
		}
		
		// <summary>Distributes the vertices among levelCount levels and orders each level by
		// the barycenter method; edges are reached through the vertices' links.</summary>
		public void assignAbsPos(Vertex[] vertices, Edge[] edges, int levelCount)
		{
			myVertices = vertices;
			// A vertex whose level lies outside 0..levelCount-1 is put in no row and gets no
			// absPos.
			myLevels = new Vertex[levelCount][];
			fillLevels();
			orderLevels();
		}

		// <summary>Returns 2D array of ref's to vertices levels.
		// Order of vertices at level is same as on canvas.</summary>
		public Vertex[][] getLevels()
		{
			return myLevels;
		}
		
		// <summary>Distributes vertices among levels and numbers
		// them inside each level.</summary>
		private void  fillLevels()
		{
			// Two passes per level: the first counts members to size the row, the second fills it
			// in input order. For example, levels [0,1,0] give row 0 = [v0,v2] with absPos 0 and
			// 1.
			for (int i = 0; i < myLevels.Length; i++)
			{
                int j = 0;
                int k;
				for (k = 0; k < myVertices.Length; k++)
				{
					if (myVertices[k].level == i)
					{
						j++;
					}
				}

				Vertex[] row = new Vertex[j];
				int l = 0;
				for (int j1 = 0; j1 < myVertices.Length; j1++)
				{
					if (myVertices[j1].level == i)
					{
						myVertices[j1].absPos = l;
						row[l] = myVertices[j1];
						l++;
					}
				}

				myLevels[i] = row;
			}
		}
		
		// <summary>Orders vertices inside levels by the barycenter method.</summary>
		private void  orderLevels()
		{
			myHasInnerLinks = new bool[myLevels.Length];
			for (int j = 0; j < myHasInnerLinks.Length; j++)
			{
				myHasInnerLinks[j] = false;
			}
			for (int k = 0; k < myVertices.Length; k++)
			{
				Vertex vertex;
				Link[] links;
				int level;
				vertex = myVertices[k];
				// Each vertex gets a fresh Bary, which orderLevel fills through calculateFor
				// before any comparison.
				vertex.myBary = new Bary();
				links = vertex.myLinks;
				level = vertex.level;
				int linkIndex;

				// Finds the first link to a different vertex on the same level; tempInt keeps its
				// index, or -1 if there is none, so crossingGain can start there or skip the
				// vertex.
				for (linkIndex = 0; linkIndex < links.Length; linkIndex++)
				{
					Vertex vertex1 = links[linkIndex].myVertex;
					if (vertex1.level == level && vertex1 != vertex)
					{
						break;
					}
				}
				if (linkIndex == links.Length)
				{
					vertex.tempInt = - 1;
				}
				else
				{
					vertex.tempInt = linkIndex;
					myHasInnerLinks[vertex.level] = true;
				}
			}
			
			// BCMethodPhasesHOrdering and BCMethodPhasesMixing are read in step with
			// BCMethodPhasesDirected, so they need at least as many entries. Directed phases pass
			// -1 on the way down and 1 on the way up; undirected phases pass 0. Seeds 2l and 2l+1
			// make the random mixing repeatable.
			if (myLevels.Length != 1)
			{
				for (int l = 0; l < myOptioner.BCMethodPhasesDirected.Length; l++)
				{
					bool directed = myOptioner.BCMethodPhasesDirected[l];
					bool hOrdering = myOptioner.BCMethodPhasesHOrdering[l];
					bool mixing = myOptioner.BCMethodPhasesMixing[l];
					for (int down = 0; down < myLevels.Length; down++)
						orderLevel(down, ! directed? 0: - 1, hOrdering, mixing, 2 * l);
					
					for (int up = myLevels.Length - 1; up >= 0; up--)
						orderLevel(up, ! directed? 0: 1, hOrdering, mixing, 2 * l + 1);
				}
				
			}
			else
			{
				// A single level has no neighbor levels, so it gets one pass with horizontal
				// ordering on.
				orderLevel(0, 0, true, false, 0);
			}
		}
		
		// <summary>Barycentry method for one level.</summary>
		private bool  orderLevel(int level, int direction, bool hOrdering, bool mixing, int seed)
		{
			Vertex[] row;
			Vertex vertex;
			bool changed;
			row = myLevels[level];
			// Empty or one-vertex rows cannot change order.
			if (row.Length <= 1)
			{
				return false;
			}
			changed = false;
			
			for (int l = 0; l < row.Length; l++)
				row[l].myBary.calculateFor(row[l], direction);
			
			// Selection sort by Bary that shifts the rows in between instead of swapping, and uses
			// a strict lessThan, so tied vertices keep their order. For example, barys [3,1,2]
			// become [1,3,2] and then [1,2,3].
			for (int k = 0; k < row.Length - 1; k++)
			{
				Vertex least;
				least = row[k];
				for (int j = k + 1; j < row.Length; j++)
				{
					vertex = row[j];
					if (vertex.myBary.lessThan(least.myBary))
					{
						least = vertex;
						changed = true;
					}
				}

				int pos;
				pos = least.absPos;
				// Relies on absPos still matching least's row index.
				for (int j1 = pos; j1 > k; j1--)
				{
					Vertex shifted;
					shifted = row[j1 - 1];
					row[j1] = shifted;
					shifted.absPos = j1;
				}

				row[k] = least;
				least.absPos = k;
			}
			
			if (! hOrdering && ! mixing)
			{
				return changed;
			}
			// Snapshot of the order, so that each vertex is visited once while moves reshuffle the
			// row.
			Vertex[] original = new Vertex[row.Length];
			for (int k1 = 0; k1 < row.Length; k1++)
			{
				original[k1] = row[k1];
			}
			int[] gains = new int[row.Length];
			java.util.Random random = new java.util.Random(seed);
			random.nextInt();
			for (int l1 = 0; l1 < original.Length; l1++)
			{
				// The position is read from absPos because earlier moves may have shifted this
				// vertex.
				int current = original[l1].absPos;
				Bary bary = row[current].myBary;
				int first;
				// Widens [first,last] to the run of neighbors whose bary equals this vertex's;
				// only positions inside that run are candidates, so the sort by bary holds.
				for (first = current - 1; first >= 0; first--)
				{
					vertex = row[first];
					if (! bary.equalTo(vertex.myBary))
					{
						break;
					}
				}
				first++;
				int last;
				for (last = current + 1; last < row.Length; last++)
				{
					vertex = row[last];
					if (! bary.equalTo(vertex.myBary))
					{
						break;
					}
				}
				
				last--;
				if (first != last)
				{
					int bestGain;
					int bestCount;
					if (hOrdering)
					{
						for (int before = first; before < current; before++)
						{
							// gains[p] is the crossing gain of moving the vertex to p. Before
							// current, the block first..current-1 trades places with it; after
							// current, it trades places with current+1..p. Staying in place scores
							// 0.
							gains[before] = crossingGain(level, before, current - 1, current, current);
						}
						
						gains[current] = 0;
						for (int after = current + 1; after <= last; after++)
						{
							gains[after] = crossingGain(level, current, current, current + 1, after);
						}

						bestGain = (Int32.MinValue);
						bestCount = 0;
						for (int m = first; m <= last; m++)
						{
							int gain = gains[m];
							if (gain > bestGain)
							{
								bestGain = gain;
								bestCount = 1;
							}
							else if (gain == bestGain)
							{
								bestCount++;
							}
						}
					}
					else
					{
						// Without horizontal ordering, every position in the run counts as a tie
						// at gain 0.
						bestGain = 0;
						bestCount = last - first + 1;
					}
					
					int randomValue = random.nextInt();
					// Moves on a positive gain, or on a zero gain when mixing is on and the draw
					// is negative.
					if (bestGain > 0 || (bestGain == 0 && mixing && randomValue < 0))
					{
						// Picks one of the tied positions; for example, bestCount 3 and
						// randomValue -7 give chosen 1, the second tie.
						int chosen = java.lang.Math.abs(randomValue) % bestCount;
						int target;
						if (hOrdering)
						{
							int found = 0;
							for (target = first; target <= last; target++)
							{
								if (gains[target] == bestGain)
								{
									if (found++ == chosen)
										break;
								}
							}
						}
						else
						{
							target = first + chosen;
						}
						
						// Shifts the vertices between current and target by one place and updates
						// each absPos.
						if (target < current)
						{
							Vertex moved = row[current];
							int i6;
							for (i6 = current; i6 > target; i6--)
							{
								Vertex shifted = row[i6 - 1];
								row[i6] = shifted;
								shifted.absPos = i6;
							}
							row[target] = moved;
							moved.absPos = target;
							changed = true;
						}
						else if (target > current)
						{
							Vertex moved = row[current];
							for (int j6 = current; j6 < target; j6++)
							{
								Vertex shifted = row[j6 + 1];
								row[j6] = shifted;
								shifted.absPos = j6;
							}
							row[target] = moved;
							moved.absPos = target;
							changed = true;
						}
					}
				}
			}
			
			return changed;
		}
		
		/// <summary>
		/// Scores swapping the block [leftStart,leftEnd] with the adjacent block
		/// [rightStart,rightEnd], counting same-level links from both blocks by where their other
		/// end lies. The terms are weighted by block widths and distances, and links that end
		/// inside the left block are skipped.
		/// </summary>
		private int crossingGain(int level, int leftStart, int leftEnd, int rightStart, int rightEnd)
		{
			int i;
			// The blocks must not overlap; leftEnd must come before rightStart, otherwise a
			// runtime exception is thrown.
			if (leftEnd >= rightStart)
			{
				throw new java.lang.RuntimeException("APA001");
			}
			if (! myHasInnerLinks[level])
			{
				return 0;
			}
			Vertex[] row = myLevels[level];
			i = 0;
			for (int k = leftStart; k <= leftEnd; k++)
			{
				Link[] links;
				int l1;
				Vertex vertex = row[k];
				// Scanning starts at tempInt, the first same-level link; -1 means the vertex has
				// none.
				int j1 = vertex.tempInt;
				if (j1 < 0)
				{
					continue;
				}
				links = vertex.myLinks;
				for (l1 = j1; l1 < links.Length; l1++)
				{
					Vertex vertex1 = links[l1].myVertex;
					if (vertex1.level != level)
					{
						continue;
					}

					int j;
					j = vertex1.absPos;
					if (j < leftStart)
					{
						i -= rightEnd - leftEnd;
					}
					else
						if (j <= leftEnd)
					{
						continue;
					}
					else
						if (j < rightStart)
					{
						i -= rightStart - leftStart + 2 * (k - j);
					}
					else
						if (j <= rightEnd)
					{
						i -= rightStart - leftStart + rightEnd - leftEnd + 2 * (k - j);
					}
					else
					{
						i += rightEnd - leftEnd;
					}
				}
			}
			
			for (int l = rightStart; l <= rightEnd; l++)
			{
				Link[] links1;
				int i2;
				Vertex vertex2 = row[l];
				int k1 = vertex2.tempInt;
				if (k1 < 0)
				{
					continue;
				}
				links1 = vertex2.myLinks;
				for (i2 = k1; i2 < links1.Length; i2++)
				{
					Vertex vertex3 = links1[i2].myVertex;
					if (vertex3.level != level)
					{
						continue;
					}

					int k;
					k = vertex3.absPos;
					if (k < leftStart)
					{
						i += rightStart - leftStart;
					}
					else
						if (k <= leftEnd)
					{
						continue;
					}
					else
						if (k < rightStart)
					{
						i -= rightEnd - leftEnd + 2 * (k - l);
					}
					else
						if (k > rightEnd)
					{
						i -= rightStart - leftStart;
					}
				}
			}
			
			return i;
		}
	}
}
