/*
 * Reads, writes and deletes files and folders under the user's documents folder, taking paths
 * relative to it. NativePath does the joining for every method, and the write methods go through
 * GetNativeFilePath, which also creates the folder. Most methods swallow failures: exceptions go
 * to the analytics service and the caller gets an empty string, null or false. Callers must
 * therefore check results rather than catch. FileExists and FolderExists do no catching.
 */
using Honeywell.AppAnalyticsService;
using System;
using System.IO;
using Lantalia.App.Core.Helpers;
using MvvmCross.Platform;

namespace Lantalia.App.Core
{
    public class LocalFileManagerService : ILocalFileManagerService
    {
        private const string FileNameErrorMessage = "Problem with the file name!";
        private const string ReadErrorMessage = "Problem with the path or contents of file being read!";

        /// <summary>
        /// A missing file and a read error both return an empty string, so an empty file can't be
        /// told apart from a missing one.
        /// </summary>
        public string ReadTextFile(string path)
        {
            try
            {
                var nativefilePath = NativePath(path);

                if (File.Exists(nativefilePath))
                {
                    return File.ReadAllText(nativefilePath);
                }

                LoggerHelper.Debug(ReadErrorMessage);
                return string.Empty;
            }
            catch (Exception ex)
            {
                Mvx.Resolve<IAppAnalyticsService>().TrackException(ex);
                return string.Empty;
            }
        }

        /// <summary>
        /// Success is judged by the file existing after the write. If GetNativeFilePath returns an
        /// empty string (empty filename or failed folder creation), WriteAllText throws on the
        /// empty path and the method returns false.
        /// </summary>
        public bool TryWriteFile(string folderName, string filename, string contents)
        {
            try
            {
                string nativefilePath = GetNativeFilePath(folderName, filename);

                File.WriteAllText(nativefilePath, contents);
                return File.Exists(nativefilePath);
            }
            catch (Exception e)
            {
                Mvx.Resolve<IAppAnalyticsService>().TrackException(e);
                return false;
            }
        }

        /// <summary>
        /// Returns null, not an empty array, when the file is missing or unreadable.
        /// </summary>
        public byte[] ReadImageFile(string path)
        {
            try
            {
                var nativefilePath = NativePath(path);

                if (File.Exists(nativefilePath))
                {
                    return File.ReadAllBytes(nativefilePath);
                }

                LoggerHelper.Debug(ReadErrorMessage);
                return null;
            }
            catch (Exception ex)
            {
                Mvx.Resolve<IAppAnalyticsService>().TrackException(ex);
                return null;
            }
        }

        public bool TryWriteImageFile(string folderName, string filename, byte[] contents)
        {
            try
            {
                string nativefilePath = GetNativeFilePath(folderName, filename);

                File.WriteAllBytes(nativefilePath, contents);
                return File.Exists(nativefilePath);
            }
            catch (Exception e)
            {
                Mvx.Resolve<IAppAnalyticsService>().TrackException(e);
                return false;
            }
        }

        public bool FileExists(string path)
        {
            var nativepath = NativePath(path);

            return File.Exists(nativepath);
        }

        public bool FolderExists(string path)
        {
            var nativepath = NativePath(path);

            return Directory.Exists(nativepath);
        }

        /// <summary>
        /// If path is absolute, Path.Combine returns it unchanged and the documents folder is
        /// ignored.
        /// </summary>
        public string NativePath(string path)
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), path);
        }

        /// <summary>
        /// File.Delete treats a missing file as no error; other exceptions, such as a missing
        /// folder, are tracked and swallowed.
        /// </summary>
        public void DeleteFile(string path)
        {
            try
            {
                var nativefilepath = NativePath(path);
                File.Delete(nativefilepath);
            }
            catch (Exception e)
            {
                Mvx.Resolve<IAppAnalyticsService>().TrackException(e);
            }
        }

        /// <summary>
        /// Without recursive, Directory.Delete throws on a non-empty folder; like a missing folder,
        /// that is only tracked.
        /// </summary>
        public void DeleteFolder(string folderPath, bool recursive)
        {
            try
            {
                var nativefilepath = NativePath(folderPath);
                Directory.Delete(nativefilepath, recursive);
            }
            catch (Exception e)
            {
                Mvx.Resolve<IAppAnalyticsService>().TrackException(e);
            }
        }

        /// <summary>
        /// For example, folderName "cache" and filename "a.txt" give the documents folder joined
        /// with cache and a.txt, after creating cache if needed. An empty string signals failure.
        /// </summary>
        public string GetNativeFilePath(string folderName, string filename)
        {
            if (string.IsNullOrEmpty(filename))
            {
                LoggerHelper.Debug(FileNameErrorMessage);
                return string.Empty;
            }

            string path = NativePath(folderName);

            try
            {
                Directory.CreateDirectory(path);
            }
            catch (Exception e)
            {
                Mvx.Resolve<IAppAnalyticsService>().TrackException(e);
                return string.Empty;
            }

            return Path.Combine(path, filename);
        }
    }
}
