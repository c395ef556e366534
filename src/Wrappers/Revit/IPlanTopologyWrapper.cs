/*
 * Plan topology of a level, enumerating its closed circuits.
 */
using System.Collections.Generic;

namespace Brameria.Wrappers.Revit
{
    public interface IPlanTopologyWrapper
    {
        IEnumerable<IPlanCircuitWrapper> Circuits { get; }
    }
}
