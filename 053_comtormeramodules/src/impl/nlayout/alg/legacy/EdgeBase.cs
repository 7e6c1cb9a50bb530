/*
 * EdgeBase is the part shared by Edge and EdgesGroup. It holds the destination end (vertex2,
 * dstOffset, dstInject), a processed flag for the Processible contract and some public layout
 * working fields. Its destination injection methods reproduce Edge's source-side mapping. They
 * test dstInject against Edge's Way constants, not the Inject constants declared here.
 */
using System;

namespace com.tormera.modules.impl.nlayout.alg.legacy
{
	public class EdgeBase : com.tormera.modules.impl.nlayout.alg.legacy.Processible
	{
		/// <summary>
		/// Set by process and cleared by unprocess. Nothing else here reads or changes it.
		/// </summary>
		private bool precessed;

		public Vertex vertex2;

		public int dstOffset;

		public int dstInject;

		/// <summary>
		/// Nothing shown here reads these values. The switches below compare dstInject with
		/// Edge.Way constants.
		/// </summary>
		public const int InjectUnknown = -1;

		public const int InjectLeft = 1;

		public const int InjectRight = 2;

		public const int InjectUp = 3;

		public const int InjectDown = 4;

		public int aboveSpace;

		public int underSpace;

		public int minY;

		public int maxY;

		public int y;

		public int tempInt;

		public bool tempFlag;
		public void process()
		{
			this.precessed = true;
		}

		public void unprocess()
		{
			this.precessed = false;
		}

		public bool isProcessed()
		{
			return this.precessed;
		}

		/// <summary>
		/// Example: with vertex2 at right 50 and top 30, and dstOffset 4, WayDown gives (50, 34).
		/// Codes outside the four Way values throw EDGB001.
		/// </summary>
		public com.tormera.modules.impl.nlayout.alg.legacy.geometry.Point getDstInjectionPoint()
		{
			int x;
			int y;
			switch (this.dstInject)
			{
				case Edge.WayLeftUpConner:
				x = this.vertex2.getLeft() + this.dstOffset;
				y = this.vertex2.getTop();
				break;

				case Edge.WayRightUpConner:
				x = this.vertex2.getLeft() + this.dstOffset;
				y = this.vertex2.getBottom();
				break;

				default:
				switch (this.dstInject)
				{
					case Edge.WayUp:
					x = this.vertex2.getLeft();
					y = this.vertex2.getTop() + this.dstOffset;
					break;

					case Edge.WayDown:
					x = this.vertex2.getRight();
					y = this.vertex2.getTop() + this.dstOffset;
					break;

					default:
					throw(new System.Exception("EDGB001"));
				}
				break;
			}
			return new com.tormera.modules.impl.nlayout.alg.legacy.geometry.Point(x, y, this);
		}

		/// <summary>
		/// Returns the x part of getDstInjectionPoint without creating a Point.
		/// </summary>
		public int getDstInjectionX()
		{
			switch (this.dstInject)
			{
				case Edge.WayLeftUpConner:
				case Edge.WayRightUpConner:
				return this.vertex2.getLeft() + this.dstOffset;

				case Edge.WayUp:
				return this.vertex2.getLeft();

				case Edge.WayDown:
				return this.vertex2.getRight();
			}
			throw(new System.Exception("EDGB002"));
		}

		/// <summary>
		/// Returns the y part of getDstInjectionPoint. The corner codes ignore dstOffset in y.
		/// </summary>
		public int getDstInjectionY()
		{
			switch (this.dstInject)
			{
				case Edge.WayLeftUpConner:
				return this.vertex2.getTop();

				case Edge.WayRightUpConner:
				return this.vertex2.getBottom();

				case Edge.WayUp:
				case Edge.WayDown:
				return this.vertex2.getTop() + this.dstOffset;
			}
			throw(new System.Exception("EDGB003"));
		}
	}
}
