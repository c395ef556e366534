/*
 * Enumerable set of parameters with a quick check for emptiness.
 */
using System.Collections;
using System.Collections.Generic;

namespace Brameria.Wrappers.Revit
{
    public interface IParameterSetWrapper : IEnumerable<IParameterWrapper>
    {
        bool IsEmpty { get; }
    }
}
