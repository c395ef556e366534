/*
 * Wraps an ElementBinding and keeps a typed reference beside the base binding, so its category set
 * can be wrapped fresh on each read.
 */
using System;
using Autodesk.Revit.DB;

namespace Brameria.Wrappers.Revit
{
	internal class ElementBindingWrapper : BindingWrapper, IElementBindingWrapper
	{
		public ICategorySetWrapper Categories { get { return new CategorySetWrapper(ElementBinding.Categories); } }

		public ElementBinding ElementBinding { get; }

		public ElementBindingWrapper(ElementBinding elementBinding) : base(elementBinding)
		{
			ElementBinding = elementBinding ?? throw new ArgumentNullException(nameof(elementBinding));
		}
	}
}
