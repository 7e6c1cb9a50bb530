using System;
using System.Collections;

namespace Elrevia.Together.DesignModel.DSModel
{
	/// <summary>
	/// An element of the design storage: a package, a diagram or an element on a diagram, with its
	/// named properties (a property may hold several values) and its child elements.
	/// </summary>
	public interface IDSElement
	{
		string Uid { get; set; }

		int Id { get; set; }

		IDSElement Parent { get; }

		/// <summary> The uid of the model element that this reference shows. </summary>
		string OriginUid { get; set; }

		bool IsReference { get; }

		bool IsLink { get; }

		bool IsShortcut { get; set; }

		/// <summary> The (first) value of the property, null if it is not set. </summary>
		string getProperty(string sName);

		/// <summary> Sets the property; a null value removes it. </summary>
		void setProperty(string sName, string sValue);

		/// <summary> Property names with their values. </summary>
		IDictionaryEnumerator getProperties();

		/// <summary> Every value of every property, as IDSProperty. </summary>
		IEnumerable GetProperties();

		/// <summary> The values of one property, as IDSProperty. </summary>
		IEnumerable GetProperties(string sPropertyName);

		bool canAddProperty(string sName, string sValue);

		/// <summary> Adds another value to a property. </summary>
		IDSProperty addProperty(string sName, string sValue);

		void ClearProperties();

		ICollection GetChildElements();

		object accept(IDSVisitor visitor);

		bool Delete();

		void Unlink();
	}

	/// <summary> One value of a property of a design element. </summary>
	public interface IDSProperty
	{
		string Name { get; }

		string Value { get; set; }

		IDSMultiProperty Owner { get; }
	}

	/// <summary> The values that one property of a design element holds. </summary>
	public interface IDSMultiProperty
	{
		string Name { get; }

		string Value { get; set; }

		IDSProperty this[int index] { get; }

		IDSProperty Set(string value);

		IDSProperty Add(string value);

		void Remove(IDSProperty property);

		IDSElement DSElement { get; }

		IList AsList();

		bool HasValue(string value);

		bool IsMultiple { get; }
	}

	/// <summary> A node or link of a package or a diagram, or a reference on a diagram to a model element. </summary>
	public interface IDSDiagramElement : IDSElement
	{
		/// <summary> The file storage (package or diagram) that keeps this element. </summary>
		IDSStorage Storage { get; set; }

		/// <summary> The uid of a link's source. </summary>
		string getSource();

		void setSource(string uid);

		/// <summary> The uid of a link's destination. </summary>
		string getDestination();

		void setDestination(string uid);

		string getReferencedEntityType();
	}

	/// <summary> A design element kept in a file of its own: a package or a diagram. </summary>
	public interface IDSStorage : IDSElement
	{
		string FileName { get; set; }

		string FullPath { get; }

		string Path { get; }

		bool IsReadonly { get; }

		bool IsLibrary { get; }

		bool CanSetName(string newName);

		/// <summary> The file that keeps the storage's data. </summary>
		string GetDataFile();

		IDSDiagramElement CreateLink(IDSElement parent, string uid);

		IDSDiagramElement CreateLink(string metaclass, IDSElement parent);

		IEnumerable GetCachedChildElements();

		string getVersion();

		bool isDirty();

		void setDirty(bool flag, bool fileToo);
	}

	/// <summary> A package: its model elements, subpackages and diagrams. </summary>
	public interface IDSPackage : IDSStorage
	{
		string Project { get; }

		bool IsProject { get; }

		string QualifiedName { get; }

		IDSDiagram DefaultDiagram { get; }

		string getLocation();

		IDSDiagramElement CreateNode(IDSElement parent, string uid);

		IDSDiagramElement CreateNode(IDSElement parent, string uid, IDSElement anchor, bool before);

		IDSDiagramElement CreateNode(string metaclass, IDSElement parent, IDSElement anchor, bool before);

		IDSDiagramElement CreateNode(string metaclass, IDSElement parent);
	}

	/// <summary> A diagram: the references to model elements that it shows, with their view properties. </summary>
	public interface IDSDiagram : IDSStorage
	{
		IDSDiagramElement CreateReference(IDSElement parent, string uid, string originUid, string entityType);

		void Clear();
	}
}
