using System;

using Elrevia.Together.OpenAPI3.ModuleManager.Basics;
using Elrevia.Together.UMLDiagrams1x.Common.Diagram.Shapes;
using Elrevia.Together.Ocl.Model.Shapes;

namespace Elrevia.Together.Ocl.Model.Shapes
{
	/// <summary>
	/// Entity that contains all the diagram resources.<br>
	/// It will be instanciated when openapi3 command DIAGRAM is executed.<br>
	/// All implementations of this abstract class are instanciated, what means that
	/// there should not be more than one implementation per project.
	/// </summary>
	/// <see>Elrevia.Together.OpenAPI3.core.ModuleManager.Basics.DiagramExtensionProvider</see>
	internal class DiagramProvider : DiagramExtensionProvider
	{
		#region Constructors

		public DiagramProvider(string group) : base(group)
		{
			initViewmap();
			// Each level gets two decorators, one built with true and one with false. The offsets
			// are -14/-6 at the top level and -12/0 at the inner level.
			addTopDecorators(new ConstraintDecorator(true, -14F, -6F, 6));
			addTopDecorators(new ConstraintDecorator(false, -14F, -6F, 6));
			addInnerDecorators(new ConstraintDecorator(true, -12F, 0F, 6));
			addInnerDecorators(new ConstraintDecorator(false, -12F, 0F, 6));
		}

		#endregion

		#region Private methods

		/// <summary>
		/// Registers the decorator on top-level classifier kinds under the "Top" position.
		/// </summary>
		private void addTopDecorators(ConstraintDecorator decorator)
		{
			//Tags for top level
			addDecorator(new object[] { "ConstraintIcon", "mt:design:Class", null, "Top", decorator });
			addDecorator(new object[] { "ConstraintIcon", "mt:design:Interface", null, "Top", decorator });
			addDecorator(new object[] { "ConstraintIcon", "mt:design:AssociationClass", null, "Top", decorator });
			addDecorator(new object[] { "ConstraintIcon", "mf:Classifier", null, "Top", decorator });
		}

		/// <summary>
		/// Registers the decorator on members and nested classifiers under the "Inner" position,
		/// and also on the older "mt:" element kinds.
		/// </summary>
		private void addInnerDecorators(ConstraintDecorator decorator)
		{
			//Tags for inner level
			addDecorator(new object[] { "ConstraintIcon", "mt:design:Attribute", null, "Inner", decorator });
			addDecorator(new object[] { "ConstraintIcon", "mt:design:Operation", null, "Inner", decorator });

			//Supporting old model
			addDecorator(new object[] { "ConstraintIcon", "mt:Attribute", null, "Inner", decorator });
			addDecorator(new object[] { "ConstraintIcon", "mt:Operation", null, "Inner", decorator });

			//Nested elements
			addDecorator(new object[] { "ConstraintIcon", "mt:design:Class", null, "Inner", decorator });
			addDecorator(new object[] { "ConstraintIcon", "mt:design:Interface", null, "Inner", decorator });
			addDecorator(new object[] { "ConstraintIcon", "mt:design:AssociationClass", null, "Inner", decorator });
			addDecorator(new object[] { "ConstraintIcon", "mf:Classifier", null, "Inner", decorator });
		}

		private void initViewmap()
		{
			// "ConstraintLink" reuses the note link viewmap, so a constraint connects to its owner
			// the way a note does.
			addViewmap(new object[] { "ConstraintLink", new NoteLinkViewmap() });
			addViewmap(new object[] { "Constraint", new ConstraintViewmap() });
		}

		#endregion
	}
}
