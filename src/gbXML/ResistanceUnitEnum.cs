/*
 * Thermal resistance units, one metric and one imperial.
 */
namespace Brameria.gbXML
{
    public enum ResistanceUnitEnum
    {
        SquareMeterKPerW,
        HrSquareFtFPerBTU
    }
}
