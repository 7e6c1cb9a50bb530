/*
 * Renders an object flow link with an arrow at its end and a blue foreground style. It also
 * supplies three singleton satellite property providers for guard, weight and effect, each created
 * on first access through Instance. Guard and weight follow the same rules as on control flow
 * links, including the localized weight word. Effect adds its own rule: the literal value
 * "undefined" hides the satellite. The object flow viewmap passes these instances into its
 * satellite descriptors.
 */
namespace Elrevia.Together.UMLDiagrams20.DiagramActivity.Shapes
{
	using System;
	using Elrevia.Together.Diagram.Basics.Diagram;
	using Elrevia.Together.Diagram.Basics.Diagram.Shapes;
	using Elrevia.Together.Diagram.Basics.Diagram.ShapeInplace;
	using Elrevia.Together.DrawingSurface;
	using Elrevia.Together.OpenAPI3.Model.Elements;
	using Elrevia.Together.OpenAPI3.Resources;
	using Elrevia.Together.DrawingSurface.Shapes;

	public class ObjectFlowLinkShape20 : DiagramLinkShape
	{
		public ObjectFlowLinkShape20(Reference reference, IDiagramElement parent, IDiagramElement source, IDiagramElement dest)
			: base(reference, parent, source, dest)
		{
			this.setEndDecoration("pointer_arrow");
		}

		protected override ShapeStyle createStyle()
		{
			return new TheLinkStyle();
		}

		private class TheLinkStyle : DynamicShapeStyle
		{
			/// <summary>
			/// Shared by every style instance of this link and filled once by the static
			/// constructor.
			/// </summary>
			private static System.Collections.Hashtable initState;

			static TheLinkStyle()
			{
				initState = new System.Collections.Hashtable(2, 1f);
				// Pure blue, where control flow links use RGB(0,0,130).
				initState[ShapeStyleProperties.ForeColor] = System.Drawing.Color.Blue;
			}

			protected override System.Collections.Hashtable getInitialState()
			{
				return initState;
			}
		}

		public class GuardSatellitePropertyProvider : ISatellitePropertyProvider
		{
			private static ISatellitePropertyProvider satelPropProvider;

			public string GetValue(IDiagramElement diagel, string propertyName)
			{
				// The element reference is cast to Reference, so an element whose reference has
				// another type throws InvalidCastException.
				string value = ((Reference)diagel.ElementReference).getPropertyValue("@guard");
				return InplaceUtils.addBrackets(value, "[]");
			}

			public static ISatellitePropertyProvider Instance
			{
				get
				{
					// Created on first access and reused by every later call.
					if (ObjectFlowLinkShape20.GuardSatellitePropertyProvider.satelPropProvider == null)
					{
						ObjectFlowLinkShape20.GuardSatellitePropertyProvider.satelPropProvider = new ObjectFlowLinkShape20.GuardSatellitePropertyProvider();
					}
					return ObjectFlowLinkShape20.GuardSatellitePropertyProvider.satelPropProvider;
				}
			}
			/// <summary>
			/// Private, so instances come only from Instance.
			/// </summary>
			private GuardSatellitePropertyProvider()
			{
			}
		}

		public class WeightSatellitePropertyProvider : ISatellitePropertyProvider
		{
			private static ISatellitePropertyProvider satelPropProvider;

			public string GetValue(IDiagramElement diagel, string propertyName)
			{
				// Uses the control flow resource key, so both link kinds show the same weight
				// word.
				string weight = Elrevia.Together.OpenAPI3.Resources.ResourcesAccess.ResManager.CallerResourceProvider().GetString("ControlFlowLink.Weight");
				string value = ((Reference)diagel.ElementReference).getPropertyValue("@weight");
				// A null, empty or whitespace-only weight yields null; for example, a weight of
				// "7" with the localized word "weight" becomes "{weight=7}".
				if (value != null && value.Trim().Length > 0)
				{
					value = "{" + weight + "=" + value + "}";
				}
				else
				{
					value = null;
				}
				return value;
			}

			public static ISatellitePropertyProvider Instance
			{
				get
				{
					// Created on first access and reused by every later call.
					if (ObjectFlowLinkShape20.WeightSatellitePropertyProvider.satelPropProvider == null)
					{
						ObjectFlowLinkShape20.WeightSatellitePropertyProvider.satelPropProvider = new ObjectFlowLinkShape20.WeightSatellitePropertyProvider();
					}
					return ObjectFlowLinkShape20.WeightSatellitePropertyProvider.satelPropProvider;
				}
			}
			private WeightSatellitePropertyProvider()
			{
			}
		}

		public class EffectSatellitePropertyProvider : ISatellitePropertyProvider
		{
			private static ISatellitePropertyProvider satelPropProvider;

			public string GetValue(IDiagramElement diagel, string propertyName)
			{
				string value = ((Reference)diagel.ElementReference).getPropertyValue("@effect");
				// Only the exact string "undefined" suppresses the satellite; a null value passes
				// this check, because Equals on the literal with null is false, and goes on to
				// addBrackets.
				if (!"undefined".Equals(value))
				{
					// Effects are bracketed with curly braces, guards with square ones.
					return InplaceUtils.addBrackets(value, "{}");
				}
				else
				{
					return null;
				}
			}

			public static ISatellitePropertyProvider Instance
			{
				get
				{
					// Created on first access and reused by every later call.
					if (ObjectFlowLinkShape20.EffectSatellitePropertyProvider.satelPropProvider == null)
					{
						ObjectFlowLinkShape20.EffectSatellitePropertyProvider.satelPropProvider = new ObjectFlowLinkShape20.EffectSatellitePropertyProvider();
					}
					return ObjectFlowLinkShape20.EffectSatellitePropertyProvider.satelPropProvider;
				}
			}
			/// <summary>
			/// Private, so instances come only from Instance.
			/// </summary>
			private EffectSatellitePropertyProvider()
			{
			}
		}
	}
}
