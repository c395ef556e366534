/*
 * Wraps a Revit type binding, holding it both here and through the ElementBindingWrapper base, and
 * rejecting null.
 */
using System;
using Autodesk.Revit.DB;
using Brameria.Exceptions;

namespace Brameria.Wrappers.Revit;

internal class TypeBindingWrapper : ElementBindingWrapper, ITypeBindingWrapper
{
    public TypeBinding TypeBinding { get; }

    public TypeBindingWrapper(TypeBinding typeBinding)
        : base(typeBinding)
    {
        TypeBinding = typeBinding ?? throw new ArgumentNullException(nameof(typeBinding));
    }
}
