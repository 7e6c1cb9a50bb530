using System;
using System.Collections;
using Elrevia.Studio.Interop;
using Elrevia.SCI;
using Elrevia.Studio.ToolsAPI;

namespace Elrevia.Delphi.SCI
{
	/// <summary>
	/// Utility class that encapsulates operations for type system names check and correction.
	/// </summary>
	public class SourceUtil
	{
		/// <summary>
		/// Calls SourceUtil.GetSafeTypeName( name, container, null );
		/// </summary>
		/// <see cref="SourceUtil.GetSafeTypeName(System.String, Elrevia.SCI.SciContainer, System.Collections.IEnumerable)"/>
		public static string GetSafeTypeName( string name, SciContainer container )
		{
			return GetSafeTypeName( name, container, null );
		}
    		
		/// <summary>
		/// This method converts given base name to valid type name inside SciContainer
		/// passed as container parameter (it will be from unit, namespace or surrounding class
		/// context). Unique naming for nested types are based on spec D6.
		/// This method assumes that container.Objects() will return SciElement instances
		/// and uses SciElement.Name as check criteria.
		/// You can provide additional criterias containing in second parameter (memberNames) that should
		/// contain strings.
		/// </summary>
		public static string GetSafeTypeName( string baseName, SciContainer container, IEnumerable memberNames )
		{
			string result = baseName;
			// Keeps bumping the trailing number until the name clashes with nothing. For example,
			// "Foo" becomes "Foo1", and "Foo1" becomes "Foo2". A null or empty base name never
			// passes, so the loop would not end.
			while (!IsSafeTypeName( result, container, memberNames ))
			{
				result = NextAutomaticName( result );
			}
			return result;					
		}
						
		public static bool IsSafeTypeName(string typeName, SciContainer container, IEnumerable typeMemberNameList)
		{
			// check parameters
			if (typeName == null || container == null) 
				return false;
			// A type may not share the name of the namespace it is placed in.
			if (container is SciNamespace &&
				IsEqualsNames( (container as SciNamespace).Name, typeName, container.Language )) 
				return false;
			// check in all children within container:
			// 1) names of children (types and namespaces)
			if (ContainsName( typeName, container.Objects, container.Language )) 
				return false;
			// 2) names of additional members nonelements declared in this source	
			if (typeMemberNameList != null && ContainsName( typeName, typeMemberNameList, container.Language )) 
				return false;			
			// it's ok
			return true;
		}

		/// <summary>
		/// Checks if list contains entry with given name. Every item from list
		/// should have SciElement interface or be a string instance, or else
		/// assumed that it doesn't contain name and function returns false.
		/// </summary>
		public static bool ContainsName( string name, IEnumerable list, string language )
		{
			// A null name counts as present so that it is never treated as free.
			if (name == null) return true;
			foreach (object temp in list)
			{
				if (temp is SciElement && IsEqualsNames( name, (temp as SciElement).Name, language )) 
					return true;				
				if (temp is string &&  IsEqualsNames( name, (string)temp, language )) 
					return true;				
			}
			return false;
		}

		/// <summary>
		/// Compares to name strings accordingly to language rules.
		/// </summary>
		public static bool IsEqualsNames( string nameA, string nameB, string language )
		{
			// Null never equals anything. Names are compared case-insensitively only for "vbnet",
			// and exactly for every other language.
			if ( nameA == null || nameB == null ) return false;
			// Check language
			if (language.Equals( "vbnet" ))
			{
				// case-insensitive
				nameA = nameA.ToLower();
				nameB = nameB.ToLower();
			}
			return nameA.Equals( nameB );
		}

        /// <summary>
        /// This method converts string, containing digit (or digits) to string,
        /// containing digits with value greater than prev string
        /// </summary>
        public static string NextAutomaticName( string prevName )
        {
            // Splits off the trailing digits and increments them: "T9" gives "T10", and "abc"
            // gives "abc1". A name made only of digits runs the index below zero, and very long
            // digit runs overflow Int32.Parse.
            if (prevName == null || "".Equals( prevName )) return null;

            //Finding first ditit from the right that not a digit
            int i = prevName.Length;
            while(Char.IsNumber(prevName, --i));

            //string with name without digits
            string name = prevName.Substring(0, i + 1);
            int digit = 0;

            if (i + 1 < prevName.Length)
            {
                string strdigit = prevName.Substring(i + 1);
                digit = Int32.Parse(strdigit);
            }
            digit++;
            return name + digit;
		}
	}
}
