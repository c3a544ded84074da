/*
 * Contract for a running checksum: the Update overloads add bytes, Value reads the result, and
 * Reset starts over.
 */
namespace ICSharpCode.SharpZipLib.Checksums
{
    public interface IChecksum
    {
        long Value { get; }

        void Reset();

        void Update(int value);

        void Update(byte[] buffer);

        void Update(byte[] buffer, int offset, int count);
    }
}
