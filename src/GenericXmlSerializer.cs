/*
 * Reads and writes an object of type T as XML with XmlSerializer, building a new serializer on
 * every call. The three Write overloads differ only in destination and share the Namespaces
 * collection. The first write into an empty collection maps the empty prefix to its
 * defaultNamespace, and later writes keep that mapping even when they pass another namespace.
 */
using System;
using System.IO;
using System.Text;
using System.Xml.Serialization;

namespace Brameria;

public class GenericXmlSerializer<T> : IGenericXmlSerializer<T>
{
	public XmlSerializerNamespaces Namespaces { get; } = new();

	public T? Read(string fileName)
	{
		if (string.IsNullOrWhiteSpace(fileName)) throw new ArgumentException("Value cannot be null or whitespace.", nameof(fileName));

		// Decodes the file as UTF-8, and the cast result can be null.
		using var stream = new StreamReader(fileName, Encoding.UTF8);
		var serializer = new XmlSerializer(typeof(T));
		return (T?)serializer.Deserialize(stream);
	}

	public void Write(T obj, string fileName, Encoding encoding, string defaultNamespace)
	{
		if (obj is null) throw new ArgumentNullException(nameof(obj));

		if (encoding is null) throw new ArgumentNullException(nameof(encoding));

		if (defaultNamespace is null) throw new ArgumentNullException(nameof(defaultNamespace));

		var serializer = new XmlSerializer(typeof(T), defaultNamespace);

		if (Namespaces.Count == 0) Namespaces.Add("", defaultNamespace);

		// Overwrites an existing file because append is false. This overload disposes its own
		// writer, while the stream and TextWriter overloads leave disposal to the caller.
		using var writer = new StreamWriter(fileName, false, encoding);
		serializer.Serialize(writer, obj, Namespaces);
	}

	public void Write(T obj, Stream stream, string defaultNamespace)
	{
		if (obj is null) throw new ArgumentNullException(nameof(obj));

		if (stream is null) throw new ArgumentNullException(nameof(stream));

		if (defaultNamespace is null) throw new ArgumentNullException(nameof(defaultNamespace));

		var serializer = new XmlSerializer(typeof(T), defaultNamespace);

		if (Namespaces.Count == 0) Namespaces.Add("", defaultNamespace);

		serializer.Serialize(stream, obj, Namespaces);
	}

	public void Write(T obj, TextWriter textWriter, string defaultNamespace)
	{
		if (obj is null) throw new ArgumentNullException(nameof(obj));

		if (textWriter is null) throw new ArgumentNullException(nameof(textWriter));

		if (defaultNamespace is null) throw new ArgumentNullException(nameof(defaultNamespace));

		var serializer = new XmlSerializer(typeof(T), defaultNamespace);

		if (Namespaces.Count == 0) Namespaces.Add("", defaultNamespace);

		serializer.Serialize(textWriter, obj, Namespaces);
	}
}
