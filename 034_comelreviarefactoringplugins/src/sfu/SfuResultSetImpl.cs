using java.lang;
using java.util;


using com.elrevia.refactoring.plugins.searcher.references;
using com.elrevia.refactoring.plugins.util;
using com.elrevia.refactoring.plugins.util.preview;
using com.elrevia.refactoring.plugins.util.sci;
using com.elrevia.refactoring.service;
using com.elrevia.refactoring.service.sfu;

using com.elrevia.tg.sci;
using com.elrevia.tg.sci.enums;

namespace com.elrevia.refactoring.plugins.sfu
{
	/// <summary>
	/// Contains full find usages results with relations to
	/// usable URs for them
	/// </summary>
	
	public class SfuResultSetImpl : SfuResultSet
	{
		/// <summary>
		/// Each collection stays null until its getter is first called, then is built once and
		/// kept; later calls return fresh iterators over the same list, so the underlying search
		/// results are enumerated only once per kind.
		/// </summary>
		private Collection m_refResults = null, m_ovrResults = null, m_drvResults = null;
		private SfuParameters					m_params;
		private ReferenceSearchResults			m_searchResults;
		private bool							m_cancelled;
		
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="parameters">Parameters for getting the results</param>
		/// <param name="results">Reference search results</param>
		/// <param name="cancelled">Indicates if the search operation
		/// was cancelled (by default there is no cancelation support)</param>
		
		public SfuResultSetImpl (SfuParameters parameters, ReferenceSearchResults results,
		 bool cancelled)
		{
			m_params = parameters;
			m_searchResults = results;
			// The cancel flag is fixed at construction; isCancelled only reports it.
			m_cancelled = cancelled;
		}
		
		/// <summary>
		/// Returns parameters provided while searching
		/// </summary>
		/// <returns> The search parameters</returns>
		public virtual SfuParameters getParameters() 
		{ return m_params; }
		
		/// <summary>
		/// Returns all reference results
		/// </summary>
		/// <returns> Iterator for references</returns>
		public virtual SfuResultIterator getReferenceSearchResults() 
		{
			if (m_refResults == null)
				m_refResults = RefResults();
			return new ResultIteratorImpl (this, m_refResults.iterator());
		}
		
		/// <summary>
		/// Returns all overridings
		/// </summary>
		/// <returns> Iterator for overridings</returns>
		public virtual SfuResultIterator getOverridesSearchResults() 
		{
			if (m_ovrResults == null)
				m_ovrResults = OvrResults();
			return new ResultIteratorImpl (this, m_ovrResults.iterator());
		}
		
		/// <summary>
		/// Returns all derived classes
		/// </summary>
		/// <returns> Iterator for derived classes</returns>
		public virtual SfuResultIterator getDerivedSearchResults() 
		{
			if (m_drvResults == null)
				m_drvResults = DrvResults();
			return new ResultIteratorImpl (this, m_drvResults.iterator());
		}
		
		/// <summary>
		/// Enumerates the search references once, wrapping each in its own result; an empty
		/// enumeration yields an empty list, not null.
		/// </summary>
		private Collection RefResults()
		{
			Collection res = new LinkedList();
			SciReferenceEnumeration refs = m_searchResults.getReferences();
			while (refs.hasMoreElements())
				res.add( new RefResultImpl (this, refs.nextSciReference()));
			return res;
		}
		
		private Collection OvrResults()
		{
			Collection res = new LinkedList();
			SciMemberEnumeration ovrs = m_searchResults.getOverrides();
			while (ovrs.hasMoreElements())
				res.add( new OvrResultImpl (this, ovrs.nextSciMember()));
			return res;
		}
		
		/// <summary>
		/// Derived results are flattened to one entry per class part, so a class with several parts
		/// contributes several results, each with its own file and time stamp.
		/// </summary>
		private Collection DrvResults()
		{
			Collection res = new LinkedList();
			SciClassEnumeration drvs = m_searchResults.getDerived();
			while (drvs.hasMoreElements()) 
			{
				SciClass cl = drvs.nextSciClass();
				SciClassPartEnumeration parts = cl.getParts();
				while (parts.hasMoreElements())
					res.add( new DrvResultImpl (this, parts.nextSciClassPart()));
			}
			return res;
		}
		
		/// <summary>
		/// Cancelation support
		/// </summary>
		/// <returns> True if operation has been cancelled</returns>
		public virtual bool isCancelled() { return m_cancelled; }
    
		/// <summary>
		/// Iterator impl that doesn't support <code>remove</code> method
		/// </summary>
		
		private class ResultIteratorImpl : SfuResultIterator
		{
			private Iterator m_iter;
			private SfuResultSetImpl m_enclosing;
			
			/// <summary>
			/// Constructor
			/// </summary>
			/// <param name="iter"></param>
			
			public ResultIteratorImpl (SfuResultSetImpl enclosingInst, Iterator iter) 
			{
				this.m_enclosing = enclosingInst;
				m_iter = iter;
			}
		
			public virtual SfuResult nextResult() 
			{
				// The cast holds because the backing collections only ever receive result objects
				// built by this class.
				return (SfuResult) m_iter.next();
			}
		
			public virtual bool hasNext()
			{
				return m_iter.hasNext();
			}
		
			public virtual object next()
			{
				return m_iter.next();
			}
		
			/// <summary>
			/// Results are read-only through this iterator; removal always throws.
			/// </summary>
			public virtual void  remove()
			{
				throw new UnsupportedOperationException();
			}
		}
		
		/// <summary>
		/// Common part for references, overridings and derived classes
		/// </summary>
		
		private abstract class BaseResultImpl : SfuResult
		{
			private UsagePreviewNode m_upn;
			private SfuResultSetImpl m_enclosing;
			
			/// <summary>
			/// Creates appropriate UPN for the UR
			/// </summary>  
			/// <returns> UPN for the referrence</returns>
			public abstract UsagePreviewNode createUPN();
			
			/// <summary>
			/// Returns sci element corresponging to the reference result
			/// </summary>
			public abstract SciObject getSciObj();

			/// <summary>
			/// Returns the time stamp of the file containing the result
			/// </summary>
			/// <returns> The time stamp</returns>
			public abstract long getTimeStamp();

			/// <summary>
			/// Returns file containing the result
			/// </summary>
			/// <returns> The file containing the result</returns>
			public virtual SciFile getFile()
			{
				prepareUPN();
				// Open info may be null; in that case no file is known and null is returned.
				com.elrevia.refactoring.service.PreviewInfoNode.OpenInfo  p = m_upn.getOpenInfo (false);
				return  p != null ? p.getFile() : null;
			}

			/// <summary>
			/// Return namespace containing the result
			/// </summary>
			/// <returns> Namespace containing the result</returns>
			public virtual SciNamespace getNamespace()
			{
				// With no containing class the namespace is reported as null.
				SciClass cl = SciTools.getContainingClass (getSciObj());
				return  cl != null ? cl.getContainingNamespace() : null;
			}

			/// <summary>
			/// Returns the kind of the result (<code>null</code> in case
			/// of any reference)
			/// </summary>
			/// <returns> The kind of the result</returns>
			
			public abstract SfuResult.ResultKind getKind();

			/// <summary>
			/// Returns referenced element from the result
			/// </summary>
			/// <returns> The referenced element</returns>
			public abstract SciElement getReferencedElement();

			/// <summary>
			/// Returns the whole area of the result (including
			/// meta-info like annotations in javadoc-comments)
			/// </summary>
			/// <returns> Text location area for the result</returns>
			public virtual SciTextPositions getPositions()
			{
				prepareUPN();
				com.elrevia.refactoring.service.PreviewInfoNode.OpenInfo  p = m_upn.getOpenInfo (false);
				// Open info may be null; in that case no positions are known and null is returned.
				return  p != null ? new OpenInfoPositions(this, p) : null;
			}

			/// <summary>
			/// Returns the whole text of the result
			/// </summary>
			/// <returns> Text of the result</returns>
			public virtual string getText()
			{
				prepareUPN();
				return m_upn.getText();
			}

			/// <summary>
			/// Returns the area of the result pointing to its
			/// text ident
			/// </summary>
			/// <returns> Text location area corresponding to the
			/// ident</returns>
			public virtual SciTextPositions getTextPositions()
			{
				prepareUPN();
				return m_upn.getNamePositions();
			}
			
			private void  prepareUPN()
			{
				if (m_upn == null)
					m_upn = createUPN();
			}
			
			/// <summary>
			/// Constructor
			/// </summary>
			/// <param name="enclosingInst"></param>
			
			public BaseResultImpl (SfuResultSetImpl enclosingInst)
			{
				this.m_enclosing = enclosingInst;
				m_upn = null;
			}

			/// <summary>
			/// Text positions taken from the open info of a preview node
			/// </summary>
			public class OpenInfoPositions : SciTextPositions
			{
				private BaseResultImpl m_owner;
				public readonly com.elrevia.refactoring.service.PreviewInfoNode.OpenInfo info;

				public virtual int getStartOffset()
				{
					return info.getStart();
				}

				public virtual int getEndOffset()
				{
					return info.getEnd();
				}

				public virtual int getEndColumn()
				{
					throw new RuntimeException("The method or operation is not implemented.");
				}

				public virtual int getEndLine()
				{
					throw new RuntimeException("The method or operation is not implemented.");
				}

				public virtual int getStartColumn()
				{
					throw new RuntimeException("The method or operation is not implemented.");
				}

				public virtual int getStartLine()
				{
					throw new RuntimeException("The method or operation is not implemented.");
				}

				public OpenInfoPositions(BaseResultImpl owner, com.elrevia.refactoring.service.PreviewInfoNode.OpenInfo openInfo)
				{
					m_owner = owner;
					info = openInfo;
				}
			}
		}
		
		/// <summary>
		/// It implements reference search result
		/// </summary>
		private class RefResultImpl : BaseResultImpl
		{
			private SciReference m_ref;
			private long m_timeStamp;
			private SfuResultSetImpl m_enclosing;
			
			/// <summary>
			/// Constructor
			/// </summary>
			/// <param name="ref"> The reference found</param>
			
			public RefResultImpl (SfuResultSetImpl enclosingInst, SciReference @ref): base(enclosingInst)
			{
				this.m_enclosing = enclosingInst;
				m_ref = @ref;
				// The file time stamp is read here, at construction, rather than in getTimeStamp,
				// so it reflects the file when the result list was built.
				this.m_timeStamp = @ref.getContainingFile().getTimeStamp();
			}
			
			public override long getTimeStamp()
			{
				return m_timeStamp;
			}

			public override SciObject getSciObj()
			{
				return m_ref;
			}

			public override SciElement getReferencedElement()
			{
				return m_enclosing.m_searchResults.getReferencedElement (m_ref);
			}

			public override SfuResult.ResultKind getKind()
			{
				// A null kind marks a plain reference, as the base class contract states.
				return null;
			}

			public override UsagePreviewNode createUPN()
			{
				// Plain references pass false to the preview node, while overrides and derived
				// parts pass true.
				return new UsagePreviewNode (m_ref, false);
			}
		}
		
		/// <summary>
		/// It implements overide search result
		/// </summary>
      
		private class OvrResultImpl : BaseResultImpl
		{
			private SciMember m_ovr;
			private long m_timeStamp;
			private SfuResultSetImpl m_enclosing;
			
			/// <summary>
			/// Constructor
			/// </summary>
			/// <param name="ovr"> The overrides found</param>
			
			public OvrResultImpl (SfuResultSetImpl enclosingInst, SciMember ovr): base(enclosingInst)
			{
				this.m_enclosing = enclosingInst;
				m_ovr = ovr;
				// The file time stamp is read at construction, so it reflects the file when the
				// result list was built.
				this.m_timeStamp = ovr.getContainingFile().getTimeStamp();
			}

			public override long getTimeStamp()
			{
				return m_timeStamp;
			}

			public override SciObject getSciObj()
			{
				return m_ovr;
			}

			public override SciElement getReferencedElement()
			{
				// The referenced element is the member that this one overrides, as recorded in the
				// search results.
				return m_enclosing.m_searchResults.getOverriden (m_ovr);
			}

			public override SfuResult.ResultKind getKind()
			{
				return com.elrevia.refactoring.service.sfu.SfuResult.ResultKind.OVERRIDEN;
			}

			public override UsagePreviewNode createUPN()
			{
				return new UsagePreviewNode (m_ovr, true);
			}
		}
      
		/// <summary>
		/// It implements derived classes search result
		/// </summary>

		private class DrvResultImpl:BaseResultImpl 
		{
			private SciClassPart m_cpart;
			private long m_timeStamp;
			private SfuResultSetImpl m_enclosing;
			
			/// <summary>
			/// Constructor
			/// </summary>
			/// <param name="cls"> Class part, which extends the class searched</param>
			
			public DrvResultImpl (SfuResultSetImpl enclosingInst, SciClassPart cls): base(enclosingInst)
			{
				this.m_enclosing = enclosingInst;
				m_cpart = cls;
				// The file time stamp is read at construction and belongs to the containing file
				// of this part, which may differ between parts of the same class.
				this.m_timeStamp = cls.getContainingFile().getTimeStamp();
			}

			public override long getTimeStamp()
			{
				return m_timeStamp;
			}

			public override SciObject getSciObj()
			{
				return m_cpart;
			}

			public override SciElement getReferencedElement()
			{
				// The referenced element is the inherited class looked up from the class this part
				// belongs to, not from the part itself.
				return m_enclosing.m_searchResults.getInherited (m_cpart.getCorrespondingClass());
			}

			public override SfuResult.ResultKind getKind()
			{
				return com.elrevia.refactoring.service.sfu.SfuResult.ResultKind.DERIVED;
			}

			public override UsagePreviewNode createUPN()
			{
				return new UsagePreviewNode (m_cpart, true);
			}
		}
	}
}
