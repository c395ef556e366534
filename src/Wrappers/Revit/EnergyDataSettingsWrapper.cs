/*
 * Gives read-write access to a Revit EnergyDataSettings element through
 * IEnergyDataSettingsWrapper. Each of the four settings properties reads from and writes straight
 * to the wrapped settings object. A set therefore changes the element directly, with no buffering
 * or validation in between.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Analysis;

namespace Brameria.Wrappers.Revit
{
    internal class EnergyDataSettingsWrapper : ElementWrapper, IEnergyDataSettingsWrapper
    {
        #region Properties
        public gbXMLExportBuildingEnvelope BuildingEnvelopeDeterminationMethod
        {
            get { return EnergyDataSettings.BuildingEnvelopeDeterminationMethod; }
            set { EnergyDataSettings.BuildingEnvelopeDeterminationMethod = value; }
        }

        public gbXMLBuildingType BuildingType
        {
            get { return EnergyDataSettings.BuildingType; }
            set { EnergyDataSettings.BuildingType = value; }
        }

        /// <summary>
        /// The wrapped settings element. It is the same object handed to the ElementWrapper base
        /// constructor.
        /// </summary>
        public EnergyDataSettings EnergyDataSettings { get; }

        public ElementId ExportCategory
        {
            get { return EnergyDataSettings.ExportCategory; }
            set { EnergyDataSettings.ExportCategory = value; }
        }

        public gbXMLExportComplexity ExportComplexity
        {
            get { return EnergyDataSettings.ExportComplexity; }
            set { EnergyDataSettings.ExportComplexity = value; }
        }
        #endregion

        public EnergyDataSettingsWrapper(EnergyDataSettings energyDataSettings) : base(energyDataSettings)
        {
            EnergyDataSettings = energyDataSettings;
        }
    }
}
