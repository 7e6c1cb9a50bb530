using System.CodeDom.Compiler;
using System.Collections;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Utils.FQName;

namespace Elrevia.Together.Model3.Uniquename.Fqname
{
	/// <summary>
	/// 'Fully Qualified Name' Chain Term implementation
	/// This object stores location information completely resolved to the elemnts.
	/// This object is used by a Full Qualified Name object, to define parent chian of locations.
	/// Location information is stored as collection of FQN terms separated with '$' delimiter.
	/// 
	/// A full qualified name of a TG element has the following structure:
	/// <TGModelElement_Personal Data>.<TGModelElement_Location>
	/// where <TGModelElement_Location is defined as follows:
	/// <TGModelElement_Location ::= <Umph1>
	///						    ['.'<Umph2>]*
	/// where <Umph1> is defined as follows:
	/// <Umph1 ::= <MetaclassValue_Umph1>['('<TGCoreElement_FullQualifiedName>')']
	/// where <Umph2> is defined as follows:
	/// <Umph2 ::= <MetaclassValue_Umph2>['('<TGCoreElement_FullQualifiedName>')']
	/// </summary>
	internal class FQNChainTerm: IFQNChainTerm
	{
		/// <summary>
		/// Only the element id is stored; Metaclass and AsText are resolved from it, so this term
		/// reflects the model element's current state.
		/// </summary>
		public FQNChainTerm( int id ) 
		{
			m_id = id;
		}

		/// <summary>
		/// Constructore takes an FQN text, and parses it.
		/// </summary>
		/// <param name="sSource"></param>
		public FQNChainTerm( string sSource )
		{
			// Tokens come from splitting on '|' and are trimmed; an empty source still yields one
			// empty token.
			ArrayList lstTokens = new ArrayList();
			FQNTerm.ParseText( sSource, '|', lstTokens );
			m_objFQNTerm = new FQNTerm();
			int nTokenCnt = lstTokens.Count;
			for( int nCount = 0; nCount < nTokenCnt; nCount++ )
			{
				string sToken = (string)lstTokens[nCount];
				// The first token is the metaclass and every later token becomes a parameter of
				// the term, in input order.
				if( nCount == 0 )
				{
					// This field is separate from the Metaclass property, which reads and writes
					// the model element found by id.
					m_sMetaclass = sToken;
				}
				else
				{
					m_objFQNTerm.AddParameter( sToken );
				}
			}
		}

		#region IFQNChainTerm members
		public string getMetaclass()
		{
			return Metaclass;
		}

		public IFQNTerm getPersonalData()
		{
			return PersonalData;
		}	

		public string getAsText()
		{
			return AsText;
		}

		#endregion	

		#region public properties

		/// <summary>
		/// Metaclass on this Chain level.
		/// </summary>
		public string Metaclass
		{
			get
			{
				string sMetaclass = null;
				// Returns null when no element with this id is found; the setter then does
				// nothing.
				PropertyMap element = (PropertyMap)ModelAccess.getInstance().findElement( m_id );
				if( null != element )
				{
					sMetaclass = element.getPropertyValue ( "$metaclass" );
				}
				return sMetaclass;
			}
			set
			{
			    PropertyMap element = (PropertyMap)ModelAccess.getInstance().findElement( m_id );
			    if( null != element )
			    {
				    element.setPropertyValue ( "$metaclass", value );
			    }
			}		
		}

		/// <summary>
		/// Personal data of this Chain level.
		/// This value is always null.
		/// </summary>
		public FQNTerm PersonalData
		{
			get
			{
				return null;
			}
		}

		/// <summary>
		/// Retrieves this FQN as text.
		/// </summary>
		public string AsText
		{
			get
			{
				// The text form is only the decimal id, for example 42 gives "42", not the
				// metaclass or any parameters.
				string sAsText = m_id.ToString();
				return sAsText;
			}
		}
		#endregion
		#region private variables
		private string m_sMetaclass;
		private FQNTerm m_objFQNTerm;
		private int m_id;
		#endregion
	}
}
