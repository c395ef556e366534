/*
 * Signature of an external command body, as passed to CommandUtils.Execute.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace Brameria;

internal delegate Result InternalExecute(ExternalCommandData commandData, ref string message, ElementSet elements);
