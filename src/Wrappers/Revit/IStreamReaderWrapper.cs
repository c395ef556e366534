/*
 * Disposable text reader that exposes its current encoding and reads a count of characters into a
 * char buffer.
 */
using System;
using System.Text;

namespace Brameria.Wrappers.Revit
{
    public interface IStreamReaderWrapper : IDisposable
    {
        Encoding CurrentEncoding { get; }
        void Read(char[] buffer, int index, int count);
    }
}
