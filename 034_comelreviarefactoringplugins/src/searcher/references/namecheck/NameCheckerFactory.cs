/*
 * Builds name checkers either from code elements or from plain brief names, through a single
 * factory instance that is created lazily.
 */
using System;
using com.elrevia.tg.sci;
using com.elrevia.refactoring.api;

namespace com.elrevia.refactoring.plugins.searcher.references.namecheck
{
    public class NameCheckerFactory
    {
        private static NameCheckerFactory instance;

        public virtual NameChecker createChecker(SciElement[] elements)
        {
            return new NameCheckerImpl(elements);
        }

        public virtual NameChecker createChecker(System.String[] briefNames)
        {
            return new NameCheckerImpl(briefNames);
        }

        /// <summary>
        /// The instance is created on the first call, and later calls return the same one.
        /// </summary>
        public static NameCheckerFactory getInstance()
        {
            if (instance == null)
            {
                instance = new NameCheckerFactory();
            }
            return instance;
        }
    }

}
