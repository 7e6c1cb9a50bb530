namespace Elrevia.Together.Model3.PerformerMine
{
	using System;
	using System.Collections.Generic;
    
    /// <summary>
    /// Provides performer categorization data.
    /// </summary>
	public class PerformerCategoryManifest
	{
       
		private readonly Argument[] parms;
		private readonly string cat;
        private readonly string grp;

        /// <summary>
        /// Creates a performer category data.
        /// </summary>
        /// <param name="category">A name of a performer category</param>
        /// <param name="args">Registration arguments</param>
        /// <param name="group">A name of 
        /// <see cref="Elrevia.Together.Model3.PerformerMine.CategoryGroupManifest"/></param>
		public PerformerCategoryManifest(string category, Argument[] args, string group)
		{
			cat = category;
			parms = args;
            grp = group;
		}

        /// <summary>
        /// Gets the category name
        /// </summary>
		public string Category
		{
			get
			{
				return cat;
			}

		}

        /// <summary>
        /// Gets the registration arguments
        /// </summary>
		public Argument[] Arguments
		{
			get
			{
				return parms;
			}
		}

        /// <summary>
        /// Gets that name of <see cref="Elrevia.Together.Model3.PerformerMine.CategoryGroupManifest"/>
        /// that is supposed to encompass this performer category.
        /// </summary>
        public string Group
        {
            get
            {
                return grp;
            }
        }

        /// <summary>
        /// Provides formal data about a registration argument of a performer category.
        /// </summary>
		public struct Argument
		{
            /// <summary>
            /// The kind of this argument, one of the <see cref="ArgumentKind"/> constants.
            /// </summary>
			public string comparatorClass;
			/// <summary>
            /// The value domain of this argument, one of the
            /// <see cref="ArgumentValueDomain"/> constants.
            /// </summary>
			public string valueDomain;
            /// <summary>
            /// Indicates whether a value must be supplied for this argument.
            /// </summary>
			public bool mandatory;
			/// <summary>
            /// Concisely initializes a <see cref="Argument"/>
            /// </summary>
			public Argument(string comparatorClass, string valueDomain, bool manda)
			{
				this.comparatorClass = comparatorClass;
				this.valueDomain = valueDomain;
				mandatory = manda;
			}

            /// <summary>
            /// Overrides Object class method.
            /// </summary>
			public override int GetHashCode()
			{
				return valueDomain.GetHashCode();
			}

            /// <summary>
            /// Overrides Object class method.
            /// </summary>
			public override bool Equals(object obj)
			{
				return ( obj is Argument
					&& ((Argument)obj).comparatorClass == this.comparatorClass
					&& ((Argument)obj).valueDomain == this.valueDomain);
			}
		}

		/// <summary>
		/// Provides constants for the comparatorClass field of an argument.
		/// </summary>
		public struct ArgumentKind
		{
			public const string CATEGORY = "category";
			public const string FAMILY = "family";
			public const string STRING = "str";
            public const string GROUP = "group";
            public const string QUERY_MODE = "query-mode";
        }

		/// <summary>
		/// Constants for the valueDomain field of an argument.
		/// </summary>
		public struct ArgumentValueDomain
		{
			public const string PROPERTY = "Property";
            public const string METACLASS = "Metaclass";
            public const string LANGUAGE = "Language";
            public const string PUIN_PREFIX = "puin-prefix";
            public const string REFCOL = "RefCol";
            public const string ENTITY = "Entity";
            public const string REFERENCE = "Reference";
            public const string PARENT = "Parent";
            public const string PARENTREF = "ParentRef";
            public const string ORIGIN = "Origin";
        }

    }

    /// <summary>
    /// Provides means to group performer categories.
    /// </summary>
    public class CategoryGroupManifest
    {
        
        private List<PerformerCategoryManifest> cat;
        private readonly string nam;

        /// <summary>
        /// Creates a new category group.
        /// </summary>
        public CategoryGroupManifest(string groupName)
        {
            nam = groupName;
            cat = new List<PerformerCategoryManifest>();
        }

        /// <summary>
        /// Gets the name of this group
        /// </summary>
        public string Name
        {
            get { return nam; }
        }

        /// <summary>
        /// Gets the <see cref="Elrevia.Together.Model3.PerformerMine.PerformerCategoryManifest"/> at a given index.
        /// </summary>
        public PerformerCategoryManifest this[int i]
        {
            get { return cat[i]; }
        }

        /// <summary>
        /// Gets the size of this group
        /// </summary>
        public int GroupCount
        {
            get { return cat.Count; }
        }

        /// <summary>
        /// Gets the collection of categories in this group
        /// </summary>
        public ICollection<PerformerCategoryManifest> Categories
        {
            get { return cat; }
        }

        internal void addCategory(PerformerCategoryManifest cats)
        {
            cat.Add(cats);
        }

    }
}
