/*
 * Resolves a style property from the instance's own current values first and, when a value is
 * missing or null, from the class's initial table. Setting a property writes to the current values
 * and fires a style change.
 */
using System;
using System.Collections;

namespace Elrevia.Together.DrawingSurface
{
	public class StaticShapeStyle : ShapeStyle
	{
		public StaticShapeStyle()
		{
		}

		#region internal commands from AbstractShapeStyle
		internal override object getStyleProperty(String prop)
		{
			object toReturn = null;
			// A property explicitly set to null is treated as unset and falls back to the initial
			// value.
			if(myCurrentState == null || (toReturn = myCurrentState[prop]) == null)
			{
				// if the uncommited properties are empty, use the initial ones
				Hashtable ini = getInitialState();
				if (ini != null)
				{
					toReturn = ini[prop];
				}
			}

			return toReturn;
		}
		#endregion

		protected override void setStyleProperty(string propName, object propValue)
		{
			CurrentState[propName] = propValue;
			fireStyleChanged();
		}
	}
}
