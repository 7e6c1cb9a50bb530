/*
 * Mutable width-and-height pair that converts to and from System.Drawing.Size.
 */
using System;
using System.Drawing;
using java.io;
using java.util;
using java.lang;
using com.elrevia.cbuilder;
using com.elrevia.cbuilder.build;
using com.elrevia.cbuilder.build.platform;
using com.elrevia.cbuilder.build.toolset;

namespace com.elrevia.cbuilder.ui
{
	public class Dimension : System.Object
	{
		public int width;
		
		public int height;
		
		public static readonly Dimension Empty;
		
		/// <summary>
		/// A new Dimension starts at 0 by 0.
		/// </summary>
		public Dimension() : 
			base()
		{
			width = 0;
			height = 0;
		}
		
		public Dimension(int width, int height) : 
			this()
		{
			this.width = width;
			this.height = height;
		}
		
		public Dimension(System.Drawing.Size s) : 
			this(s.Width, s.Height)
		{
		}
		
		/// <summary>
		/// Equal only to another Dimension with the same width and height; a Size or null gives
		/// false.
		/// </summary>
		public override bool Equals(System.Object obj)
		{
			if (obj is Dimension)
			{
				Dimension d = (Dimension) obj;
				return (d.width == width) && (d.height == height);
			}
			return false;
		}

		/// <summary>
		/// Creates a new Size on each call, so changing it does not affect this object.
		/// </summary>
		public virtual System.Drawing.Size toSize()
		{
			return new System.Drawing.Size(width, height);
		}
	}
}
