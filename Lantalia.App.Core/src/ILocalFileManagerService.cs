/*
 * Abstracts local file storage: text and image reads, writes by folder and file name that report
 * success as a boolean, existence checks, native path lookup and deletion.
 */
namespace Lantalia.App.Core
{
    public interface ILocalFileManagerService
    {
        string ReadTextFile(string path);
        bool TryWriteFile(string folderName, string filename, string contents);
        byte[] ReadImageFile(string path);
        bool TryWriteImageFile(string folderName, string filename, byte[] contents);
        bool FileExists(string path);
        string NativePath(string path);
        bool FolderExists(string path);
        void DeleteFile(string path);
        void DeleteFolder(string folderPath, bool recursive);
    }
}
