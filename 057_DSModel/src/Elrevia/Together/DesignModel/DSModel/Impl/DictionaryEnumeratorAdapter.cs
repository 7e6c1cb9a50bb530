using System;
using System.Collections;

namespace Elrevia.Together.DesignModel.DSModel.Impl
{
	/// <summary>
	/// This class makes it easier to iterate over the ht of properties
	/// because we don't need a nested loop anymore. We just give this
	/// class an hashtable and its the List of values. It does all further
	/// Work and Pops out every Name and Value.
	/// 
	/// The reason why we need this class is to hide the implementation
	/// with the multi properties. So this class pretends a one key to
	/// one value hastabple.
	/// </summary>
	internal class DictionaryEnumeratorAdapter : IDictionaryEnumerator
	{
		/// <summary>
		/// Flattens a name-to-DSMultiProperty table into one entry per value: for a property with
		/// values a and b, the entries are (name, a) and (name, b).
		/// </summary>
		IEnumerator											 enumCurrentProp;
		IDictionaryEnumerator								 oHt;
		bool												 finished = false;
		
		// --------------
		// constructors
		// --------------

		public DictionaryEnumeratorAdapter(IDictionary htSource)
		{
			oHt = htSource.GetEnumerator();
		}
		
		// ------------------------
		// IEnumerator (IDSProperty)
		// ------------------------
		public DictionaryEntry Entry
		{
			get { return new DictionaryEntry(Key, Value); }
		}

		public Object Key
		{
			get
			{
				string strKey = null;
				if (!finished)
				{
					// Reads the key of the current hashtable entry, which stays on the property
					// whose values are being walked.
					strKey = oHt.Key as string;
				}
				return strKey;
			}
		}

		public Object Value
		{
			get
			{
				if (enumCurrentProp == null)
					return null;

				if (enumCurrentProp.Current == null)
					return null;

				return ((IDSProperty)enumCurrentProp.Current).Value;
			}
		}

		public Object Current
		{
			get
			{
				return Entry;
			}
		}
		
		public bool MoveNext()
		{
			bool moved = false;
			if (!finished)
			{
				if (enumCurrentProp != null)
				{
					moved = enumCurrentProp.MoveNext();
				}
				// When the current property's values run out, the outer enumerator advances until
				// a property with at least one value is found; empty ones are skipped.
				if (!moved)
				{
					while (true)
					{
						// Weiter durch Hashtable iterieren.
						moved = oHt.MoveNext();

						if (!moved)
						{	// Ende erreicht.
							// Alle Properties wurden bearbeitet.
							finished = true;
							break;
						}
						else
						{
							// Jetzt die nächste Propertie aus dem List zur enumCurrentProp packen.
							DSMultiProperty dsMultiProp = oHt.Value as DSMultiProperty;
							// Every value in the table is assumed to be a DSMultiProperty; any
							// other type gives a null here and throws.
							enumCurrentProp = dsMultiProp.AsList().GetEnumerator();
							moved = enumCurrentProp.MoveNext();
						}

						if (moved)
							break;
					}
				}
			}
			return moved;
		}

		public void Reset()
		{
			// Resets only the inner state; finished is not cleared, so after reaching the end a
			// reset enumerator still yields nothing.
			enumCurrentProp = null;
			oHt.Reset();
		}
	}
}
