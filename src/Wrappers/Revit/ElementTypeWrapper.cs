/*
 * Wraps an ElementType, exposing its family name and duplicating it under a new name; a null name
 * throws before Revit is called.
 */
using System;
using Autodesk.Revit.DB;

namespace Brameria.Wrappers.Revit
{
	public class ElementTypeWrapper : ElementWrapper, IElementTypeWrapper
	{
		public ElementType ElementType { get; }

		public string FamilyName { get { return ElementType.FamilyName; } }

		public ElementTypeWrapper(ElementType elementType) : base(elementType)
		{
			ElementType = elementType;
		}

		/// <summary>
		/// The duplicate is wrapped by CreateWrapper and cast to IElementTypeWrapper.
		/// </summary>
		public IElementTypeWrapper Duplicate(string name)
		{
			if (name == null)
				throw new ArgumentNullException(nameof(name));

			return (IElementTypeWrapper) ElementType.Duplicate(name).CreateWrapper();
		}
	}
}
