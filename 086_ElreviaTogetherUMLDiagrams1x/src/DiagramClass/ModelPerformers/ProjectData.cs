/*
 * Describes the project root and the top-level element kinds it accepts, through the five-argument
 * MetaData base rather than NodeMetaData.
 */
using System;
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;

namespace Elrevia.Together.UMLDiagrams1x.DiagramClass.ModelPerformers
{
	internal class ProjectData : MetaData
	{
		/// <summary>
		/// Constructor for the ProjectData class.
		/// </summary>
		public ProjectData() : base( "Category_Project", "mf:Project", "mt:Project", "Project", "Project" )
		{
			addChild( "rc:design:Namespace" );
			addChild( "rc:design:Class" );
			addChild( "rc:design:Interface" );
			addChild( "rc:design:AssociationClass" );
			addChild( "rc:design:AssociationClassLinkAspect" );
			addChild( "Object" );
			// Notes are not listed here, though PackageData accepts them.
			addChild( "Constraint" );
		}
	}
}
