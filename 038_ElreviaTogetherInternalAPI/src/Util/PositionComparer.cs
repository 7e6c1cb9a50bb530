/*
 * Orders model elements by the start offset of their source-code element, found through their
 * entity; null elements and elements without one sort first. Exceptions from that lookup are
 * traced, and the pair then counts as equal.
 */
using System;
using System.Collections;

using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.OpenAPI3.SCI;
using Elrevia.Together.InternalAPI.Diagnostics;

namespace Elrevia.Together.InternalAPI.Util
{
    /// <summary>
    /// A comparer of model elements by their start offset in the source code. 
    /// </summary>
    public class PositionComparer : IComparer {

		#region IComparer Members

		public int Compare(object elem1, object elem2)
		{
			if (elem1 == elem2)
			{
				return 0;
			}
			if (elem1 == null)
			{
				return -1;
			}
			if (elem2 == null)
			{
				return 1;
			}	
			
			// A non-Element argument throws here, outside the try, so the caller sees that
			// exception.
			Entity entity1 = ModelSearchHelper.GetEntity((Element)elem1);
			Entity entity2 = ModelSearchHelper.GetEntity((Element)elem2);
			int order = 0;
			try
			{
				SCI.SciElement sci1 = SciHelperAccess.SciHelper.FindSciElement(entity1);
				SCI.SciElement sci2 = SciHelperAccess.SciHelper.FindSciElement(entity2);
				if (sci1 == null && sci2 == null)
				{
					return 0;
				}
				if (sci1 == null)
				{
					return -1;
				}
				if (sci2 == null)
				{
					return 1;
				}							
				int a = sci1.Positions.StartOffset;
				int b = sci2.Positions.StartOffset;					
				// Offsets 120 and 45 give 1, which puts the second element first.
				order = a.CompareTo(b);
			}
			catch (Exception exc)
			{
				DebugMonitor.TraceException(this, exc);
			}
			return order;
		}

		#endregion
      }
}
