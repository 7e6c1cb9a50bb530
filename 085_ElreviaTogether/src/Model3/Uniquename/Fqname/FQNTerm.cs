using System;
using System.Collections;
using System.Text;
using Elrevia.Together.OpenAPI3.Model.Utils.FQName;

namespace Elrevia.Together.Model3.Uniquename.Fqname
{
	/// <summary>
	/// Implementation of 'Fully Qualified' Term.
	/// This object stores personal data of a TG model element. It contains an variable number of
	/// metaclass tokens and FQN objects for a refernced element (if any).
	/// 
	/// Personal Data is a collection of terms separated by '.' delimiters.
	/// A FQN term can have one root and 0 or more attributes.
	/// Root term can be used to designate a model element, in this case it represents the metaclass.
	/// In case this term defines an attribute on a TG element, it represents the attribute name.
	/// Attributes always are separated by '|' delimiter.
	/// </summary>
	internal class FQNTerm: IFQNTerm
	{
		/// <summary>
		/// Parses the given text, split it to tokens using the provided delimitor char,
		/// and returns the tokens in a string collection.
		/// </summary>
		/// <param name="sSource"></param>
		/// <param name="chDelimiter"></param>
		/// <param name="arrOut"></param>
		public static void ParseText( string sSource, char chDelimiter, ArrayList arrOut )
		{
		    // Split keeps empty tokens, so "a||b" gives three tokens, the middle one empty.
		    string[] saTokens = sSource.Split( chDelimiter );
		    int nCount = saTokens.Length;
		    for( int nItem=0; nItem < nCount; nItem++ )
			{
			    // Trimming means whitespace around delimiters is not kept in the stored tokens.
			    string sToken = saTokens[nItem].Trim();
			    arrOut.Add( sToken );
			}
		}

		#region members
		private readonly ArrayList m_alsTermParameters = new ArrayList();
		private readonly ArrayList m_alsChainTerms = new ArrayList();
		private bool m_bIsReference = false;
		#endregion

		#region constructors
		public FQNTerm()
		{
		}

		/// <summary>
		/// Parses the given text and creates the attributes and references (if any) on
		/// this term.
		/// </summary>
		/// <param name="sSource"></param>
		public FQNTerm( string sSource )
		{
		    ArrayList arrTokens = new ArrayList();
		    // The first '$' segment holds the parameters and every later segment is parsed as a
		    // nested FQName.
		    FQNTerm.ParseText( sSource, '$', arrTokens );
		    int nTokenCount = arrTokens.Count;
		    for( int nCount = 0; nCount < nTokenCount; nCount++ )
			{
			    string sToken = (string)arrTokens[nCount];
			    if( nCount == 0 )
				{
				    // Adds to the existing parameter list; this only runs once per constructor, on
				    // the first segment.
				    ParseText(sToken,'|', m_alsTermParameters );
				    if(m_alsTermParameters.Count > 0)
				    {
				        int nCheck = m_alsTermParameters.Count - 1;
				        string sTest = (string)m_alsTermParameters[nCheck];
				        // A trailing "tgref" parameter is turned into the reference flag and
				        // removed, so "a|tgref" gives parameter "a" with IsReference true.
				        if("tgref".Equals(sTest))
				        {
				            m_bIsReference = true;
				            m_alsTermParameters.RemoveAt(nCheck);
				        }
				    }
				}
				else
				{
					FQName objFQN = new FQName( sToken );
					m_alsChainTerms.Add( objFQN );
				}
			}
		}
		#endregion

		#region interface IFQNTerm

		/// <summary>
		/// Retrieves the count of parameters, wich can be accessed using getParameter.
		/// Paramnters are FQN parameters separated by '|' delimiter in full qualified name.
		/// </summary>
		/// <returns>Paeameter count.</returns>
		public int getParameterCount( )
		{
			return ParameterCount;
		}

		/// <summary>
		/// Retrieves a parameter.
		/// </summary>
		/// <param name="nIndex">The index of the parameter to retrieve. This index is 0-based.</param>
		/// <returns>String value of the parameter.</returns>
		public string getParameter( int nIndex )
		{
			return getParameterAt(nIndex);
		}

		/// <summary>
		/// Retrieves the nested FQN count.
		/// </summary>
		/// <returns>Nested FQN count.</returns>
		public int getFQNameCount( )
		{
			return FQNameCount;
		}

		/// <summary>
		/// Retrieves a nested FQN.
		/// </summary>
		/// <param name="nIndex"></param>
		/// <returns></returns>
		public IFQName getFQName( int nIndex )
		{
			return getFQNameAt(nIndex);
		}

		/// <summary>
		/// Gets FQN as string.
		/// </summary>
		/// <returns>FQN as string.</returns>
		public string getAsText( )
		{
			return AsText;
		}
		#endregion
		#region Text parse and save methods

		/// <summary>
		/// Copies all text and parameter values from the given object to this one.
		/// </summary>
		/// <param name="objSource"></param>
		public void CopyFrom( FQNTerm objSource )
		{
		    // Existing contents are discarded first so that the copy replaces them rather than
		    // adding to them.
		    m_alsTermParameters.Clear();
		    m_alsChainTerms.Clear();
			int nObjParameterCnt = objSource.ParameterCount;
			for( int nParamIndex=0; nParamIndex < nObjParameterCnt; nParamIndex++ )
			{
			    m_alsTermParameters.Add( objSource.getParameterAt( nParamIndex ) );
			}
			int nFQNSourceCnt = objSource.FQNameCount;
			for( int nNestedFQNIndex=0; nNestedFQNIndex < nFQNSourceCnt; nNestedFQNIndex++ )
			{
			    // Nested names are deep-copied, so later edits to the source do not reach this
			    // term.
			    m_alsChainTerms.Add( objSource.getFQNameAt( nNestedFQNIndex ).Copy( ) );			
			}
		    m_bIsReference = objSource.m_bIsReference;
		}

		/// <summary>
		/// Creates copy of this FQN term object.
		/// </summary>
		/// <returns></returns>
		public FQNTerm Copy()
		{
		    FQNTerm objCopy = new FQNTerm();
			for( int nParamIndex = 0; nParamIndex < ParameterCount; nParamIndex++ )
			{
				objCopy.AddParameter( getParameterAt( nParamIndex ) );
			}
			for( int nNestedFQNIndex=0; nNestedFQNIndex < FQNameCount; nNestedFQNIndex++ )
			{
			    objCopy.AddFQName( getFQNameAt( nNestedFQNIndex ).Copy( ) );
			}
			objCopy.m_bIsReference = m_bIsReference;
			return objCopy;
		}
		#endregion

		#region public properties

		/// <summary>
		/// Gets the number of parameters for FQN. Valid indices are  0 to parameterCount-1.
		/// </summary>
		public int ParameterCount
		{
			get
			{
				return m_alsTermParameters.Count;
			}
		}

		/// <summary>
		/// Gets the string for parameter at given index.
		/// </summary>
		/// <param name="nIndex"></param>
		/// <returns></returns>
		public string getParameterAt(int nIndex)
		{
			return (string)m_alsTermParameters[nIndex];
		}

		/// <summary>
		/// Adds parameter to this FQN term.
		/// </summary>
		/// <param name="sWord"></param>
		public void AddParameter( string sWord )
		{
			m_alsTermParameters.Add( sWord );
		}

		/// <summary>
		/// Sets parameter value at a given index.
		/// </summary>
		/// <param name="sWord"></param>
		/// <param name="nIndex"></param>
		public void SetParameterAt( string sWord, int nIndex)
		{
			// Indices beyond the current count are ignored silently; no parameter is appended.
			if( nIndex < m_alsTermParameters.Count)
			{
				m_alsTermParameters[nIndex] = sWord;
			}
		}

		/// <summary>
		/// Gets the number of nested FQN terms.
		/// </summary>
		public int FQNameCount
		{
			get
			{
				return m_alsChainTerms.Count;
			}
		}

		/// <summary>
		/// Accesses a nested FQN  at a given index.
		/// </summary>
		/// <param name="nIndex"></param>
		/// <returns></returns>
		public FQName getFQNameAt(int nIndex)
		{
			return (FQName)m_alsChainTerms[nIndex];
		}

		/// <summary>
		/// Adds a new FQN term.
		/// </summary>
		/// <param name="objFQN"></param>
		public void AddFQName( FQName objFQN )
		{
			m_alsChainTerms.Add( objFQN );
		}		
		#endregion

		#region interface IText members

		/// <summary>
		/// Gets this FQN term as string.
		/// </summary>
		public string AsText
		{
			get
			{
				StringBuilder objText = new StringBuilder( 128 );
				int nParameterCount;
				for( nParameterCount=0; nParameterCount < ParameterCount; nParameterCount++)
				{
					if( nParameterCount > 0 )
					{
						objText.Append( '|' );
					}
					objText.Append( getParameterAt(nParameterCount) );
				}
				// The reference flag is written back as a trailing "|tgref", mirroring the parse.
				// Parameters "a","b" with the flag give "a|b|tgref". With no parameters this gives
				// a leading "|".
				if(m_bIsReference)
				{
				    objText.Append('|');
				    objText.Append("tgref");
				}
				int nFQNameCount = FQNameCount;
				if( nFQNameCount > 0)
				{
					// Each nested name follows a '$', so "a" with two nested names gives "a$x$y",
					// which the string constructor splits back the same way.
					objText.Append( '$' );
					for( int nNestedFQNIndex=0; nNestedFQNIndex < nFQNameCount; nNestedFQNIndex++ )
					{
						if( nNestedFQNIndex > 0 )
						{
							objText.Append( '$' );
						}
						objText.Append( getFQNameAt( nNestedFQNIndex ).AsText );
					}
				}
				return objText.ToString();
			}
		}

		public bool IsReference
		{
		    get
		    {
		        return this.m_bIsReference;
		    }
		    set
		    {
		        this.m_bIsReference = value;
		    }
		}
		#endregion

	}
}
