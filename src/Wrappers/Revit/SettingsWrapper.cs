/*
 * Wraps Revit document settings, rejecting null; Categories builds a new CategoriesWrapper over
 * the live categories on every read.
 */
using System;
using Autodesk.Revit.DB;
using Brameria.Exceptions;

namespace Brameria.Wrappers.Revit;

internal class SettingsWrapper : ISettingsWrapper
{
    public ICategoriesWrapper Categories => new CategoriesWrapper(Settings.Categories);
    public Settings Settings { get; }

    public SettingsWrapper(Settings settings)
    {
        Settings = settings ?? throw new ArgumentNullException(nameof(settings));
    }
}
