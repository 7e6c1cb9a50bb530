/*
 * Immutable records of one change to a model element. The first holds the element id, the kind of
 * change and an untyped detail object. The second holds a property name with its old and new text.
 */
using System;
using Elrevia.Together.OpenAPI3.Model.Elements;

namespace Elrevia.Together.Model3.Elements.Transaction
{
	internal class ElementDeltaDetailImpl : ElementDeltaDetail
	{
		private int _elementId;
		private readonly ElementDeltaDetailType _detailType;
		/// <summary>
		/// Untyped, so readers must cast it according to DetailType.
		/// </summary>
		private readonly Object _detail;

		public ElementDeltaDetailImpl(int nElementId, ElementDeltaDetailType enType, Object objDetail)
		{
			_elementId = nElementId;
			_detailType = enType;
			_detail = objDetail; 
		}

		public int ElementId
		{
			get
			{
				return _elementId;
			}
		}

		public ElementDeltaDetailType DetailType
		{
			get
			{
				return _detailType;
			}
		}

		public object Detail
		{
			get
			{
				return _detail;
			}
		}
	}

	internal class PropertyChangedDetailImpl : PropertyChangedDetail
	{
		/// <summary>
		/// All three values are fixed at construction; either text value may be null if the caller
		/// passes null.
		/// </summary>
		private readonly string _propertyName;
		private readonly string _oldValue;
		private readonly string _newValue;

		public PropertyChangedDetailImpl(string sPropertyName, string sOldValue, string sNewValue)
		{
			_propertyName = sPropertyName;
			_oldValue = sOldValue;
			_newValue = sNewValue;
		}

		public string PropertyName
		{
			get
			{
				return _propertyName;
			}
		}

		public string OldValue
		{
			get
			{
				return _oldValue;
			}
		}

		public string NewValue
		{
			get
			{
				return _newValue;
			}
		}
	}
}
