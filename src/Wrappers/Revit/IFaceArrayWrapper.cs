/*
 * Only enumerates IFaceWrapper items; it declares no indexer or size member.
 */
namespace Brameria.Wrappers.Revit;

public interface IFaceArrayWrapper : IEnumerable<IFaceWrapper>
{
}
