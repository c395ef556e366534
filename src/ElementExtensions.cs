/*
 * Turns Revit elements into wrapper objects and reads values through those wrappers. CreateWrapper
 * picks the most specific wrapper for an element's runtime type and falls back to a generic
 * wrapper. GetDimensionFromInstanceOrType reads a double parameter from the instance when it has a
 * value and from its type otherwise, rejecting parameters that don't store doubles. GetCadObjectId
 * builds a readable label from the type's family name, the element name and its id.
 */
using System;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Analysis;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.DB.ExtensibleStorage;
using Autodesk.Revit.DB.Mechanical;
using Brameria.Exceptions;
using Brameria.Wrappers.Revit;
using Area = Autodesk.Revit.DB.Area;
using Ceiling = Autodesk.Revit.DB.Ceiling;
using Extrusion = Autodesk.Revit.DB.Extrusion;
using Floor = Autodesk.Revit.DB.Floor;
using HostObject = Autodesk.Revit.DB.HostObject;
using Level = Autodesk.Revit.DB.Level;
using Material = Autodesk.Revit.DB.Material;
using Room = Autodesk.Revit.DB.Architecture.Room;
using Space = Autodesk.Revit.DB.Mechanical.Space;
using Wall = Autodesk.Revit.DB.Wall;

namespace Brameria
{
    // ReSharper disable once InconsistentNaming
    public static class ElementExtensions
    {
        /// <summary>
        /// Returns the wrapper of the first case that matches; any element type not listed here
        /// gets the plain ElementWrapper, and a null element throws.
        /// </summary>
        public static IElementWrapper CreateWrapper(this Element element)
        {
            if (element == null)
            {
                throw new ArgumentNullException(nameof(element));
            }

            // Cases are tested from top to bottom and the compiler rejects a case already covered
            // by an earlier one, so base types such as HostObject, View and ElementType sit below
            // their derived types. Example: a Wall matches the Wall case and never reaches
            // HostObject, and a WallType reaches WallTypeWrapper before HostObjAttributes. A new
            // case for a derived type must be placed above its base type's case.
            switch (element)
            {
                case Area area:
                    return new AreaWrapper(area);
                case AreaScheme areaScheme:
                    return new AreaSchemeWrapper(areaScheme);
                case AreaTag areaTag:
                    return new AreaTagWrapper(areaTag);
                case BasePoint basePoint:
                    return new BasePointWrapper(basePoint);
                case BuildingPad buildingPad:
                    return new BuildingPadWrapper(buildingPad);
                case Ceiling ceiling:
                    return new CeilingWrapper(ceiling);
                case CeilingType ceilingType:
                    return new CeilingTypeWrapper(ceilingType);
                case DataStorage dataStorage:
                    return new DataStorageWrapper(dataStorage);
                case DesignOption designOption:
                    return new DesignOptionWrapper(designOption);
                case EnergyAnalysisDetailModel energyAnalysisDetailModel:
                    return new EnergyAnalysisDetailModelWrapper(energyAnalysisDetailModel);
                case EnergyAnalysisSpace energyAnalysisSpace:
                    return new EnergyAnalysisSpaceWrapper(energyAnalysisSpace);
                case EnergyDataSettings energyDataSettings:
                    return new EnergyDataSettingsWrapper(energyDataSettings);
                case Extrusion extrusion:
                    return new ExtrusionWrapper(extrusion);
                case Family family:
                    return new FamilyWrapper(family);
                case FamilyInstance familyInstance:
                    return new FamilyInstanceWrapper(familyInstance);
                case Floor floor:
                    return new FloorWrapper(floor);
                case FloorType floorType:
                    return new FloorTypeWrapper(floorType);
                case GraphicsStyle graphicsStyle:
                    return new GraphicsStyleWrapper(graphicsStyle);
                case ImportInstance importInstance:
                    return new ImportInstanceWrapper(importInstance);
                case Level level:
                    return new LevelWrapper(level);
                case Material material:
                    return new MaterialWrapper(material);
                case ModelLine modelLine:
                    return new ModelLineWrapper(modelLine);
                case Phase phase:
                    return new PhaseWrapper(phase);
                case ProjectInfo projectInfo:
                    return new ProjectInfoWrapper(projectInfo);
                case PropertySetElement propertySetElement:
                    return new PropertySetElementWrapper(propertySetElement);
                case ReferencePlane referencePlane:
                    return new ReferencePlaneWrapper(referencePlane);
                case RevitLinkInstance revitLinkInstance:
                    return new RevitLinkInstanceWrapper(revitLinkInstance);
                // RoofBase covers its subclasses such as footprint and extrusion roofs, which all
                // get RoofBaseWrapper.
                case RoofBase roof:
                    return new RoofBaseWrapper(roof);
                case RoofType roofType:
                    return new RoofTypeWrapper(roofType);
                case Room room:
                    return new RoomWrapper(room);
                case RoomTag roomTag:
                    return new RoomTagWrapper(roomTag);
                case RoomTagType roomTagType:
                    return new RoomTagTypeWrapper(roomTagType);
                case SharedParameterElement sharedParameterElement:
                    return new SharedParameterElementWrapper(sharedParameterElement);
                case SiteLocation siteLocation:
                    return new SiteLocationWrapper(siteLocation);
                case Space space:
                    return new SpaceWrapper(space);
                case TextNote textNote:
                    return new TextNoteWrapper(textNote);
                case TextNoteType textNoteType:
                    return new TextNoteTypeWrapper(textNoteType);
                case ViewFamilyType viewFamilyType:
                    return new ViewFamilyTypeWrapper(viewFamilyType);
                case ViewPlan viewPlan:
                    return new ViewPlanWrapper(viewPlan);
                case Viewport viewport:
                    return new ViewportWrapper(viewport);
                case ViewSheet viewSheet:
                    return new ViewSheetWrapper(viewSheet);
                case WallType wallType:
                    return new WallTypeWrapper(wallType);
                case Wall wall:
                    return new WallWrapper(wall);

                // Cases where element is of an other type than ElementType.
                case FamilySymbol familySymbol:
                    return new FamilySymbolWrapper(familySymbol);
                case HostObjAttributes hostObjAttributes:
                    return new HostObjAttributesWrapper(hostObjAttributes);
                case CurveElement curveElement:
                    return new CurveElementWrapper(curveElement);
                case HostObject hostObject:
                    return new HostObjectWrapper(hostObject);
                case ParameterElement parameterElement:
                    return new ParameterElementWrapper(parameterElement);
                case TextElementType textElementType:
                    return new TextElementTypeWrapper(textElementType);
                case View view:
                    return new ViewWrapper(view);

                // Cases where element is of an other type than Element.
                case ElementType elementType:
                    return new ElementTypeWrapper(elementType);

                // Elements with no more specific case, including those that are not element types,
                // end up here.
                default:
                    return new ElementWrapper(element);
            }
        }

        /// <summary>
        /// The instance value wins when the parameter exists and has a value; otherwise the value
        /// comes from the element's type. Example: the instance carries the parameter but HasValue
        /// is false, so the type is fetched by GetTypeId and its parameter is read instead. It
        /// throws when the storage is not double, when the element has no document, when the type
        /// lookup returns null, or when the type lacks the parameter.
        /// </summary>
        public static double GetDimensionFromInstanceOrType(this IElementWrapper element, BuiltInParameter builtInParameter)
        {
            if (element == null)
            {
                throw new ArgumentNullException(nameof(element));
            }

            // INVALID names no parameter, so it is rejected before any lookup.
            if (builtInParameter == BuiltInParameter.INVALID)
            {
                throw new ArgumentException("builtInParameter must be valid", nameof(builtInParameter));
            }

            IParameterWrapper parameter = element.get_Parameter(builtInParameter);
            // A parameter that exists without a value is treated like a missing one and falls
            // through to the type.
            if (parameter != null && parameter.HasValue)
            {
                // Storage is checked before AsDouble so an integer, string or id parameter raises
                // an ArgumentException instead of producing an unrelated number.
                ThrowExceptionIfParameterStorageIsNotDouble(parameter);

                return parameter.AsDouble();
            }

            // If the instance has no value, we get the type value instead.
            if (element.Document == null)
            {
                throw new NullMemberException(nameof(element.Document));
            }

            IElementWrapper? elementType = element.Document.GetElement(element.GetTypeId());
            if (elementType == null)
            {
                throw new NullVariableException(nameof(elementType));
            }

            // On the type only the parameter's presence is required; its HasValue is not checked.
            parameter = elementType.get_Parameter(builtInParameter);

            if (parameter == null)
            {
                throw new NullVariableException(nameof(parameter));
            }

            ThrowExceptionIfParameterStorageIsNotDouble(parameter);

            return parameter.AsDouble();
        }

        /// <summary>
        /// The exception names builtInParameter because that caller argument chose a parameter of
        /// the wrong storage type.
        /// </summary>
        private static void ThrowExceptionIfParameterStorageIsNotDouble(IParameterWrapper parameter)
        {
            if (parameter.StorageType != StorageType.Double)
            {
                throw new ArgumentException("builtInParameter should be associated to a parameter which is holds a value of type double.", "builtInParameter");
            }
        }

        /// <summary>
        /// Gives "FamilyName: Name [Id]" when the type is found and "Name [Id]" otherwise; for a
        /// type of family F and an element named N this reads "F: N [" followed by the id's string
        /// form and "]".
        /// </summary>
        public static string GetCadObjectId(this IElementWrapper element)
        {
            if (element == null)
            {
                throw new ArgumentNullException(nameof(element));
            }

            IElementTypeWrapper? elementType = (IElementTypeWrapper)element.Document.GetElement(element.GetTypeId());

            return elementType != null ? $"{elementType.FamilyName}: {element.Name} [{element.Id}]" : $"{element.Name} [{element.Id}]";
        }
    }
}
