/*
 * Renders a control flow link with an arrow at its end and a dark-blue foreground style. It also
 * defines two satellite property providers that turn the model's guard and weight properties into
 * label text. Each provider is a singleton created on first access through its Instance property.
 * The control flow viewmap passes these instances into its satellite descriptors. Each GetValue
 * call reads the property from the element's reference and formats it.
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

	public class ControlFlowLinkShape20 : DiagramLinkShape
	{
		public ControlFlowLinkShape20(Reference reference, IDiagramElement parent, IDiagramElement source, IDiagramElement dest)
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
				// Capacity 2 with load factor 1; only the foreground colour is set.
				initState = new System.Collections.Hashtable(2, 1f);
				initState[ShapeStyleProperties.ForeColor] = System.Drawing.Color.FromArgb(0, 0, 130);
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
					if (ControlFlowLinkShape20.GuardSatellitePropertyProvider.satelPropProvider == null)
					{
						ControlFlowLinkShape20.GuardSatellitePropertyProvider.satelPropProvider = new ControlFlowLinkShape20.GuardSatellitePropertyProvider();
					}
					return ControlFlowLinkShape20.GuardSatellitePropertyProvider.satelPropProvider;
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
				// Localized word shown before the weight value.
				string weight = Elrevia.Together.OpenAPI3.Resources.ResourcesAccess.ResManager.CallerResourceProvider().GetString("ControlFlowLink.Weight");
				string value = ((Reference)diagel.ElementReference).getPropertyValue("@weight");
				// A null, empty or whitespace-only weight yields null; for example, a weight of
				// "5" with the localized word "weight" becomes "{weight=5}".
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
					if (ControlFlowLinkShape20.WeightSatellitePropertyProvider.satelPropProvider == null)
					{
						ControlFlowLinkShape20.WeightSatellitePropertyProvider.satelPropProvider = new ControlFlowLinkShape20.WeightSatellitePropertyProvider();
					}
					return ControlFlowLinkShape20.WeightSatellitePropertyProvider.satelPropProvider;
				}
			}
			/// <summary>
			/// Private, so instances come only from Instance.
			/// </summary>
			private WeightSatellitePropertyProvider()
			{
			}
		}
	}
}
