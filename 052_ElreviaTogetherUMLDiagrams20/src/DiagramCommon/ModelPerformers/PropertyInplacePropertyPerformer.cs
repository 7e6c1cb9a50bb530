/*
 * Renders and parses the in-place text of a property entity as stereotype, visibility sign, name
 * and optional type. GetValue assembles the text from the entity's Alias or $name, $typeName,
 * @visibility and @stereotype, showing the type only at FULL or NAME_TYPE detail. CanSetValue and
 * SetValue peel the same pieces off the typed text in the same order: stereotype, visibility,
 * type, then the remaining name. CanSetValue only asks the entity whether each value is
 * acceptable, while SetValue writes them.
 */
using System;
using System.Text;

using Elrevia.Together.InternalAPI.Util;
using Elrevia.Together.OpenAPI3.Config;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Resources;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.OpenAPI3.Model.Utils.Properties;

using Elrevia.Together.OpenAPI3.ModuleManager.Basics;
using Elrevia.Together.ModelBasics.BasicPerformers;

namespace Elrevia.Together.UMLDiagrams20.DiagramCommon.ModelPerformers
{
   internal class PropertyInplacePropertyPerformer : BasicInplacePropertyPerformer
   {
      protected override String GetValue(Element element, string propName)
      {
         Entity entity = ModelSearchHelper.GetEntity(element);
         DiagramDetail detailLevel = GetDetailLevel(element);

         StringBuilder res = new StringBuilder();

         // Alias wins over $name whenever it is non-null and non-empty; an empty Alias falls back
         // to $name.
         String name = entity.getPropertyValue( "Alias" );
         if ( name == null || name.Length == 0 )
         {
            name = entity.getPropertyValue( "$name" );
         }
         res.Append( name ); // name

         // At any other detail level only the decorated name is shown, with no colon.
         if ( detailLevel == DiagramDetail.FULL || detailLevel == DiagramDetail.NAME_TYPE )
         {
            String type = GetType( entity );
            res.Append( ':' );
            res.Append( type ); //  type
         }
         // Prefixes are inserted at position zero, so the stereotype, inserted last, ends up
         // before the visibility sign. For name count and type int at FULL detail, the builder
         // holds count:int, then gets the visibility sign in front, then the stereotype text, if
         // any, in front of that.
         res.Insert( 0, GetVisibilitySign( entity.getPropertyValue( "@visibility" ) ) ); // visibility
         String stereotype = entity.getPropertyValue( "@stereotype" );
         // A stereotype made only of whitespace is treated as absent.
         if ( stereotype != null && stereotype.Trim().Length > 0 )
         {
            res.Insert( 0, InplaceUtils.CreateStereotype( stereotype ) );
         }
         return res.ToString();
      }

      protected override bool CanSetValue( Element element, string propName, string propValue, Element template )
      {
         Entity entity = ModelSearchHelper.GetEntity( element );

         // Each step cuts its recognised part off propValue, so later steps see only the
         // remainder. The order matches SetValue, so both read the text the same way.
         propValue = propValue.Trim();
         String stereotype = InplaceUtils.GetStereotype( propValue );
         if ( stereotype != null )
         {
            if ( !entity.canSetPropertyValue( "@stereotype", stereotype ) )
            {
               return false;
            }
            propValue = InplaceUtils.CutStereotype( propValue );
         }
         String visibility = InplaceUtils.GetVisibility( propValue );
         if ( visibility != null )
         {
            if ( !entity.canSetPropertyValue( "@visibility", visibility ) )
            {
               return false;
            }
            propValue = InplaceUtils.CutVisibility( propValue );
         }
         // The notation check runs after stereotype and visibility are cut, on the name-and-type
         // remainder only.
         if ( !IsUmlNotation( propValue ) )
         {
            return false;
         }
         String type = GetType( propValue );
         // A blank type is skipped rather than checked against $typeName; the first refusal from
         // the entity ends the check with false.
         if ( type != null && type.Trim().Length > 0 )
         {
            if ( !entity.canSetPropertyValue( "$typeName", type ) )
            {
               return false;
            }
            propValue = CutReturnType( propValue );
         }
         // Whatever is left after the cuts is checked as the name or alias.
         if ( !InplaceUtils.CanSetNameOrAlias( entity, propValue, null ) )
         {
            return false;
         }
         return true;
      }

      protected override Property SetValue( Element element, string propName, string propValue, Element template )
      {
         Entity entity = ModelSearchHelper.GetEntity( element );
         propValue = propValue.Trim();
         String stereotype = InplaceUtils.GetStereotype( propValue );
         if ( stereotype != null )
         {
            // Each value is written to the entity before it is cut from the text, so the entity
            // receives stereotype, then visibility, then type, then name.
            entity.setPropertyValue( "@stereotype", stereotype );
            propValue = InplaceUtils.CutStereotype( propValue );
         }
         String visibility = InplaceUtils.GetVisibility( propValue );

         if ( visibility != null )
         {
            entity.setPropertyValue( "@visibility", visibility );
            propValue = InplaceUtils.CutVisibility( propValue );
         }
         String type = GetType( propValue );
         if ( type != null )
         {
            entity.setPropertyValue( "$typeName", type );
            propValue = CutType( propValue );
         }
         InplaceUtils.SetNameOrAlias( entity, propValue, null );
         // The returned adapter carries only the leftover name text, not the full string that was
         // typed.
         return new PropertyAdapter( propName, propValue, element );
      }

      /// <summary>
      /// Reads the type from the entity's $typeName; the string-taking GetType used by the setters
      /// parses text instead.
      /// </summary>
      private String GetType( Entity entity )
      {
         return entity.getPropertyValue( "$typeName" );
      }

      public PropertyInplacePropertyPerformer()
      {
      }
   }
}
