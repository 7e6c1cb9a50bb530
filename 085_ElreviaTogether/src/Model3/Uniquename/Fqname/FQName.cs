/*
 * Wraps a uin for FQName computation: the constructor looks the element up once and keeps its
 * UniqueName, AsText returns the uin exactly as given, Prefix reads the UniqueName's domain, and
 * Metaclass finds the element again to read its "$metaclass" property. The Prefix and Metaclass
 * setters always throw.
 */
using System;

using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Utils.FQName;

namespace Elrevia.Together.Model3.Uniquename.Fqname
{
	/// <summary>
	/// Is for FQNames computation. Another utility class FQNTerm is for FQNames creation only from outside.
	/// </summary>
	class FQName : IFQName
	{
		String sourceUin = null;
		UniqueName uniqueName;

		private FQName()
		{
		}
		
		public FQName(String sourceUin)
		{
			this.sourceUin = sourceUin;
			Element element = ModelAccess.getInstance().findElement(sourceUin);
			// An unresolved uin leaves uniqueName null; getPrefix and getMetaclass read it, so
			// they need a uin that resolved here.
			if ( element != null )
			{
				uniqueName = element.getUniqueName();
			}
		}
		public String getPrefix()
		{
			return uniqueName.getDomain();
		}

		public String getMetaclass()
		{
			String metaclass = null;
			// Returns null when no element is found by the stored UniqueName.
			Element element = ModelAccess.getInstance().findElement(uniqueName);
			if ( element != null )
			{
				metaclass = element.getPropertyValue( "$metaclass" );
			}
			return metaclass;
		}

		public IFQNChain getLocationChain()
		{
            throw new Exception("Do not getLocationChain()");
		}

		public IFQNTerm getPersonalData()
		{
            throw new Exception("Do not getPersonalData()");
		}

		public String getAsText()
		{
			return AsText;
		}

		/// <summary>
		/// The copy shares the same UniqueName object instead of looking the uin up again.
		/// </summary>
		public FQName Copy()
		{
			FQName fqname = new FQName();
			fqname.sourceUin = this.sourceUin;
			fqname.uniqueName = this.uniqueName; 
			return fqname;
		}

		//*********** Added for VS Compatibility
		public String Prefix
		{
			get
			{
				return getPrefix();
			}
			set
			{
				throw new Exception("Cannot set Prefix from within FQName");
			}
		}

		public String Metaclass
		{
			get
			{
				return getMetaclass();
			}
			set
			{
				throw new Exception("Can not set metaclass from within FQName. Use setProperty()");
			}
		}
		public FQNChain LocationChain
		{
			get
			{
                return null;
			}
		}

		public FQNTerm PersonalData
		{
			get
			{
                return null;
			}
		}

		public String AsText
		{
			get
			{
				return sourceUin;
			}
		}
	}
}
