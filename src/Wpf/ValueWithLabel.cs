/*
 * Immutable pairing of a value with a label, both fixed at construction.
 */
namespace Brameria.Wpf
{
    public class ValueWithLabel<T>
    {
        public T Value { get; }
        public string Label { get; }

        public ValueWithLabel(T value, string label)
        {
            Value = value;
            Label = label;
        }
    }
}
