/*
 * Turns design-model elements, whether diagrams, packages or diagram elements, into
 * UniqueNameDescriptors. FindElement converts a uin to a uid and looks it up, loading the diagram
 * branch once if the lookup misses. It then works out which model element owns the result and
 * builds a DesignUniqueNameDescriptorAdapter only when that owner is an Entity. FindElementByFqn
 * searches a list of root elements in order and returns the first element whose qualified name
 * matches. bindModelElement binds a new entity and, if it matches a design package, registers the
 * package path with the folder watcher.
 */
using System.Collections.Generic;

using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.DesignModel.DSModel;
using Elrevia.Together.InternalAPI.Util;
using Elrevia.Together.OpenAPI3.Model.Extension.Performers;

namespace Elrevia.Together.ModelBasics.DesignPerformers
{
	public class FindDesignElementPerformer : Elrevia.Together.ModelBasics.BasicPerformers.BasicFindElementPerformer
	{
		protected override UniqueNameDescriptor FindElement( string uin )
		{
			string uid = DSUtils.UinHelper.getUid( uin );
			DesignUniqueNameDescriptorAdapter notFound = null;
			IDSElement element = null;
			IDSElement dsparent = null;
			Element parentModelElement = null;

			element = DesignModelAccess.Model.FindByUid( uid );

			// One retry after LoadDiagramBranch; if the uid is still unknown, the method returns
			// null.
			if ( element == null )
			{
				loadChildBrach( uin );
				element = DesignModelAccess.Model.FindByUid( uid );
			}

			if ( element != null )
			{
				if ( element is IDSDiagram )
					parentModelElement = ModelAccess.getInstance().findElement( element.Parent.Uid );
				else if ( element is IDSPackage )
				{
					// A package with no parent is owned by the model instance itself.
					dsparent = element.Parent;
					if ( dsparent != null )
					{
						parentModelElement = ModelAccess.getInstance().findElement( dsparent.Uid );
					}
					else
					{
						parentModelElement = ModelAccess.getInstance();
					}
				}
				else //if it is an diagram element;
				{
					IDSDiagramElement diagramElement = element as IDSDiagramElement;

					// A diagram element without a Parent falls back to its Storage as the owner.
					dsparent = diagramElement.Parent;
					if ( dsparent == null )
						dsparent = diagramElement.Storage;
					
					// A dependency link on a default diagram is owned by the link's source element
					// rather than by the diagram.
					if ( element.getProperty( "$metaclass" ) == "Dependency Link" || element.getProperty( "$metaclass" ) == "Dependency20" )
					{
						if ( dsparent is IDSDiagram && dsparent.getProperty( "$defaultDiagram" ) != null )
						{
							parentModelElement = ModelAccess.getInstance().findElement( DSUtils.UinHelper.getUin( diagramElement.getSource() ) );
						}
					}

					// This covers every other case, and also a dependency link whose source lookup
					// found nothing.
					if ( parentModelElement == null )
						parentModelElement = ModelAccess.getInstance().findElement( DSUtils.UinHelper.getUin( dsparent.Uid ) );
				}

				// If the owner is null or is not an Entity, notFound stays null and null is
				// returned.
				if ( parentModelElement != null && parentModelElement is Entity )
				{
					string metaclass = getMetaclass(element) ;

					if ( element is IDSDiagram )
					{	
						notFound = new DesignUniqueNameDescriptorAdapter( element, metaclass, element.getProperty( "$name" ), parentModelElement.getUniqueName().getUin() );
						// Only default diagrams, marked by a non-null "$defaultDiagram", also get
						// the owner's id as their auto source id.
						if ( element.getProperty( "$defaultDiagram" ) != null )
						{
							notFound.setAutoSourceId( parentModelElement.getUniqueName().getID() );
						}
					}
					else if ( element is IDSPackage )
					{
						notFound = new DesignUniqueNameDescriptorAdapter( element, metaclass, element.getProperty( "$name" ), parentModelElement.getUniqueName().getUin() );
					}
					else
					{
						notFound = new DesignUniqueNameDescriptorAdapter( element, metaclass, element.getProperty( "$name" ), parentModelElement.getUniqueName().getUin() );
					}
				}
			}
			return notFound;
		}
		
		/// <summary>
		/// Appends every root package; since it can run once per null or Model scope, the same
		/// roots may be added more than once.
		/// </summary>
		private void setRelevantRoots( List < IDSElement > roots )
		{
			foreach ( IDSPackage package in DesignModelAccess.Model.GetRoots() )
			{
				roots.Add( package );
			}
		}
		
		protected override UniqueNameDescriptor FindElementByFqn( string fqn, Element [ ] scopes )
		{
			List< IDSElement > relevantRoots = new List< IDSElement >();

			// With no scopes at all, the search covers every root package.
			if ( scopes == null || scopes.Length == 0 )
			{
				this.setRelevantRoots( relevantRoots );
			}
			else
			{
				foreach ( Element scope in scopes )
				{
					// A null scope or a Model scope expands to all roots; any other scope is
					// replaced by its design-model element.
					if ( scope != null && !( scope is Model ) )
					{
						IDSElement dsScope = DMPerformerUtil.FindDSElement( scope );
						relevantRoots.Add( dsScope );
					}
					else
					{
						this.setRelevantRoots( relevantRoots );
					}
				}
			}

			IDSElement foundElement = null;
			// The first match wins, so the order of the scopes decides which element is returned
			// when names repeat.
			foreach ( IDSElement relevantRoot in relevantRoots )
			{
				foundElement = find( relevantRoot, fqn );
				if ( foundElement != null ) break;
			}

			if ( foundElement == null ) return null;
			return new DesignUniqueNameDescriptorAdapter( foundElement );
		}//end findElementByFQN

		private IDSElement find( IDSElement root, string fullyQualifiedName )
		{
			string fqn = fullyQualifiedName;
			
			// Scans with DSUtils.Find and a predicate that compares each element's qualified name
			// with fqn, which the anonymous delegate captures.
			return DSUtils.Find( root, delegate( IDSElement element )
			{
				return fqn == DSUtils.UinHelper.getQualifiedName( element );
			} );
		}//end find

		protected string getMetaclass(IDSElement dsElement)
		{
			string metaclass = null;
			// Only a parentless package is reported as "Project"; every other element reports its
			// "$metaclass" property.
			if (dsElement is IDSPackage && dsElement.Parent == null)
			{
				metaclass = "Project";
			}
			else
			{
				metaclass = dsElement.getProperty( "$metaclass" ) as string;
			}
			return metaclass;
		}

		protected override void bindModelElement( Entity newEntity )
		{
			DMPerformerUtil.BindWithModel( newEntity );
			IDSPackage package = DesignModelAccess.Model.FindByUid( newEntity.getUniqueName().getUin() ) as IDSPackage;
			if ( package != null )
			{
				Package.FolderWatcher.Watcher.Add( package.Path, newEntity );
			}
		}

		/// <summary>
		/// Builds an entity template that carries dsElement as its "DSElement" object property. For
		/// a diagram element whose two ends both resolve, it sets Source and Destination to their
		/// ids. For a "Dependency Link" on a ReferenceCollection template, it replaces the
		/// template, through ref, with the source entity.
		/// </summary>
		private Entity convertToLinkStubIfRequested( IDSElement dsElement, string metaclass, ref Entity template )
		{
			Entity result = template.getModel().createEntityTemplate();
			result.setObjectPropertyValue( "DSElement", dsElement );

			if ( dsElement is IDSDiagramElement )
			{
				IDSDiagramElement dslink = (IDSDiagramElement) dsElement;
				string source = dslink.getSource();
				string dest = dslink.getDestination();

				if ( source != null && dest != null )
				{
					Element parent = ModelAccess.getInstance().findElement( DSUtils.UinHelper.getUin( source ) );
					Element child = ModelAccess.getInstance().findElement( DSUtils.UinHelper.getUin( dest ) );

					if ( parent != null && child != null )
					{
						if ( template is ReferenceCollection && metaclass == "Dependency Link" )
							template = parent as Entity;

						result.setPropertyValue( "Source", parent.getUniqueName().getID().ToString() );
						result.setPropertyValue( "Destination", child.getUniqueName().getID().ToString() );
					}
				}
			}

			return result;
		}

		/// <summary>
		/// Builds a reference-collection template that carries the diagram as its "DSElement"
		/// object property.
		/// </summary>
		private ReferenceCollection convertToReferenceCollectionStubIfRequested(Entity entityTemplate, IDSDiagram diagram)
		{
			ReferenceCollection result = entityTemplate.getModel().createReferenceCollectionTemplate( );
			result.setObjectPropertyValue( "DSElement", diagram );
			return result;
		}
		
		private void loadChildBrach( string uin )
		{
			DesignModelAccess.Model.LoadDiagramBranch( uin, false );
		}
	}//class FindDesignElementPerformer
}
