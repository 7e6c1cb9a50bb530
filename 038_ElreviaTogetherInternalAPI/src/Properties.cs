/*
 * Ranks model metadata for the partial MetaInfoComparer, and declares EmptyComparer as an
 * IComparer with no members here.
 */
using System;
using System.Collections;

using Elrevia.Together.OpenAPI3.Model.Elements;

	//******************************************************************************
	//******************************************************************************
	//
	//  Comparers
	//
	//******************************************************************************
  
  internal partial class MetaInfoComparer : IComparer {

    /// <summary>
    /// Null metadata ranks -1 and the Package metaclass ranks 2 before any category is read;
    /// categories give Project 1, Diagram 3, Node 4, Link 5, and any other or null category 0.
    /// </summary>
    private int GetRank(MetaInfo metaInfo) {
      int rank = 0;
      if (metaInfo != null) {
        if ("Package".Equals(metaInfo.TheMetaclass)) {
          rank = 2;
        } else {
          string category = metaInfo.TheMetaCategory;
          if (category != null) {
            switch (category) {
              case "Category_Project":
                rank = 1;
                break;
              case "Category_Node":
                rank = 4;
                break;
              case "Category_Link":
                rank = 5;
                break;
              case "Category_Diagram":
                rank = 3;
                break;
            }
          }
        }
      } else {
        rank = -1;
      }
      return rank;
    }
  }

  internal partial class EmptyComparer : IComparer {
  }
