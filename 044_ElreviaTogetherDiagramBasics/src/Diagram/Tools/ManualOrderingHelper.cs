/*
 * Reorders dragged elements inside the container that lays them out, instead of moving them by
 * position. init decides once per drag whether this applies: the drawing option must be true, and
 * every selected element must be non-movable and share one container that is not laid out
 * externally. While dragging, showManualSortLine picks the slot under the pointer and draws an XOR
 * marker that clearManualSortLine erases. On drop, doManualSort rewrites the order numbers using
 * the insertAt and insertBefore values left by the last showManualSortLine call.
 */
namespace Elrevia.Together.Diagram.Basics.Diagram.Tools
{    
    using System.Collections;
    using System.Drawing;
    using Elrevia.Together.DrawingSurface;
    using Elrevia.Together.Diagram.Basics.Util;
    using Elrevia.Together.InternalAPI.Diagnostics;
    using Elrevia.Together.DrawingSurface.Util;

    internal class ManualOrderingHelper
    {
        /// <summary>
        /// True only after init has found the option set and a common container; the other steps do
        /// nothing while it is false.
        /// </summary>
        private bool doSort = false;
        private IDiagramDrawing drawing;
        private IDrawingView drawingView;
        private IList selectedElements;
        private ILayoutableDiagramElementContainer commonContainer;
        private IDiagramElement insertAt;
        private bool insertBefore = false;
        /// <summary>
        /// Endpoints of the line currently drawn, kept so that the XOR redraw in
        /// clearManualSortLine erases exactly that line.
        /// </summary>
        private Point point1 = Point.Empty;
        private Point point2 = Point.Empty;
        private Pen p;
        private bool lineAdded = false;

        internal ManualOrderingHelper()
        {
        }

        internal void init(IDiagramDrawing drawing, IDrawingView drawingView, IList selectedElements)
        {
            this.doSort = false;
            try
            {
                // A missing option or a non-boolean value throws here; the exception is swallowed
                // and manual sorting stays off.
                doSort = (bool) drawing.getOption("Diagram.ManualSort");
            }
            catch(System.Exception)
            {
            }

            if (this.doSort)
            {
                this.selectedElements = selectedElements;

                this.drawing = drawing;
                this.drawingView = drawingView;

                // Sorting stays on only if a common container exists; an empty selection yields
                // none.
                this.doSort = ((commonContainer = this.getCommonParentContainer()) != null);

                this.p = new Pen(Color.Red, 3f);              
            }
        }

        /// <summary>
        /// Returns null at the first movable element, externally laid out container or differing
        /// container, so one such element turns sorting off for the whole selection.
        /// </summary>
        private ILayoutableDiagramElementContainer getCommonParentContainer()
        {
            ILayoutableDiagramElementContainer container = null;
            foreach (IDiagramElement element in this.selectedElements)
            {
                if(element.Movable)
                {
                    container = null;
                    break;
                }

                ILayoutableDiagramElementContainer elemContainer = element.Parent.ElementContainer.getDiagramElementContainer(element);
                if(elemContainer.LayoutableExternally)
                {
                    container = null;
                    break;
                }

                if (container == null)
                {
                    container = elemContainer;
                    continue;
                }

                if (container != elemContainer)
                {
                    container = null;
                    break;
                }
            }

            return container;
        }

        internal bool doManualSort()
        {
            bool sorted = false;

            if(this.doSort && this.insertAt != null)
            {
                ArrayList elements = new ArrayList();
                ArrayList containerElements = new ArrayList(this.commonContainer.getDiagramElements());
                ArrayList sortedSelectedElements = new ArrayList(this.selectedElements);
                
                // Orders the selection by each element's index in the container: selection [D, B]
                // from [A, B, C, D] becomes [B, D]. Elements not found get index -1 and sort
                // first, and the stable sort keeps their relative order.
                Elrevia.Together.DrawingSurface.Util.SortUtil.StableSort(sortedSelectedElements, new OrderComparer(containerElements));
                IDiagramElement parentElement = ((IDiagramElement)sortedSelectedElements[0]).Parent;
                
                // Rebuilds the container order without the selected elements and inserts the whole
                // selection at insertAt. With [A, B, C, D] and selection [B, D], inserting before
                // A gives [B, D, A, C] and inserting after C gives [A, C, B, D]. If insertAt is
                // itself selected, it appears only inside the inserted block.
                foreach(IDiagramElement container in containerElements)
                {
                    if(container == this.insertAt)
                    {
                        if(this.insertBefore)
                        {
                            elements.AddRange(sortedSelectedElements);

                            if(!sortedSelectedElements.Contains(container))
                            {
                                elements.Add(container);
                            }
                        }
                        else
                        {
                            if(!sortedSelectedElements.Contains(container))
                            {
                                elements.Add(container);
                            }

                            elements.AddRange(sortedSelectedElements);
                        }
                    }
                    else
                    {
                        if(!sortedSelectedElements.Contains(container))
                        {
                            elements.Add(container);
                        }                         
                    }                    
                }
                
                DesignPropUtil.SaveReferencesOrderNumber(elements);
                parentElement.setContainerOrdered((IDiagramElement)sortedSelectedElements[0], true);
                sorted = true;
            }

            return sorted;
        }

        internal void showManualSortLine(Point point)
        {            
            if (this.doSort)
            {                
                // Reset on each call, so a pointer outside every zone leaves no target and
                // doManualSort then does nothing.
                this.insertAt = null;
                this.insertBefore = true;
                int count = this.commonContainer.ShapeContainer.ShapeCount;
                Rectangle prevRect = Rectangle.Empty;
                // Each shape gets a hit zone that ends at its vertical middle. The first zone
                // spans half a height above and below the shape's top edge. Later zones run from
                // the previous zone's bottom to this shape's middle. Example: A at y 0..20 and B
                // at y 30..50 give the zones -10..10 and 10..40; the second means insert before B,
                // with the line at y 25.
                for (int i = 0; i < count; i++)
                {
                    IDiagramElement element = (IDiagramElement)this.commonContainer.ShapeContainer.getShapeAt(i);

                    Rectangle rect = element.DisplayBox;
                    rect.Offset(0, -rect.Height / 2);

                    if (i > 0)
                    {
                        rect = new Rectangle(prevRect.Left, prevRect.Bottom, rect.Width, rect.Bottom - prevRect.Bottom);
                    }

                    prevRect = rect;

                    if (rect.Contains(point))
                    {
                        this.insertAt = element;
                        break;
                    }
                    else if (i == count - 1)
                    {
                        prevRect = element.DisplayBox;
                        prevRect.Offset(0, prevRect.Height / 2);

                        if (prevRect.Contains(point))
                        {
                            this.insertAt = element;
                            this.insertBefore = false;
                        }
                    }
                }

                if(this.insertAt != null)
                {
                    int y = prevRect.Top + prevRect.Height / 2;
                    showLine(new Point(prevRect.Left, y), new Point(prevRect.Right, y));
                }
            }
        }

        internal void clearManualSortLine()
        {
            if (this.lineAdded)
            {
                // Drawing the same XOR line a second time restores the pixels underneath, which
                // erases it.
                drawingView.getViewGraphics().DrawXORLine(this.p, this.point1, this.point2);
                this.lineAdded = false;
            }
        }

        private void showLine(Point point1, Point point2)
        {
            // The stored points are overwritten here, so the previous line must be cleared before
            // the next showManualSortLine call, or it can no longer be erased.
            this.point1 = point1;
            this.point2 = point2;
            drawingView.getViewGraphics().DrawXORLine(this.p, this.point1, this.point2);
            this.lineAdded = true;
        }

        private class OrderComparer : IComparer
        {
            private ArrayList order;

            internal OrderComparer(ArrayList orderedList)
            {
                this.order = orderedList;
            }

            #region IComparer Members

            public int Compare(object x, object y)
            {
                return order.IndexOf(x).CompareTo(order.IndexOf(y));
            }

            #endregion
        }
    }
}
