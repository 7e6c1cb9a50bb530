/*
 * Gives a method's caret position as a Point whose X is a column and Y a line, through the
 * TypeConverter attached to the info class. The info object carries the method node, its location
 * and its source. The converter takes the body's first statement if there is one, otherwise a spot
 * inside the empty body.
 */
using System;
using System.CodeDom;
using System.ComponentModel;
using System.Drawing;
using Elrevia.Studio.ToolsAPI;

namespace Elrevia.CSharp.CodeDom
{
	[TypeConverter(typeof(SourceColumnInfoConverter))]
	internal class SourceColumnInfo
	{
		MethodNode node;
		Location l;
		Sources.Source s;
		public SourceColumnInfo(MethodNode node, Location nodeLocation, Sources.Source s)
		{
			this.node = node;
			l = nodeLocation;
			this.s = s;
		}

		public MethodNode Node
		{
			get
			{
				return node;
			}
		}

		public Location NodeLocation
		{
			get
			{
				return l;
			}
		}

		public Sources.Source Source
		{
			get
			{
				return s;
			}
		}

	}

	internal class SourceColumnInfoConverter : TypeConverter
	{
		public override bool CanConvertTo(ITypeDescriptorContext context, System.Type destinationType)
		{
			return destinationType == typeof(Point);
		}

		public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo info, object value, System.Type destinationType)
		{
			SourceColumnInfo columnInfo = (SourceColumnInfo) value;
			int line = columnInfo.NodeLocation.line;
			int x = columnInfo.NodeLocation.column;
			Node body = columnInfo.Node.body;
			Sources.Source source = columnInfo.Source;
			bool hasStatement = false;
			System.Collections.IEnumerator iterator = ((System.Collections.IEnumerable)body).GetEnumerator();
			
			// Only the first statement is read; the loop breaks after it.
			while (iterator.MoveNext())
			{
				Node current = (Node) iterator.Current;
				hasStatement = true;
				Location location = Sources.OffsetToLocation(current.startLoc, source, 0);
				line = location.line;
				x = location.column;
				break;
			}
			if (!hasStatement)
			{
				Location bodyStart = Elrevia.CSharp.Sources.OffsetToLocation(body.startLoc);
				Location bodyEnd = Elrevia.CSharp.Sources.OffsetToLocation(body.endLoc);
				// For a body over three or more lines, aim at the line after the opening one,
				// indented from the method's column by the generator's indent string when that
				// service is available.
				if (bodyEnd.line > (bodyStart.line + 1))
				{
					IOTACodeDomGeneratorOptions service = null;
					if (context != null)
					{
						service = (IOTACodeDomGeneratorOptions) context.GetService(typeof(IOTACodeDomGeneratorOptions));
					}
					line = bodyStart.line + 1;
					if (service != null)
					{
						x += service.IndentString.Length;
					}
				}
				else
				{
					line = bodyStart.line;
					// For a shorter body, go two columns past the body start, pulled back to one
					// before the end column on the same line; start 10 and end 11 give 12, clamped
					// to 10.
					x = bodyStart.column + 2;
					if ((line == bodyEnd.line) && (x >= bodyEnd.column))
					{
						x = bodyEnd.column - 1;
					}
				}
			}
			return new Point(x, line);
		}
	}
}
