/*
 * Keeps an ordered list of FQNChainTerm objects, each built from one element id, outermost
 * ancestor first. Built from a uin, it finds the element and walks parent links up to the top; the
 * parameterless constructor starts empty for AddFirst and AddLast. AsText joins the terms' texts
 * with backslashes.
 */
using System;
using System.Collections;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Utils.FQName;

namespace Elrevia.Together.Model3.Uniquename.Fqname
{
	class FQNChain : IFQNChain
	{
		#region Fields

		ArrayList termList;
		Element element;

		#endregion
		
		public FQNChain()
		{
			termList = new ArrayList();
		}

		public FQNChain( String sourceUin )
		{
			// An unknown uin leaves element null, so the chain is empty.
			this.element = ModelAccess.getInstance().findElement(sourceUin);
			BuildChainTerms();
		}

		private void BuildChainTerms()
		{
			termList = new ArrayList();

			Element element = this.element;
			while( element != null )
			{
				int id = element.getUniqueName().getID();
				termList.Add( new FQNChainTerm( id ) );
				element = element.getParent();
			}
			// Ids are collected from the element upward, so reversing puts the root first: element
			// C under B under A yields A, B, C.
			termList.Reverse();
		}

		public int getCount()
		{
			return termList.Count;
		}

		public IFQNChainTerm getFQNChainTerm (int nIndex)
		{
            return this[nIndex];
		}

		public String getAsText()
		{
			return AsText;
		}
		
		#region Properties

		public int Count
		{
			get
			{
                return getCount();
			}
		}

		public FQNChainTerm this[ int nIndex ]
		{
			get
			{
				return (FQNChainTerm) termList[nIndex];
			}
		}

		#endregion

		#region Methods

		public void AddFirst( FQNChainTerm objChainTerm )
		{
			termList.Insert( 0, objChainTerm );
		}

		public void AddLast( FQNChainTerm objChainTerm )
		{
			termList.Add( objChainTerm );
		}

		/// <summary>
		/// Returns null instead of throwing when the chain is empty.
		/// </summary>
		public FQNChainTerm RemoveFirst()
		{
			FQNChainTerm term = null;
			if (termList.Count > 0)
			{
				term = this[0];
				termList.RemoveAt(0);
			}
			return term;
		}

		public FQNChainTerm RemoveLast()
		{
			FQNChainTerm term = null;
			if (termList.Count > 0)
			{
				term = this[termList.Count - 1];
				termList.RemoveAt(termList.Count - 1);
			}
			return term;
		}

		#endregion

		#region AsText
		
		public String AsText
		{
			get
			{
				String sFQNChain = "";
				for(int i = 0; i < termList.Count; i++)
				{
					if (i > 0)
					{
						sFQNChain += '\\';
					}

					sFQNChain += this[i].AsText;
				}
				return sFQNChain;
			}
		}

		#endregion
	}

}
