using System;
using System.Drawing;

using Elrevia.Together.OpenAPI3.Diagram.Element;

namespace Elrevia.Together.OpenAPI3.Diagram
{	
	/// <summary>
	/// segNo selects the link segment that the point belongs to.
	/// </summary>
	public interface IDiagramLayoutUtility
	{
		// given point p relationship between its formerly og pos. is calculated and point followed that gives relatively same position after replacing the nodes
		// if isPoint is false parameter given as actPoint is used directly and just segment after the point is calculated 
		Point[] calculateLink(IDiagramLink link, Point actPoint, int segNo, Boolean isPoint);
	}
}
