/*
 * Handles path strings with forward slashes, relative to the Unity project folder. Splitting
 * treats both slash kinds as separators. A file name's first dot separates its name from all its
 * extensions, so for a.b.c the name is a and the extensions are b.c. The replace and extension
 * helpers build on GetFileName, GetFileNameWithoutExtension and ReplaceFileNameAndExtension, and
 * the name and extension helpers return an empty string for null or empty input.
 */
using System.IO;
using UnityEngine;

namespace Mivador
{
    public static class PathUtil
    {
        static char[] splitchars = { '/', '\\' };

        static string _ProjectPath = string.Empty;
        static PathUtil()
        {
            // In the editor Application.dataPath is the Assets folder, so its parent is the
            // project root. It is computed once and stored with a trailing slash.
            _ProjectPath = FormatPath(Directory.GetParent(Application.dataPath).FullName) + "/";
        }

        public static string FormatPath(string path)
        {
            return string.IsNullOrEmpty(path) ? string.Empty : path.Replace("\\", "/");
        }

        public static string ProjectPath { get { return _ProjectPath; } }


        public static string RelativePath(string fullpath)
        {
            if (string.IsNullOrEmpty(fullpath))
                return string.Empty;
            string result = string.Empty;
            // The prefix test ignores case and slash style, but the cut is taken from the original
            // string. For example, C:\Proj\Assets\a.png with project C:/Proj/ gives Assets\a.png,
            // with its casing and backslash kept. Paths outside the project give an empty string.
            string _fullpath = FormatPath(fullpath).ToLower();
            string _ProjectPath = PathUtil._ProjectPath.ToLower();
            if (_fullpath.StartsWith(_ProjectPath))
                result = fullpath.Substring(_ProjectPath.Length);
            return result;
        }

        public static string AbsolutePath(string relativePath)
        {
            if (string.IsNullOrEmpty(relativePath))
                return string.Empty;

            string result = string.Empty;
            string _relativePath = relativePath.ToLower();
            // Only paths starting with assets, in any case and with an optional leading slash, are
            // resolved; others give an empty string.
            if (_relativePath.StartsWith("assets") || _relativePath.StartsWith("/assets") || _relativePath.StartsWith("\\assets"))
                result = FormatPath(PathUtil.Combine(_ProjectPath, relativePath));
            return result;
        }

        public static string Combine(string path, string name)
        {
            // If one side is empty, the other is returned unchanged without slash normalising.
            // Otherwise exactly one slash joins them: "a/" and "\b" give "a/b".
            bool lhs = string.IsNullOrEmpty(path);
            bool rhs = string.IsNullOrEmpty(name);
            if (rhs && lhs)
                return string.Empty;

            if (rhs)
                return path;

            if (lhs)
                return name;

            return FormatPath(path.TrimEnd(splitchars) + "/" + name.TrimStart(splitchars));
        }

        public static string GetDirectoryName(string path)
        {
            return ReplaceFileNameAndExtension(path, "");
        }

        public static string GetFileName(string path)
        {
            if (string.IsNullOrEmpty(path))
                return string.Empty;

            // The last split item is the name. It is empty when the path ends in a slash.
            string[] items = path.Split(splitchars);
            return items.Length == 0 ? path : items[items.Length - 1];
        }

        /// <summary>
        /// NOTE : 移除所有的文件后缀名. 如 .aaa.bbb.ccc -> .aaa .
        /// </summary>
        public static string GetFileNameWithoutExtension(string path)
        {
            string result = GetFileName(path);
            // Each pass drops one extension, so a.b.c becomes a.b and then a.
            while (result.Contains("."))
                result = Path.GetFileNameWithoutExtension(result);
            return result;
        }

        /// <summary>
        /// NOTE : 替换文件名和后缀名.如 .aaa.bbb.ccc -> .xxx .
        /// </summary>
        public static string ReplaceFileNameAndExtension(string path, string newFileName)
        {
            if (string.IsNullOrEmpty(path))
                return string.Empty;
            string result = path;
            string fileName = GetFileName(path);
            // A path ending in a slash has no name, so newFileName is appended to the directory.
            if (string.IsNullOrEmpty(fileName))
                result = FormatPath(PathUtil.Combine(path, newFileName));
            else
            {
                // Cuts the name off the end, keeping the separator, then appends the new name:
                // dir/a.b.c with x gives dir/x. An empty new name leaves dir/ through Combine,
                // which is how GetDirectoryName works.
                result = PathUtil.Combine(path.Remove(path.Length - fileName.Length), newFileName);
                result = FormatPath(result);
            }
            return result;
        }

        /// <summary>
        /// NOTE : 只替换文件名. 如 .aaa.bbb.ccc -> .xxx.bbb.ccc .
        /// </summary>
        public static string ReplaceFileNameOnly(string path, string newFileName)
        {
            string allExts = AllFileExtensions(path);
            // Keeps every extension after the new name: dir/a.b.c with x gives dir/x.b.c.
            return string.IsNullOrEmpty(allExts) ? ReplaceFileNameAndExtension(path, newFileName) : ReplaceFileNameAndExtension(path, newFileName + "." + allExts);
        }

        /// <summary>
        /// NOTE : 只替换文件后缀名. 如 .aaaaa.bb.txt -> .aaaaa.xxx
        /// </summary>
        public static string ReplaceFileExtOnly(string path, string newExt)
        {
            // A path with no file name is only normalised. An empty newExt strips every extension.
            // Otherwise all extensions are replaced by the given one, whose leading dot is
            // optional: dir/a.b.c with .txt gives dir/a.txt.
            return string.IsNullOrEmpty(GetFileName(path)) ? FormatPath(path) :
                (string.IsNullOrEmpty(newExt) ? ReplaceFileNameAndExtension(path, GetFileNameWithoutExtension(path)) :
                ReplaceFileNameAndExtension(path, GetFileNameWithoutExtension(path) + "." + newExt.TrimStart('.')));
        }

        /// <summary>
        /// NOTE : 移除所有的后缀名. 如 .aaa.bbb.ccc -> .aaa .
        /// </summary>
        public static string RemoveAllFileExts(string path)
        {
            return ReplaceFileNameAndExtension(path, GetFileNameWithoutExtension(path));
        }

        /// <summary>
        /// NOTE : 获取所有的后缀结构名. 如 .aaa.bbb.ccc -> .bbb.ccc
        /// </summary>
        public static string AllFileExtensions(string path)
        {
            string result = string.Empty;
            string fileName = GetFileName(path);
            string fileOnlyName = GetFileNameWithoutExtension(path);
            if (!string.IsNullOrEmpty(fileName) && fileName != fileOnlyName)
                result = fileName.Remove(0, fileName.Split('.')[0].Length + 1);
            return result;
        }

        /// <summary>
        /// NOTE : 获取最后一个文件后缀名. 如 .aaa.bbb.ccc -> .ccc
        /// </summary>
        public static string LastFileExtensions(string path)
        {
            string result = string.Empty;
            string exts = AllFileExtensions(path);
            if (!string.IsNullOrEmpty(exts))
            {
                // b.c splits into b and c and gives c, without a dot.
                var items = exts.Split('.');
                result = items[items.Length - 1];
            }
            return result;
        }
    }
}
