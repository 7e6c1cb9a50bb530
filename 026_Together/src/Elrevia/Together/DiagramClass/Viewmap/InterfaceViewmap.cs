/*
 * Maps an interface diagram element to a top interface shape and to editable inner member shapes.
 * The top shape shows by the ShowInterfaces option alone, and then gets its name, the referenced
 * supertypes outside its namespace and its mapped stereotype. Inner shapes need ShowInterfaces and
 * ShowMembers, with no non-public filter. The nested translator renders Alias or $name with an
 * optional visibility sign and parses edited text back into Visibility, Alias or $name, and the
 * nested inplace editor calls it when an edit ends.
 */
using System.Text;
using Elrevia.Together.Core.Util;
using Elrevia.Together.DiagramBasics.InplaceEditor;
using Elrevia.Together.DiagramBasics.Viewmap;
using Elrevia.Together.OpenAPI3.Diagram;
using Elrevia.Together.OpenAPI3.Diagram.Element;
using Elrevia.Together.OpenAPI3.Diagram.Shape;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.DiagramClass.Shapes;

namespace Elrevia.Together.DiagramClass.Viewmap {

	public class InterfaceViewmap : MutableNodeViewmap {
		public InterfaceViewmap() {
			// --- Init new child elements before creation ---
		}
		// --- Shape creation ---

		protected override IElementShape createInnerShape(IDiagramElement diagel) {
			// Attaches an InterfaceInplace bound to the same shape so member text can be edited in
			// place.
			var shape = createInnerShape(diagel, false) as Elrevia.Together.DiagramBasics.Shapes.Node.InnerMemberShape;
			IShapeInplace inplace = new InterfaceInplace(shape);
			shape.addShapeInplace(inplace);
			return shape;
		}
		protected override IElementShape createTopShape(IDiagramElement diagel) {
			return new InterfaceShape();
		}

		protected override void updateTopProperties(IElementShape shape, IDiagramElement diagel, bool modelChanged) {
			shape.Visible = ViewmapUtil.getPropertyAsBool(
			        DiagramOptions.getOption("ViewManag.ShowInterfaces"));
			if (shape.Visible)
				shape.setPropertyValue("$name", InterfaceTranslator.getDisplayString(diagel.ElementReference, DiagramOptions, false));

			// referenced class names
			bool showRefClassNames = ViewmapUtil.getPropertyAsBool(
			             DiagramOptions.getOption("UML.ShowReferencedClassNames"));
			// Written on every update, so switching the option off clears an earlier list.
			if (showRefClassNames) {
				shape.setPropertyValue("ExtendsText", getExtendsString(diagel));
			} else {
				shape.setPropertyValue("ExtendsText", "");
			}
			// stereotype
			string stereotype = diagel.getProperty("@stereotype");
			// A null stereotype passes through unchanged.
			if (stereotype != null) {
				stereotype = PropValueConverterManager.getConverter()
				             .getClassStereotypeName(stereotype);
			}
			shape.setPropertyValue("@stereotype", stereotype);
		}

		// get extends string
		private string getExtendsString(IDiagramElement diagel) {
			// ExtendsText may list several supertypes separated by commas. Each is trimmed,
			// filtered by namespace and joined with CRLF, so Namespace "App" and "App.IBase,
			// System.IDisposable" give "System.IDisposable".
			StringBuilder buffer = new StringBuilder();
			string extendsText = diagel.getProperty("ExtendsText");
			if (extendsText == null || extendsText.Trim().Length == 0)
				return "";
			string[] impls = extendsText.Split(new char[] {','});
			for (int i = 0; i < impls.Length; i++) {
				string name = getRefClassNameString(diagel, impls[i].Trim());
				if (name.Length > 0) {
					if (buffer.Length > 0)
						buffer.Append("\r\n");
					buffer.Append(name);
				}
			}
			return buffer.ToString();
		}

		/// <summary>
		/// Unlike the class version this returns the name untrimmed, so the caller trims each
		/// entry first.
		/// </summary>
		private string getRefClassNameString(IDiagramElement diagel, string classname) {
			if (classname == null)
				return "";
			string pkgname = diagel.getProperty("Namespace");
			if (pkgname == null)
				pkgname = "";
			string refpkgname = "";
			// Example with Namespace "App.Api": "App.Api.IReader" yields "", and
			// "System.IDisposable" is returned. "IReader", with no dot, is also returned because
			// "" differs from "App.Api".
			int ind = classname.LastIndexOf('.');
			if (ind != -1)
				refpkgname = classname.Substring(0, ind);
			if (!refpkgname.Equals(pkgname))
				return classname;
			return "";
		}

		protected override void updateInnerProperties(IElementNodeShape shape, IDiagramElement diagel, bool modelChanged) {
			// Visibility is not checked here, so non-public members of a shown interface are
			// always listed.
			shape.Visible = ViewmapUtil.getPropertyAsBool(
			                    DiagramOptions.getOption("ViewManag.ShowInterfaces"))
			                && ViewmapUtil.getPropertyAsBool(
			                    DiagramOptions.getOption("ViewManag.ShowMembers"));
			if (shape.Visible)
				shape.setPropertyValue("$name",
				                       InterfaceTranslator.getDisplayString(diagel.ElementReference, DiagramOptions, true));
		}

		private class InterfaceTranslator {
			public static string getDisplayString(Reference reference,
			                                      IDiagramOptions options, bool isInner) {
				// get display detail level
				int displayLevel = 2;
				// A missing DetailLevel leaves the default of 2.
				object dispOption = options.getOption("Diagram.DetailLevel");
				if (dispOption != null)
					displayLevel = (int)dispOption;
				// get element name 
				string str = reference.getPropertyValue("Alias");
				if (str == null || str.Length == 0)
					str = reference.getPropertyValue("$name");
				// add visiability
				if (isInner && displayLevel != 1) {
					// The sign is prefixed only for inner shapes at any detail level other than 1.
					string vis = ViewmapUtil.getVisibilitySign(reference.getPropertyValue("Visibility"));
					str = str.Insert(0, vis);
				}
				return str;
			}
			public static void parseDisplayString(string display, Reference reference) {
				// Blank input is ignored silently, with no message, and changes nothing.
				if (display == null || display.Trim().Length == 0)
					return;
				// replace space with '_'
				display = display.Replace(' ', '_');

				// get and set the visibility
				string visibility = ViewmapUtil.getVisibilityValue(display[0]);
				if (visibility != null) {
					InplaceUtils.setPropertyValue(reference.getEntity(), "Visibility", visibility);
					display = display.Substring(1);
				}
				// set the name or alias of the interface
				string alias = reference.getEntity().getPropertyValue("Alias");
				// A non-empty Alias receives the edit, matching the text getDisplayString shows.
				if (alias != null && alias.Length > 0) {
					InplaceUtils.setPropertyValue(reference.getEntity(), "Alias", display);
					return;
				}
				InplaceUtils.setPropertyValue(reference.getEntity(), "$name", display);
			}
		}
		private class InterfaceInplace : Elrevia.Together.DiagramBasics.InplaceEditor.PropertyShapeInplace {
			public InterfaceInplace(Elrevia.Together.DiagramBasics.Shapes.Node.InnerMemberShape shape)
				: base(shape, null) {}
			public override string Text {
				get {
					return ((Elrevia.Together.DiagramBasics.Shapes.Node.TextShape)((Elrevia.Together.DiagramBasics.Shapes.Node.InnerMemberShape)Shape)).Text;
				}
			}

			/// <summary>
			/// Unchanged non-empty text is not parsed, so no property is rewritten.
			/// </summary>
			public override void OnEditFinished(string newValue) {
				string oldValue = Text;
				if (oldValue == null || oldValue.Length == 0
				    || !oldValue.Equals(newValue))
					InterfaceTranslator.parseDisplayString(newValue, Reference);
			}
		}
	}
}
