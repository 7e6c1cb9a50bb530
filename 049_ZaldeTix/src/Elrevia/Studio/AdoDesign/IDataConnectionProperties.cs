/*
 * Describes a property bag for connection settings that is keyed by property name and holds object
 * values. It has completeness and extensibility flags, a change event, per-name add, remove and
 * reset, and string parsing. It also formats itself two ways and can test the connection through a
 * service provider.
 */
using System;

namespace Elrevia.Studio.AdoDesign
{
public interface IDataConnectionProperties
{
	bool IsComplete { get; }
	bool IsExtensible { get; }

	object this [ string propertyName ] { get; set; }
   
	event EventHandler PropertyChanged;

	void Add ( string propertyName );
	bool Contains ( string propertyName );
	void Parse ( string s );
	void Remove ( string propertyName );
	void Reset ();
	void Reset ( string propertyName ); 
	void Test ( IServiceProvider serviceProvider );
	string ToDisplayString ();
	string ToFullString ();

} // interface IDataConnectionProperties

}
