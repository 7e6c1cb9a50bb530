using System;
using System.Collections;
using Elrevia.SCI;
using Elrevia.Together.InternalAPI.Diagnostics;
using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.SCI;
using Elrevia.Together.OpenAPI3.ServiceProvider;

namespace Elrevia.Together.DiagramClass.Diagram.Comparers
{
	/// <summary>
	/// Orders diagram elements by the source position of their model elements.
	/// </summary>
	public class PositionComparer : IComparer
	{
		private static PositionComparer _comparer;
		public static PositionComparer Instance
		{
			get 
			{
				// Lazy creation without locking, meant to be used from the UI thread.
				if(_comparer == null)
				{
					_comparer = new PositionComparer();
				}
				return _comparer;
			}
		}
		private PositionComparer()
		{
		}

		#region IComparer implementation
		/// <summary>
		/// Performs a comparison of two objects based on their textual position
		/// in the text document. The comparison is done by the starting position
		/// of the corresponding SCI objects.
		/// </summary>
		/// <param name="elem1">the first object</param>
		/// <param name="elem2">the second object</param>
		public int Compare( object elem1, object elem2) 
		{
			// A null counts as smaller than any element, so nulls sort first.
			if(elem1 == elem2)
			{
				return 0;
			}
			if(elem1 == null)
			{
				return -1;
			}
			if(elem2 == null)
			{
				return 1;
			}
			// Non-null arguments must be diagram elements; any other type throws an invalid-cast
			// exception here, outside the try.
			var diag1 = (IDiagramElement) elem1;
			var diag2 = (IDiagramElement) elem2;
			var model1 = diag1.ElementEntity;
			var model2 = diag2.ElementEntity;

			int result = 0;
			try
			{
			    var sci1 = SciHelperAccess.SciHelper.FindSciElement(model1);
				var sci2 = SciHelperAccess.SciHelper.FindSciElement(model2);
				int start1 = sci1.Positions.StartOffset;
				int start2 = sci2.Positions.StartOffset;  
			    
				result = start1.CompareTo(start2);
			}
			catch(Exception e)
			{
				// If a source element cannot be found or positioned, the failure is logged and the
				// pair counts as equal, so it keeps no defined order.
				DebugMonitor.TraceException(this, e);
			}
			return result;
		}
		#endregion
	}
}
