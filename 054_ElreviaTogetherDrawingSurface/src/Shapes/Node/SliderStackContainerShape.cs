/*
 * Stacks child nodes vertically or horizontally with a fixed gap and keeps one SliderHandle
 * between each pair of neighbours. Adding a child beyond the first creates a slider and subscribes
 * to its move event. Removing a child drops a neighbouring slider. Sliders and children are paired
 * by index: slider i lies between child i and child i+1. When a slider is released, OnSliderMoved
 * grows one neighbour, then shrinks and shifts the other by the same delta, raises SplitedChanged
 * and signals a change.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Drawing;
using Elrevia.Together.DrawingSurface.ShapeLayout;

namespace Elrevia.Together.DrawingSurface.Shapes.Node
{
	public class SliderStackContainerShape : ContainerNodeShape
	{
		private ShapeBoxesChanged splitedChanged;
		private SliderCreated sliderCreated;
		private ArrayList mySliders = new ArrayList();
		private bool myIsVerticalOrientation = true;
		/// <summary>
		/// Used both as the spacing in StackLayout and as the thickness of each slider, so a slider
		/// fills the gap before the node that follows it.
		/// </summary>
		private int myGap;

		public SliderStackContainerShape(bool isVertical, bool externallyLayouted, bool isVirtual)
			: this(isVertical, externallyLayouted, isVirtual, 4)
		{
		}

		public SliderStackContainerShape(bool isVertical, bool externallyLayouted, bool isVirtual, int gap)
		{
			myIsVerticalOrientation = isVertical;
			// A negative gap is clamped to 0.
			myGap = Math.Max(0, gap);
			Style = StyleFactory.Instance.createInnerNodeStyle();
			SimpleLayoutableShapeContainer c = new SimpleLayoutableShapeContainer(this, new StackLayout(myIsVerticalOrientation,
				myGap), false, externallyLayouted, false, isVirtual);
			c.IsMoveToBack = false;
			c.IsMoveToFront = false;
			DefaultContainer = c;
			DefaultContainer.ContainerChanged += new ContainerEventHandler(containerChanged);
		}

		public event ShapeBoxesChanged SplitedChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				splitedChanged += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				splitedChanged -= value;
			}
		}

		public event SliderCreated SliderCreated
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				sliderCreated += value;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				sliderCreated -= value;
			}
		}

		private void containerChanged(ContainerEventType type, IShapeContainer c, IShape child)
		{
			switch (type)
			{
				case ContainerEventType.SHAPE_ADDED:
					// The first child gets no slider, so n children have n - 1 sliders; each new
					// slider is appended at the end of mySliders.
					if (c.ShapeCount > 1)
					{
						SliderHandle slider = new SliderHandle(this, this, myGap);
						slider.Visible = true;
						slider.Enabled = true;
						slider.SliderMoved += new SliderMoved(OnSliderMoved);
						if (sliderCreated != null)
						{
							// Listeners receive the slider before it is added to mySliders.
							sliderCreated(slider);
						}
						mySliders.Add(slider);
					}
					break;
				case ContainerEventType.BEFORE_SHAPE_REMOVED:
					if (mySliders.Count > 0)
					{
						// first try to find slider before
						SliderHandle slider = getSliderBefore(child);
						if (slider == null)
						{
							// if not found before, find slider after
							slider = getSliderAfter(child);
						}
						if (slider != null)
						{
							// A new delegate with the same target and method compares equal, so
							// this removes the handler added at creation.
							slider.SliderMoved -= new SliderMoved(OnSliderMoved);
							mySliders.Remove(slider);
						}
					}
					break;
				default:
					break;
			}
		}

		private SliderHandle getSliderBefore(IShape shape)
		{
			return getSliderByIndex(DefaultContainer.getIndexOf(shape) - 1);
		}

		private SliderHandle getSliderAfter(IShape shape)
		{
			return getSliderByIndex(DefaultContainer.getIndexOf(shape));
		}

		private SliderHandle getSliderByIndex(int index)
		{
			SliderHandle slider = null;
			if (index >= 0 && index < mySliders.Count)
			{
				slider = (SliderHandle)mySliders[index];
			}
			return slider;
		}

		internal INodeShape getNodeBeforeSlider(SliderHandle slider)
		{
			return getNodeByIndex(mySliders.IndexOf(slider));
		}
	
		internal INodeShape getNodeAfterSlider(SliderHandle slider)
		{
			// Slider i's following node is child i + 1, which is the node the slider positions
			// itself against.
			return getNodeByIndex(mySliders.IndexOf(slider) + 1);
		}

		private INodeShape getNodeByIndex(int index)
		{
			INodeShape node = null;
			if (index >= 0 && index < DefaultContainer.ShapeCount)
			{
				node = (INodeShape)DefaultContainer.getShapeAt(index);
			}
			return node;
		}

		protected override void putChildren(ILayerSet ls, IDrawingGraphics g, int parentLayer)
		{
			// Sliders are passed after the children at the same paint layer.
			base.putChildren (ls, g, getPaintLayer (parentLayer));
			putHandles (mySliders, ls, g, getPaintLayer (parentLayer));
		}

		#region AbstractShape
		/// <summary>
		/// The sliders serve as the shape's own handles.
		/// </summary>
		protected override ICollection getSelfHandles()
		{
			return mySliders;
		}
		#endregion

		public virtual void OnSliderMoved(SliderHandle slider, int delta)
		{
			// Events stay locked while both neighbours are resized, and one change is signalled
			// after they are unlocked.
			EventsLocked = true;
			INodeShape before = getNodeBeforeSlider(slider);
			INodeShape after = getNodeAfterSlider(slider);
			Size szb = Size.Empty;
			Size sza = Size.Empty;
			Point pa = Point.Empty;
			if (IsVerticalOrientation)
			{
				szb = before.Size;
				// Vertical example with delta 20: a 100-high node above becomes 120; the node
				// below at Y 130 with height 80 moves to Y 150 with height 60, so their combined
				// extent is unchanged.
				before.Size = new Size(szb.Width, szb.Height + delta);
				sza = after.Size;
				pa = after.Location;
				after.DisplayBox = new Rectangle(new Point(pa.X, pa.Y + delta), new Size(sza.Width, sza.Height - delta));
			}
			else
			{
				szb = before.Size;
				before.Size = new Size(szb.Width + delta, szb.Height);
				sza = after.Size;
				pa = after.Location;
				after.DisplayBox = new Rectangle(new Point(pa.X + delta, pa.Y), new Size(sza.Width - delta, sza.Height));
			}
			if (splitedChanged != null)
			{
				splitedChanged(before, after);
			}
			EventsLocked = false;
			changed(256);
		}

		public bool IsVerticalOrientation
		{
			get
			{
				return myIsVerticalOrientation;
			}
		}

	}
}
