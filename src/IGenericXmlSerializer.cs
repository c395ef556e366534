/*
 * Writes a T as XML, with a default namespace, to a file, stream or text writer, and reads a T
 * back from a file.
 */
using System.IO;
using System.Text;
using System.Xml.Serialization;

namespace Brameria;

public interface IGenericXmlSerializer<T>
{
    XmlSerializerNamespaces Namespaces { get; }

    T? Read(string fileName);

    void Write(T obj, string fileName, Encoding encoding, string defaultNamespace);

    void Write(T obj, Stream stream, string defaultNamespace);

    void Write(T obj, TextWriter textWriter, string defaultNamespace);
}
