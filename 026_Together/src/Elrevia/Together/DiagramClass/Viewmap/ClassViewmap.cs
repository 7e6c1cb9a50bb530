/*
 * Maps a class diagram element to a top class shape and to editable inner member shapes, and
 * refreshes both from diagram options and element properties. Each update first works out
 * visibility from the ViewManag options and the element's Visibility. It then fills in the name,
 * the referenced type lists, the stereotype and the abstract state. getRefClassNameString drops
 * referenced names that sit in the element's own namespace. The nested translator renders a
 * reference as text and parses edited text back into Visibility, Alias or $name, and the nested
 * inplace editor runs that parser when an edit ends.
 */
using System.Drawing;
using System.Text;
using Elrevia.Together.Core.Util;
using Elrevia.Together.DiagramBasics.InplaceEditor;
using Elrevia.Together.DiagramBasics.Viewmap;
using Elrevia.Together.DiagramClass.Shapes;
using Elrevia.Together.OpenAPI3.Diagram;
using Elrevia.Together.OpenAPI3.Diagram.Element;
using Elrevia.Together.OpenAPI3.Diagram.Shape;
using Elrevia.Together.OpenAPI3.Model.Elements;

namespace Elrevia.Together.DiagramClass.Viewmap {
	public class ClassViewmap : MutableNodeViewmap {
		public ClassViewmap() {
			// --- Init new child elements before creation ---
		}

		// --- Shape creation ---

		protected override IElementShape createTopShape(IDiagramElement diagel) {
			return new ClassShape();
		}

		/// <summary>
		/// Builds the shape through the base two-argument overload, then attaches a ClassInplace
		/// bound to that same shape, whose Text the editor later reads.
		/// </summary>
		protected override IElementShape createInnerShape(IDiagramElement diagel) {
			var shape = createInnerShape(diagel, false) as Elrevia.Together.DiagramBasics.Shapes.Node.InnerMemberShape;
			IShapeInplace inplace = new ClassInplace(shape);
			shape.addShapeInplace(inplace);
			return shape;
		}

		// --- Shape properties updating ---

		protected override void updateTopProperties(IElementShape shape, IDiagramElement diagel, bool modelChanged) {
			// -- visibility control --

			bool showClasses = ViewmapUtil.getPropertyAsBool(
			        DiagramOptions.getOption("ViewManag.ShowClasses"));
			bool showNonPublicClasses = ViewmapUtil.getPropertyAsBool(
			        DiagramOptions.getOption("ViewManag.ShowNonPublicClasses"));
			string visibility = diagel.getProperty("Visibility");
			// With ShowClasses on, a class whose Visibility is "0" always shows, and any other
			// value shows only with ShowNonPublicClasses on. For example, Visibility "2" with that
			// option off hides the shape.
			shape.Visible = showClasses && (visibility.Equals("0") || showNonPublicClasses);

			// -- shape's properties --

			// name
			if (shape.Visible)
				shape.setPropertyValue("$name",
				                       ClassTranslator.getDisplayString(diagel.ElementReference, DiagramOptions, false));

			// referenced class names
			bool showRefClassNames = ViewmapUtil.getPropertyAsBool(
			             DiagramOptions.getOption("UML.ShowReferencedClassNames"));
			// Both properties are written on every update, so switching the option off clears
			// lists set by an earlier update.
			if (showRefClassNames) {
				shape.setPropertyValue("ExtendsText", getExtendsString(diagel));
				shape.setPropertyValue("ImplementsText", getImplementsString(diagel));
			} else {
				shape.setPropertyValue("ExtendsText", "");
				shape.setPropertyValue("ImplementsText", "");
			}

			// stereotype
			string stereotype = diagel.getProperty("@stereotype");
			// A null stereotype is written through unchanged, and only a present value is mapped
			// by the converter.
			if (stereotype != null) {
				stereotype = PropValueConverterManager.getConverter()
				             .getClassStereotypeName(stereotype);
			}
			shape.setPropertyValue("@stereotype", stereotype);

			// abstract
			shape.setPropertyValue("$abstract", diagel.getProperty("$abstract"));
		}

		// get extends string
		private string getExtendsString(IDiagramElement diagel) {
			// ExtendsText is passed whole and never split on commas, so it is treated as one name.
			string extendsText = diagel.getProperty("ExtendsText");
			return getRefClassNameString(diagel, extendsText);
		}
		// get implements string
		private string getImplementsString(IDiagramElement diagel) {
			// Splits on commas, trims each entry and keeps those outside the element's namespace,
			// joined by CRLF. For example, Namespace "App.Model" and "App.Model.IA,
			// System.IDisposable, Web.IHandler" give "System.IDisposable\r\nWeb.IHandler".
			StringBuilder buffer = new StringBuilder();
			string implementsText = diagel.getProperty("ImplementsText");
			if (implementsText == null || implementsText.Trim().Length == 0)
				return "";
			string[] impls = implementsText.Split(new char[] {','});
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
		/// Returns the trimmed name when its qualifier differs from the element's namespace,
		/// otherwise "". A name with no dot has the qualifier "", so it shows only when the element
		/// has a namespace. The qualifier is taken before trimming, so the implements list trims
		/// each entry first.
		/// </summary>
		private string getRefClassNameString(IDiagramElement diagel, string classname) {
			if (classname == null) return "";
			string pkgname = diagel.getProperty("Namespace");
			if (pkgname == null) pkgname = "";
			string refpkgname = "";
			// Example with Namespace "App.Model": "App.Model.Base" has qualifier "App.Model" and
			// returns "", while "System.Object" has qualifier "System" and is returned.
			int ind = classname.LastIndexOf('.');
			if (ind != -1)
				refpkgname = classname.Substring(0, ind);
			if (!refpkgname.Equals(pkgname))
				return classname.Trim();
			return "";
		}

		protected override void updateInnerProperties(IElementNodeShape shape, IDiagramElement diagel, bool modelChanged) {
			bool showClasses = ViewmapUtil.getPropertyAsBool(
			        DiagramOptions.getOption("ViewManag.ShowClasses"));
			bool showNonPubClasses = ViewmapUtil.getPropertyAsBool(
			           DiagramOptions.getOption("ViewManag.ShowNonPublicClasses"));
			bool showMembers = ViewmapUtil.getPropertyAsBool(
			            DiagramOptions.getOption("ViewManag.ShowMembers"));
			bool showNonPubMembers = ViewmapUtil.getPropertyAsBool(
			              DiagramOptions.getOption("ViewManag.ShowNonPublicMembers"));

			string visibility = (string)diagel.getProperty("Visibility");
			// Members follow the class filter plus ShowMembers. A Visibility other than "0" also
			// needs both ShowNonPublicClasses and ShowNonPublicMembers.
			shape.Visible = showClasses && showMembers
			                && (visibility.Equals("0")
			                    || (showNonPubClasses && showNonPubMembers));

			if (shape.Visible) {
				shape.setPropertyValue("$name",
				                       ClassTranslator.getDisplayString(diagel.ElementReference, DiagramOptions, true));

				// abstract
				bool isAbstract = ViewmapUtil.convertFromString(diagel.getProperty("$abstract"));
				// The italic style is driven by the parsed $abstract value on each update of a
				// visible shape.
				shape.Style.updateStyle(FontStyle.Italic, isAbstract);
			}
		}

		// --- Inplace editing ---

		private class ClassTranslator {
			/// <summary>
			/// DetailLevel defaults to 2 when the option is absent, and a present value must be a
			/// boxed int for the cast. Alias is preferred over $name.
			/// </summary>
			public static string getDisplayString(Reference reference,
			                                      IDiagramOptions options, bool isInner) {
				// get display detail level
				int displayLevel = 2;
				object dispOption = options.getOption("Diagram.DetailLevel");
				if (dispOption != null)
					displayLevel = (int)dispOption;
				// get element name 
				string str = reference.getPropertyValue("Alias");
				if (str == null || str.Length == 0)
					str = reference.getPropertyValue("$name");
				// Example: empty Alias, $name "Order", an inner shape at level 2 gives the
				// visibility sign followed by "Order". Level 1 or a top shape gives plain "Order".
				if (isInner && displayLevel != 1) { // add visiability
					string vis = ViewmapUtil.getVisibilitySign(reference.getPropertyValue("Visibility"));
					str = str.Insert(0, vis);
				}
				return str;
			}
			public static void parseDisplayString(string display, Reference reference) {
				// Blank input shows the class error message and leaves the model unchanged.
				if (display == null || display.Trim().Length == 0) {
					System.Windows.Forms.MessageBox.Show(Elrevia.Together.OpenAPI3.Resources.ResourcesAccess.ResManager.CallerResourceProvider().GetString("ErrorMessage.Class"),
				                                      Elrevia.Together.OpenAPI3.Resources.ResourcesAccess.ResManager.CallerResourceProvider().GetString("ErrorMessage.Title"));
					return;
				}
				// replace space with '_'
				display = display.Replace(' ', '_');

				// get and set the visibility
				string visibility = ViewmapUtil.getVisibilityValue(display[0]);
				// Spaces have already become underscores. A leading character recognized as a
				// visibility sign sets Visibility and is stripped, so that sign followed by "My
				// Class" stores "My_Class".
				if (visibility != null) {
					InplaceUtils.setPropertyValue(reference.getEntity(), "Visibility", visibility);
					display = display.Substring(1);
				}

				// set the name or alias of the class
				string alias = reference.getEntity().getPropertyValue("Alias");
				// Edited text goes to Alias when the entity already has a non-empty one, which
				// matches what getDisplayString shows. Otherwise it renames through $name.
				if (alias != null && alias.Length > 0) {
					InplaceUtils.setPropertyValue(reference.getEntity(), "Alias", display);
					return;
				}
				InplaceUtils.setPropertyValue(reference.getEntity(), "$name", display);
			}
		}
		private class ClassInplace : Elrevia.Together.DiagramBasics.InplaceEditor.PropertyShapeInplace {
			public ClassInplace(Elrevia.Together.DiagramBasics.Shapes.Node.InnerMemberShape shape)
				: base(shape, null) {}
			public override string Text {
				get {
					return ((Elrevia.Together.DiagramBasics.Shapes.Node.TextShape)((Elrevia.Together.DiagramBasics.Shapes.Node.InnerMemberShape)Shape)).Text;
				}
			}
			/// <summary>
			/// Parses only when the old text is empty or differs, so confirming unchanged text
			/// rewrites nothing.
			/// </summary>
			public override void OnEditFinished(string newValue) {
				string oldValue = Text;
				if (oldValue == null || oldValue.Length == 0
				    || !oldValue.Equals(newValue))
					ClassTranslator.parseDisplayString(newValue, Reference);
			}
		}
	}
}
