/*
 * Contract that maps a name to a new name, with separate methods for files and for directories.
 */
namespace ICSharpCode.SharpZipLib.Core
{
    public interface INameTransform
    {
        string TransformFile(string name);

        string TransformDirectory(string name);
    }
}
