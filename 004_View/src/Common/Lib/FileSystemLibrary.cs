/*
 * Checks made on the file system before writing: whether a file can be created in a folder,
 * whether its drive has enough free space, and whether a string can serve as a file name. Both
 * folder checks turn any exception into false.
 */
using System;
using System.IO;

namespace View.Common.Lib
{
    /// <summary>
    /// ファイルシステム関連の共通処理
    /// </summary>
    public static class FileSystemLibrary
    {
        /// <summary>
        /// フォルダにファイルを作成できるか (writes and deletes a temporary file)
        /// </summary>
        public static bool CanMakeFileOnFolder(string folder)
        {
            try
            {
                // A random name avoids clashing with an existing file. DeleteOnClose removes the
                // probe file when the using block disposes it.
                string path = Path.Combine(folder, Path.GetRandomFileName());
                using (File.Create(path, 1, FileOptions.DeleteOnClose))
                {
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// フォルダのあるドライブに指定バイト数の空きがあるか
        /// </summary>
        public static bool HasFreeSpaceInDisk(string folder, long needBytes)
        {
            try
            {
                // GetFullPath lets a relative folder resolve to its drive root before DriveInfo
                // reads the free space.
                var drive = new DriveInfo(Path.GetPathRoot(Path.GetFullPath(folder)));
                return drive.AvailableFreeSpace >= needBytes;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// ファイル名として使える文字列か
        /// </summary>
        /// <param name="name">ファイル名</param>
        /// <param name="allowEmpty">trueの場合、空文字を許可する</param>
        public static bool IsValidStringForFileName(string name, bool allowEmpty)
        {
            if (string.IsNullOrEmpty(name))
            {
                return allowEmpty;
            }
            return name.IndexOfAny(Path.GetInvalidFileNameChars()) < 0;
        }
    }
}
