/*
 * Pairs a parameter definition with its element binding and hands both out as wrappers built fresh
 * on each read.
 */
using Autodesk.Revit.DB;

namespace Brameria.Wrappers.Revit;

public class ParameterBindingWrapper : IParameterBindingWrapper {
    private readonly InternalDefinition definition;
    private readonly ElementBinding binding;
    /// <summary>
    /// InstanceBinding and TypeBinding are separate ElementBinding subtypes, so the order of their
    /// arms does not matter. Any other binding gets the base wrapper.
    /// </summary>
    public IElementBindingWrapper Binding => binding switch {
        InstanceBinding instanceBinding => new InstanceBindingWrapper(instanceBinding),
        TypeBinding typeBinding => new TypeBindingWrapper(typeBinding),
        _ => new ElementBindingWrapper(binding)
    };

    public IInternalDefinitionWrapper Definition => new InternalDefinitionWrapper(definition);

    public ParameterBindingWrapper(InternalDefinition definition, ElementBinding binding) {
        this.definition = definition ?? throw new ArgumentNullException(nameof(definition));
        this.binding = binding ?? throw new ArgumentNullException(nameof(binding));
    }
}
