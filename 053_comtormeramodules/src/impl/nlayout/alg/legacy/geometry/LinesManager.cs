namespace com.tormera.modules.impl.nlayout.alg.legacy.geometry {
    using System;
    
    /// <remarks>LinesManager is a main class of the geometry algorithms
    /// package. It is a container of elements and methods to test the
    /// correctness of them. Any elemnet is considered as correct if it doesn't
    /// cross or enter inside any others. The primitive elements are Points,
    /// Lines and Rectangles. Moreover, the package introduces an element of type
    /// GRectangle, which is a Rectangle having some space around it. This is feasible
    /// to implement this space inside the Rectangle, but in this case
    /// the Lattice placing of a Rectangle would requires many cells to place
    /// GRextangle using this method and theirefore the number of the cells in the
    /// Lattice would grow very fast. Using the ElementGroup as
    /// parameters no any public method (unless it explecitly described on the
    /// contrary), LinesManager ITERATES the elements of this group using
    /// ElementGroup.getElementCount() and 
    /// ElementGroup.getElement(int) and checks elements this way,
    /// it does not use ElementGroup.getLeft(),
    /// ElementGroup.getRight(), ElementGroup.getTop() or
    /// ElementGroup.getBottom(). The package supports different tunings
    /// and conflict criterions that are lied in the container, so the same
    /// container can be used for different purposes.</remarks>
    public sealed class LinesManager {
        
        
        /// <remarks>The settings of this object for the algorithms.</remarks>
        private Optioner optioner;
        
        /// <remarks>The geometry algorithms instance.</remarks>
        private Geometer geo;
        
        /// <remarks>The space around the Lines to be able to detect
        /// the points near it.</remarks>
        private int linesSpace;
        
        /// <remarks>The space around the Rectangles to be able to detect
        /// the Lines and Points near it.</remarks>
        private int rectanglesSpace;
        
        /// <remarks>The space around the GRectangles to be able to detect
        /// the Lines and Points near it.</remarks>
        private int gRectanglesSpace;
        
        /// <remarks>The Lattice built on the basis of pointsCellSize.</remarks>
        private Lattice pointsLattice;
        
        /// <remarks>The Lattice built on the basis of linesCellSize.</remarks>
        private Lattice linesLattice;
        
        /// <remarks>The Lattice built on the basis of rectanglesCellSize.</remarks>
        private Lattice rectanglesLattice;
        
        /// <remarks>The Lattice built on the basis of gRectanglesCellSize.</remarks>
        private Lattice grectanglesLattice;
        
        /// <remarks>The Addition cell processing object.</remarks>
        private AddAction addAction;
        
        /// <remarks>The Removing cell processing object.</remarks>
        private RemoveAction rem;
        
        /// <remarks>The Checking correctness cell processing object.</remarks>
        private CheckAction check;
        
        /// <remarks>The Current check operation index.</remarks>
        private int currentMark;
        
        /// <remarks>The Reason of the incorrectness.</remarks>
        private Element thereason;
        
        /// <remarks>The Flags.</remarks>
        private int flags;
        
        /// <summary>Flags to use in assignFlags(int), setFlags(int),
        /// clearFlags(int), getFlags() methods.
        /// They denote behaviour of LinesManager measured in ignoring
        /// different flags.</summary>
        public const int IgnorePointsWithPoint = 0x00000001;
        public const int IgnorePointsWithLine = 0x00000002;
        public const int IgnorePointsWithRectangle = 0x00000004;
        public const int IgnorePointsWithGRectangle = 0x00000008;
        public const int IgnorePoints = IgnorePointsWithPoint
                | IgnorePointsWithLine
                | IgnorePointsWithRectangle
                | IgnorePointsWithGRectangle;
        public const int IgnoreLinesWithPoint = 0x00000010;
        public const int IgnoreLinesWithLine = 0x00000020;
        public const int IgnoreLinesWithRectangle = 0x00000040;
        public const int IgnoreLinesWithGRectangle = 0x00000080;
        /// <summary>
        /// IgnoreLinesWithLine is joined with + rather than |, which gives the same mask only while
        /// these four bits stay distinct.
        /// </summary>
        public const int IgnoreLines = IgnoreLinesWithPoint
                | IgnoreLinesWithLine + IgnoreLinesWithRectangle
                | IgnoreLinesWithGRectangle;
        public const int IgnoreRectanglesWithPoint = 0x00000100;
        public const int IgnoreRectanglesWithLine = 0x00000200;
        public const int IgnoreRectanglesWithRectangle = 0x00000400;
        public const int IgnoreRectanglesWithGRectangle = 0x00000800;
        public const int IgnoreRectangles = IgnoreRectanglesWithPoint
                | IgnoreRectanglesWithLine | IgnoreRectanglesWithRectangle
                | IgnoreRectanglesWithGRectangle;
        public const int IgnoreGRectanglesWithPoint = 0x00001000;
        public const int IgnoreGRectanglesWithLine = 0x00002000;
        public const int IgnoreGRectanglesWithRectangle = 0x00004000;
        public const int IgnoreGRectanglesWithGRectangle = 0x00008000;
        public const int IgnoreGRectangles = IgnoreGRectanglesWithPoint
                | IgnoreGRectanglesWithLine
                | IgnoreGRectanglesWithRectangle
                | IgnoreGRectanglesWithGRectangle;
        /// <summary>
        /// These bits do not affect checking; while one is set, add and remove for that element
        /// kind return without touching the lattice or the mark.
        /// </summary>
        public const int IgnoreAddRemovePoint = 0x00010000;
        public const int IgnoreAddRemoveLine = 0x00020000;
        public const int IgnoreAddRemoveRectangle = 0x00040000;
        public const int IgnoreAddRemoveGRectangle = 0x00080000;
        
        /// <remarks>Creates the LinesManager with the settings
        /// that are stored in the given Optioner.</remarks>
        public LinesManager(Optioner optioner)
        {
            // One instance of each cell action is reused by every call, so this object must not
            // run two operations at the same time.
            this.addAction = new AddAction();
            this.rem = new RemoveAction();
            this.check = new CheckAction();
            this.currentMark = 0;
            this.thereason = null;
            this.flags = 0x0;
            this.optioner = optioner;
            linesSpace = this.optioner.nLinesSpace;
            rectanglesSpace = this.optioner.nRectanglesSpace;
            gRectanglesSpace = this.optioner.nIconsSpace;
            this.geo = new Geometer(this.optioner);
            pointsLattice = new Lattice(this.optioner.pointsCellSize);
            linesLattice = new Lattice(this.optioner.linesCellSize);
            rectanglesLattice = new Lattice(this.optioner.rectanglesCellSize);
            grectanglesLattice = new Lattice(this.optioner.gRectanglesCellSize);
            // A margin must be narrower than a cell, so a point near a cell edge only needs to
            // reach its adjacent cells and never a cell two steps away. For example, with
            // linesSpace 5 every cell size must be at least 6.
            if (this.optioner.pointsCellSize <= linesSpace)
            {
                throw new java.lang.RuntimeException("LMGR001");
            }
            if (this.optioner.linesCellSize <= linesSpace)
            {
                throw new java.lang.RuntimeException("LMGR002");
            }
            if (this.optioner.rectanglesCellSize <= linesSpace)
            {
                throw new java.lang.RuntimeException("LMGR003");
            }
            if (this.optioner.gRectanglesCellSize <= linesSpace)
            {
                throw new java.lang.RuntimeException("LMGR004");
            }
        }
        
        /// <remarks>Assigns flags.</remarks>
        public void assignFlags(int flags)
        {
            // A stored reason is dropped whenever the flags change, so the next check scans every
            // lattice again instead of first testing the remembered element.
            this.flags = flags;
            thereason = null;
        }
        
        /// <remarks>Returns current flags setting.</remarks>
        public int getFlags()
        {
            return flags;
        }
        
        /// <remarks>Sets flags using set binary add operation.</remarks>
        public void setFlags(int flags)
        {
            this.flags |= flags;
            thereason = null;
        }
        
        /// <remarks>Clears flags using set binary add not and operations.</remarks>
        public void clearFlags(int flags)
        {
            // flags ^ (-1) is the bitwise complement, so this clears exactly the given bits and
            // leaves the others as they are.
            this.flags &= flags ^ (- 1);
            thereason = null;
        }
        
        /// <remarks>Sets CrossPermitter instance that
        /// contains internal crossing criterion of this LinesManager. When
        /// the value is true, the algorithms do not search crossing
        /// conflicts inside this object. See the description of
        /// CrossPermitter for detailed information.</remarks>
        public void setCrossPermitter(CrossPermitter crossPermitter)
        {
            geo.setCrossPermitter(crossPermitter);
        }

        
        /// <remarks>Returns CrossPermitter instance that
        /// contains internal crossing criterion of this LinesManager. See the description of
        /// CrossPermitter for detailed information.</remarks>
        public CrossPermitter getCrossPermitter()
        {
            return geo.getCrossPermitter();
        }

        /// <remarks>Conflict ignorer instance before performing operations.</remarks>
        public void setConflictIgnorerBefore(ConflictIgnorer conflictIgnorer)
        {
            geo.setConflictIgnorerBefore(conflictIgnorer);
        }

        
        /// <remarks>Returns the instance of a subclass of ConflictIgnorer
        /// assigned to be checked before performing operations.</remarks>
        public ConflictIgnorer getConflictIgnorerBefore()
        {
            return geo.getConflictIgnorerBefore();
        }

        /// <remarks>Conflict ignorer instance after performing operations.</remarks>
        public void setConflictIgnorerAfter(ConflictIgnorer conflictIgnorer)
        {
            geo.setConflictIgnorerAfter(conflictIgnorer);
        }

        
        /// <remarks>Returns the instance of a subclass of ConflictIgnorer
        /// assigned to be checked after performing operations.</remarks>
        public ConflictIgnorer getConflictIgnorerAfter()
        {
            return geo.getConflictIgnorerAfter();
        }
        
        /// <remarks>Clears the state of the object.</remarks>
        public void  clear()
        {
            clearPoints();
            clearLines();
            clearRectangles();
            clearGRectangles();
        }

        
        /// <remarks>Clears the Points.</remarks>
        public void  clearPoints()
        {
            pointsLattice.clear();
            thereason = null;
        }

        
        /// <remarks>Clears the Lines.</remarks>
        public void  clearLines()
        {
            linesLattice.clear();
            thereason = null;
        }

        
        /// <remarks>Clears the Rectangles.</remarks>
        public void  clearRectangles()
        {
            rectanglesLattice.clear();
            thereason = null;
        }

        
        /// <remarks>Clears the GRectangles.</remarks>
        public void  clearGRectangles()
        {
            grectanglesLattice.clear();
            thereason = null;
        }

        
        /// <remarks>Adds the point to the object.</remarks>
        public void  add(Point point)
        {
            if ((this.flags & IgnoreAddRemovePoint) == 0)
            {
                addAction.setLattice(pointsLattice);
                addAction.setElement(point);
                // Points and boxes are stored with their margin, so the same element lands in
                // every neighbouring cell its margin reaches. remove must pass the same margin
                // setting to reach the same cells.
                processCell(point, addAction, true);
                // The element is stamped with the current mark, so a check already under way under
                // this mark treats it as visited and does not report it.
                point.mark = currentMark;
                thereason = null;
            }
        }

        
        /// <remarks>Adds the line to the object.</remarks>
        public void  add(Line line)
        {
            if ((this.flags & IgnoreAddRemoveLine) == 0)
            {
                addAction.setLattice(linesLattice);
                addAction.setElement(line);
                // Lines take no margin argument and are stored only in the cells they actually
                // pass through.
                processCell(line, addAction);
                line.mark = currentMark;
                thereason = null;
            }
        }

        
        /// <remarks>Adds the rectangle to the object.</remarks>
        public void  add(Rectangle rectangle)
        {
            if ((this.flags & IgnoreAddRemoveRectangle) == 0)
            {
                addAction.setLattice(rectanglesLattice);
                addAction.setElement(rectangle);
                processCell(rectangle, addAction, true);
                rectangle.mark = currentMark;
                thereason = null;
            }
        }

        
        /// <remarks>Adds the grectangle to the object.</remarks>
        public void  add(GRectangle grect)
        {
            if ((this.flags & IgnoreAddRemoveGRectangle) == 0)
            {
                addAction.setLattice(grectanglesLattice);
                addAction.setElement(grect);
                processCell(grect, addAction, true);
                grect.mark = currentMark;
                thereason = null;
            }
        }

        
        /// <remarks>Removes the point from the object.</remarks>
        public void  remove(Point point)
        {
            if ((this.flags & IgnoreAddRemovePoint) == 0)
            {
                rem.setLattice(pointsLattice);
                rem.setElement(point);
                // Removal walks the same cells as add, so an element moved after it was added may
                // be left behind in the cells it used to occupy.
                processCell(point, rem, true);
                thereason = null;
            }
        }

        
        /// <remarks>Removes the line from the object.</remarks>
        public void  remove(Line line)
        {
            if ((this.flags & IgnoreAddRemoveLine) == 0)
            {
                rem.setLattice(linesLattice);
                rem.setElement(line);
                processCell(line, rem);
                thereason = null;
            }
        }

        
        /// <remarks>Removes the rectangle from the object.</remarks>
        public void  remove(Rectangle rectangle)
        {
            if ((this.flags & IgnoreAddRemoveRectangle) == 0)
            {
                rem.setLattice(rectanglesLattice);
                rem.setElement(rectangle);
                processCell(rectangle, rem, true);
                thereason = null;
            }
        }

        
        /// <remarks>Removes the grectangle from the object.</remarks>
        public void  remove(GRectangle grect)
        {
            if ((this.flags & IgnoreAddRemoveGRectangle) == 0)
            {
                rem.setLattice(grectanglesLattice);
                rem.setElement(grect);
                processCell(grect, rem, true);
                thereason = null;
            }
        }
        
        /// <remarks>Checks the correctness of the element.</remarks>
        /// <returns> true if no conflicts.</returns>
        public bool isCorrect(Element elem)
        {
            // Dispatch depends on the runtime type. Any Element of another kind throws instead of
            // being reported as correct.
            if (elem is com.tormera.modules.impl.nlayout.alg.legacy.geometry.Point)
                return isCorrect((Point) elem);
            else if (elem is com.tormera.modules.impl.nlayout.alg.legacy.geometry.Line)
                return isCorrect((Line) elem);
            else if (elem is com.tormera.modules.impl.nlayout.alg.legacy.geometry.Rectangle)
                return isCorrect((Rectangle) elem);
            else if (elem is GRectangle)
                return isCorrect((GRectangle) elem);
            else if (elem is ElementGroup)
                return isCorrect((ElementGroup) elem);
            throw new java.lang.RuntimeException("LMGR005");
        }
        
        /// <remarks>Checks the correctness of the point.</remarks>
        /// <returns> true if no conflicts.</returns>
        public bool isCorrect(Point point)
        {
            // Each check gets a new mark. Elements already stamped with it are skipped as seen, so
            // an element that sits in several cells is tested only once per check.
            currentMark++; // setting new mark value
            if (thereason != null)
            {
                // The element that failed the last check is tested first, since it often fails
                // again and this avoids a lattice walk. If its pairing is ignored by the flags, it
                // is simply forgotten.
                if ((((this.flags & IgnoreRectanglesWithPoint) != 0) && (thereason is Rectangle)) || (((this.flags & IgnoreLinesWithPoint) != 0) && (thereason is Line)) || (((this.flags & IgnorePointsWithPoint) != 0) && (thereason is Point)) || (((this.flags & IgnoreGRectanglesWithPoint) != 0) && (thereason is GRectangle)))
                {
                    thereason = null; // this conflict can be safely ignored
                }
                else
                {
                    // checking only this conflict
                    if (!geo.mayCombine(point, thereason))
                        return false;
                    // Once the old reason has passed, it is stamped so the full scan below does
                    // not test it a second time.
                    thereason.mark = currentMark;
                    thereason = null;
                }
            }
            check.setCurrentMark(currentMark);
            check.setGeometer(geo);
            check.setElement(point);
            // The queried element is checked without a margin, because stored elements already
            // carry theirs. Empty lattices are skipped.
            if (((this.flags & IgnoreRectanglesWithPoint) == 0) && !rectanglesLattice.isEmpty())
            {
                check.setLattice(rectanglesLattice);
                check.start();
                processCell(point, check, false);
                if (!check.getContinueFlag())
                {
                    // The first blocking element is kept both for getReason and as the first
                    // element tried on the next check.
                    thereason = check.getReason();
                    return false;
                }
            }
            if (((this.flags & IgnoreLinesWithPoint) == 0) && !linesLattice.isEmpty())
            {
                check.setLattice(linesLattice);
                check.start();
                processCell(point, check, false);
                if (!check.getContinueFlag())
                {
                    thereason = check.getReason();
                    return false;
                }
            }
            if (((this.flags & IgnorePointsWithPoint) == 0) && !pointsLattice.isEmpty())
            {
                check.setLattice(pointsLattice);
                check.start();
                processCell(point, check, false);
                if (!check.getContinueFlag())
                {
                    thereason = check.getReason();
                    return false;
                }
            }
            if (((this.flags & IgnoreGRectanglesWithPoint) == 0) && !grectanglesLattice.isEmpty())
            {
                check.setLattice(grectanglesLattice);
                check.start();
                processCell(point, check, false);
                if (!check.getContinueFlag())
                {
                    thereason = check.getReason();
                    return false;
                }
            }
            return true;
        }

        
        /// <remarks>Checks the correctness of the line.</remarks>
        /// <returns> true if no conflicts.</returns>
        public bool isCorrect(Line line)
        {
            currentMark++; // setting new mark value
            if (thereason != null)
            {
                if ((((this.flags & IgnoreRectanglesWithLine) != 0) && (thereason is Rectangle)) || (((this.flags & IgnoreLinesWithLine) != 0) && (thereason is Line)) || (((this.flags & IgnorePointsWithLine) != 0) && (thereason is Point)) || (((this.flags & IgnoreGRectanglesWithLine) != 0) && (thereason is GRectangle)))
                {
                    thereason = null; // this conflict can be safely ignored
                }
                else
                {
                    // checking only this conflict
                    if (!geo.mayCombine(line, thereason))
                        return false;
                    thereason.mark = currentMark;
                    thereason = null;
                }
            }
            check.setCurrentMark(currentMark);
            check.setGeometer(geo);
            check.setElement(line);
            if (((this.flags & IgnoreRectanglesWithLine) == 0) && !rectanglesLattice.isEmpty())
            {
                check.setLattice(rectanglesLattice);
                check.start();
                processCell(line, check);
                if (!check.getContinueFlag())
                {
                    thereason = check.getReason();
                    return false;
                }
            }
            if (((this.flags & IgnoreLinesWithLine) == 0) && !linesLattice.isEmpty())
            {
                check.setLattice(linesLattice);
                check.start();
                processCell(line, check);
                if (!check.getContinueFlag())
                {
                    thereason = check.getReason();
                    return false;
                }
            }
            if (((this.flags & IgnorePointsWithLine) == 0) && !pointsLattice.isEmpty())
            {
                check.setLattice(pointsLattice);
                check.start();
                processCell(line, check);
                if (!check.getContinueFlag())
                {
                    thereason = check.getReason();
                    return false;
                }
            }
            if (((this.flags & IgnoreGRectanglesWithLine) == 0) && !grectanglesLattice.isEmpty())
            {
                check.setLattice(grectanglesLattice);
                check.start();
                processCell(line, check);
                if (!check.getContinueFlag())
                {
                    thereason = check.getReason();
                    return false;
                }
            }
            return true;
        }

        /// <remarks>Checks the correctness of the rectangle.</remarks>
        /// <returns> true if no conflicts.</returns>
        public bool isCorrect(Rectangle rectangle)
        {
            currentMark++; // setting new mark value
            if (thereason != null)
            {
                if ((((this.flags & IgnoreRectanglesWithRectangle) != 0) && (thereason is Rectangle)) || (((this.flags & IgnoreLinesWithRectangle) != 0) && (thereason is Line)) || (((this.flags & IgnorePointsWithRectangle) != 0) && (thereason is Point)) || (((this.flags & IgnoreGRectanglesWithRectangle) != 0) && (thereason is GRectangle)))
                {
                    thereason = null; // this conflict can be safely ignored
                }
                else
                {
                    // checking only this conflict
                    if (!geo.mayCombine(rectangle, thereason))
                        return false;
                    thereason.mark = currentMark;
                    thereason = null;
                }
            }
            check.setCurrentMark(currentMark);
            check.setGeometer(geo);
            check.setElement(rectangle);
            if (((this.flags & IgnoreRectanglesWithRectangle) == 0) && !rectanglesLattice.isEmpty())
            {
                check.setLattice(rectanglesLattice);
                check.start();
                processCell(rectangle, check, false);
                if (!check.getContinueFlag())
                {
                    thereason = check.getReason();
                    return false;
                }
            }
            if (((this.flags & IgnoreLinesWithRectangle) == 0) && !linesLattice.isEmpty())
            {
                check.setLattice(linesLattice);
                check.start();
                processCell(rectangle, check, false);
                if (!check.getContinueFlag())
                {
                    thereason = check.getReason();
                    return false;
                }
            }
            if (((this.flags & IgnorePointsWithRectangle) == 0) && !pointsLattice.isEmpty())
            {
                check.setLattice(pointsLattice);
                check.start();
                processCell(rectangle, check, false);
                if (!check.getContinueFlag())
                {
                    thereason = check.getReason();
                    return false;
                }
            }
            if (((this.flags & IgnoreGRectanglesWithRectangle) == 0) && !grectanglesLattice.isEmpty())
            {
                check.setLattice(grectanglesLattice);
                check.start();
                processCell(rectangle, check, false);
                if (!check.getContinueFlag())
                {
                    thereason = check.getReason();
                    return false;
                }
            }
            return true;
        }

        /// <remarks>Checks the correctness of the icon.</remarks>
        /// <returns> true if no conflicts.</returns>
        public bool isCorrect(GRectangle grect)
        {
            currentMark++; // setting new mark value
            if (thereason != null)
            {
                if ((((this.flags & IgnoreRectanglesWithGRectangle) != 0) && (thereason is Rectangle)) || (((this.flags & IgnoreLinesWithGRectangle) != 0) && (thereason is Line)) || (((this.flags & IgnorePointsWithGRectangle) != 0) && (thereason is Point)) || (((this.flags & IgnoreGRectanglesWithGRectangle) != 0) && (thereason is GRectangle)))
                {
                    thereason = null; // this conflict can be safely ignored
                }
                else
                {
                    // checking only this conflict
                    if (!geo.mayCombine(grect, thereason))
                        return false;
                    thereason.mark = currentMark;
                    thereason = null;
                }
            }
            check.setCurrentMark(currentMark);
            check.setGeometer(geo);
            check.setElement(grect);
            if (((this.flags & IgnoreRectanglesWithGRectangle) == 0) && !rectanglesLattice.isEmpty())
            {
                check.setLattice(rectanglesLattice);
                check.start();
                processCell(grect, check, false);
                if (!check.getContinueFlag())
                {
                    thereason = check.getReason();
                    return false;
                }
            }
            if (((this.flags & IgnoreLinesWithGRectangle) == 0) && !linesLattice.isEmpty())
            {
                check.setLattice(linesLattice);
                check.start();
                processCell(grect, check, false);
                if (!check.getContinueFlag())
                {
                    thereason = check.getReason();
                    return false;
                }
            }
            if (((this.flags & IgnorePointsWithGRectangle) == 0) && !pointsLattice.isEmpty())
            {
                check.setLattice(pointsLattice);
                check.start();
                processCell(grect, check, false);
                if (!check.getContinueFlag())
                {
                    thereason = check.getReason();
                    return false;
                }
            }
            if (((this.flags & IgnoreGRectanglesWithGRectangle) == 0) && !grectanglesLattice.isEmpty())
            {
                check.setLattice(grectanglesLattice);
                check.start();
                processCell(grect, check, false);
                if (!check.getContinueFlag())
                {
                    thereason = check.getReason();
                    return false;
                }
            }
            return true;
        }

        /// <remarks>Checks the correctness of the object.</remarks>
        /// <returns> true if no conflicts.</returns>
        public bool isCorrect(ElementGroup group)
        {
            // Every member must pass, in order, and the first failure stops the loop. The group's
            // own bounds are not used. An empty group always counts as correct.
            for (int i = 0; i < group.getElementCount(); i++)
            {
                if (!isCorrect(group.getElement(i)))
                    return false;
            }
            return true;
        }

        /// <remarks>Returns the reason of incorrectness.</remarks>
        public Element getReason()
        {
            return thereason;
        }

        /// <remarks>Implements call back method for points processing.</remarks>
        private void processCell(Point thepoint, CellAction action, bool checkmargin)
        {
            Lattice thelattice = action.getLattice();
            // Coordinates are mapped to a cell first. The margin step then uses the offset inside
            // that cell to decide which neighbours the margin spills into.
            int currow = thelattice.calculateRow(((int) thepoint.y));
            int curcol = thelattice.calculateCol(((int) thepoint.x));
            action.process(currow, curcol);
            if (!action.getContinueFlag())
                return ;
            if (checkmargin)
            {
                int innerx = thelattice.calculateInnerX(((int) thepoint.x));
                int innery = thelattice.calculateInnerY(((int) thepoint.y));
                // The left and top tests are strict but the right and bottom tests use <=, so the
                // margin band is asymmetric. For example, with width 10 and linesSpace 2, innerx 0
                // or 1 reaches the left cell and innerx 8 or 9 reaches the right cell.
                if (innerx < linesSpace)
                {
                    action.process(currow, curcol - 1);
                    if (!action.getContinueFlag())
                        return ;
                }
                int w = thelattice.getCellWidth();
                if (w - innerx <= linesSpace)
                {
                    action.process(currow, curcol + 1);
                    if (!action.getContinueFlag())
                        return ;
                }
                if (innery < linesSpace)
                {
                    action.process(currow - 1, curcol);
                    if (!action.getContinueFlag())
                        return ;
                }
                int h = thelattice.getCellHeight();
                if (h - innery <= linesSpace)
                {
                    action.process(currow + 1, curcol);
                    if (!action.getContinueFlag())
                        return ;
                }
                // A diagonal cell is visited only when the point is within the margin of both
                // edges meeting at that corner.
                if (innerx < linesSpace && innery < linesSpace)
                {
                    action.process(currow - 1, curcol - 1);
                    if (!action.getContinueFlag())
                        return ;
                }
                if (w - innerx <= linesSpace && innery < linesSpace)
                {
                    action.process(currow - 1, curcol + 1);
                    if (!action.getContinueFlag())
                        return ;
                }
                if (innerx < linesSpace && h - innery <= linesSpace)
                {
                    action.process(currow + 1, curcol - 1);
                    if (!action.getContinueFlag())
                        return ;
                }
                if (w - innerx <= linesSpace && h - innery <= linesSpace)
                {
                    action.process(currow + 1, curcol + 1);
                    if (!action.getContinueFlag())
                        return ;
                }
            }
        }
        
        /// <remarks>Implements call back method for Line processing.</remarks>
        private void processCell(Line theline, CellAction action)
        {
            Lattice thelattice = action.getLattice();
            int currow = thelattice.calculateRow(((int) theline.y1));
            int curcol = thelattice.calculateCol(((int) theline.x1));
            int endrow = thelattice.calculateRow(((int) theline.y2));
            int endcol = thelattice.calculateCol(((int) theline.x2));
            // The walk is cell by cell along the segment, from the first end's cell to the second
            // end's cell, and stops early as soon as the action asks to stop.
            action.process(currow, curcol);
            int thedx = theline.x2 - theline.x1;
            int thedy = theline.y2 - theline.y1;
            int w = thelattice.getCellWidth();
            int h = thelattice.getCellHeight();
            while (action.getContinueFlag() && ((currow != endrow) || (curcol != endcol)))
            {
                if (thedx > 0)
                {
                    // If the line meets the next vertical cell border inside the current row, the
                    // walk moves right by one column.
                    int nextx = (curcol + 1) * w;
                    int nexty = theline.calculateIntersectionWithVertical(((int) nextx));
                    int yy = (currow) * h;
                    if (yy <= nexty && nexty < yy + h)
                    {
                        action.process(currow, ++curcol);
                        continue;
                    }
                }
                if (thedx < 0)
                {
                    // Subtracting 1 probes the last pixel column of the cell to the left, because
                    // column curcol starts exactly at curcol * w.
                    int nextx = (curcol) * w - 1;
                    int nexty = theline.calculateIntersectionWithVertical(((int) nextx));
                    int yy = (currow) * h;
                    if (yy <= nexty && nexty < yy + h)
                    {
                        action.process(currow, --curcol);
                        continue;
                    }
                }
                if (thedy > 0)
                {
                    int netxy = (currow + 1) * h;
                    int nextx = theline.calculateIntersectionWithHorizontal(((int) netxy));
                    int yy = (curcol) * w;
                    if (yy <= nextx && nextx < yy + w)
                    {
                        action.process(++currow, curcol);
                        continue;
                    }
                }
                if (thedy < 0)
                {
                    int netxy = (currow) * h - 1;
                    int nextx = theline.calculateIntersectionWithHorizontal(((int) netxy));
                    int yy = (curcol) * w;
                    if (yy <= nextx && nextx < yy + w)
                    {
                        action.process(--currow, curcol);
                        continue;
                    }
                }
                // A step that fits neither one-axis move can only happen when the line passes
                // exactly through a cell corner. For a purely horizontal or vertical line that
                // would mean a stuck walk, so it throws.
                if (thedx == 0 || thedy == 0)
                {
                    throw new java.lang.RuntimeException("LMGR006");
                }
                // The line passes through the corner, so the walk steps diagonally into the next
                // cell.
                if (thedx > 0)
                    curcol++;
                else
                    curcol--;
                if (thedy > 0)
                    currow++;
                else
                    currow--;
                action.process(currow, curcol);
            }
        }
        
        /// <remarks>Implements call back method for Rectangle processing.</remarks>
        private void processCell(Rectangle therectangle, CellAction action, bool checkmargin)
        {
            int thetop = therectangle.getTop();
            int thebottom = therectangle.getBottom();
            int theleft = therectangle.getLeft();
            int theright = therectangle.getRight();
            if (checkmargin)
            {
                // The margin widens the box on all four sides, so the covered cell range grows.
                // For example, with a box at 10..30, rectanglesSpace 5 and cell size 10, rows 1..3
                // become rows 0..3.
                thetop -= rectanglesSpace;
                thebottom += rectanglesSpace;
                theleft -= rectanglesSpace;
                theright += rectanglesSpace;
            }
            Lattice thelattice = action.getLattice();
            int top = thelattice.calculateRow(((int) thetop));
            int left = thelattice.calculateCol(((int) theleft));
            int bottom = thelattice.calculateRow(((int) thebottom));
            int right = thelattice.calculateCol(((int) theright));
            // Every cell in the inclusive rectangle of rows and columns is visited, row by row.
            for (int i = top; i <= bottom; i++)
            {
                for (int j = left; j <= right; j++)
                {
                    action.process(i, j);
                    if (!action.getContinueFlag())
                        return ;
                }
            }
        }
        
        /// <remarks>Implements call back method for GRectangle processing.</remarks>
        private void processCell(GRectangle thegrect, CellAction action, bool checkmargin)
        {
            int thetop = thegrect.getTop();
            int thebottom = thegrect.getBottom();
            int theleft = thegrect.getLeft();
            int theright = thegrect.getRight();
            if (checkmargin)
            {
                // GRectangles use their own margin, gRectanglesSpace, taken from nIconsSpace.
                thetop -= gRectanglesSpace;
                thebottom += gRectanglesSpace;
                theleft -= gRectanglesSpace;
                theright += gRectanglesSpace;
            }
            Lattice thelattice = action.getLattice();
            int top = thelattice.calculateRow(((int) thetop));
            int left = thelattice.calculateCol(((int) theleft));
            int bottom = thelattice.calculateRow(((int) thebottom));
            int right = thelattice.calculateCol(((int) theright));
            for (int i = top; i <= bottom; i++)
            {
                for (int j = left; j <= right; j++)
                {
                    action.process(i, j);
                    if (!action.getContinueFlag())
                        return ;
                }
            }
        }
    }
}
