/*
 * Builds a tree of components from resource entries and then creates it, through an IDesignerHost
 * when one is given or by reflection when none is. Load(IDictionaryEnumerator) groups every string
 * key by the text before its first dot into one record per component. Keys that start with ">>"
 * fill in the record's Name, Type, Parent and ZOrder, and all other keys become property values.
 * BuildTree then links the records under "$this" by Parent and ZOrder, and CreateComponent walks
 * that tree depth first, creating each component, setting its properties and attaching it to its
 * parent control. The two sealed subclasses only choose the reader, ResX or binary .resources,
 * used by the file-name entry points.
 */
#region Using directives

using System;
using System.Windows.Forms;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Runtime.InteropServices;
using System.Reflection;
using System.Resources;

using System.ComponentModel.Design.Serialization;
using Elrevia.ITE;
#endregion 

#region ITEBaseResourceLoader
// Defines an ITE based resource loader
namespace Elrevia.ITE
{
	/// <summary>
	/// ITEBaseResourceLoader Provides methods for creating components based on
	/// a resource file. The resource file can be a .resorces or a .resx file.
	/// The loader uses this resource file to create the components and compose
	/// parent child relationships. Internally it uses an IDesignerHost to load
	/// the components.
	/// A note on the resource file naming scheme:
	///     A resource file can contain information on several components. To mark
	///     which components belong together a naming convention is used. The ID
	///     for a resource item should be structured name1.name2... where as name1
	///     would be the name on of the root component and name2 would be the name
	///     of a child component. As an example "button1.Location" would be the
	///     row in the resource file containing the button's Location property.
	///     This should make it clear that all rows in the file with the prefix
	///     "button1 containe resource information that belong to button1.
	/// </summary>
	public abstract class ITEBaseResourceLoader
	{
		/// <summary>
		/// Keeps a handle to the designer host
		/// </summary>
		private IDesignerHost FHost;

		/// <summary>
		/// The name of the component returned by Load.
		/// Can be used from the outside of the class after Load.
		/// </summary>
		private String FRootName;

		/// <summary>
		/// The value of the component that was returned by Load.
		/// </summary>
		private IComponent FRootComponent;

		/// <summary>
		/// An internal data structure used by Load.
		/// </summary>
		private class ComponentInfo
		{
			//Public variable defined as public on purpose to minimize code overhead.

			/// <summary>
			/// The ID of a component.
			/// </summary>
			public String ID;

			/// <summary>
			/// The name of a component.
			/// </summary>
			public String Name;

			/// <summary>
			/// The fully qualified type of a component (this is the type that should be
			/// delay loaded).
			/// </summary>
			public String Type;

			/// <summary>
			/// The parent of a component.
			/// </summary>
			public String Parent;

			/// <summary>
			/// The Z order of a component (in the children list).
			/// </summary>
			public Int32 ZOrder;

			/// <summary>
			/// A list of children components for this component.
			/// </summary>
			public ArrayList Children;

			/// <summary>
			/// A list of properties for this component.
			/// </summary>
			public SortedList Properties;

			/// <summary>
			/// A constructor that takes the ID for this component and initializes
			/// everything else to an empty string.
			/// </summary>
			/// <param name="ID">The ID for this component.</param>
			public ComponentInfo(String ID)
			{
				this.ID = ID;
				// Name, Type and Parent start empty instead of null because BuildTree,
				// CreateComponent and Load call Equals on them. A record that never got a ">>Type"
				// entry keeps an empty Type and is never instantiated, and a record with no
				// ">>ZOrder" entry keeps 0.
				this.Name = this.Type = this.Parent = String.Empty;
			}
		}

		/// <summary>
		/// The Hashtable containing all ComponentInfo objects.
		/// </summary>
		private Hashtable FComponents;

		/// <summary>
		/// The resource entries used by the parameterless Load.
		/// </summary>
		private IDictionaryEnumerator FResources;

		/// <summary>
		/// Constructs an ITEBaseResourceLoader given an IDesignerHost.
		/// </summary>
		public ITEBaseResourceLoader(IDesignerHost host) 
		{
			this.FHost = host;
			// FComponents maps each key prefix, the text before the first dot, to its
			// ComponentInfo. Load fills it and clears it again, so it holds records only while a
			// load is running.
			this.FComponents = new Hashtable();
		}

		/// <summary>
		/// Constructs an ITEBaseResourceLoader given an IDesignerHost and
		/// filename to be loaded. The filename should reference a .resx or
		/// .resources file compatible with the definitions used by the class
		/// </summary>
		public ITEBaseResourceLoader(IDesignerHost host, String FileName)
			: this(host)
		{
			// The reader comes from the subclass's CreateReader, and only its enumerator is kept,
			// for the parameterless Load.
			this.FResources = CreateReader(FileName).GetEnumerator();
		}

		public ITEBaseResourceLoader(IDesignerHost host, IDictionaryEnumerator de)
			: this(host)
		{
			// The enumerator is stored as given; no entry is read until Load runs.
			this.FResources = de;
		}

		/// <summary>
		/// The value of the root component. This is the same value that was
		/// returned by the Load method.
		/// </summary>
		public IComponent RootComponent
		{
			get {return this.FRootComponent;}
		}

		/// <summary>
		/// The name of the root component. This is the same as the value that was
		/// returned by the Load method.
		/// </summary>
		public String RootComponentName
		{
			// Stays empty when the last Load found no "$this" record with a Type.
			get {return this.FRootName;}
		}

		/// <summary>
		/// An internal function to build the parent-child tree component receive
		/// ZOrder values without holes.
		/// </summary>
		/// <param name="ID">
		/// The ID value for the member of the parent tree that should be built.
		/// </param>
		/// <returns>The function returns an ComponentInfo reflecting ID.</returns>
		private ComponentInfo BuildTree(String ID)
		{
			// The ID is looked up as an FComponents key, but the recursive call below passes the
			// child's Name. A child record is therefore found only when its Name equals its key
			// prefix, and an ID that is not found returns null.
			ComponentInfo root = this.FComponents[ID] as ComponentInfo;

			if (root != null)
			{
				// Only the call for "$this" collects top-level records, those with an empty
				// Parent, as extra children.
				Boolean isthis = ID.Equals("$this");
				ArrayList orphants = null;

				// Every call scans all records, so each node of the tree costs one full pass over
				// FComponents.
				IDictionaryEnumerator de = this.FComponents.GetEnumerator();
				while (de.MoveNext())
				{
					ComponentInfo ci = (ComponentInfo) de.Value;

					if (ci.Parent.Equals(ID))
					{
						if (root.Children == null)
						{
							root.Children = new ArrayList();
						}

						// Children is padded with nulls up to the ZOrder index so that index can
						// be assigned directly. For example, a first child with ZOrder 2 gives
						// [null, null, child]. Gaps stay null and CreateComponent skips them, and
						// when two children share a ZOrder, the one enumerated last keeps the
						// slot.
						while(root.Children.Count <= ci.ZOrder)
						{
							root.Children.Add(null);
						}

						root.Children[ci.ZOrder] = BuildTree(ci.Name);
					}
					else if (isthis && 
						ci.Parent.Equals(String.Empty) &&
						!ci.ID.Equals("$this"))
					{
						if (orphants==null)
							orphants = new ArrayList();

						orphants.Add(ci);
					}
				}

				// Orphans are placed after all ZOrder-indexed slots, in Hashtable enumeration
				// order.
				if (orphants != null)
				{
					if (root.Children == null)
					{
						root.Children = orphants;
					}
					else
					{
						root.Children.AddRange(orphants);
					}
				}
			}

			return root;
		}

		/// <summary>
		/// Internal function that creates an instance of a component.
		/// </summary>
		/// <param name="info">The descriptor of the component.</param>
		/// <param name="ParentComponent">The parent component that should be used.</param>
		/// <returns>The function returns the newly constructed component.</returns>
		private IComponent CreateComponent(ComponentInfo info, IComponent ParentComponent)
		{
			IComponent newcomp = null;
			Type CompType = null;
			Type[] ConstrTypes = new Type[0];

			String qualtype = info.Type;
			// An empty Type means the record had no ">>Type" entry, and such a record yields null
			// instead of a component.
			if (qualtype.Equals(String.Empty))
				return null;

			// Type resolution retries with the last comma-separated part dropped each time. For
			// example, "Ns.Button, Lib, Culture=neutral" is tried, then "Ns.Button, Lib", then
			// "Ns.Button". The loop stops once a type resolves or no comma is left.
			while(true)
			{
				CompType = (this.FHost != null) ? 
					this.FHost.GetType(qualtype) :
					Type.GetType(qualtype);
				if (CompType != null)
					break;

				int i = qualtype.LastIndexOf(',');
				if (i == -1)
					break;

				qualtype = qualtype.Substring(0, i);
			}

			if (CompType == null)
			{
				throw new Exception(String.Format(GlobalResources.GetString("strClassNotFound"), 
					info.Type));
			}

			// With a host, the host's CreateComponent creates the component and adds it to the
			// host's container under info.Name. Without a host, the component is built by
			// reflection and gets no name.
			if (this.FHost != null)
			{
				newcomp = this.FHost.CreateComponent(CompType, info.Name);
				if (newcomp == null)
				{
					throw new Exception(
						String.Format("Can't create component. Class name is {0}.",
						info.Name));
				}
			}
			else
			{
				// Without a host, a parameterless constructor is required; a public one is tried
				// first, then a non-public one.
				ConstructorInfo ci = CompType.GetConstructor(
					BindingFlags.Public | BindingFlags.Instance, 
					null, CallingConventions.HasThis, ConstrTypes, null);

				if (ci == null)
				{
					ci = CompType.GetConstructor(
						BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance, 
						null, CallingConventions.HasThis, ConstrTypes, null);
				}


				if (ci == null)
				{
					throw new Exception(
						String.Format("Can't find any constructor in " +
						  		"ITEBaseResourceLoader.CreateComponent. " +
								"Class name is {0}.",
						  info.Name));
				}

				if (ci != null)
				{
					Object[] ConstrParams = new Object[0];
					newcomp = (IComponent) ci.Invoke(ConstrParams);
				}
			}

			if (newcomp != null)
			{
				// Layout is suspended while properties are set and children are added, and it is
				// resumed after the children, so layout runs once instead of after each change.
				// Only a Control whose Name is "$this" is handled this way.
				Boolean useSuspendLayout = (
					info.Name.Equals("$this") && (newcomp is Control));

				if (useSuspendLayout)
				{
					((Control) newcomp).SuspendLayout();
				}

				//Apply the properties read to the component
				if (info.Properties != null)
				{
					PropertyDescriptorCollection props = 
						TypeDescriptor.GetProperties(newcomp);

					IDictionaryEnumerator de = info.Properties.GetEnumerator();
					while (de.MoveNext())
					{
						// Property names are matched ignoring case, and keys with no matching
						// property are skipped. Values are assigned as stored, in the sorted key
						// order of the SortedList; a value that the property rejects throws out of
						// this call.
						PropertyDescriptor PropDesc = props.Find(
							(String) de.Key,
							true);

						if (PropDesc != null)
						{
							PropDesc.SetValue(newcomp, de.Value);
						}
					}
				}

				// Only a record with a non-empty Parent is attached to its parent control. Orphans
				// that BuildTree appended to the root are therefore created but not placed on the
				// root control.
				if ((newcomp is Control) && 
					(ParentComponent is Control) && 
					(!info.Parent.Equals(String.Empty)))
				{
					((Control) newcomp).Parent = ((Control) ParentComponent);
				}

				//Add all the components to it's parent
				if (info.Children != null)
				{
					for(int i=0; i<info.Children.Count; i++)
					{
						if (info.Children[i] != null)
						{
							// A child that throws while being created is dropped together with its
							// subtree, and the remaining siblings still load.
							try
							{
							CreateComponent((ComponentInfo) info.Children[i], newcomp);
							}
							catch {}
						}
					}
				}

				if (useSuspendLayout)
				{
					((Control) newcomp).ResumeLayout();
				}
			}
			else
			{
				throw new Exception(String.Format(
					GlobalResources.GetString("strCannotCreateComponent"),
					info.Name));
			}


			return newcomp;
		}

		/// <summary>
		/// This Load needs the enumerator set by the file-name or enumerator constructor. The
		/// stored enumerator is not reset here, so a later call reads only the entries left after
		/// the first call.
		/// </summary>
		public Boolean Load()
		{
			if (this.FResources == null)
				throw new Exception(GlobalResources.GetString("strLoaderNotInitialized"));

			return Load(this.FResources);
		}

		/// <summary>
		/// A helper function to tell whether an object is a string or not.
		/// Mainly used in Load.
		/// </summary>
		private Boolean IsString(Object obj)
		{
			// The check is for the exact type String; Load ignores entries whose key is not a
			// string.
			return (((obj != null) && (obj.GetType().Equals(typeof(String)))));
		}

		/// <summary>
		/// Load function that uses a keep value enumerater instead of a filename as
		/// Load(String).
		/// The load() function perform load operations.
		/// It Loads all information from the resource file into a data structure
		/// reflecting the parent, child tree. Then if builds all components using
		/// a the specified IDesignerHost (resorce-file).  (Internal flow. This 
		/// function abstracts the loading of the file).
		/// </summary>
		/// <param name="de">The resource entries to read from.</param>
		/// <returns>A boolean that is True if the load succeeds.</returns>
		public Boolean Load(IDictionaryEnumerator de)
		{
			// State from any earlier load is cleared first, so RootComponent and RootComponentName
			// always describe only this call.
			this.FRootName = String.Empty;
			this.FRootComponent = null;
			this.FComponents.Clear();

			while(de.MoveNext())
			{
				if (IsString(de.Key))
				{
					String key = (String) de.Key;
					// Keys that start with ">>" carry component metadata, not property values. The
					// prefix is removed before splitting, so ">>button1.Parent" gives component
					// "button1" and the metadata name "Parent".
					bool coerced = key.StartsWith(">>");

					if (coerced)
					{
						key = key.Substring(2);
					}

					// The key is split at its first dot, so "button1.Location" gives component
					// "button1" and property "Location". Keys without a dot are ignored.
					int i = key.IndexOf(".");
					if (i != -1)
					{
						String propname = key.Substring(i+1);
						String compname = key.Substring(0, i);

						// Find the component in the component list
						ComponentInfo ci = (ComponentInfo) this.FComponents[compname];
						if (ci == null)
						{
							//Create the component info in the list if it isn't in
							//the list already
							ci = new ComponentInfo(compname);
							this.FComponents.Add(compname, ci);
						}

						if (coerced)
						{
							//Determine which property is being set
							if (propname.Equals("Name"))
							{
								// Metadata values are cast to String, so a value of any other type
								// throws InvalidCastException. Metadata names other than these
								// four are ignored.
								ci.Name = (String) de.Value;
							}
							else if (propname.Equals("Type"))
							{
								ci.Type = (String) de.Value;
							}
							else if (propname.Equals("Parent"))
							{
								ci.Parent = (String) de.Value;
							}
							else if (propname.Equals("ZOrder"))
							{
								// ZOrder is parsed with the invariant culture, so "3" gives 3.
								ci.ZOrder = (Int32)
									(new Int32Converter()).ConvertFromInvariantString(
									(String) de.Value);
							}
						}
						else
						{
							// A second entry for the same component and property makes
							// SortedList.Add throw ArgumentException.
							if (ci.Properties == null)
							{
								ci.Properties = new SortedList();
							}

							//Add the property to the control
							ci.Properties.Add(propname, de.Value);
						}
					}
				}
			}

			if (this.FComponents.Count != 0)
			{
				// Only the "$this" record roots the tree. If it is absent or has no Type, nothing
				// is created and Load returns false.
				ComponentInfo cwinfo = BuildTree("$this");
				if ((cwinfo != null) && (!cwinfo.Type.Equals(String.Empty)))
				{
					this.FRootName = cwinfo.Name;
					this.FRootComponent = CreateComponent(cwinfo, null);
				}
			}


			// The records are dropped once the tree is built, so no tree data outlives Load.
			this.FComponents.Clear();

			// A host that is also an IDesignerLoaderHost is told that loading has ended even when
			// nothing was created. The success flag it receives is whether a root component
			// exists.
			if ((this.FHost != null) && (this.FHost is IDesignerLoaderHost))
			{
				(this.FHost as IDesignerLoaderHost).EndLoad(FRootName, this.FRootComponent != null, null);
			}

			return (this.FRootComponent != null);
		}

		/// <summary>
		/// Convenience method that load that takes a file as argument instead
		/// of bo IDictionaryEnumerator as the other Load method.
		/// </summary>
		public Boolean Load(String FileName)
		{
			// The file format follows the concrete loader, because the reader comes from the
			// subclass's CreateReader.
			IResourceReader lReader = CreateReader(FileName);
			return Load(lReader.GetEnumerator());
		}

		// Abstract methods that are platform depending and should be implemented
		// in the derived classes.
		protected abstract IResourceReader CreateReader(String FileName);
		protected abstract IResourceWriter CreateWriter(String FileName);
	}
	#endregion ITEBaseResourceLoader

	#region ITEResXLoader
	/// <summary>
	/// The concrete ITEResXLoader used together with .resx resource files.
	/// </summary>
	[Guid("2bd9720d-42a6-4519-a684-1267574ab4d3")]
	public sealed class ITEResXLoader : ITEBaseResourceLoader
	{
		public ITEResXLoader(IDesignerHost host) : base (host)
		{}

		public ITEResXLoader(IDesignerHost host, String FileName)
			: base(host, FileName)
		{
		}
		public ITEResXLoader(IDesignerHost host, IDictionaryEnumerator de)
			: base(host, de)
		{
		}

		/// <summary>
		/// Overridden method that returns a IResourceReader based on the
		/// filename extension. In this case it returns an instance of an
		/// ResXResourceReader.
		/// </summary>
		protected override IResourceReader CreateReader(String FileName)
		{
			// Reads the XML-based .resx format.
			return new ResXResourceReader(FileName);
		}

		protected override IResourceWriter CreateWriter(String FileName)
		{
			return new ResXResourceWriter(FileName);
		}
	}
	#endregion ITEResXLoader

	#region ITEResourcesLoader
	/// <summary>
	/// The concrete ITEResourcesLoader used together with .resources
	/// resource files.
	/// </summary>
	[Guid("76e82c14-f85c-4818-8514-3bdb94372bca")]
	public sealed class ITEResourcesLoader : ITEBaseResourceLoader
	{
		public ITEResourcesLoader(IDesignerHost host) : base (host)
		{}
		public ITEResourcesLoader(IDesignerHost host, String FileName)
			: base(host, FileName)
		{
		}
		public ITEResourcesLoader(IDesignerHost host, IDictionaryEnumerator de)
			: base(host, de)
		{
		}

		/// <summary>
		/// Overridden method that returns a IResourceReader based on the
		/// filename extension. In this case it returns an instance of an
		/// ResourceReader.
		/// </summary>
		protected override IResourceReader CreateReader(String FileName)
		{
			// Reads the binary .resources format.
			return new ResourceReader(FileName);
		}

		protected override IResourceWriter CreateWriter(String FileName)
		{
			return new ResourceWriter(FileName);
		}
	}
	#endregion ITEResourcesLoader
}
