/*
 * Loads a fixed set of icon resources into one shared ImageList and remembers each icon's position
 * in it: one icon per element kind and access level, plus a namespace icon and an empty icon.
 * Callers turn either an element, or a kind code with an access code, into a position and use it
 * with ImageList. They can also fetch an image directly by resource name. All list icons are read
 * once, on first access to Instance. getImage instead reads a resource afresh on every call and
 * leaves the list alone.
 */
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using System.Reflection;
using com.elrevia.tg.sci;

namespace Elrevia.Together.Refactoring.Platform.UI
{
	public class RefactoringImages
	{
		/// <summary>
		/// Kind codes compared with SciElement.getKind() and with the kind argument of the int
		/// overload. KIND_NAMESPACE is used only by the int overload, since the element overload
		/// tests for SciNamespace instead.
		/// </summary>
		private const int KIND_CLASS = 1;
		private const int KIND_STRUCT = 2;
		private const int KIND_INTERFACE = 3;
		private const int KIND_ENUMERATION = 4;
		private const int KIND_DELEGATE = 5;
		private const int KIND_EVENT = 6;
		private const int KIND_PROPERTY = 15;
		private const int KIND_INDEXER = 16;
		private const int KIND_FIELD = 19;
		private const int KIND_METHOD = 20;
		private const int KIND_NAMESPACE = 21;

		/// <summary>
		/// Access codes passed to SciElement.hasProperty and compared with accessProperty. The two
		/// overloads place PROPERTY_PROTECTED_AND_INTERNAL differently, as noted on each.
		/// </summary>
		private const int PROPERTY_PUBLIC = 0;
		private const int PROPERTY_PRIVATE = 1;
		private const int PROPERTY_PROTECTED = 2;
		private const int PROPERTY_INTERNAL = 3;
		private const int PROPERTY_PROTECTED_AND_INTERNAL = 4;

		/// <summary>
		/// Built only through Instance, since the constructor is private.
		/// </summary>
		private static RefactoringImages _instance;
		/// <summary>
		/// Shared list that every index field points into; only loadImage adds to it, in the order
		/// initImages calls it.
		/// </summary>
		private ImageList il;
		
		/// <summary>
		/// Each index field holds the position loadImage returned for its icon, or 0 when that icon
		/// could not be loaded.
		/// </summary>
		private int iClassPublic ;
		private int iClassProtected;
		private int iClassInternal ;
		private int iClassPrivate ;
		
		private int iInterfacePublic ;
		private int iInterfaceProtected;
		private int iInterfaceInternal ;
		private int iInterfacePrivate;
		
		private int iFieldPublic;
		private int iFieldProtected;
		private int iFieldInternal ;
		private int iFieldPrivate;
		
		private int iMethodPublic ;
		private int iMethodProtected;
		private int iMethodInternal ;
		private int iMethodPrivate ;
		
		private int iPropertyPublic ;
		private int iPropertyProtected ;
		private int iPropertyInternal ;
		private int iPropertyPrivate ;
		
		private int iEnumPublic;
		private int iEnumProtected ;
		private int iEnumInternal ;
		private int iEnumPrivate ;
		
		private int iStructPublic ;
		private int iStructProtected;
		private int iStructInternal ;
		private int iStructPrivate ;

		private int iIndexerPublic ;
		private int iIndexerProtected ;
		private int iIndexerInternal ;
		private int iIndexerPrivate ;
		
		private int iEventPublic ;
		private int iEventProtected ;
		private int iEventInternal ;
		private int iEventPrivate ;
		
		private int iDelegatePublic ;
		private int iDelegateProtected ;
		private int iDelegateInternal ;
		private int iDelegatePrivate ;
		
		private int iNamespace ;
		private int iEmptyIndex;

		/// <summary>
		/// Loads every icon before any index can be read, so all index fields are set once Instance
		/// returns.
		/// </summary>
		private RefactoringImages()
		{
			initImages();
		}
		private void initImages()
		{
			// Resources are taken from the assembly that defines this class, whichever assembly
			// the caller is in.
			Assembly myAssembly = Assembly.GetAssembly(this.GetType());
			il = new ImageList();
			
			// Must stay the first load: missing icons fall back to position 0, and only this order
			// makes 0 the empty icon. If Empty.ico itself is missing, position 0 goes to the first
			// icon that loads, e.g. ClassPublic.ico.
			iEmptyIndex=loadImage(myAssembly, "Empty.ico");
			iClassPublic=loadImage(myAssembly, "ClassPublic.ico");
			iClassProtected=loadImage(myAssembly, "ClassProtected.ico");
			iClassInternal=loadImage(myAssembly, "ClassInternal.ico"); 
			iClassPrivate=loadImage(myAssembly, "ClassPrivate.ico");

			iInterfacePublic=loadImage(myAssembly, "InterfacePublic.ico");
			iInterfaceProtected=loadImage(myAssembly, "InterfaceProtected.ico");
			iInterfaceInternal=loadImage(myAssembly, "InterfaceInternal.ico");
			iInterfacePrivate=loadImage(myAssembly, "InterfacePrivate.ico");
		
			iFieldPublic=loadImage(myAssembly, "FieldPublic.ico");
			iFieldProtected=loadImage(myAssembly, "FieldProtected.ico");
			iFieldInternal =loadImage(myAssembly, "FieldInternal.ico");
			iFieldPrivate =loadImage(myAssembly, "FieldPrivate.ico");

			iMethodPublic=loadImage(myAssembly, "MethodPublic.ico");
			iMethodProtected=loadImage(myAssembly, "MethodProtected.ico");
			iMethodInternal =loadImage(myAssembly, "MethodInternal.ico"); 
			iMethodPrivate=loadImage(myAssembly, "MethodPrivate.ico");
		
			iPropertyPublic=loadImage(myAssembly, "PropertyPublic.ico"); 
			iPropertyProtected=loadImage(myAssembly, "PropertyProtected.ico");
			iPropertyInternal=loadImage(myAssembly, "PropertyInternal.ico");
			iPropertyPrivate=loadImage(myAssembly, "PropertyPrivate.ico");
		
			iEnumPublic=loadImage(myAssembly, "EnumPublic.ico");
			iEnumProtected =loadImage(myAssembly, "EnumProtected.ico");
			iEnumInternal=loadImage(myAssembly, "EnumInternal.ico");
			iEnumPrivate=loadImage(myAssembly, "EnumPrivate.ico");

			iStructPublic=loadImage(myAssembly, "StructPublic.ico");
			iStructProtected=loadImage(myAssembly, "StructProtected.ico");
			iStructInternal=loadImage(myAssembly, "StructInternal.ico");
			iStructPrivate=loadImage(myAssembly, "StructPrivate.ico");
		
			iIndexerPublic=loadImage(myAssembly, "IndexerPublic.ico");
			iIndexerProtected=loadImage(myAssembly, "IndexerProtected.ico"); 
			iIndexerInternal=loadImage(myAssembly, "IndexerInternal.ico");
			iIndexerPrivate=loadImage(myAssembly, "IndexerPrivate.ico");
		
			iEventPublic =loadImage(myAssembly, "EventPublic.ico");
			iEventProtected=loadImage(myAssembly, "EventProtected.ico");
			iEventInternal=loadImage(myAssembly, "EventInternal.ico");
			iEventPrivate=loadImage(myAssembly, "EventPrivate.ico");
		
			iDelegatePublic=loadImage(myAssembly, "DelegatePublic.ico");
			iDelegateProtected=loadImage(myAssembly, "DelegateProtected.ico");
			iDelegateInternal=loadImage(myAssembly, "DelegateInternal.ico");
			iDelegatePrivate=loadImage(myAssembly, "DelegatePrivate.ico");
		
			iNamespace=loadImage(myAssembly, "Namespace.ico");
		}
		/// <summary>
		/// Appends one embedded icon to il and returns its position, or 0 when the resource is
		/// missing, so the caller gets a usable position either way.
		/// </summary>
		private int loadImage(Assembly myAssembly, string resource)
		{
			// The resource name is the assembly's simple name, then ".images.", then the file,
			// e.g. an assembly named Foo gives Foo.images.Empty.ico.
			Stream imgStream = myAssembly.GetManifestResourceStream(myAssembly.GetName().Name+".images."+resource);
			if (imgStream!=null)
			{
				Image img = Image.FromStream(imgStream);
				if (img!=null)
				{
					il.Images.Add(img);
					// The slot just filled: the third image added gets 2.
					return  il.Images.Count - 1;
				}
			}
			// When Empty.ico loaded first, 0 is the empty icon, so a missing icon shows blank
			// instead of failing the lookup.
			return 0;
		}
		public static RefactoringImages Instance
		{
			get
			{
				// The first access loads all icons; later accesses reuse the same instance and the
				// same ImageList.
				return _instance==null?_instance=new RefactoringImages() : _instance;
			}
		}
		public ImageList ImageList
		{
			get
			{
				// Returns the shared list itself. Removing images through it would shift later
				// positions and leave the stored indices pointing at the wrong icons.
				return il;
			}
		}
		/// <summary>
		/// Builds a new Image from the same images folder on each call, without caching it or
		/// adding it to il. Returns null when no resource has that name.
		/// </summary>
		public Image getImage(string name)
		{
			Assembly myAssembly = Assembly.GetAssembly(this.GetType());
			Stream imgStream  = myAssembly.GetManifestResourceStream(myAssembly.GetName().Name+".images."+name);
			if (imgStream!=null)
			{
				Image img = Image.FromStream(imgStream);
				return img;
			}
			return null;
		}
		/// <summary>
		/// Access tests for the element overload. An element may carry several access properties,
		/// so the caller's test order decides which one wins.
		/// </summary>
		private bool IsPublicElement(SciElement element)
		{
			return element.hasProperty(PROPERTY_PUBLIC);
		}
		private bool IsPrivateElement(SciElement element)
		{
			return element.hasProperty(PROPERTY_PRIVATE);
		}
		private bool IsProtectedElement(SciElement element)
		{
			// Counts protected-and-internal as protected. Such an element gets the protected icon
			// unless it also has the plain internal property, which is tested earlier.
			return element.hasProperty(PROPERTY_PROTECTED) || element.hasProperty(PROPERTY_PROTECTED_AND_INTERNAL);
		}
		private bool IsInternalElement(SciElement element)
		{
			return element.hasProperty(PROPERTY_INTERNAL);
		}

		
		/// <summary>
		/// Picks a position from the element's kind, then from its access properties, tested in the
		/// order public, private, internal, protected. A known kind with none of these properties,
		/// or an unlisted kind that is not a SciNamespace, gets iEmptyIndex.
		/// </summary>
		public int getElementImageIndex(SciElement element)
		{
			if (element.getKind() == KIND_CLASS)
			{
				if (this.IsPublicElement(element))
				{
					return this.iClassPublic;
				}
				else if (this.IsPrivateElement(element))
				{
					return this.iClassPrivate;
				}
				else if (this.IsInternalElement(element))
				{
					return this.iClassInternal;
				}
				else if (this.IsProtectedElement(element))
				{
					return this.iClassProtected;
				}
			}
			// This if is not chained to the class branch. A class with no matching access property
			// falls through every remaining kind test to the SciNamespace test, and otherwise to
			// iEmptyIndex.
			if (element.getKind() == KIND_INTERFACE)
			{
				if (this.IsPublicElement(element))
				{
					return this.iInterfacePublic;
				}
				else if (this.IsPrivateElement(element))
				{
					return this.iInterfacePrivate;
				}
				else if (this.IsInternalElement(element))
				{
					return this.iInterfaceInternal;
				}
				else if (this.IsProtectedElement(element))
				{
					return this.iInterfaceProtected;
				}
			}
			else if (element.getKind() == KIND_METHOD)
			{
				if (this.IsPublicElement(element))
				{
					return this.iMethodPublic;
				}
				else if (this.IsPrivateElement(element))
				{
					return this.iMethodPrivate;
				}
				else if (this.IsInternalElement(element))
				{
					return this.iMethodInternal;
				}
				else if (this.IsProtectedElement(element))
				{
					return this.iMethodProtected;
				}
			}
			else if (element.getKind() == KIND_FIELD)
			{
				if (this.IsPublicElement(element))
				{
					return this.iFieldPublic;
				}
				else if (this.IsPrivateElement(element))
				{
					return this.iFieldPrivate;
				}
				else if (this.IsInternalElement(element))
				{
					return this.iFieldInternal;
				}
				else if (this.IsProtectedElement(element))
				{
					return this.iFieldProtected;
				}
			}
			else if (element.getKind() == KIND_PROPERTY)
			{
				if (this.IsPublicElement(element))
				{
					return this.iPropertyPublic;
				}
				else if (this.IsPrivateElement(element))
				{
					return this.iPropertyPrivate;
				}
				else if (this.IsInternalElement(element))
				{
					return this.iPropertyInternal;
				}
				else if (this.IsProtectedElement(element))
				{
					return this.iPropertyProtected;
				}
			}
			else if (element.getKind() == KIND_STRUCT)
			{
				if (this.IsPublicElement(element))
				{
					return this.iStructPublic;
				}
				else if (this.IsPrivateElement(element))
				{
					return this.iStructPrivate;
				}
				else if (this.IsInternalElement(element))
				{
					return this.iStructInternal;
				}
				else if (this.IsProtectedElement(element))
				{
					return this.iStructProtected;
				}
			}
			else if (element.getKind() == KIND_ENUMERATION)
			{
				if (this.IsPublicElement(element))
				{
					return this.iEnumPublic;
				}
				else if (this.IsPrivateElement(element))
				{
					return this.iEnumPrivate;
				}
				else if (this.IsInternalElement(element))
				{
					return this.iEnumInternal;
				}
				else if (this.IsProtectedElement(element))
				{
					return this.iEnumProtected;
				}
			}
			else if (element.getKind() == KIND_EVENT)
			{
				if (this.IsPublicElement(element))
				{
					return this.iEventPublic;
				}
				else if (this.IsPrivateElement(element))
				{
					return this.iEventPrivate;
				}
				else if (this.IsInternalElement(element))
				{
					return this.iEventInternal;
				}
				else if (this.IsProtectedElement(element))
				{
					return this.iEventProtected;
				}
			}
			else if (element.getKind() == KIND_INDEXER)
			{
				if (this.IsPublicElement(element))
				{
					return this.iIndexerPublic;
				}
				else if (this.IsPrivateElement(element))
				{
					return this.iIndexerPrivate;
				}
				else if (this.IsInternalElement(element))
				{
					return this.iIndexerInternal;
				}
				else if (this.IsProtectedElement(element))
				{
					return this.iIndexerProtected;
				}
			}
			else if (element.getKind() == KIND_DELEGATE)
			{
				if (this.IsPublicElement(element))
				{
					return this.iDelegatePublic;
				}
				else if (this.IsPrivateElement(element))
				{
					return this.iDelegatePrivate;
				}
				else if (this.IsInternalElement(element))
				{
					return this.iDelegateInternal;
				}
				else if (this.IsProtectedElement(element))
				{
					return this.iDelegateProtected;
				}
			}
			else if (element is SciNamespace)
				return this.iNamespace;
			// Fallback for unlisted kinds and for listed kinds without any of the four access
			// properties.
			return iEmptyIndex;
		}
		/// <summary>
		/// Returns the image at the position the int overload picks. If no icon loaded at all, the
		/// list is empty and indexing it throws ArgumentOutOfRangeException.
		/// </summary>
		public Image  getElementImage(int kind,int accessProperty)
		{
			return ImageList.Images[getElementImageIndex(kind,accessProperty)];
		}
		/// <summary>
		/// Same kind-then-access selection as the element overload, but each access code stands for
		/// exactly one level. PROPERTY_PROTECTED_AND_INTERNAL maps to the internal icon here,
		/// whereas the element overload shows it as protected. For example, kind 20 with access 4
		/// gives iMethodInternal. Access codes outside 0 to 4 give iEmptyIndex.
		/// </summary>
		public int getElementImageIndex(int kind,int accessProperty)
		{
			if (kind == KIND_CLASS)
			{
				if (accessProperty==PROPERTY_PUBLIC)
				{
					return this.iClassPublic;
				}
				else if (accessProperty==PROPERTY_PRIVATE)
				{
					return this.iClassPrivate;
				}
				else if (accessProperty==PROPERTY_INTERNAL ||
						 accessProperty==PROPERTY_PROTECTED_AND_INTERNAL )
				{
					return this.iClassInternal;
				}
				else if (accessProperty==PROPERTY_PROTECTED)
				{
					return this.iClassProtected;
				}
			}
			// Again a separate if: an unmatched class access code passes the remaining kind tests
			// and ends at iEmptyIndex.
			if (kind == KIND_INTERFACE)
			{
				if (accessProperty==PROPERTY_PUBLIC)
				{
					return this.iInterfacePublic;
				}
				else if (accessProperty==PROPERTY_PRIVATE)
				{
					return this.iInterfacePrivate;
				}
				else if (accessProperty==PROPERTY_INTERNAL ||
					accessProperty==PROPERTY_PROTECTED_AND_INTERNAL )
				{
					return this.iInterfaceInternal;
				}
				else if (accessProperty==PROPERTY_PROTECTED)
				{
					return this.iInterfaceProtected;
				}
			}
			else if (kind == KIND_METHOD)
			{
				if (accessProperty==PROPERTY_PUBLIC)
				{
					return this.iMethodPublic;
				}
				else if (accessProperty==PROPERTY_PRIVATE)
				{
					return this.iMethodPrivate;
				}
				else if (accessProperty==PROPERTY_INTERNAL ||
					accessProperty==PROPERTY_PROTECTED_AND_INTERNAL )
				{
					return this.iMethodInternal;
				}
				else if (accessProperty==PROPERTY_PROTECTED)
				{
					return this.iMethodProtected;
				}
			}
			else if (kind == KIND_FIELD)
			{
				if (accessProperty==PROPERTY_PUBLIC)
				{
					return this.iFieldPublic;
				}
				else if (accessProperty==PROPERTY_PRIVATE)
				{
					return this.iFieldPrivate;
				}
				else if (accessProperty==PROPERTY_INTERNAL ||
					accessProperty==PROPERTY_PROTECTED_AND_INTERNAL )
				{
					return this.iFieldInternal;
				}
				else if (accessProperty==PROPERTY_PROTECTED)
				{
					return this.iFieldProtected;
				}
			}
			else if (kind == KIND_PROPERTY)
			{
				if (accessProperty==PROPERTY_PUBLIC)
				{
					return this.iPropertyPublic;
				}
				else if (accessProperty==PROPERTY_PRIVATE)
				{
					return this.iPropertyPrivate;
				}
				else if (accessProperty==PROPERTY_INTERNAL ||
					accessProperty==PROPERTY_PROTECTED_AND_INTERNAL )
				{
					return this.iPropertyInternal;
				}
				else if (accessProperty==PROPERTY_PROTECTED)
				{
					return this.iPropertyProtected;
				}
			}
			else if (kind == KIND_STRUCT)
			{
				if (accessProperty==PROPERTY_PUBLIC)
				{
					return this.iStructPublic;
				}
				else if (accessProperty==PROPERTY_PRIVATE)
				{
					return this.iStructPrivate;
				}
				else if (accessProperty==PROPERTY_INTERNAL ||
					accessProperty==PROPERTY_PROTECTED_AND_INTERNAL )
				{
					return this.iStructInternal;
				}
				else if (accessProperty==PROPERTY_PROTECTED)
				{
					return this.iStructProtected;
				}
			}
			else if (kind == KIND_ENUMERATION)
			{
				if (accessProperty==PROPERTY_PUBLIC)
				{
					return this.iEnumPublic;
				}
				else if (accessProperty==PROPERTY_PRIVATE)
				{
					return this.iEnumPrivate;
				}
				else if (accessProperty==PROPERTY_INTERNAL ||
					accessProperty==PROPERTY_PROTECTED_AND_INTERNAL )
				{
					return this.iEnumInternal;
				}
				else if (accessProperty==PROPERTY_PROTECTED)
				{
					return this.iEnumProtected;
				}
			}
			else if (kind == KIND_EVENT)
			{
				if (accessProperty==PROPERTY_PUBLIC)
				{
					return this.iEventPublic;
				}
				else if (accessProperty==PROPERTY_PRIVATE)
				{
					return this.iEventPrivate;
				}
				else if (accessProperty==PROPERTY_INTERNAL ||
					accessProperty==PROPERTY_PROTECTED_AND_INTERNAL )
				{
					return this.iEventInternal;
				}
				else if (accessProperty==PROPERTY_PROTECTED)
				{
					return this.iEventProtected;
				}
			}
			else if (kind == KIND_INDEXER)
			{
				if (accessProperty==PROPERTY_PUBLIC)
				{
					return this.iIndexerPublic;
				}
				else if (accessProperty==PROPERTY_PRIVATE)
				{
					return this.iIndexerPrivate;
				}
				else if (accessProperty==PROPERTY_INTERNAL ||
					accessProperty==PROPERTY_PROTECTED_AND_INTERNAL )
				{
					return this.iIndexerInternal;
				}
				else if (accessProperty==PROPERTY_PROTECTED)
				{
					return this.iIndexerProtected;
				}
			}
			else if (kind == KIND_DELEGATE)
			{
				if (accessProperty==PROPERTY_PUBLIC)
				{
					return this.iDelegatePublic;
				}
				else if (accessProperty==PROPERTY_PRIVATE)
				{
					return this.iDelegatePrivate;
				}
				else if (accessProperty==PROPERTY_INTERNAL ||
					accessProperty==PROPERTY_PROTECTED_AND_INTERNAL )
				{
					return this.iDelegateInternal;
				}
				else if (accessProperty==PROPERTY_PROTECTED)
				{
					return this.iDelegateProtected;
				}
			}
			else if (kind == KIND_NAMESPACE)
				return this.iNamespace;
			return iEmptyIndex;
		}
		/// <summary>
		/// Direct position getters for callers that already know the kind and access level. Each
		/// returns the field set in initImages, or 0 for an icon that failed to load.
		/// </summary>
		public int ClassPublicIndex
		{
			get
			{
				return this.iClassPublic;
			}
		}
		public int ClassProtectedIndex
		{
			get
			{
				return this.iClassProtected;
			}
		}
		public int ClassInternalIndex
		{
			get
			{
				return this.iClassInternal;
			}
		}
		public int ClassPrivateIndex
		{
			get
			{
				return this.iClassPrivate;
			}
		}
		public int InterfacePublicIndex
		{
			get
			{
				return this.iInterfacePublic;
			}
		}
		public int InterfaceProtectedIndex
		{
			get
			{
				return this.iInterfaceProtected;
			}
		}
		public int InterfaceInternalIndex
		{
			get
			{
				return this.iInterfaceInternal;
			}
		}
		public int InterfacePrivateIndex
		{
			get
			{
				return this.iInterfacePrivate;
			}
		}
		public int FieldPublicIndex
		{
			get
			{
				return this.iFieldPublic;
			}
		}
		public int FieldProtectedIndex
		{
			get
			{
				return this.iFieldProtected;
			}
		}
		public int FieldInternalIndex
		{
			get
			{
				return this.iFieldInternal;
			}
		}
		public int FieldPrivateIndex
		{
			get
			{
				return this.iFieldPrivate;
			}
		}
		public int MethodPublicIndex
		{
			get
			{
				return this.iMethodPublic;
			}
		}
		public int MethodProtectedIndex
		{
			get
			{
				return this.iMethodProtected;
			}
		}
		public int MethodInternalIndex
		{
			get
			{
				return this.iMethodInternal;
			}
		}
		public int MethodPrivateIndex
		{
			get
			{
				return this.iMethodPrivate;
			}
		}
		public int PropertyPublicIndex
		{
			get
			{
				return this.iPropertyPublic;
			}
		}
		public int PropertyProtectedIndex
		{
			get
			{
				return this.iPropertyProtected;
			}
		}
		public int PropertyInternalIndex
		{
			get
			{
				return this.iPropertyInternal;
			}
		}
		public int PropertyPrivateIndex
		{
			get
			{
				return this.iPropertyPrivate;
			}
		}
		public int EnumPublicIndex
		{
			get
			{
				return this.iEnumPublic;
			}
		}
		public int EnumProtectedIndex
		{
			get
			{
				return this.iEnumProtected;
			}
		}
		public int EnumInternalIndex
		{
			get
			{
				return this.iEnumInternal;
			}
		}
		public int EnumPrivateIndex
		{
			get
			{
				return this.iEnumPrivate;
			}
		}
		public int StructPublicIndex
		{
			get
			{
				return this.iStructPublic;
			}
		}
		public int StructProtectedIndex
		{
			get
			{
				return this.iStructProtected;
			}
		}
		public int StructInternalIndex
		{
			get
			{
				return this.iStructInternal;
			}
		}
		public int StructPrivateIndex
		{
			get
			{
				return this.iStructPrivate;
			}
		}
		/// <summary>
		/// The four indexer getters are private, so outside code reaches indexer icons only through
		/// getElementImageIndex or getElementImage.
		/// </summary>
		private int IndexerPublicIndex
		{
			get
			{
				return this.iIndexerPublic;
			}
		}
		private int IndexerProtectedIndex
		{
			get
			{
				return this.iIndexerProtected;
			}
		}
		private int IndexerInternalIndex
		{
			get
			{
				return this.iIndexerInternal;
			}
		}
		private int IndexerPrivateIndex
		{
			get
			{
				return this.iIndexerPrivate;
			}
		}
		public int EventPublicIndex
		{
			get
			{
				return this.iEventPublic;
			}
		}
		public int EventProtectedIndex
		{
			get
			{
				return this.iEventProtected;
			}
		}
		public int EventInternalIndex
		{
			get
			{
				return this.iEventInternal;
			}
		}
		public int EventPrivateIndex
		{
			get
			{
				return this.iEventPrivate;
			}
		}
		public int DelegatePublicIndex
		{
			get
			{
				return this.iDelegatePublic;
			}
		}
		public int DelegateProtectedIndex
		{
			get
			{
				return this.iDelegateProtected;
			}
		}
		public int DelegateInternalIndex
		{
			get
			{
				return this.iDelegateInternal;
			}
		}
		public int DelegatePrivateIndex
		{
			get
			{
				return this.iDelegatePrivate;
			}
		}
		/// <summary>
		/// The same position the int overload returns for KIND_NAMESPACE with any access code.
		/// </summary>
		public int NamespaceIndex
		{
			get
			{
				return this.iNamespace;
			}
		}
		/// <summary>
		/// Always 0 once construction succeeds: Empty.ico loads first and lands at 0, and a failed
		/// load returns 0 as well.
		/// </summary>
		public int EmptyIndex
		{
			get
			{
				return this.iEmptyIndex;
			}
		}
	}
}
