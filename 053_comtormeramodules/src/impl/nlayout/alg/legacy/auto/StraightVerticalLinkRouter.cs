/*
 * Routes one edge between vertices of a level-based layout as a four-point path: source injection
 * point, source bend, destination bend and destination injection point. route seeds the two bends,
 * either from bends that remove stored on the edge or on the injection points, and moves them
 * clear of same-level neighbours. It then loops: keep each leg long enough, keep the bends inside
 * a vertical band between the two levels, and ask the LinesManager whether the middle segment,
 * each leg and each bend are acceptable, letting a repair helper shift a bend or throw.
 * Unrepairable cases leave through RelayoutException or ExpandHorizontalPipeException, and a
 * finished path goes to the LineTracer. setLevels, setLevelsTop and setLevelsBottom must be called
 * before route, and all per-edge state lives in fields, so calls on one instance must not overlap.
 */
using System;
using com.ms.vjsharp.lang;

namespace com.tormera.modules.impl.nlayout.alg.legacy.auto
{
	
	[com.ms.vjsharp.cor.JavaFlags(48)]
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/tormera/modules/impl/nlayout/alg/legacy/auto/LinkRouter;")]
	public sealed class StraightVerticalLinkRouter:LinkRouter
	{
		public StraightVerticalLinkRouter(Optioner optioner, com.tormera.modules.impl.nlayout.alg.legacy.geometry.LinesManager linesManager)
		{
			this.m_linesManager = null;
			this.m_lineTracer = new LineTracer();
			this.m_levels = null;
			this.m_levelsTop = null;
			this.m_levelsBottom = null;
			this.m_currentEdge = null;
			this.m_currentVertexOut = null;
			this.m_currentVertexIn = null;
			// These Line, Rectangle and Point objects are scratch values that later calls
			// overwrite with set, so their contents hold only until the next query that reuses
			// them.
			this.m_currentLineSegmentRectangle = new com.tormera.modules.impl.nlayout.alg.legacy.geometry.Line(0, 0, 0, 0, null);
			this.m_currentLineUpRectangle = new com.tormera.modules.impl.nlayout.alg.legacy.geometry.Rectangle(0, 0, 0, 0, null);
			this.m_currentPointRectangleForMakingCorrect = new com.tormera.modules.impl.nlayout.alg.legacy.geometry.Point(0, 0, null);
			this.m_currentPointRectangleForMakingCorrectDst = new com.tormera.modules.impl.nlayout.alg.legacy.geometry.Point(0, 0, null);
			this.m_optioner = optioner;
			this.m_linesManager = linesManager;
			this.m_geometer = new com.tormera.modules.impl.nlayout.alg.legacy.geometry.Geometer(this.m_optioner);
		}
		public void  setLayoutingQueue(LayoutingQueue layoutingQueue)
		{
		}
		/// <summary>
		/// Vertices per level, indexed by level and then by each vertex's absPos; makeSrcCorrect
		/// walks one row of this array, and route indexes levelsTop and levelsBottom by level, so
		/// all three must be set first.
		/// </summary>
		public void  setLevels(Vertex[][] levels)
		{
			this.m_levels = levels;
		}
		/// <summary>
		/// Top y of each level; route subtracts nRectanglesSpace from the entry of the
		/// higher-numbered of the edge's two levels to get the largest y a bend may take.
		/// </summary>
		public void  setLevelsTop(int[] levelsTop)
		{
			this.m_levelsTop = levelsTop;
		}
		/// <summary>
		/// Bottom y of each level; route adds nRectanglesSpace to the entry of the lower-numbered
		/// level to get the smallest y a bend may take.
		/// </summary>
		public void  setLevelsBottom(int[] levelsBottom)
		{
			this.m_levelsBottom = levelsBottom;
		}
		/// <summary>
		/// Takes an edge's middle segment back out of the LinesManager and records on the edge
		/// which of its points were bends, so a later route can pick them up. Only 2 to 4 points
		/// are accepted; any other count throws.
		/// </summary>
		public void  remove(Edge e)
		{
			this.m_currentEdge = e;
			int pointCount = this.m_currentEdge.getPointCount();
			com.tormera.modules.impl.nlayout.alg.legacy.geometry.Point segmentStart = null;
			com.tormera.modules.impl.nlayout.alg.legacy.geometry.Point segmentEnd = null;
			if (pointCount >= 2 && pointCount <= 4)
			{
				if (pointCount == 2)
				{
					segmentStart = this.m_currentEdge.getPointAt(0);
					segmentEnd = this.m_currentEdge.getPointAt(1);
				}
				else
				{
					com.tormera.modules.impl.nlayout.alg.legacy.geometry.Point firstPoint = this.m_currentEdge.getPointAt(0);
					com.tormera.modules.impl.nlayout.alg.legacy.geometry.Point secondPoint = this.m_currentEdge.getPointAt(1);
					com.tormera.modules.impl.nlayout.alg.legacy.geometry.Point thirdPoint = this.m_currentEdge.getPointAt(2);
					// A vertical first leg means point 1 is the source bend, so the middle segment
					// runs from point 1 to point 2, and point 2 is the destination bend only when
					// a fourth point follows. Example: (10,0),(10,30),(50,30),(50,60) gives
					// segment (10,30)-(50,30) with both bends kept.
					if (firstPoint.x == secondPoint.x)
					{
						segmentStart = secondPoint;
						segmentEnd = thirdPoint;
						this.m_currentEdge.srcFantom = segmentStart;
						this.m_currentEdge.dstFantom = pointCount != 4 ? null : segmentEnd;
					}
					else
					{
						// With no vertical first leg, only three points are accepted: the segment
						// starts at point 0 itself and point 1 becomes the destination bend.
						if (pointCount != 3)
						{
							throw new java.lang.RuntimeException("SVLR002");
						}
						segmentStart = firstPoint;
						segmentEnd = secondPoint;
						this.m_currentEdge.srcFantom = null;
						this.m_currentEdge.dstFantom = segmentEnd;
					}
				}
				// Only the middle segment is removed here; route removes each leg and the bend
				// point itself when it picks up srcFantom or dstFantom.
				this.m_currentLineSegmentRectangle.set(segmentStart.x, segmentStart.y, segmentEnd.x, segmentEnd.y, this.m_currentEdge);
				this.m_linesManager.remove(this.m_currentLineSegmentRectangle);
				return ;
			}
			throw new java.lang.RuntimeException("SVLR001");
		}
		[com.ms.vjsharp.cor.JavaThrownExceptions("2;com/tormera/modules/impl/nlayout/alg/legacy/auto/RelayoutException;com/tormera/modules/impl/nlayout/alg/legacy/auto/ExpandHorizontalPipeException;")]
		public void  route(Edge e)
		{
			this.m_currentEdge = e;
			this.m_SRC = this.m_currentEdge.getSrcInjectionPoint();
			this.m_DST = this.m_currentEdge.getDstInjectionPoint();
			// A stored bend is taken out of the LinesManager together with its leg and cleared on
			// the edge before it is moved, so the edge's old leg and bend are no longer there
			// while the new position is checked.
			com.tormera.modules.impl.nlayout.alg.legacy.geometry.Point oldSrcFantom = this.m_currentEdge.srcFantom;
			if (oldSrcFantom != null)
			{
				this.m_currentLineSegmentRectangle.set(this.m_SRC.x, this.m_SRC.y, oldSrcFantom.x, oldSrcFantom.y, this.m_currentEdge);
				this.m_linesManager.remove(this.m_currentLineSegmentRectangle);
				this.m_linesManager.remove(oldSrcFantom);
				this.m_currentEdge.srcFantom = null;
				this.m_srcFantom = oldSrcFantom;
			}
			else
			{
				// A fresh bend starts on the injection point; while m_SRC.Equals reports the two
				// equal, the loop skips every check for this leg, including the minimum length.
				this.m_srcFantom = new com.tormera.modules.impl.nlayout.alg.legacy.geometry.Point(this.m_SRC.x, this.m_SRC.y, this.m_currentEdge);
			}
			com.tormera.modules.impl.nlayout.alg.legacy.geometry.Point oldDstFantom = this.m_currentEdge.dstFantom;
			if (oldDstFantom != null)
			{
				this.m_currentLineSegmentRectangle.set(this.m_DST.x, this.m_DST.y, oldDstFantom.x, oldDstFantom.y, this.m_currentEdge);
				this.m_linesManager.remove(this.m_currentLineSegmentRectangle);
				this.m_linesManager.remove(oldDstFantom);
				this.m_currentEdge.dstFantom = null;
				this.m_dstFantom = oldDstFantom;
			}
			else
			{
				this.m_dstFantom = new com.tormera.modules.impl.nlayout.alg.legacy.geometry.Point(this.m_DST.x, this.m_DST.y, this.m_currentEdge);
			}
			this.m_currentVertexOut = this.m_currentEdge.vertex1;
			this.m_currentVertexIn = this.m_currentEdge.vertex2;
			this.m_levelOut = this.m_currentVertexOut.level;
			this.m_levelIn = this.m_currentVertexIn.level;
			// Shift direction codes for Geometer: the source bend gets 1 when its level is not
			// lower-numbered than the destination's, otherwise 2; the destination mirrors this, so
			// a same-level edge gives 1 to both.
			this.m_shiftDirectionForSrc = ((this.m_levelOut >= this.m_levelIn)?1:2);
			this.m_shiftDirectionForDst = ((this.m_levelIn >= this.m_levelOut)?1:2);
			// Band for bends between the two levels. Example: levelsBottom[1]=200,
			// levelsTop[2]=300 and nRectanglesSpace 10 give y from 210 to 290 for an edge between
			// levels 1 and 2.
			this.m_minLevelTopForVertex = this.m_levelsBottom[Math.Min(this.m_levelOut, this.m_levelIn)] + this.m_optioner.nRectanglesSpace;
			this.m_minLevelBottomForVertex = this.m_levelsTop[Math.Max(this.m_levelOut, this.m_levelIn)] - this.m_optioner.nRectanglesSpace;
			// Each leg must be at least the icon height at its end plus minFirstSegLength.
			this.m_minimalSegmentLengthOut = IconSpacing.calculateSrcIconHeight(this.m_currentEdge) + this.m_optioner.minFirstSegLength;
			this.m_minimalSegmentLengthIn = IconSpacing.calculateDstIconHeight(this.m_currentEdge) + this.m_optioner.minFirstSegLength;
			// Source first, then destination, so the second call measures its line against the
			// source bend the first may already have shifted.
			this.makeSrcCorrect(true);
			this.makeSrcCorrect(false);
			// The loop ends only at the break once every check passes; each repair either calls a
			// Geometer shift on a bend and restarts from the top, or throws.
			while (true)
			{
				if (!this.m_SRC.Equals(this.m_srcFantom))
				{
					int srcY = this.m_SRC.y;
					int srcFantomY = this.m_srcFantom.y;
					// A too-short leg is set to exactly the minimum, toward smaller y when the
					// source level is not lower-numbered, else toward larger y. Example: srcY=100,
					// minimum 20, levelOut<levelIn gives bend y 120.
					if (Math.Abs(srcY - srcFantomY) < this.m_minimalSegmentLengthOut)
					{
						this.m_srcFantom.y = srcY + ((this.m_levelOut >= this.m_levelIn)?(-this.m_minimalSegmentLengthOut):this.m_minimalSegmentLengthOut);
					}
					// The bend must lie inside the band; overshoot throws with the excess (band
					// end 290, bend 300 gives 10). Otherwise the band is narrowed to the bend's y,
					// and since these limits are fields the narrowing lasts for the rest of this
					// route and applies to the destination checks below.
					if (this.m_levelOut < this.m_levelIn)
					{
						if (this.m_srcFantom.y > this.m_minLevelBottomForVertex)
						{
							throw new ExpandHorizontalPipeException(this.m_srcFantom.y - this.m_minLevelBottomForVertex);
						}
						this.m_minLevelTopForVertex = Math.Max(this.m_minLevelTopForVertex, this.m_srcFantom.y);
					}
					else
					{
						if (this.m_srcFantom.y < this.m_minLevelTopForVertex)
						{
							throw new ExpandHorizontalPipeException(this.m_minLevelTopForVertex - this.m_srcFantom.y);
						}
						this.m_minLevelBottomForVertex = Math.Min(this.m_minLevelBottomForVertex, this.m_srcFantom.y);
					}
				}

				// Same rules for the destination leg, with the level comparison reversed.
				if (!this.m_DST.Equals(this.m_dstFantom))
				{
					int dstY = this.m_DST.y;
					int dstFantomY = this.m_dstFantom.y;
					if (Math.Abs(dstY - dstFantomY) < this.m_minimalSegmentLengthIn)
					{
						this.m_dstFantom.y = dstY + ((this.m_levelIn >= this.m_levelOut)?(-this.m_minimalSegmentLengthIn):this.m_minimalSegmentLengthIn);
					}
					if (this.m_levelIn < this.m_levelOut)
					{
						if (this.m_dstFantom.y > this.m_minLevelBottomForVertex)
						{
							throw new ExpandHorizontalPipeException(this.m_dstFantom.y - this.m_minLevelBottomForVertex);
						}
						this.m_minLevelTopForVertex = Math.Max(this.m_minLevelTopForVertex, this.m_dstFantom.y);
					}
					else
					{
						if (this.m_dstFantom.y < this.m_minLevelTopForVertex)
						{
							throw new ExpandHorizontalPipeException(this.m_minLevelTopForVertex - this.m_dstFantom.y);
						}
						this.m_minLevelBottomForVertex = Math.Min(this.m_minLevelBottomForVertex, this.m_dstFantom.y);
					}
				}

				// The middle segment is checked first; on a conflict makeLinesCrosses chooses
				// which bend to move from the obstacle the LinesManager reports.
				this.m_currentLineSegmentRectangle.set(this.m_srcFantom.x, this.m_srcFantom.y, this.m_dstFantom.x, this.m_dstFantom.y, this.m_currentEdge);
				if (!this.m_linesManager.isCorrect(this.m_currentLineSegmentRectangle))
				{
					this.makeLinesCrosses();
					continue;
				}
				// Legs are checked only after the middle segment passes. A crossed leg is never
				// repaired and always ends in an exception, while a bend point that conflicts is
				// shifted and the loop restarts.
				if (!this.m_SRC.Equals(this.m_srcFantom))
				{
					this.m_currentLineSegmentRectangle.set(this.m_SRC.x, this.m_SRC.y, this.m_srcFantom.x, this.m_srcFantom.y, this.m_currentEdge);
					if (!this.m_linesManager.isCorrect(this.m_currentLineSegmentRectangle))
					{
						this.makeOutPointNotCrossWithEdge();
						continue;
					}
					if (!this.m_linesManager.isCorrect(this.m_srcFantom))
					{
						this.makeOutPointCorrectWithEdge();
						continue;
					}
				}
				if (!this.m_DST.Equals(this.m_dstFantom))
				{
					this.m_currentLineSegmentRectangle.set(this.m_DST.x, this.m_DST.y, this.m_dstFantom.x, this.m_dstFantom.y, this.m_currentEdge);
					if (!this.m_linesManager.isCorrect(this.m_currentLineSegmentRectangle))
					{
						this.makeInPointNotCrossWithEdge();
						continue;
					}
					if (!this.m_linesManager.isCorrect(this.m_dstFantom))
					{
						this.makeInPointCorrectWithEdge();
						continue;
					}
				}
				break;
			}
			// The tracer gets all four points in path order, even when a bend equals its injection
			// point.
			this.m_lineTracer.start(this.m_linesManager, this.m_currentEdge);
			this.m_lineTracer.addPoint(this.m_SRC);
			this.m_lineTracer.addPoint(this.m_srcFantom);
			this.m_lineTracer.addPoint(this.m_dstFantom);
			this.m_lineTracer.addPoint(this.m_DST);
			this.m_lineTracer.finish();
		}
		/// <summary>
		/// Reads the obstacle left by the failed isCorrect call in route and dispatches on its
		/// kind; an unknown kind throws.
		/// </summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/tormera/modules/impl/nlayout/alg/legacy/auto/RelayoutException;")]
		private void  makeLinesCrosses()
		{
			com.tormera.modules.impl.nlayout.alg.legacy.geometry.Element reason = this.m_linesManager.getReason();
			if (reason is com.tormera.modules.impl.nlayout.alg.legacy.geometry.Rectangle)
			{
				this.makeNotCrossWithRectangle((com.tormera.modules.impl.nlayout.alg.legacy.geometry.Rectangle) reason);
				return ;
			}
			if (reason is com.tormera.modules.impl.nlayout.alg.legacy.geometry.Line)
			{
				this.makeNotCrossWithEdge((com.tormera.modules.impl.nlayout.alg.legacy.geometry.Line) reason);
				return ;
			}
			if (reason is com.tormera.modules.impl.nlayout.alg.legacy.geometry.Point)
			{
				this.makeCorrectForPoint((com.tormera.modules.impl.nlayout.alg.legacy.geometry.Point) reason);
				return ;
			}
			throw new java.lang.RuntimeException("SVLR003");
		}
		/// <summary>
		/// The obstacle is a vertex box, and only boxes on the edge's own two levels are expected.
		/// The bend on the box's level is shifted while the other bend stays fixed; for a
		/// same-level edge the first test matches, so the source bend moves. A failed shift throws
		/// a RuntimeException, not a RelayoutException.
		/// </summary>
		private void  makeNotCrossWithRectangle(com.tormera.modules.impl.nlayout.alg.legacy.geometry.Rectangle rectangle)
		{
			Vertex vertex = (Vertex)rectangle.getObject();
			int level = vertex.level;
			if (level != this.m_levelOut && level != this.m_levelIn)
			{
				throw new java.lang.RuntimeException("SVLR004");
			}
			try
			{
				if (level == this.m_levelOut)
				{
					this.m_geometer.shiftOnePointForOK(this.m_srcFantom, this.m_dstFantom, rectangle, this.m_shiftDirectionForSrc);
				}
				else
				{
					this.m_geometer.shiftOnePointForOK(this.m_dstFantom, this.m_srcFantom, rectangle, this.m_shiftDirectionForDst);
				}
			}
			catch (com.tormera.modules.impl.nlayout.alg.legacy.geometry.CannotShiftException)
			{
				throw new java.lang.RuntimeException("SVLR005");
			}
			return ;
		}
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/tormera/modules/impl/nlayout/alg/legacy/auto/RelayoutException;")]
		private void  makeNotCrossWithEdge(com.tormera.modules.impl.nlayout.alg.legacy.geometry.Line line)
		{
			Edge edge = (Edge)line.getObject();
			int type = this.getType(edge);
			try
			{
				if (type == 3)
				{
					this.m_geometer.shiftOnePointForNotCross(this.m_srcFantom, this.m_dstFantom, line, this.m_shiftDirectionForSrc);
					// Example: SRC.y=100, DST.y=400, band end 290; a shifted source bend at y 295
					// passes it and triggers relayout.
					if ((this.m_SRC.y < this.m_DST.y && this.m_srcFantom.y > this.m_minLevelBottomForVertex) || (this.m_SRC.y > this.m_DST.y && this.m_srcFantom.y < this.m_minLevelTopForVertex))
					{
						throw new RelayoutException(line, this.m_currentLineSegmentRectangle);
					}
				}
				else
				{
					this.m_geometer.shiftOnePointForNotCross(this.m_dstFantom, this.m_srcFantom, line, this.m_shiftDirectionForDst);
					if ((this.m_DST.y < this.m_SRC.y && this.m_dstFantom.y > this.m_minLevelBottomForVertex) || (this.m_DST.y > this.m_SRC.y && this.m_dstFantom.y < this.m_minLevelTopForVertex))
					{
						throw new RelayoutException(line, this.m_currentLineSegmentRectangle);
					}
				}
			}
			catch (com.tormera.modules.impl.nlayout.alg.legacy.geometry.CannotShiftException)
			{
				throw new RelayoutException(line, this.m_currentLineSegmentRectangle);
			}
			return ;
		}
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/tormera/modules/impl/nlayout/alg/legacy/auto/RelayoutException;")]
		private void  makeCorrectForPoint(com.tormera.modules.impl.nlayout.alg.legacy.geometry.Point point)
		{
			// Obstacle points owned by something other than an edge, or by an edge the permitter
			// does not allow to cross, are handled by shifting the bend getType chooses; getType
			// throws for owners that are neither Vertex nor Edge.
			object owner = point.getObject();
			if (!(owner is Edge) || !EdgesCrossPermitter.permitCrossing(this.m_currentEdge, (Edge) owner))
			{
				int type = this.getType(owner);
				try
				{
					if (type == 3)
					{
						this.m_geometer.shiftOnePointForOK(this.m_srcFantom, this.m_dstFantom, point, this.m_shiftDirectionForSrc);
						return ;
					}
					this.m_geometer.shiftOnePointForOK(this.m_dstFantom, this.m_srcFantom, point, this.m_shiftDirectionForDst);
					return ;
				}
				catch (com.tormera.modules.impl.nlayout.alg.legacy.geometry.CannotShiftException)
				{
					throw new RelayoutException(point, this.m_currentLineSegmentRectangle);
				}
			}
			else
			{
				// For a permitted crossing both bends are tried on scratch copies, each against
				// the unmoved opposite bend, so the two results are alternatives and at most one
				// is applied.
				this.m_currentPointRectangleForMakingCorrect.set(this.m_srcFantom.x, this.m_srcFantom.y, this.m_currentEdge);
				com.tormera.modules.impl.nlayout.alg.legacy.geometry.Point shiftedSrc = this.m_currentPointRectangleForMakingCorrect;
				try
				{
					this.m_geometer.shiftOnePointForOK(shiftedSrc, this.m_dstFantom, point, this.m_shiftDirectionForSrc);
				}
				catch (com.tormera.modules.impl.nlayout.alg.legacy.geometry.CannotShiftException)
				{
					shiftedSrc = null;
				}
				this.m_currentPointRectangleForMakingCorrectDst.set(this.m_dstFantom.x, this.m_dstFantom.y, this.m_currentEdge);
				com.tormera.modules.impl.nlayout.alg.legacy.geometry.Point shiftedDst = this.m_currentPointRectangleForMakingCorrectDst;
				try
				{
					this.m_geometer.shiftOnePointForOK(shiftedDst, this.m_srcFantom, point, this.m_shiftDirectionForDst);
				}
				catch (com.tormera.modules.impl.nlayout.alg.legacy.geometry.CannotShiftException)
				{
					shiftedDst = null;
				}
				// Relayout follows only when neither bend could be shifted.
				if (shiftedSrc == null && shiftedDst == null)
				{
					if (owner == null)
					{
						throw new java.lang.RuntimeException("SVLR006");
					}
					throw new RelayoutException(point, this.m_currentLineSegmentRectangle);
				}
				// With one candidate left it is taken; with two, the smaller y displacement wins
				// and a tie goes to the destination. Example: source moves 100 to 112 (12),
				// destination 100 to 95 (5), so the destination bend moves.
				if (shiftedSrc == null)
				{
					this.m_dstFantom.set(shiftedDst.x, shiftedDst.y);
				}
				else if (shiftedDst == null)
				{
					this.m_srcFantom.set(shiftedSrc.x, shiftedSrc.y);
				}
				else if (Math.Abs(this.m_srcFantom.y - shiftedSrc.y) < Math.Abs(this.m_dstFantom.y - shiftedDst.y))
				{
					this.m_srcFantom.set(shiftedSrc.x, shiftedSrc.y);
				}
				else
				{
					this.m_dstFantom.set(shiftedDst.x, shiftedDst.y);
				}
				return ;
			}
		}
		/// <summary>
		/// Moves one bend so that its line toward the other bend clears the neighbours on the
		/// bend's level that lie between them horizontally. A vertical line, with both bends at one
		/// x, needs nothing.
		/// </summary>
		private void  makeSrcCorrect(bool forSrc)
		{
			if (this.m_srcFantom.x == this.m_dstFantom.x)
			{
				return ;
			}
			int fromX;
			int fromY;
			int toX;
			int toY;
			Vertex vertex;
			int step;
			int shiftDirection;
			if (forSrc)
			{
				fromX = this.m_srcFantom.x;
				fromY = this.m_srcFantom.y;
				toX = this.m_dstFantom.x;
				toY = this.m_dstFantom.y;
				vertex = this.m_currentVertexOut;
				// step points from this bend toward the other one, so the walk visits neighbours
				// in that direction only.
				step = ((this.m_srcFantom.x >= this.m_dstFantom.x)?-1:1);
				shiftDirection = this.m_shiftDirectionForSrc;
			}
			else
			{
				fromX = this.m_dstFantom.x;
				fromY = this.m_dstFantom.y;
				toX = this.m_srcFantom.x;
				toY = this.m_srcFantom.y;
				vertex = this.m_currentVertexIn;
				step = ((this.m_dstFantom.x >= this.m_srcFantom.x)?-1:1);
				shiftDirection = this.m_shiftDirectionForDst;
			}
			Vertex[] levelVertices = this.m_levels[vertex.level];
			// The walk runs to the end of the level row and does not stop at the first neighbour
			// it clears.
			for (int position = vertex.absPos + step; position >= 0 && position < levelVertices.Length; position += step)
			{
				Vertex neighbour = levelVertices[position];
				bool skipNeighbour;
				// Direction 2 considers only neighbours whose top is at a larger y than the bend;
				// direction 1 only those whose bottom is at a smaller y.
				if (shiftDirection == 2)
				{
					if (((com.tormera.modules.impl.nlayout.alg.legacy.geometry.Rectangle) neighbour).getTop() > fromY)
					{
						skipNeighbour = false;
					}
					else
					{
						skipNeighbour = true;
					}
				}
				else if (((com.tormera.modules.impl.nlayout.alg.legacy.geometry.Rectangle) neighbour).getBottom() < fromY)
				{
					skipNeighbour = false;
				}
				else
				{
					skipNeighbour = true;
				}
				if (!skipNeighbour)
				{
					int neighbourTop = ((com.tormera.modules.impl.nlayout.alg.legacy.geometry.Rectangle) neighbour).getTop();
					// Where the line from this bend to the other crosses the neighbour's top; if
					// that x still falls short of the neighbour's near side, the neighbour is
					// passed over.
					int crossX = com.tormera.modules.impl.nlayout.alg.legacy.geometry.Geometer.calculateIntersectionWithHorizontal(fromX, fromY, toX, toY, neighbourTop);
					if (step > 0)
					{
						if (crossX < ((com.tormera.modules.impl.nlayout.alg.legacy.geometry.Rectangle) neighbour).getLeft())
						{
							continue;
						}
						// The obstacle spans from the neighbour's near side to the other bend's x,
						// at the neighbour's height.
						this.m_currentLineUpRectangle.set(((com.tormera.modules.impl.nlayout.alg.legacy.geometry.Rectangle) neighbour).getLeft(), ((com.tormera.modules.impl.nlayout.alg.legacy.geometry.Rectangle) neighbour).getTop(), toX - ((com.tormera.modules.impl.nlayout.alg.legacy.geometry.Rectangle) neighbour).getLeft(), neighbour.getHeight(), null);
					}
					else
					{
						if (crossX > ((com.tormera.modules.impl.nlayout.alg.legacy.geometry.Rectangle) neighbour).getRight())
						{
							continue;
						}
						this.m_currentLineUpRectangle.set(toX, ((com.tormera.modules.impl.nlayout.alg.legacy.geometry.Rectangle) neighbour).getTop(), ((com.tormera.modules.impl.nlayout.alg.legacy.geometry.Rectangle) neighbour).getRight() - toX, neighbour.getHeight(), null);
					}
					try
					{
						if (forSrc)
						{
							this.m_geometer.shiftOnePointForOK(this.m_srcFantom, this.m_dstFantom, this.m_currentLineUpRectangle, shiftDirection);
							// The start point is refreshed after each shift so later neighbours
							// are measured from the bend's new position.
							fromX = this.m_srcFantom.x;
							fromY = this.m_srcFantom.y;
						}
						else
						{
							this.m_geometer.shiftOnePointForOK(this.m_dstFantom, this.m_srcFantom, this.m_currentLineUpRectangle, shiftDirection);
							fromX = this.m_dstFantom.x;
							fromY = this.m_dstFantom.y;
						}
					}
					catch (com.tormera.modules.impl.nlayout.alg.legacy.geometry.CannotShiftException)
					{
						throw new java.lang.RuntimeException("SVLR007");
					}
				}
			}
			return ;
		}
		/// <summary>
		/// A crossed source leg is not repaired: a line or point obstacle sends the edge to
		/// relayout with the current leg, and any other kind is an internal error.
		/// </summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/tormera/modules/impl/nlayout/alg/legacy/auto/RelayoutException;")]
		private void  makeOutPointNotCrossWithEdge()
		{
			com.tormera.modules.impl.nlayout.alg.legacy.geometry.Element reason = this.m_linesManager.getReason();
			if (reason is com.tormera.modules.impl.nlayout.alg.legacy.geometry.Line || reason is com.tormera.modules.impl.nlayout.alg.legacy.geometry.Point)
			{
				throw new RelayoutException(reason, this.m_currentLineSegmentRectangle);
			}
			throw new java.lang.RuntimeException("SVLR008");
		}
		/// <summary>
		/// Same handling for a crossed destination leg.
		/// </summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/tormera/modules/impl/nlayout/alg/legacy/auto/RelayoutException;")]
		private void  makeInPointNotCrossWithEdge()
		{
			com.tormera.modules.impl.nlayout.alg.legacy.geometry.Element reason = this.m_linesManager.getReason();
			if (reason is com.tormera.modules.impl.nlayout.alg.legacy.geometry.Line || reason is com.tormera.modules.impl.nlayout.alg.legacy.geometry.Point)
			{
				throw new RelayoutException(reason, this.m_currentLineSegmentRectangle);
			}
			throw new java.lang.RuntimeException("SVLR009");
		}
		/// <summary>
		/// Shifts the source bend off a conflicting line or point. If a line shift takes it outside
		/// the band and the other edge joins two different levels, the other edge's injection x on
		/// this edge's source level is compared with the bend; within nLinesSpace the edge goes to
		/// relayout. Example: nLinesSpace 5, injection x 100, bend x 103 gives a distance of 3 and
		/// relayout. A same-level other edge gets no further check.
		/// </summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/tormera/modules/impl/nlayout/alg/legacy/auto/RelayoutException;")]
		private void  makeOutPointCorrectWithEdge()
		{
			com.tormera.modules.impl.nlayout.alg.legacy.geometry.Element reason = this.m_linesManager.getReason();
			if (reason is com.tormera.modules.impl.nlayout.alg.legacy.geometry.Line)
			{
				this.m_geometer.shiftPointForOK(this.m_srcFantom, (com.tormera.modules.impl.nlayout.alg.legacy.geometry.Line) reason, this.m_shiftDirectionForSrc);
				if (this.m_srcFantom.y < this.m_minLevelTopForVertex || this.m_srcFantom.y > this.m_minLevelBottomForVertex)
				{
					Edge otherEdge = (Edge) reason.getObject();
					int otherLevelOut = otherEdge.vertex1.level;
					int otherLevelIn = otherEdge.vertex2.level;
					if (otherLevelOut != otherLevelIn)
					{
						if (this.m_levelOut == otherLevelOut)
						{
							if (Math.Abs(otherEdge.getSrcInjectionX() - this.m_srcFantom.x) <= this.m_optioner.nLinesSpace)
							{
								throw new RelayoutException(reason, this.m_srcFantom);
							}
						}
						else if (this.m_levelOut == otherLevelIn)
						{
							if (Math.Abs(otherEdge.getDstInjectionX() - this.m_srcFantom.x) <= this.m_optioner.nLinesSpace)
							{
								throw new RelayoutException(reason, this.m_srcFantom);
							}
						}
						else
						{
							// The other edge touches neither end on this edge's source level.
							throw new java.lang.RuntimeException("SVLR010");
						}
					}
				}
			}
			else
			{
				if (reason is com.tormera.modules.impl.nlayout.alg.legacy.geometry.Point)
				{
					this.m_geometer.shiftPointForOK(this.m_srcFantom, (com.tormera.modules.impl.nlayout.alg.legacy.geometry.Point) reason, this.m_shiftDirectionForSrc);
					return ;
				}
				throw new java.lang.RuntimeException("SVLR011");
			}
			return ;
		}
		/// <summary>
		/// Mirror of makeOutPointCorrectWithEdge for the destination bend and this edge's
		/// destination level.
		/// </summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/tormera/modules/impl/nlayout/alg/legacy/auto/RelayoutException;")]
		private void  makeInPointCorrectWithEdge()
		{
			com.tormera.modules.impl.nlayout.alg.legacy.geometry.Element reason = this.m_linesManager.getReason();
			if (reason is com.tormera.modules.impl.nlayout.alg.legacy.geometry.Line)
			{
				this.m_geometer.shiftPointForOK(this.m_dstFantom, (com.tormera.modules.impl.nlayout.alg.legacy.geometry.Line) reason, this.m_shiftDirectionForDst);
				if (this.m_dstFantom.y < this.m_minLevelTopForVertex || this.m_dstFantom.y > this.m_minLevelBottomForVertex)
				{
					Edge otherEdge = (Edge) reason.getObject();
					int otherLevelOut = otherEdge.vertex1.level;
					int otherLevelIn = otherEdge.vertex2.level;
					if (otherLevelOut != otherLevelIn)
					{
						if (this.m_levelIn == otherLevelOut)
						{
							if (Math.Abs(otherEdge.getSrcInjectionX() - this.m_dstFantom.x) <= this.m_optioner.nLinesSpace)
							{
								throw new RelayoutException(reason, this.m_dstFantom);
							}
						}
						else if (this.m_levelIn == otherLevelIn)
						{
							if (Math.Abs(otherEdge.getDstInjectionX() - this.m_dstFantom.x) <= this.m_optioner.nLinesSpace)
							{
								throw new RelayoutException(reason, this.m_dstFantom);
							}
						}
						else
						{
							throw new java.lang.RuntimeException("SVLR012");
						}
					}
				}
			}
			else
			{
				if (reason is com.tormera.modules.impl.nlayout.alg.legacy.geometry.Point)
				{
					this.m_geometer.shiftPointForOK(this.m_dstFantom, (com.tormera.modules.impl.nlayout.alg.legacy.geometry.Point) reason, this.m_shiftDirectionForDst);
					return ;
				}
				throw new java.lang.RuntimeException("SVLR013");
			}
			return ;
		}
		/// <summary>
		/// Returns 3 when the source bend should move and 4 when the destination bend should;
		/// callers test only for 3. Vertices and same-level edges are assigned by level, with the
		/// source level checked first.
		/// </summary>
		private int getType(object element)
		{
			if (element is Vertex)
			{
				Vertex vertex = (Vertex) element;
				if (vertex.level == this.m_levelOut)
				{
					return 3;
				}
				return 4;
			}
			if (element is Edge)
			{
				Edge edge = (Edge) element;
				Vertex vertexOut = edge.vertex1;
				Vertex vertexIn = edge.vertex2;
				int levelOut = vertexOut.level;
				int levelIn = vertexIn.level;
				if (levelOut == levelIn)
				{
					if (levelOut == this.m_levelOut)
					{
						return 3;
					}
					if (levelOut == this.m_levelIn)
					{
						return 4;
					}
					throw new java.lang.RuntimeException("SVLR014");
				}
				// For an edge between two levels: an injection x on the destination-bend side of
				// the source bend gives 3, otherwise 4, and equal x counts as the far side.
				// Example: source bend x 50, destination bend x 20, injection x 30 gives 3;
				// injection x 60 gives 4.
				int injectionX = edge.getInjectionX(levelOut == this.m_levelOut);
				if (injectionX < this.m_srcFantom.x)
				{
					return (this.m_srcFantom.x >= this.m_dstFantom.x)?3:4;
				}
				return (this.m_srcFantom.x >= this.m_dstFantom.x)?4:3;
			}
			throw new java.lang.RuntimeException("SVLR015");
		}
		private com.tormera.modules.impl.nlayout.alg.legacy.geometry.Geometer m_geometer;
		private Optioner m_optioner;
		private com.tormera.modules.impl.nlayout.alg.legacy.geometry.LinesManager m_linesManager;
		private LineTracer m_lineTracer;
		private Vertex[][] m_levels;
		private int[] m_levelsTop;
		private int[] m_levelsBottom;
		private Edge m_currentEdge;
		private Vertex m_currentVertexOut;
		private Vertex m_currentVertexIn;
		private int m_levelOut;
		private int m_levelIn;
		private com.tormera.modules.impl.nlayout.alg.legacy.geometry.Point m_SRC;
		private com.tormera.modules.impl.nlayout.alg.legacy.geometry.Point m_DST;
		private com.tormera.modules.impl.nlayout.alg.legacy.geometry.Point m_srcFantom;
		private com.tormera.modules.impl.nlayout.alg.legacy.geometry.Point m_dstFantom;
		private int m_shiftDirectionForSrc;
		private int m_shiftDirectionForDst;
		/// <summary>
		/// Band limits for bend y, recomputed at the start of each route and only narrowed inside
		/// its loop.
		/// </summary>
		private int m_minLevelTopForVertex;
		private int m_minLevelBottomForVertex;
		private int m_minimalSegmentLengthOut;
		private int m_minimalSegmentLengthIn;
		/// <summary>
		/// Scratch line for every segment and leg query, also handed to RelayoutException as the
		/// segment being checked.
		/// </summary>
		private com.tormera.modules.impl.nlayout.alg.legacy.geometry.Line m_currentLineSegmentRectangle;
		private com.tormera.modules.impl.nlayout.alg.legacy.geometry.Rectangle m_currentLineUpRectangle;
		private com.tormera.modules.impl.nlayout.alg.legacy.geometry.Point m_currentPointRectangleForMakingCorrect;
		private com.tormera.modules.impl.nlayout.alg.legacy.geometry.Point m_currentPointRectangleForMakingCorrectDst;
	}
}
