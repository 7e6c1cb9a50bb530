/*
 * Describes pattern metadata as nested collections. IPatternMetaInfo holds IPatternMetaMetaclass
 * entries and can be indexed by metaclass name, and each of those entries holds its
 * IPatternMetaProperty items. A metaclass entry says whether it is a diagram, a container or a
 * link. A property entry converts between internal and persistent string values and tests whether
 * a value is the default.
 */
using System;
using System.Collections.Generic;


namespace Elrevia.Together.OpenAPI3.DesignPatterns.Templet
{
    public interface IPatternMetaInfo : ICollection<IPatternMetaMetaclass>
    {
        IPatternMetaMetaclass this[String metaclass]
        {get;}
    }

    public interface IPatternMetaMetaclass : ICollection<IPatternMetaProperty>
    {
        String Metaclass
        {get;}
        
        String Display
        {get;}

        String PersistentId
        {get;}

        bool IsDiagram
        {get;}

        bool IsContainer
        {get;}

        bool IsLink
        {get;}
    }

    public interface IPatternMetaProperty
    {
        String Name
        {get;}

        String Display
        {get;}

        String PersistentId
        {get;}

        bool IsTemplateProperty
        {get;}

        bool IsSourceCodeProperty
        {get;}

        bool CanOverwrite
        {get;}

        String GetPersistentValue(String internalValue);

        bool IsDefaultValue(String internalValue);

        String GetInternalValue(String persistentValue);
    }
}
