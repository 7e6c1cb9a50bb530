/*
 * Edits diagram element properties in place: the shape classes below give an editor the current
 * display text and, when editing ends, hand the typed text to the static helpers. The helpers
 * first check that the value changed and that the element accepts it. They then wrap the change in
 * an undoable command run by the shared command processor, and return the resulting property.
 * Multi-valued properties are edited as one comma-separated string. Names may carry a
 * <<stereotype>> prefix and <generic parameters>, and transitions use the trigger[guard]/effect
 * form. Refused changes are reported to the user in a message box rather than thrown to the
 * caller.
 */
using System;
using System.Text;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using Elrevia.Together.DrawingSurface;
using Elrevia.Together.DrawingSurface.Shapes.Node;
using Elrevia.Together.OpenAPI3.Commands;
using Elrevia.Together.OpenAPI3.Diagram;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.OpenAPI3.Inspector;
using static Elrevia.Together.OpenAPI3.Resources.ResourcesAccess;
using Elrevia.Together.OpenAPI3.Undo;
using Elrevia.Together.InternalAPI.Util;
using Elrevia.Together.InternalAPI.Util.Undo;
using Elrevia.Together.Diagram.Basics.Diagram.Shapes;

namespace Elrevia.Together.Diagram.Basics.Diagram.ShapeInplace
{
	/// <summary>
	/// Stateless helpers shared by the in-place shape editors; every member is static apart from
	/// the nested converter and command types.
	/// </summary>
	public class InplaceUtils
	{
		/// <summary>
		/// Loaded once from resources when the class is first used; myTest shows it when an element
		/// refuses a new value.
		/// </summary>
		static private readonly string ERROR_MESSAGE = ResManager.CoreResourceProvider().GetString("CannotSetPropertyValue.Error.Text");//$NON-NLS-1$

		/// <summary>
		/// Converter that hides one specific model value in the editor, for example a default the
		/// user should see as blank.
		/// </summary>
		public class ExcludeConverter : IPropertyValueConverter
		{
			public ExcludeConverter(String exclude)
			{
				myExclude=exclude;
			}
			
			/// <summary>
			/// String == compares contents, so any value equal to the excluded one is shown as null
			/// and every other value passes through unchanged.
			/// </summary>
			public string ConvertToDisplayValue(string val)
			{
				if (myExclude == val)
					return null;
				return val;
			}
			
			/// <summary>
			/// The display-to-model direction is the identity, so text typed by the user is stored
			/// as entered.
			/// </summary>
			public string ConvertFromDisplayValue(string displayValue)
			{
				return displayValue;
			}
			
			string myExclude;
		}


		/// <summary>
		/// Delegates to the helper of the same name in the internal utility namespace, which joins
		/// the property's values into the display string.
		/// </summary>
		public static string getMultiPropertyValue(Element element, string propertyName, IPropertyValueConverter converter)
		{
			return Elrevia.Together.InternalAPI.Util.InplaceUtils.GetMultiPropertyValue(element, propertyName, converter);
		}
		
			
		public static void ShowMessageBox(string message)
		{
			MessageBox.Show(message, ResManager.CoreResourceProvider().GetString("CannotSetPropertyValue.Error.Caption"));
		}
		
		#region SetPropertyValue Command
		/// <summary>
		/// Changes the entity behind the reference; the reference itself is passed on only so the
		/// command can find its diagram for undo.
		/// </summary>
		public static Property setMultiPropertyValue(Reference reference, string propName, string propValue, IPropertyValueConverter converter)
		{
			return setMultiPropertyValue(reference.getEntity(), reference, propName, propValue, converter);
		}
		
		public static Property setMultiPropertyValue(Reference reference, string propName, string propValue)
		{
			return setMultiPropertyValue(reference.getEntity(), reference, propName, propValue, null);
		}

		/// <summary>
		/// Changes the properties of the reference element itself rather than its entity, for
		/// properties that live on the reference.
		/// </summary>
		public static Property setReferenceMultiPropertyValue(Reference reference, string propName, string propValue, IPropertyValueConverter converter)
		{
			return setMultiPropertyValue(reference, reference, propName, propValue, converter);
		}
		
		public static Property setReferenceMultiPropertyValue(Reference reference, string propName, string propValue)
		{
			return setMultiPropertyValue(reference, reference, propName, propValue, null);
		}
		
		/// <summary>
		/// Returns true only when the converted value differs from the stored raw value and the
		/// element accepts it. An unchanged value returns false silently, while a refused one shows
		/// ERROR_MESSAGE. A VetoException raised by canSetPropertyValue is shown as well, and the
		/// method never throws it.
		/// </summary>
		private static bool myTest(Element element, Reference reference, string propName, string propValue, IPropertyValueConverter converter)
		{
			string originalVal = element.getPropertyValue(propName);
			string val = (converter != null) ? converter.ConvertFromDisplayValue(propValue) : propValue;
			try
			{
				if (originalVal == null || !originalVal.Equals(val))
				{
					if (element.canSetPropertyValue(propName, val))
					{
						return true;
					}
				}
				// Reached only when the value is unchanged or was refused; the condition is false
				// for an unchanged, non-null value, so only refusals raise the message.
				if (originalVal == null || (originalVal != null && !originalVal.Equals(val)))
					throw new VetoException(ERROR_MESSAGE);
			}
			catch (VetoException x)
			{
				ShowMessageBox(x.Message);
			}
			return false;
		}
		
		/// <summary>
		/// Multi-valued counterpart of myTest: it compares against the joined display string and
		/// checks the whole unsplit value. It returns true only when the element accepts the value
		/// and it differs, and it shows a message box when the value is refused or a veto is
		/// thrown.
		/// </summary>
		public static bool canSetMultiPropertyValue(Element element, string propName, string propValue, IPropertyValueConverter converter)
		{
			string originalVal = getMultiPropertyValue(element, propName, converter);
			string val = (converter != null) ? converter.ConvertFromDisplayValue(propValue) : propValue;
			try
			{
				if (element.canSetPropertyValue(propName, val))
				{
					if (originalVal == null || !originalVal.Equals(val))
					{
						return true;
					}
				}
				else
					if (originalVal == null || (originalVal != null && !originalVal.Equals(val)))
						ShowMessageBox(propValue);
			}
			catch (VetoException x)
			{
				ShowMessageBox(x.Message);
			}
			return false;
		}
		
		
		/// <summary>
		/// Splits the text on commas, trims each token and drops empty ones, so "a, b,,c " becomes
		/// the list a, b, c with each item converted. Null text gives an empty list, which clears
		/// every value. Returns the property read after the command runs, or null when
		/// canSetMultiPropertyValue refused.
		/// </summary>
		private static Property setMultiPropertyValue(Element element, Reference reference, string propName, string propValue, IPropertyValueConverter converter)
		{
			if (canSetMultiPropertyValue(element, propName, propValue, converter))
			{
				ArrayList list = new ArrayList();
				if (propValue != null)
				{
					string[] tokens = propValue.Split(new char[] {','});
					foreach (string token in tokens)
					{
						string trimmed = token.Trim();
						if(trimmed.Length != 0)
						{
							list.Add(((converter != null) ? converter.ConvertFromDisplayValue(trimmed) : trimmed));
						}
					}
				}
				CommandProcessorAccess.CommandProcessor.ExecuteUndoableCommand(new SetMultiPropertyCommand(element, reference, propName, list));
				return element.getProperty(propName);
			}
			return null;
		}
		
		/// <summary>
		/// Common base for the in-place edit commands: it holds the target element, property name
		/// and value, and it builds the undo context and the description shown for the command.
		/// </summary>
		public abstract class BaseCommand : IUndoableCommand
		{
			public BaseCommand(Element element, Reference reference, string propertyName, object propertyValue)
			{
				myElement = element;
				// A reference that is itself a ReferenceCollection is used directly; otherwise the
				// parent diagram is searched. With no diagram found, the command gets an empty
				// undo context array.
				ReferenceCollection uiPart = (reference is ReferenceCollection) ? reference as ReferenceCollection : ModelSearchHelper.FindParentDiagram(reference);
				myUndoContexts = (uiPart == null) ? new IUndoContext[0] : new IUndoContext[]{ UndoContext.CreateContextForDiagram(uiPart) };
				myPropertyName = propertyName;
				myPropertyValue = propertyValue;
				
				// The old name is read here, before Execute runs, so a rename description shows
				// both the previous and the new name. Commands with a null property name, such as
				// the transition command, take the generic branch.
				if ("$name" == propertyName)
				{
					string part1 = ResManager.CoreResourceProvider().GetString("Command.Rename.Text1");
					string part2 = ResManager.CoreResourceProvider().GetString("Command.Rename.Text2");
					string oldVal = myElement.getPropertyValue("$name");
					myDescription = part1 + " \"" + oldVal + "\" " + part2 + " \"" + propertyValue + "\"";
				}
				else
				{
					string part1 = ResManager.CoreResourceProvider().GetString("Command.SetProperty.Text1");
					string part2 = ResManager.CoreResourceProvider().GetString("Command.SetProperty.Text2");
					string elementName = myElement.getPropertyValue("$name");
					myDescription = part1 + " " + part2 + " " + elementName;
				}
			}
			
			public abstract void Execute();
			
			public string Description { get { return myDescription; } }
			
			public IUndoContext[] GetUndoContexts()
			{
				return myUndoContexts;
			}
			
			protected Element myElement;
			protected string myPropertyName;
			protected object myPropertyValue;
			protected IUndoContext[] myUndoContexts;
			protected string myDescription;
		}
		/// <summary>
		/// Splits a transition label into its three parts. For "evt[x&gt;0]/doIt()", trigger is
		/// "evt", guard is "x&gt;0" and effect is "doIt". A part whose marker is missing is written
		/// as null.
		/// </summary>
		private class SetTransitionParametersCommand : BaseCommand
		{
			public SetTransitionParametersCommand(Element element, Reference reference, string propertyValue)
				: base(element, reference, null, propertyValue)
			{ }
			
			public override void Execute()
			{
				string trigger = InplaceUtils.findEntry(myPropertyValue as string, ((char) 0 ));
				string guard = InplaceUtils.findEntry(myPropertyValue as string, '[');
				string effect = InplaceUtils.findEntry(myPropertyValue as string, '/');
				myElement.setPropertyValue("@__trigger", trigger);
				myElement.setPropertyValue("@__effect", effect);
				myElement.setPropertyValue("@guard", guard);
			}
		}
		
		/// <summary>
		/// Runs the transition command without a prior myTest check; a VetoException thrown while
		/// executing is shown to the user instead of propagating.
		/// </summary>
		public static void setTransitionValue(String display, Elrevia.Together.OpenAPI3.Model.Elements.Reference reference)
		{
			try
			{
				CommandProcessorAccess.CommandProcessor.ExecuteUndoableCommand(new SetTransitionParametersCommand(reference.getEntity(), reference, display));
			}
			catch (VetoException x)
			{
				ShowMessageBox(x.Message);
			}
		}
		
		/// <summary>
		/// Writes one property value; the value was already converted to model form by
		/// setPropertyValue.
		/// </summary>
		private class SetPropertyCommand : BaseCommand
		{
			public SetPropertyCommand(Element element, Reference reference, string propertyName, string propertyValue)
				: base(element, reference, propertyName, propertyValue)
			{ }
			
			public override void Execute()
			{
				myElement.setPropertyValue(myPropertyName, myPropertyValue as string);
			}
		}
		
		/// <summary>
		/// Replaces all values of a multi-valued property. Vetoes on single values are swallowed,
		/// so a partly applied list raises no error.
		/// </summary>
		private class SetMultiPropertyCommand : BaseCommand
		{
			public SetMultiPropertyCommand(Element element, Reference reference, string propertyName, ICollection propertyValues)
				: base(element, reference, propertyName, propertyValues) 
			{
			}
			
			public override void Execute()
			{
				// First empties every existing property of this name.
				Elrevia.Together.OpenAPI3.Model.Enums.PropertyEnumeration pEnum = myElement.properties(myPropertyName);
				while (pEnum.hasMoreElements())
				{
					Property prop = pEnum.next();
					try
					{
						prop.setValue(null);
					}
					catch (VetoException)
					{
					}
				}
				ICollection values = myPropertyValue as ICollection;
				// Items are cast to string, which holds for the lists built by
				// setMultiPropertyValue.
				foreach (string val in values)
				{
					try
					{
						myElement.addProperty(myPropertyName, val);
					}
					catch (VetoException)
					{
					}
				}
			}
		}

		#endregion
		
		public static Property setPropertyValue(Reference reference, string propName, string propValue)
		{
			return setPropertyValue(reference.getEntity(), reference, propName, propValue, null);
		}

		public static Property setPropertyValue(Reference reference, string propName, string propValue, IPropertyValueConverter converter)
		{
			return setPropertyValue(reference.getEntity(), reference, propName, propValue, converter);
		}
		
		/* use this method if Reference is of type different that Entity's type */
		public static Property setReferencePropertyValue(Reference reference, string propName, string propValue, IPropertyValueConverter converter)
		{
			return setPropertyValue(reference, reference, propName, propValue, converter);
		}
		
		public static Property setReferencePropertyValue(Reference reference, string propName, string propValue)
		{
			return setPropertyValue(reference, reference, propName, propValue, null);
		}
		
		/// <summary>
		/// Gates the change through myTest, then runs one undoable SetPropertyCommand with the
		/// converted value. Returns the property read afterwards, or null when the value was
		/// unchanged or refused.
		/// </summary>
		private static Property setPropertyValue(Element element, Reference reference, string propName, string propValue, IPropertyValueConverter converter)
		{
			Property ret = null;
			if (myTest(element, reference, propName, propValue, converter))
			{
				CommandProcessorAccess.CommandProcessor.ExecuteUndoableCommand(new SetPropertyCommand(element, reference, propName, ((converter != null) ? converter.ConvertFromDisplayValue(propValue) : propValue)));
				ret = element.getProperty(propName);
			}
			return ret;
		}
		
		/// <summary>
		/// The trimmed text must start with "&lt;&lt;" and have "&gt;&gt;" after it:
		/// "&lt;&lt;entity&gt;&gt;Order" and even "&lt;&lt;&gt;&gt;Order" qualify,
		/// "Order&lt;&lt;entity&gt;&gt;" does not.
		/// </summary>
		public static bool stereotypeIsPresent(String name)
		{
			name = name.Trim();
			return name.IndexOf("<<") == 0 && name.IndexOf(">>") > 1;
		}
		
		/// <summary>
		/// Call only after stereotypeIsPresent succeeds, otherwise Substring can get a negative
		/// length and throw. For "&lt;&lt;entity&gt;&gt; Order" it returns "entity" and "Order".
		/// </summary>
		public static string[] getNameAndStereotype(String name)
		{
			string[] ret = new string[2];
			int start = name.IndexOf("<<") + 2;
			int end = name.IndexOf(">>");
			ret[0] = name.Substring(start, end - start).Trim();
			ret[1] = name.Substring(end + 2).Trim();
			return ret;
		}
		
		/// <summary>
		/// Splits the bracket string in half and wraps s with the halves: "[]" gives "[s]",
		/// "&lt;&lt;&gt;&gt;" gives "&lt;&lt;s&gt;&gt;". With an odd length, the extra character
		/// goes to the closing half. Null or blank text gives null.
		/// </summary>
		public static string addBrackets(string s, string brackets)
		{
			if (s == null || s.Trim().Length == 0)
				return null;
			int len = brackets.Length / 2;
			string first = brackets.Substring(0, len);
			string second = brackets.Substring(len, brackets.Length - len);
			return first + s + second;
		}
		
		public static string addPrefix(string s, string prefix)
		{
			if (s == null || s.Trim().Length == 0)
				return null;
			return prefix + s;
		}
		
		/// <summary>
		/// Builds the label that SetTransitionParametersCommand parses: trigger "evt", guard "a\nb"
		/// and effect "go" give "evt[a b]/go". Newlines in the guard become spaces so the label
		/// stays on one line, and blank parts are left out together with their markers.
		/// </summary>
		public static string getTransitionValue(Element element)
		{
			Entity entity = ModelSearchHelper.GetEntity(element);
			string trigger = entity.getPropertyValue("@__trigger");
			string effect = entity.getPropertyValue("@__effect");
			string guard = entity.getPropertyValue("@guard");
			StringBuilder builder = new StringBuilder();
			if (trigger != null && trigger.Trim().Length != 0)
				builder.Insert(0, trigger);
			if (guard != null && guard.Trim().Length != 0)
				builder.Append("[" + guard.Replace("\n", " ") + "]");
			if (effect != null && effect.Trim().Length != 0)
			{
				builder.Append("/");
				builder.Append(effect);
			}
			return builder.ToString();
		}
		
		/// <summary>
		/// Returns the text after the first prefix character, up to the next of ( ) [ ] / ^,
		/// trimmed. A zero prefix means the start of the string, so findEntry("evt(a)[g]", 0) is
		/// "evt" and with '[' it is "g". Returns null for null text or a missing prefix.
		/// </summary>
		public static string findEntry(string display, char prefix)
		{
			if (display == null) return null;
			string retVal = null;
			int prefInd = 0;
			if (prefix != 0)
			{
				prefInd = display.IndexOf(prefix);
				if (prefInd == -1)
					return null;
				retVal = display.Substring(prefInd + 1, display.Length - prefInd - 1);
				return retVal.Split(new char[]{'(', ')', '[', ']', '/', '^'})[0].Trim();
			}
			return display.Split(new char[]{'(', ')', '[', ']', '/', '^'})[0].Trim();
		}
		
		#region SetName Command
		/// <summary>
		/// Splits in-place name text into stereotype, name and generic parameters.
		/// "&lt;&lt;st&gt;&gt; List&lt;T&gt;" gives "st", "List" and "T", and "Map&lt;K,V&gt;"
		/// gives null, "Map" and "K,V". Unlike stereotypeIsPresent, this looks for "&lt;&lt;"
		/// anywhere in the text. The name keeps any spaces before its '&lt;'.
		/// </summary>
		private static string [] getStereotypeNameGenericParameters(string newValue)
		{
			string[] retval = new string[3];
			int start = newValue.IndexOf("<<");
			int end = newValue.IndexOf(">>");
			
			if (start != -1 && end != -1)
			{
				start += 2;
				retval[0] = newValue.Substring(start,end-start).Trim();
				retval[1] = newValue.Substring(end+2).Trim();
			}
			else
			{
				retval[0] = null;
				retval[1] = newValue;
			}
			
			int x = retval[1].IndexOf("<");
			int y = retval[1].IndexOf(">");
			if (x != -1 && y != -1 && y > x)
			{
				retval[2] = retval [1].Substring(x+1, y-x-1).Trim();
				retval[1] = retval [1].Substring(0,x);
			}
			else
			{
				retval[2] = null;
			}
			return retval;
		}
		
		/// <summary>
		/// Checks the stereotype first, when the text starts with one, and then the name part. The
		/// name part goes to Alias when the entity already has a non-empty alias, and to $name
		/// otherwise. Because each check goes through myTest, an unchanged part also makes this
		/// return false.
		/// </summary>
		public static bool canSetNameInplaceString(Reference reference, String newValue)
		{
			string[] stnap;
			if (stereotypeIsPresent(newValue))
			{
				stnap = getNameAndStereotype(newValue);
				newValue = stnap[1];
				if(!myTest(reference.getEntity(), reference, "@stereotype",
				           stnap[0], null))
					return false;
			}
			
			string propertyAlias = reference.getEntity().getPropertyValue("Alias");
			if(propertyAlias != null && propertyAlias.Length > 0)
			{
				if(!myTest(reference.getEntity(), reference, "Alias",
				           newValue, null))
					return false;
			}
			else if(!myTest(reference.getEntity(), reference, "$name", newValue, null))
				return false;
			return true;
		}
		
		/// <summary>
		/// Shows the alias when it is not blank, otherwise the plain name; a null reference gives
		/// null.
		/// </summary>
		public static string getNameInplaceString(Reference reference)
		{
			if (reference == null) return null;
			string readerAlias = reference.getEntity().getPropertyValue("Alias");
			if (readerAlias != null && readerAlias.Trim().Length > 0)
				return readerAlias;
			return reference.getEntity().getPropertyValue("$name");
		}
		
		/// <summary>
		/// Each part is written by its own undoable setPropertyValue call, so unchanged parts are
		/// skipped by myTest. The stereotype is written only when the text starts with one.
		/// </summary>
		public static Property setNameInplaceString(Reference reference, string newValue)
		{
			if (reference == null) return null;
			string[] st_n_ap = getStereotypeNameGenericParameters(newValue);
			
			if (stereotypeIsPresent(newValue))
			{
				setPropertyValue(reference, "@stereotype", st_n_ap[0]);
			}
			
			Property retProp = null;
			string propertyAlias = reference.getEntity().getPropertyValue("Alias");
			if(propertyAlias != null && propertyAlias.Length > 0)
			{
				retProp = setPropertyValue(reference, "Alias", st_n_ap[1]);
			}
			else
				retProp = setPropertyValue(reference, "$name", st_n_ap[1]);
			// When generic parameters were typed, their property becomes the return value,
			// replacing the name property.
			if (st_n_ap[2] != null)
				retProp = setPropertyValue(reference, "$generic_parameters_text", st_n_ap[2]);
			return retProp;
		}
		
		#endregion
		
		/// <summary>
		/// Label text for a diagram element. A non-blank alias wins. Otherwise, an imported
		/// reference on a diagram whose "UML.ShowImportedClassesWithFQN" option is true shows the
		/// qualified name, and any other element shows its plain name.
		/// </summary>
		public static string getAliasOrFQNameText(IDiagramElement diagel)
		{
			string alias = diagel.ElementEntity.getPropertyValue("Alias");
			if (alias == null || alias.Trim().Length == 0)
			{
				bool isImported = diagel.ElementReference.hasProperty("$imported");
				bool showFQN = ViewmapUtil.getPropertyAsBool(diagel.Diagram.getOption("UML.ShowImportedClassesWithFQN"));
				if (isImported && showFQN != false)
					alias = getQualifiedTypeNameBase(diagel.ElementEntity);
				else
					alias = diagel.ElementEntity.getPropertyValue("$name");
			}
			return alias;
		}
		
		/// <summary>
		/// Cuts the qualified name at the first '&lt;', so "a.b.List&lt;T&gt;" gives "a.b.List".
		/// </summary>
		private static string getQualifiedTypeNameBase(Entity entity)
		{
			string retStr = entity.getPropertyValue("$qualified_name");
			int i;
			if ((i = retStr.IndexOf('<')) != -1)
			{
				retStr = retStr.Substring(0,i);
			}
			return retStr;
		}
	}
	
	/// <summary>
	/// Binds one property of a diagram element to the in-place editor of its shape. Text gives the
	/// current display value, and OnEditFinished writes the edited text back through InplaceUtils.
	/// Bounds and Font come from the shape, and the editor type defaults to "TextField".
	/// </summary>
	public class PropertyShapeInplace : IShapeInplace
	{		
		public PropertyShapeInplace(IDiagramElement diagel, INodeShape shape, string propName)
			: this(diagel, shape, "TextField", propName)
		{
		}
		
		public PropertyShapeInplace(IDiagramElement diagel, INodeShape shape, string type, string propName)
			: this(diagel, shape, type, propName, null)
		{
		}
		
		public PropertyShapeInplace(IDiagramElement diagel, INodeShape shape, string type, string propName, IPropertyValueConverter converter)
		{
			myElement = diagel;
			myType = type;
			myShape = shape;
			myPropName = propName;
			myConverter = converter;
		}
		
		/// <summary>
		/// Writes when the current text is empty or differs from the new text; the final decision
		/// on unchanged or refused values is left to myTest.
		/// </summary>
		public virtual void OnEditFinished(String newValue)
		{
			string str = this.Text;
			if (str == null ||  (str != null && str.Length==0) || !str.Equals(newValue))
			{
				InplaceUtils.setPropertyValue(Reference, PropertyName, newValue, PropertyConverter);
			}
		}

    public virtual string PropertyName { get { return myPropName; } }
		/// <summary>
		/// Reads the entity's raw value on every call and passes it through the converter's display
		/// conversion when one is set.
		/// </summary>
		public virtual string Text
		{
			get
			{
				string value = Reference.getEntity().getPropertyValue(PropertyName);
				string ret = (PropertyConverter == null) ? value : PropertyConverter.ConvertToDisplayValue(value);
				return ret;
			}
		}

    public virtual string ToolTip { get { return null; } }
		public virtual Rectangle Bounds { get { return myShape.DisplayBox; } }
		public virtual Font Font { get { return myShape.Style.Font; } }
		public string Type
		{
			get { return myType; }
			set { myType = value; }
		}

    public Reference Reference { get { return myElement.ElementReference; } }
    public IDiagramElement Element { get { return myElement; } }
    /// <summary>
    /// The constructors take an INodeShape, but the setter accepts any IShape, and Bounds and Font
    /// follow whichever shape is set.
    /// </summary>
    public virtual IShape Shape
    {
      get { return myShape; }
      set { myShape = value; }
    }

    protected IPropertyValueConverter PropertyConverter
		{
			get { return myConverter; }
			set { myConverter = value; }
		}
		
		protected string myPropName;
		protected string myType;
		protected IShape myShape;
		protected IDiagramElement myElement;
		protected IPropertyValueConverter myConverter;
	}

	/// <summary>
	/// Edits a multi-valued property as one comma-separated line; the shown text is the joined
	/// values, and saving splits it again in setMultiPropertyValue.
	/// </summary>
	public class MultiPropertyShapeInplace : PropertyShapeInplace
	{
		public MultiPropertyShapeInplace(IDiagramElement diagel, INodeShape shape, string propName)
			: this(diagel, shape, "TextField", propName)
		{
		}
		
		public MultiPropertyShapeInplace(IDiagramElement diagel, INodeShape shape, string type, string propName)
			: this(diagel, shape, type, propName, null)
		{
		}
		
		public MultiPropertyShapeInplace(IDiagramElement diagel, INodeShape shape, string type, string propName, IPropertyValueConverter converter)
			: base(diagel, shape, type, propName, converter)
		{}
		
		public override void OnEditFinished(String newValue)
		{
			string str = this.Text;
			if (str == null ||  (str != null && str.Length==0) || !str.Equals(newValue))
			{
				InplaceUtils.setMultiPropertyValue(Reference, PropertyName, newValue, PropertyConverter);
			}
		}
		
		public override string Text
		{
			get
			{
				string val = InplaceUtils.getMultiPropertyValue(Reference.getEntity(), PropertyName, PropertyConverter);
				return val;
			}
		}
	}

	/// <summary>
	/// Edits the element's name, showing the alias when one is set. On save, the typed text may add
	/// a &lt;&lt;stereotype&gt;&gt; prefix or &lt;generic parameters&gt;, which
	/// setNameInplaceString stores as separate properties.
	/// </summary>
	public class NameShapeInplace : PropertyShapeInplace
	{
		public NameShapeInplace(IDiagramElement diagel, NodeShape shape)
			: base(diagel, shape, "$name") { }
		
		public override void OnEditFinished(string newValue)
		{
      string str = this.Text;
      if (str == null ||  (str != null && str.Length==0) || !str.Equals(newValue))
			{	
				InplaceUtils.setNameInplaceString(Reference, newValue);
			}
		}

		public override string Text
		{
      get { return InplaceUtils.getNameInplaceString(Reference); }
		}
	}
}
