/*
 * Wraps a model element's tagged values as typed properties for a property grid, with one class
 * each for ECO classes, attributes, associations and association ends. Each property maps to a
 * fixed key string that begins with "[TV]". It passes that key, plus a target type where one is
 * needed, to the string, int, enum or ECO-bool accessors inherited from the base class, and these
 * classes hold no field for those values. The NameBodyCollection fields are the exception: they
 * are held in memory and tied to a hidden string property only by an UnderlyingProperty attribute.
 * The association wrapper builds two end wrappers over the same element, told apart by a "Client"
 * or "Supplier" key segment.
 */
using System;

using System.Drawing;
using System.ComponentModel;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Util;
using Elrevia.Together.OpenAPI3.Layout;
using Elrevia.Together.OpenAPI3.Utils;

namespace Elrevia.Studio.Together
{
	/// <summary>
	/// Tagged values of an ECO class: table mapping, table and string naming, derivation
	/// expressions, versioning, optimistic locking and default region generation.
	/// </summary>
	public class EcoClassTaggedValues : EcoFormerNameableTaggedValues
	{

		/// <summary>
		/// Starts empty for each instance. Nothing in this class fills it from the
		/// DerivationExpressions string or writes it back there; the two are tied only by the
		/// UnderlyingProperty attribute on DerivationExpressionsCollection.
		/// </summary>
		private NameBodyCollection _derivationExpressions = new NameBodyCollection();

		public EcoClassTaggedValues(Element element) : base(element)
		{
		}

		[DisplayName("Table Mapping")]
		[Category("Tagged Values")]
		[LocalizableDescription("sTableMapping")]
		public EcoTableMappingSet TableMapping
		{
			// The enum type is passed along with the key so the inherited accessor knows which
			// enum to produce, and the result is cast back to EcoTableMappingSet here.
			get { return (EcoTableMappingSet)GetEnumValue("[TV]Eco.TableMapping", typeof(EcoTableMappingSet)); }
			set { SetEnumValue("[TV]Eco.TableMapping", typeof(EcoTableMappingSet), value); }
		}

		[DisplayName("Table Name")]
		[Category("Tagged Values")]
		[LocalizableDescription("sTableName")]
		public string TableName
		{
			get { return GetStringValue("[TV]Eco.TableName"); }
			set { SetStringValue("[TV]Eco.TableName", value); }
		}

		[DisplayName("Default String Representation")]
		[Category("Tagged Values")]
		[LocalizableDescription("sDefaultStringRepresentation")]
		public string DefaultStringRepresentation
		{
			get { return GetStringValue("[TV]Eco.DefaultStringRepresentation"); }
			set { SetStringValue("[TV]Eco.DefaultStringRepresentation", value); }
		}

		/// <summary>
		/// Hidden from the grid by Browsable(false). Users edit this data through
		/// DerivationExpressionsCollection, which names this property as its underlying one.
		/// </summary>
		[Browsable(false)]
		public string DerivationExpressions
		{
			get { return GetStringValue("[TV]Eco.DerivationExpressions"); }
			set { SetStringValue("[TV]Eco.DerivationExpressions", value); }
		}

		/// <summary>
		/// Shown with EcoCollectionEditor as its UI editor. The setter replaces the whole
		/// collection object rather than merging entries into it.
		/// </summary>
		[Editor(typeof(EcoCollectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[Category("Tagged Values")]
		[UnderlyingProperty("DerivationExpressions")]
		[DisplayName("Derivation Expressions")]
		[LocalizableDescription("sDerivationExpressions")]
		public NameBodyCollection DerivationExpressionsCollection
		{
			get { return _derivationExpressions; }
			set { _derivationExpressions = value; }
		}

		[Category("Tagged Values")]
		[LocalizableDescription("sVersioned")]
		public bool Versioned
		{
			get { return GetEcoBoolValue("[TV]Eco.Versioned"); }
			set { SetEcoBoolValue("[TV]Eco.Versioned", value); }
		}

		[Category("Tagged Values")]
		[DisplayName("Optimistic Locking")]
		[LocalizableDescription("sOptimisticLocking")]
		public EcoOptimisticLockingSet OptimisticLocking
		{
			get { return (EcoOptimisticLockingSet)GetEnumValue("[TV]Eco.OptimisticLocking", typeof(EcoOptimisticLockingSet)); }
			set { SetEnumValue("[TV]Eco.OptimisticLocking", typeof(EcoOptimisticLockingSet), value); }
		}

		[Category("Tagged Values")]
		[DisplayName("Generate Default Region")]
		[LocalizableDescription("sGenerateDefaultRegion")]
		public bool GenerateDefaultRegion
		{
			// In this file the extra true argument appears only here and on the association end's
			// Embed; every other flag calls GetEcoBoolValue with the key alone.
			get { return GetEcoBoolValue("[TV]Eco.GenerateDefaultRegion", true); }
			set { SetEcoBoolValue("[TV]Eco.GenerateDefaultRegion", value); }
		}



	}

	/// <summary>
	/// Tagged values of an ECO attribute: length, null handling, fetch mode, column name, mapper,
	/// derivation OCL and default database value.
	/// </summary>
	public class EcoAttributeTaggedValues : EcoFormerNameableTaggedValues
	{
		public EcoAttributeTaggedValues(Element element) : base(element)
		{
		}

		[Category("Tagged Values")]
		[LocalizableDescription("sLength")]
		public int Length
		{
			// Goes through the int accessors, unlike the string-backed properties around it.
			get { return GetIntValue("[TV]Eco.Length"); }
			set { SetIntValue("[TV]Eco.Length", value); }
		}

		[Category("Tagged Values")]
		[DisplayName("Allow NULL")]
		[LocalizableDescription("sAllowNull")]
		public bool AllowNULL
		{
			get { return GetEcoBoolValue("[TV]Eco.AllowNULL"); }
			set { SetEcoBoolValue("[TV]Eco.AllowNULL", value); }
		}

		[Category("Tagged Values")]
		[DisplayName("Delayed Fetch")]
		[LocalizableDescription("sDelayedFetch")]
		public bool DelayedFetch
		{
			get { return GetEcoBoolValue("[TV]Eco.DelayedFetch"); }
			set { SetEcoBoolValue("[TV]Eco.DelayedFetch", value); }
		}

		[Category("Tagged Values")]
		[LocalizableDescription("sColumnName")]
		[DisplayName("Column Name")]
		public string ColumnName
		{
			get { return GetStringValue("[TV]Eco.ColumnName"); }
			set { SetStringValue("[TV]Eco.ColumnName", value); }
		}

		[Category("Tagged Values")]
		[LocalizableDescription("sPMapper")]
		public string PMapper
		{
			get { return GetStringValue("[TV]Eco.PMapper"); }
			set { SetStringValue("[TV]Eco.PMapper", value); }
		}

		[Category("Tagged Values")]
		[DisplayName("Derivation OCL")]
		[LocalizableDescription("sDerivationOCL")]
		public string DerivationOCL
		{
			get { return GetStringValue("[TV]Eco.DerivationOCL"); }
			set { SetStringValue("[TV]Eco.DerivationOCL", value); }
		}

		[Category("Tagged Values")]
		[DisplayName("Derived Settable")]
		[LocalizableDescription("sDerivedSettable")]
		public bool DerivedSettable
		{
			get { return GetEcoBoolValue("[TV]Eco.DerivedSettable"); }
			set { SetEcoBoolValue("[TV]Eco.DerivedSettable", value); }
		}

		[Category("Tagged Values")]
		[LocalizableDescription("sDefaultDBValue")]
		public string DefaultDBValue
		{
			get { return GetStringValue("[TV]Eco.DefaultDBValue"); }
			set { SetStringValue("[TV]Eco.DefaultDBValue", value); }
		}

	}

	/// <summary>
	/// Tagged values of an association, exposed as two nested end objects rather than as keys of
	/// its own.
	/// </summary>
	public class EcoAssociationTaggedValues : EcoFormerNameableTaggedValues
	{

		/// <summary>
		/// Both ends wrap the same element as the association; only their key prefixes differ.
		/// </summary>
		private EcoAssociationEndTaggedValues _end1;
		private EcoAssociationEndTaggedValues _end2;

		public EcoAssociationTaggedValues(Element element) : base(element)
		{
			// The subname "Client" makes End1 keys read like "[TV][Client]Eco.Ordered", and
			// "Supplier" gives End2 keys like "[TV][Supplier]Eco.Ordered".
			_end1 = new EcoAssociationEndTaggedValues(element, "Client");
			_end2 = new EcoAssociationEndTaggedValues(element, "Supplier");
		}

		[Category("Tagged Values")]
		[LocalizableDescription("sEnd1")]
		public EcoAssociationEndTaggedValues End1
		{
			get { return _end1; }
			// The setter is empty, so assigning End1 is ignored and the instance built in the
			// constructor stays. The grid still edits End1 through the object the getter returns.
			set {}
		}

		[Category("Tagged Values")]
		[LocalizableDescription("sEnd2")]
		public EcoAssociationEndTaggedValues End2
		{
			get { return _end2; }
			set {}
		}
	}

	/// <summary>
	/// Tagged values of one association end. Every key is built from the _tv prefix set in the
	/// constructor.
	/// </summary>
	public class EcoAssociationEndTaggedValues : EcoTaggedValues
	{
		private NameBodyCollection _formerNames = new NameBodyCollection();

		/// <summary>
		/// With no subname the prefix is plain "[TV]".
		/// </summary>
		public EcoAssociationEndTaggedValues(Element element) : this(element, null)
		{
		}

		public EcoAssociationEndTaggedValues(Element element, string subname) : base(element)
		{
			// Null and empty subnames are treated alike. For example, "Client" gives
			// "[TV][Client]" while "" or null gives "[TV]".
			if (subname != null && subname.Length>0)
				this._tv = "[TV][" + subname + "]";
			else
				this._tv = "[TV]";
		}

		/// <summary>
		/// Key prefix for every property of this end. It is set once in the constructor and never
		/// changed afterwards.
		/// </summary>
		string _tv;

		[Category("Tagged Values")]
		[DisplayName("Former Names")]
		[LocalizableDescription("sFormerNames")]
		[Browsable(false)]
		public string FormerNames
		{
			get { return GetStringValue(this._tv + "Eco.FormerNames"); }
			set { SetStringValue(this._tv + "Eco.FormerNames", value); }
		}

		[Editor(typeof(EcoCollectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[Category("Tagged Values")]
		[UnderlyingProperty("FormerNames")]
		[DisplayName("Former Names")]
		[LocalizableDescription("sFormerNames")]
		public NameBodyCollection FormerNamesCollection
		{
			get { return _formerNames; }
			set { _formerNames = value; }
		}

		[Category("Tagged Values")]
		[LocalizableDescription("sOrdered")]
		public bool Ordered
		{
			get { return GetEcoBoolValue(this._tv + "Eco.Ordered"); }
			set { SetEcoBoolValue(this._tv + "Eco.Ordered", value); }
		}

		[Category("Tagged Values")]
		[DisplayName("Column Name")]
		[LocalizableDescription("sColumnName")]
		public string ColumnName
		{
			get { return GetStringValue(this._tv + "Eco.ColumnName"); }
			set { SetStringValue(this._tv + "Eco.ColumnName", value); }
		}

		[Category("Tagged Values")]
		[LocalizableDescription("sEmbed")]
		public bool Embed
		{
			// Passes the same extra true argument as GenerateDefaultRegion.
			get { return GetEcoBoolValue(this._tv + "Eco.Embed", true); }
			set { SetEcoBoolValue(this._tv + "Eco.Embed", value); }
		}

		[Category("Tagged Values")]
		[DisplayName("Derivation OCL")]
		[LocalizableDescription("sDerivationOCL")]
		public string DerivationOCL
		{
			get { return GetStringValue(this._tv + "Eco.DerivationOCL"); }
			set { SetStringValue(this._tv + "Eco.DerivationOCL", value); }
		}

		[Category("Tagged Values")]
		[DisplayName("Delete Action")]
		[LocalizableDescription("sDeleteAction")]
		public EcoDeleteAction DeleteAction
		{
			// The key carries the end's prefix, for example "[TV][Supplier]Eco.DeleteAction" for
			// End2 of an association.
			get { return (EcoDeleteAction)GetEnumValue(this._tv + "Eco.DeleteAction", typeof(EcoDeleteAction)); }
			set { SetEnumValue(this._tv + "Eco.DeleteAction", typeof(EcoDeleteAction), value); }
		}

		[Category("Tagged Values")]
		[DisplayName("Default Region Mode")]
		[LocalizableDescription("sDefaultRegionMode")]
		public EcoDefaultRegionModeAssociation DefaultRegionMode
		{
			get { return (EcoDefaultRegionModeAssociation)GetEnumValue(this._tv + "Eco.DefaultRegionMode", typeof(EcoDefaultRegionModeAssociation)); }
			set { SetEnumValue(this._tv + "Eco.DefaultRegionMode", typeof(EcoDefaultRegionModeAssociation), value); }
		}

	}
}
