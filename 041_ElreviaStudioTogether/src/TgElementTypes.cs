/*
 * Defines property-grid wrappers for diagram elements: notes, projects, diagrams, ECO packages,
 * classes, constructors, operations, attributes and association ends. Each wrapper reads and
 * writes named values on the wrapped element, either through GetValue and SetValue with the result
 * cast to string, or through bool and enum accessors. Most element kinds come in pairs. A class
 * marked Metaclass holds the model properties, and a subclass marked MetaclassRef with the same
 * name adds public Design-category colors built on the protected BgColor and FgColor of the two
 * base color classes. Packages, classes, attributes and association ends also build an Eco
 * tagged-value object over the same element in their constructors and expose it as a nested
 * property.
 */
using System;

using Q = Elrevia.Studio.Together;
using System.Drawing;
using System.ComponentModel;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model;
using Elrevia.Together.OpenAPI3.States;
using Elrevia.Together.OpenAPI3.Layout;

namespace Elrevia.Studio.Together
{
	/// <summary>
	/// TgElement that supports background color
	/// </summary>
	public class TgBgColorable : Elrevia.Studio.Together.TgElement
	{
		public TgBgColorable(Element element) : base(element)
		{
		}

		/// <summary>
		/// Converts between the string stored under "background_color" and a Color, using
		/// ColorUtils in both directions. It is protected, so only subclasses that republish it
		/// show it in the grid.
		/// </summary>
		protected Color BgColor
		{
			get { return Elrevia.Together.OpenAPI3.Utils.ColorUtils.getColorFromString((string)GetValue("background_color")); }
			set {  SetValue("background_color", Elrevia.Together.OpenAPI3.Utils.ColorUtils.getColorString(value)); }
		}

	}

	/// <summary>
	/// Adds a foreground color to the background color. Wrappers derived from TgBgColorable alone,
	/// such as constructors and operations, have no foreground color.
	/// </summary>
	public class TgColorable : Elrevia.Studio.Together.TgBgColorable
	{
		public TgColorable(Element element) : base(element)
		{
		}

		protected Color FgColor
		{
			get { return Elrevia.Together.OpenAPI3.Utils.ColorUtils.getColorFromString((string)GetValue("foreground_color")); }
			set {  SetValue("foreground_color", Elrevia.Together.OpenAPI3.Utils.ColorUtils.getColorString(value)); }
		}

	}

	[Metaclass("Note")]
	public class TgNote : Elrevia.Studio.Together.TgColorable
	{
		public TgNote(Element element) : base(element)
		{
		}
		
		/// <summary>
		/// ReadOnly(true) only stops editing in the property grid; code can still call the setter.
		/// </summary>
		[Category("General")]
		[LocalizableDescription("sName")]
		[ReadOnly(true)]
		public String Name
        {
            // A direct cast: a null value comes back as null, but a stored value of any other type
            // would throw InvalidCastException.
            get { return (string)GetValue("$name"); }
            set { SetValue("$name", value); }
        }

	}
	
	/// <summary>
	/// Has the same properties as TgNote and also makes public both colors that TgNote keeps
	/// protected.
	/// </summary>
	[MetaclassRef("Note")]
	public class TgNoteRef : Elrevia.Studio.Together.TgNote
	{
		public TgNoteRef(Element element) : base(element)
		{
		}
      
        [Category("Design")]
        [DisplayName("Background color")]
        [LocalizableDescription("sBackgroundColor")]
        public Color BackgroundColor
        {
        	get { return BgColor; }
        	set { BgColor = value; }
        }

        [Category("Design")]
        [DisplayName("Foreground color")]
        [LocalizableDescription("sForegroundColor")]
        public Color ForegroundColor
        {
			get { return FgColor; }
	        set	{ FgColor = value; }
        }

	}

	[Metaclass("Project")]
	public class TgProject : Elrevia.Studio.Together.TgElement
	{
		public TgProject(Element element) : base(element)
		{
		}

        [ReadOnly(true)]
        [Category("General")]
        [LocalizableDescription("sName")]
        public String Name
        {
            // Uses the same "$name" key as every Name property in this file.
            get { return (string)GetValue("$name"); }
            set { SetValue("$name", value); }
        }

        [Category("General")]
        [LocalizableDescription("sProjectPath")]
        [ReadOnly(true)]
        public string Path
        {
            get
            {
                // Reads the element value "Path"; the grid shows it read-only.
                return (string)this.GetValue("Path");
            }
            set
            {
                this.SetValue("Path", value);
            }
        }
    }

	/// <summary>
	/// ECO package wrapper: alias, name and stereotype, plus nested EcoPackageTaggedValues.
	/// </summary>
	[Metaclass("EcoPackage")]
	public class TgEcoPackage : Elrevia.Studio.Together.TgColorable
	{
		public TgEcoPackage(Element element) : base(element)
		{
			// The tagged-value object wraps the same element, so edits made through Eco land on
			// this package.
			_eco = new EcoPackageTaggedValues(element);
		}

		[Category("General")]
		[LocalizableDescription("sAlias")]
		public string Alias
		{
			get { return (string)this.GetValue("Alias"); }
			set { this.SetValue("Alias", value); }
		}
		
		[Category("General")]
		[LocalizableDescription("Name")]
		public string Name
		{
			get { return (string)this.GetValue("$name"); }
			set { this.SetValue("$name", value); }
		}
		
		[Category("General")]
		[LocalizableDescription("sStereotype")]
		public string Stereotype
		{
			// Stereotype is kept under "@stereotype", the key every stereotype property in this
			// file uses.
			get {return (string)this.GetValue("@stereotype");}
			set {this.SetValue("@stereotype", value);}
		}
		
		/// <summary>
		/// Assigned in the constructor; the public Eco setter can replace it with a wrapper over
		/// another element.
		/// </summary>
		EcoPackageTaggedValues _eco;

		[Category("Tagged Values")]
		[LocalizableDescription("sECOTaggedValues")]
		public EcoPackageTaggedValues Eco
		{
			get { return _eco; }
			set { _eco = value; }
		}

	}

	/// <summary>
	/// Package wrapper that also shows background and foreground colors.
	/// </summary>
	[MetaclassRef("EcoPackage")]
	public class TgEcoPackageRef : Elrevia.Studio.Together.TgEcoPackage
	{
		public TgEcoPackageRef(Element element) : base(element)
		{
		}
		
        [Category("Design")]
        [DisplayName("Background color")]
        [LocalizableDescription("sBackgroundColor")]
        public Color BackgroundColor
        {
        	get { return BgColor; }
        	set { BgColor = value; }
        }

        [Category("Design")]
        [DisplayName("Foreground color")]
        [LocalizableDescription("sForegroundColor")]
        public Color ForegroundColor
        {
			get { return FgColor; }
	        set	{ FgColor = value; }
        }

	}

	/// <summary>
	/// Wrapper for the element kind registered as "Package Diagram". Both of its properties are
	/// read-only in the grid.
	/// </summary>
	[Metaclass("Package Diagram")]
	public class TgClassDiagramDefault : Elrevia.Studio.Together.TgElement
	{
		public TgClassDiagramDefault(Element element) : base(element)
		{
		}
		
		[Category("General")]
		[LocalizableDescription("sName")]
		[ReadOnly(true)]
		public string Name
		{
			get {return (string)GetValue("$name");}
			set {SetValue("$name", value);}
		}
		
		[Category("General")]
		[LocalizableDescription("sPackageName")]
		[ReadOnly(true)]
		public string Package
		{
			get {return (string)GetValue("Package");}
			set {SetValue("Package", value);}
		}

	}

	/// <summary>
	/// Like TgClassDiagramDefault, but the name can be edited in the grid; the package name stays
	/// read-only.
	/// </summary>
	[Metaclass("Class Diagram")]
	public class TgClasssDiagram : Elrevia.Studio.Together.TgElement
	{
		public TgClasssDiagram(Element element) : base(element)
		{
		}

		[Category("General")]
		[LocalizableDescription("sName")]
		public string Name
		{
			get {return (string)GetValue("$name");}
			set {SetValue("$name", value);}
		}
		
		[Category("General")]
		[LocalizableDescription("sPackageName")]
		[ReadOnly(true)]
		public string Package
		{
			get {return (string)GetValue("Package");}
			set {SetValue("Package", value);}
		}

	}

	/// <summary>
	/// ECO class wrapper: name, stereotype, constraints, alias, file, namespace, abstract and
	/// sealed flags, Eco tagged values and persistence.
	/// </summary>
	[Metaclass("EcoClass")]
	public class TgEcoClass : Elrevia.Studio.Together.TgColorable
	{
		public TgEcoClass(Element element_) : base(element_)
		{
			// Builds the class tagged values over the same element, so Eco and this wrapper edit
			// one element.
			_eco = new EcoClassTaggedValues(element_);
		}

		[Category("General")]
		[LocalizableDescription("sName")]
		public string Name
		{
			get { return (string)this.GetValue("$name"); }
			set { this.SetValue("$name", value); }
		}

		[Category("General")]
		[LocalizableDescription("sStereotype")]
		public string Stereotype
		{
			get { return (string)GetValue("@stereotype"); }
			set { SetValue("@stereotype", value); }
		}

		/// <summary>
		/// The raw "$constraint" string, hidden from the grid. ConstraintsCollection is the visible
		/// editor and is linked to it only by its UnderlyingProperty attribute.
		/// </summary>
		[Browsable(false)]
		public string Constraints
		{
			get { return (string)GetValue("$constraint"); }
			set { SetValue("$constraint", value); }
		}

		/// <summary>
		/// Starts empty for each instance. The Q alias names this same namespace.
		/// </summary>
		Q.NameBodyCollection _constraints = new Q.NameBodyCollection();
		[Category("General")]
		[LocalizableDescription("sConstraints")]
		[Editor(typeof(Q.EcoCollectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[UnderlyingProperty("Constraints")]
		public Q.NameBodyCollection ConstraintsCollection
		{
			get { return _constraints; }
			set { _constraints = value; }
		}

		[Category("General")]
		[LocalizableDescription("sAlias")]
		public string Alias
		{
			get { return (string)GetValue("Alias"); }
			set { SetValue("Alias", value); }
		}
		
		[Category("General")]
		[Description("File name")]
		[ReadOnly(true)]
		public string File
		{
			// Read-only in the grid; shows the element value "$file".
			get { return (string)GetValue("$file"); }
			set { SetValue("$file", value); }
		}

		[Category("General")]
		[Description("Namespace")]
		[ReadOnly(true)]
		public string Namespace
		{
			get { return (string)GetValue("Namespace"); }
			set { SetValue("Namespace", value); }
		}


		[Category("General")]
		[LocalizableDescription("sAbstractClass")]
		public bool Abstract
		{
			// Uses GetBoolValue rather than GetEcoBoolValue, because "$abstract" and "Sealed" are
			// plain element values, not "[TV]" tagged values.
			get { return GetBoolValue("$abstract"); }
			set { SetBoolValue("$abstract", value); }
		}

		[Category("General")]
		[LocalizableDescription("sSealedClass")]
		public bool Sealed
		{
			get { return GetBoolValue("Sealed"); }
			set { SetBoolValue("Sealed", value); }
		}

		EcoClassTaggedValues _eco;

		[Category("Tagged Values")]
		[LocalizableDescription("sECOTaggedValues")]
		public EcoClassTaggedValues Eco
		{
			get { return _eco; }
			set { _eco = value; }
		}

		[Category("Tagged Values")]
		[LocalizableDescription("sPersistent")]
		public Elrevia.Studio.Together.EcoPersistence persistence
		{
			// Persistence is read directly on the class under "[TV]persistence". That key lacks
			// the "Eco." part used by the keys of the nested Eco object.
			get { return (EcoPersistence)GetEnumValue("[TV]persistence", typeof(EcoPersistence)); }
			set { SetEnumValue("[TV]persistence", typeof(EcoPersistence), value); }
		}
	}

	[MetaclassRef("EcoClass")]
	public class TgEcoClassRef : Elrevia.Studio.Together.TgEcoClass
	{
		public TgEcoClassRef(Element element_) : base(element_)
		{
		}
		
        [Category("Design")]
        [DisplayName("Background color")]
        [LocalizableDescription("sBackgroundColor")]
        public Color BackgroundColor
        {
        	get { return BgColor; }
        	set { BgColor = value; }
        }

        [Category("Design")]
        [DisplayName("Foreground color")]
        [LocalizableDescription("sForegroundColor")]
        public Color ForegroundColor
        {
			get { return FgColor; }
	        set	{ FgColor = value; }
        }

	}

	/// <summary>
	/// Wrapper for constructor operations. It is also the base of TgEcoOperation, which inherits
	/// all its properties.
	/// </summary>
	[Metaclass("EcoOperation:Constructor")]
	public class TgEcoConstructor : Elrevia.Studio.Together.TgBgColorable
	{
		public TgEcoConstructor(Element element) : base(element)
		{
		}

		[Category("General")]
		[LocalizableDescription("sName")]
		public string Name
		{
			get { return (string)GetValue("$name"); }
			set { SetValue("$name", value); }
		}

		[Category("General")]
		[LocalizableDescription("sAlias")]
		public string Alias
		{
			get { return (string)GetValue("Alias"); }
			set { SetValue("Alias", value); }
		}

		[Category("General")]
		[LocalizableDescription("sOperationParameters")]
		public string Parameters
		{
			// The parameter list is kept as a single string under "Params".
			get { return (string)GetValue("Params"); }
			set { SetValue("Params", value); }
		}

		[Category("General")]
		[LocalizableDescription("sStereotype")]
		public string Stereotype
		{
			get
			{
				return (string)this.GetValue("@stereotype");
			}
			set
			{
				this.SetValue("@stereotype", value);
			}
		}

		/// <summary>
		/// Visibility is stored as a string, and VisibilityTypeConverter supplies its conversion
		/// for the grid.
		/// </summary>
		[Category("General")]
		[TypeConverter(typeof(VisibilityTypeConverter))]
		[LocalizableDescription("sAccessModifier")]
		public string Visibility
		{
			get { return (string)GetValue("Visibility"); }
			set { SetValue("Visibility", value); }
		}
	}

	/// <summary>
	/// Adds only a background color, because TgEcoConstructor derives from TgBgColorable and has no
	/// FgColor.
	/// </summary>
	[MetaclassRef("EcoOperation:Constructor")]
	public class TgEcoConstructorRef : Elrevia.Studio.Together.TgEcoConstructor
	{
		public TgEcoConstructorRef(Element element) : base(element)
		{
		}

        [Category("Design")]
        [DisplayName("Background color")]
        [LocalizableDescription("sBackgroundColor")]
        public Color BackgroundColor
        {
        	get { return BgColor; }
        	set { BgColor = value; }
        }

	}

	/// <summary>
	/// Adds return type, static, virtual, abstract and override flags to the inherited constructor
	/// properties.
	/// </summary>
	[Metaclass("EcoOperation")]
	public class TgEcoOperation : Elrevia.Studio.Together.TgEcoConstructor
	{
		public TgEcoOperation(Element element) : base(element)
		{
		}

		[Category("General")]
		[LocalizableDescription("sReturnValue")]
		public string Returns
		{
			get { return (string)GetValue("ReturnTypeName"); }
			set { SetValue("ReturnTypeName", value); }
		}

		[Category("General")]
		[LocalizableDescription("sStatic")]
		public bool Static
		{
			get { return GetBoolValue("Static"); }
			set { SetBoolValue("Static", value); }
		}

		[Category("General")]
		[LocalizableDescription("sVirtual")]
		public bool Virtual
		{
			get { return GetBoolValue("Virtual"); }
			set { SetBoolValue("Virtual", value); }
		}
		[Category("General")]
		[LocalizableDescription("sAbstract")]
		public bool Abstract
		{
			// Shares the "$abstract" key with TgEcoClass.Abstract.
			get { return GetBoolValue("$abstract"); }
			set { SetBoolValue("$abstract", value); }
		}
		[Category("General")]
		[LocalizableDescription("sOverride")]
		public bool Override
		{
			get { return GetBoolValue("Override"); }
			set { SetBoolValue("Override", value); }
		}

	}

	/// <summary>
	/// Like TgEcoConstructorRef, it exposes only the background color.
	/// </summary>
	[MetaclassRef("EcoOperation")]
	public class TgEcoOperationRef : Elrevia.Studio.Together.TgEcoOperation
	{
		public TgEcoOperationRef(Element element) : base(element)
		{
		}

        [Category("Design")]
        [DisplayName("Background color")]
        [LocalizableDescription("sBackgroundColor")]
        public Color BackgroundColor
        {
        	get { return BgColor; }
        	set { BgColor = value; }
        }
	}

	/// <summary>
	/// Derives from EcoTaggedValues rather than TgElement. No MetaclassRef class for EcoAttribute
	/// appears in this file, so this class exposes BackgroundColor itself.
	/// </summary>
	[Metaclass("EcoAttribute")]
	public class TgEcoAttribute : Elrevia.Studio.Together.EcoTaggedValues
	{
		public TgEcoAttribute(Element element) : base(element)
		{
			// The nested attribute tagged values wrap the same element as this wrapper.
			_eco = new EcoAttributeTaggedValues(element);
		}

		[Category("General")]
		[LocalizableDescription("sName")]
		public string Name
		{
			get { return (string)GetValue("$name"); }
			set { SetValue("$name", value); }
		}

		[Category("General")]
		[LocalizableDescription("sAlias")]
		public string Alias
		{
			get { return (string)GetValue("Alias"); }
			set { SetValue("Alias", value); }
		}

		[Category("General")]
		[LocalizableDescription("sAttributeType")]
		public string Type
		{
			get { return (string)GetValue("TypeName"); }
			set { SetValue("TypeName", value); }
		}

		[Category("Design")]
		[DisplayName("Background color")]
		[LocalizableDescription("sBackgroundColor")]
		public Color BackgroundColor
		{
			// Uses the same ColorUtils string conversion as TgBgColorable.BgColor.
			get { return Elrevia.Together.OpenAPI3.Utils.ColorUtils.getColorFromString((string)GetValue("background_color")); }
			set {  SetValue("background_color", Elrevia.Together.OpenAPI3.Utils.ColorUtils.getColorString(value)); }
		}

		[Category("General")]
		[LocalizableDescription("sAccessModifier")]
		[TypeConverter(typeof(VisibilityTypeConverter))]
		public string Visibility
		{
			get { return (string)GetValue("Visibility"); }
			set { SetValue("Visibility", value); }
		}

		[Category("General")]
		[DisplayName("Initial Value")]
		[LocalizableDescription("sInitialValue")]
		public string InitialValue
		{
			get { return (string)GetValue("InitialValue"); }
			set { SetValue("InitialValue", value); }
		}

		[Category("General")]
		[LocalizableDescription("sStereotype")]
		public string Stereotype
		{
			get
			{
				return (string)this.GetValue("@stereotype");
			}
			set
			{
				this.SetValue("@stereotype", value);
			}
		}

		EcoAttributeTaggedValues _eco;

		[Category("Tagged Values")]
		[LocalizableDescription("sECOTaggedValues")]
		public EcoAttributeTaggedValues Eco
		{
			get { return _eco; }
			set { _eco = value; }
		}

		[Category("Tagged Values")]
		[LocalizableDescription("sPersistent")]
		public Elrevia.Studio.Together.EcoPersistence persistence
		{
			get { return (EcoPersistence)GetEnumValue("[TV]persistence", typeof(EcoPersistence)); }
			set { SetEnumValue("[TV]persistence", typeof(EcoPersistence), value); }
		}

		[Category("Tagged Values")]
		[LocalizableDescription("sDerived")]
		public bool derived
		{
			// Reads "[TV]derived" through GetEcoBoolValue. Like persistence, this key sits outside
			// the "Eco." family of the nested tagged values.
			get { return GetEcoBoolValue("[TV]derived"); }
			set { SetEcoBoolValue("[TV]derived", value); }
		}

	}

	/// <summary>
	/// Association end wrapper: name, visibility, aggregation, multiplicity and stereotype, plus
	/// the end's Eco tagged values.
	/// </summary>
	[Metaclass("EcoAssociationEnd")]
	public class TgEcoAssociationEnd : TgElement
	{
		public TgEcoAssociationEnd(Element element) : base(element)
		{
			// An empty subname gives the plain "[TV]" prefix, so keys read "[TV]Eco.Ordered" and
			// so on, unlike the "[TV][Client]" keys of an association's End1.
			_eco = new EcoAssociationEndTaggedValues(element, "");
		}
		
		[Category("General")]
		[LocalizableDescription("sName")]
		public string Name
		{
			get { return (string)GetValue("$name"); }
			set { SetValue("$name", value); }
		}

		[Category("General")]
		[LocalizableDescription("sAccessModifier")]
		[TypeConverter(typeof(VisibilityTypeConverter))]
		public string Visibility
		{
			get { return (string)GetValue("Visibility"); }
			set { SetValue("Visibility", value); }
		}

		[Category("General")]
		[LocalizableDescription("sComposition")]
		[TypeConverter(typeof(AggregationKindTypeConverter))]
		public string Aggregation
		{
			// Aggregation is stored under "@link", and AggregationKindTypeConverter handles its
			// conversion in the grid.
			get { return (string)GetValue("@link"); }
			set { SetValue("@link", value); }
		}

		[Category("General")]
		[LocalizableDescription("sMultiplicity")]
		[TypeConverter(typeof(CardinalityConverter))]
		public string Multiplicity
		{
			// Reads and writes "@clientCardinality" for every end this class wraps.
			get { return (string)GetValue("@clientCardinality"); }
			set { SetValue("@clientCardinality", value); }
		}

		[Category("General")]
		[LocalizableDescription("sStereotype")]
		public string Stereotype
		{
			get
			{
				return (string)this.GetValue("@stereotype");
			}
			set
			{
				this.SetValue("@stereotype", value);
			}
		}

		EcoAssociationEndTaggedValues _eco;

		[Category("Tagged Values")]
		[LocalizableDescription("sECOTaggedValues")]
		public EcoAssociationEndTaggedValues Eco
		{
			// Returns the end wrapper built in the constructor unless the setter has replaced it.
			get { return _eco; }
			set { _eco = value; }
		}

	}

}
