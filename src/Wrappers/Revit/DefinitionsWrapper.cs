using Autodesk.Revit.DB;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Brameria.Wrappers.Revit
{
    /// <summary>
    /// Обертка для ApiClass <see cref="Definitions"/>
    /// Coдержит список именованных определений параметров, которые соответствуют группе параметров определение файла.
    /// </summary>
    public class DefinitionsWrapper : IDefinitionsWrapper
    {
        /// <summary>
        /// Получение ApiClass <see cref="Autodesk.Revit.DB.Definitions"/>
        /// </summary>
        public Definitions Definitions { get; }

        /// <inheritdoc cref="Definitions"/>
        public DefinitionsWrapper(Definitions definitions)
        {
            // A null collection is rejected here, so enumeration never starts from null.
            Definitions = definitions ?? throw new ArgumentNullException(nameof(definitions));
        }

        /// <inheritdoc/>
        IEnumerator<IDefinitionWrapper> IEnumerable<IDefinitionWrapper>.GetEnumerator()
        {
            // Each definition is wrapped by its runtime type; any other Definition subtype throws
            // NotSupportedException only when enumeration reaches it. The public GetEnumerator is
            // non-generic, so foreach on this type yields object items unless the wrapper is used
            // as IEnumerable<IDefinitionWrapper>.
            return Definitions.ItemsNotNull().Select(d =>
            {
                return d switch
                {
                    ExternalDefinition ed => (IDefinitionWrapper)new ExternalDefinitionWrapper(ed),
                    InternalDefinition id => new InternalDefinitionWrapper(id),
                    _ => throw new NotSupportedException($"Not supported type: {d.GetType().FullName}")
                };
            }).GetEnumerator();
        }

        /// <inheritdoc/>
        public IEnumerator GetEnumerator() => ((IEnumerable<IDefinitionWrapper>)this).GetEnumerator();
    }
}
