/*
 * Generates VB.NET source text for an extract-method refactoring: the call that replaces the
 * selected code, the new method's header, its body, and single variable declarations.
 * createMethodDeclaration writes a header plus a closing End line, makePresentableDeclaration
 * trims that closing part for display, and createMethodBody writes the rewritten statements and
 * the closing line. Call and declaration both walk the parameter list in the same order, so
 * arguments line up with parameters and with the parmModifiers flags at the same index.
 */
using System;
using com.elrevia.tg.sci;
using com.elrevia.tg.sci.enums;
using VList=com.elrevia.refactoring.plugins.util.sci.collections.SciVariableList;
using Visibility=com.elrevia.refactoring.plugins.util.sci.Visibility;
using SciThrowList = com.elrevia.tg.sci.SciThrowList;
using SelectedStatementsSearcher=com.elrevia.refactoring.plugins.searcher.selection.SelectedStatementsSearcher;
using com.elrevia.refactoring.plugins.searcher.selection;
using TextUtils=com.elrevia.refactoring.plugins.util.TextUtils;
using System.Text;

namespace com.elrevia.refactoring.plugins.extractMethod
{
	public class ExtractMethodVBHelper : ExtractMethodBaseHelper
	{

		/// <summary>
		/// Accepts every selection; no VB-specific checks run before extraction.
		/// </summary>
		public override void checkOnPreparation(SelectedStatementsSearcher sss){
		}

		/// <summary>
		/// Returned by getVis in place of the visibility's own text for INTERNAL, as b is for
		/// PROTECTED_INTERNAL.
		/// </summary>
		static string gp;
		static string b;

		/// <summary>
		/// Builds the replacing statement. For example, variable x of type Integer,
		/// needsDeclaration true, method Calc and parameters a, b give "Dim x As Integer = Calc(a,
		/// b)"; with needsDeclaration false the result is "x = Calc(a, b)".
		/// </summary>
		public override string createCallText(SciVariable variableToReturn, bool needsDeclaration, String methodName, VList parameters, bool [] parmModifiers){
			StringBuilder call = new StringBuilder();
			if (variableToReturn != null) {
				if ( needsDeclaration ) {
					call.Append(
						"Dim"
							).Append( ' ' ).Append( variableToReturn.getName() );
					call.Append( ' ').Append("As").Append( ' ').Append( variableToReturn.getType().getText() ) ;
					call.Append( " = " ) ;
				}
				else {
					call.Append( variableToReturn.getName() ) ;
					call.Append( " = " ) ;
				}
			}

			call.Append( methodName ) ;
			call.Append( '(' ) ;
			// The first name is written on its own so commas fall only between names; an empty
			// list gives "Calc()".
			if(parameters.size()>0)
				call.Append( parameters.get(0).getName() ) ;
			for ( int i = 1 ; i < parameters.size() ; i++ ) {
				call.Append( ", " ) ;
				call.Append( parameters.get(i).getName() ) ;
			}
			call.Append( ")" ) ;
			return call.ToString() ;
		}

		/// <summary>
		/// Produces for example "Public Shared Function Calc(ByVal a As Integer, ...) As Integer",
		/// then a newline and "End Function ". A null returnValue makes it a Sub with no return
		/// type. parmModifiers is read at every parameter index (true means ByRef), so it must be
		/// at least as long as parameters.
		/// </summary>
		public override string createMethodDeclaration(bool isStatic, Visibility visibility, SciVariable returnValue, String methodName,VList parameters, bool [] parmModifiers, SciThrowList throwSpecs) {
			StringBuilder sb = new StringBuilder() ;
			//generate access modifier
			sb.Append( getVis( visibility ) ) ;
			sb.Append( ' ' ) ;
			// this modifier should be after method modifiers but VB.NET does
			// not support method modifiers at all.
			if (isStatic) {
				sb.Append("Shared ");
			}

			sb.Append( returnValue != null ? "Function " : "Sub " ) ;
			// generate method name
			sb.Append( methodName ) ;
			sb.Append( '(' ) ;
			// generate parameters
			if ( parameters.size() > 0 ) {
				sb.Append( parmModifiers[0] ? "ByRef " : "ByVal " ) ;
				sb.Append( parameters.get(0).getName() ) ;
				sb.Append( ' ' ).Append( "As" ).Append( ' ' ) ;
				sb.Append( parameters.get(0).getType().getText() ) ;
			}
			for ( int i = 1 ; i < parameters.size() ; i++ ) {
				sb.Append( ", " ) ;
				sb.Append( parmModifiers[i] ? "ByRef " : "ByVal " ) ;
				sb.Append( parameters.get(i).getName() );
				sb.Append( ' ' ).Append( "As" ).Append( ' ' );
				sb.Append( ' ' ) ;
				sb.Append( parameters.get(i).getType().getText() ) ;
			}
			sb.Append( ')' ) ;
			if ( returnValue != null ) {
				// add return type
				sb.Append( ' ' ).Append( "As" ).Append( ' ' ) ;
				sb.Append( returnValue.getType().getText() );
			}
			sb.Append( TextUtils.NL ).Append( "End " ).Append( returnValue != null ? "Function " : "Sub " ) ;
			return sb.ToString() ;
		}

		/// <summary>
		/// Cuts at the last "End" so only the header shows; if "End" is missing (-1) or sits at
		/// position 0, the text is returned unchanged.
		/// </summary>
		public override String makePresentableDeclaration(String declaration) {
			int ind = declaration.LastIndexOf("End") ;
			return ind <= 0 ? declaration : declaration.Substring(0, ind );
		}

		public override String createVariableDeclaration(SciVariable @var) {
			StringBuilder sb = new StringBuilder();
			sb.Append( "Dim " ).Append( @var.getName() ).Append(" As ").Append(@var.getType().getText()).Append( TextUtils.NL );
			return sb.ToString();
		}

		/// <summary>
		/// Emits a blank line, unindented Dim lines for varsToDeclare, and each selected object on
		/// its own bodyIndent-prefixed line. It then adds an optional Return and the End line at
		/// methodIndent, reading the objects enumeration to its end.
		/// </summary>
		public override String createMethodBody(VList varsToDeclare, VList parmPrototypes, SciObjectEnumeration objects, SciVariable returnValue, String methodIndent, String bodyIndent) {
			StringBuilder sb = new StringBuilder();

			sb.Append( TextUtils.NL );
			for ( int i = 0 ; i <	varsToDeclare.size() ; i++ ) {
				SciVariable var = varsToDeclare.get(i) ;
				sb.Append( "Dim" ).Append( ' ' ).Append( var.getName() ).Append( ' ' ).Append( "As" ).Append( ' ' ).Append( var.getType().getText() );
				sb.Append( TextUtils.NL );
			}
			if ( varsToDeclare.size() > 0 ) sb.Append( TextUtils.NL ) ;

			while ( objects.hasMoreElements()) {
				sb.Append( bodyIndent );
				SciObject o = objects.nextSciObject();

				StringBuilder depicted = new StringBuilder();
				// Statements of kind 12 are cast to declaration statements and rebuilt variable by
				// variable; any other object is copied as its text.
				if ( o is SciStatement && ((SciStatement) o).getKind() == 12 ) {
					SciDeclarationStatement decl = (SciDeclarationStatement) o;
					SciElementEnumeration elms = decl.elements();

					// False until the first kept variable writes "Dim "; later ones join the same
					// Dim after ", ".
					bool isNotComma = false;

					while ( elms.hasMoreElements()) {
						SciElement elm = elms.nextSciElement();
						if ( elm is SciVariable ) {
							SciVariable var = (SciVariable) elm;

							if ( !parmPrototypes.contains( var ) ) {
								if ( !isNotComma ) {
									depicted.Append( "Dim " );
									isNotComma = true;
								} else {
									depicted.Append( ", " );
								}

								SciType st = var.getType();

								int count = 0;
								// Counts '[' in the canonical type text, adding one "()" per
								// bracket after the type; two brackets give "x As T()()".
								int index = st.getCanonicalText().IndexOf( '[' );
								while ( index >=0 ) {
									count++;
									index = st.getCanonicalText().IndexOf( '[', index + 1 );
								}

								depicted.Append( var.getName() ).Append( " As " ).Append( st.getReferenceText() );
								while ( count-- > 0 )
								{
									depicted.Append("()");
								}

								SciExpression varInitExpr = var.getInitialValue();

								if ( varInitExpr != null ) {
									depicted.Append( " = " ).Append( varInitExpr.getText() );
								}
							} else {
								// A variable that became a parameter is already declared by the
								// header, so only its initializer remains, as an assignment with
								// its own newline.
								SciExpression varInit = var.getInitialValue();

								if ( varInit != null ) {
									depicted.Append( var.getName() ).Append( " = " ).Append( varInit.getText() ).Append( TextUtils.NL );
								}
							}
						}
					}
				} else {
					depicted.Append( o.getText() );
				}

				sb.Append( depicted.ToString() );
				sb.Append( TextUtils.NL );
			}

			if ( returnValue != null ) {
				sb.Append( bodyIndent ).Append( "Return " ).Append( returnValue.getName() ).Append( TextUtils.NL );
			}

			sb.Append( methodIndent ).Append( "End " ).Append( returnValue != null ? "Function" : "Sub" ).Append( TextUtils.NL );
			return sb.ToString();
		}

		private String getVis(Visibility visibility) {
			if ( visibility == Visibility.INTERNAL ) {
				return gp;
			}
			if ( visibility == Visibility.PROTECTED_INTERNAL ) {
				return b;
			}
			return visibility.getText() ;
		}
	}
}
