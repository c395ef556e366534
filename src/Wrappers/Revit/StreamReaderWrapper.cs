/*
 * Wraps a StreamReader so it can be read into a character buffer, disposed, and asked for its
 * encoding.
 */
using Brameria.Exceptions;
using System;
using System.IO;
using System.Text;

namespace Brameria.Wrappers.Revit;
internal class StreamReaderWrapper : IStreamReaderWrapper
{
    public StreamReader StreamReader { get; }

    public void Read(char[] buffer, int index, int count)
    {
        if (buffer == null) throw new ArgumentNullException(nameof(buffer));
        StreamReader.Read(buffer, index, count);
    }

    public StreamReaderWrapper(StreamReader streamReader)
    {
        StreamReader = streamReader ?? throw new ArgumentNullException(nameof(streamReader));
    }

    public void Dispose()
    {
        StreamReader.Dispose();
    }

    /// <summary>
    /// StreamReader can change CurrentEncoding after the first Read, once it has detected the
    /// encoding from the stream.
    /// </summary>
    public Encoding CurrentEncoding => StreamReader.CurrentEncoding;
}
