/*
 * Computes and checks MD5 strings for media and page files. FileListMd5 turns a list of paths into
 * one '|'-joined string; when the program plays from the media folder, it looks each path up
 * there. MediaMd5Caculator builds that string from a media item's main file, background image and
 * music. It later compares the string with the one stored in CustomObjString and marks mismatched
 * background or music paths with ERROR_TAG. PageMd5Caculator builds the same kind of string for a
 * page's background image and music list.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Nova.Algorithms.CheckCodes;
using Nova.MediaItem;

namespace SelmeTro.Codec
{
    /// <summary>
    /// 一组文件的MD5串：各文件MD5以'|'相连，路径为空或文件读不出的一项为空；没有文件时为空串
    /// </summary>
    internal static class FileListMd5
    {
        /// <summary>
        /// 路径前的此标记表示其文件MD5校验不符，不可播放(开始播放时去掉)
        /// </summary>
        internal const string ERROR_TAG = "**";

        private const long BLOCK_SIZE = 2097152L;

        /// <summary>
        /// 方案在mediaDir中播放时(如U盘)，文件按文件名在mediaDir中查找
        /// </summary>
        internal static string ResolvePath(string path, bool bInMediaDir, string mediaDir)
        {
            // The path is returned unchanged when it is empty, when the program is not playing
            // from the media folder, or when no folder is given.
            if (string.IsNullOrEmpty(path) || !bInMediaDir || string.IsNullOrEmpty(mediaDir))
            {
                return path;
            }
            // Both separators are accepted, so only the file name is kept whichever one the saved
            // path uses. For example, D:\media\clip.mp4 with mediaDir E:\show becomes
            // E:\show\clip.mp4.
            int sep = path.LastIndexOfAny(new[] { '\\', '/' });
            return Path.Combine(mediaDir, sep < 0 ? path : path.Substring(sep + 1));
        }

        internal static string Join(string[] parts)
        {
            // All-empty parts give "" rather than "||", so a media with no files compares equal to
            // an empty stored string. By contrast, {"a1", "", "c3"} joins to "a1||c3".
            return Array.TrueForAll(parts, string.IsNullOrEmpty) ? "" : string.Join("|", parts);
        }

        /// <summary>
        /// 各路径的MD5；有文件读不出时返回false
        /// </summary>
        internal static bool GetMd5Parts(IList<string> paths, bool bInMediaDir, string mediaDir, out string[] parts)
        {
            bool bAllRead = true;
            parts = new string[paths.Count];
            for (int i = 0; i < paths.Count; i++)
            {
                parts[i] = "";
                if (string.IsNullOrEmpty(paths[i]))
                {
                    continue;
                }
                string md5 = null;
                if (MD5Helper.CreateMD5(ResolvePath(paths[i], bInMediaDir, mediaDir), MD5Helper.CaculateMode.MASSMODE,
                    BLOCK_SIZE, ref md5) == MD5Helper.FileMD5ErrorMode.NONE)
                {
                    parts[i] = md5;
                }
                else
                {
                    // A failed read leaves "" in that slot and moves on to the rest. The string is
                    // still built, but that position cannot match a stored MD5.
                    bAllRead = false;
                }
            }
            return bAllRead;
        }
    }

    /// <summary>
    /// 媒体文件的MD5校验：主文件、背景图片、背景音乐
    /// </summary>
    public static class MediaMd5Caculator
    {
        private const int MAIN_PART = 0;
        private const int BACK_IMAGE_PART = 1;
        private const int MUSIC_PART = 2;

        private static List<string> GetMediaFiles(IMedia media)
        {
            // The main file depends on the media kind. A database media counts only if it is
            // file-based, and any other kind has no main file.
            string mainFile = null;
            FileMedia fileMedia = media as FileMedia;
            URLMedia urlMedia = media as URLMedia;
            DataBaseMedia dbMedia = media as DataBaseMedia;
            if (fileMedia != null)
            {
                mainFile = fileMedia.Path;
            }
            else if (urlMedia != null && File.Exists(urlMedia.UrlAddress))
            {
                // A web address has no file to check; a local picture has.
                mainFile = urlMedia.UrlAddress;
            }
            else if (dbMedia != null && dbMedia.IsFileDataBase)
            {
                mainFile = dbMedia.Path;
            }
            StaticFileMedia staticMedia = media as StaticFileMedia;
            BasicMedia basicMedia = media as BasicMedia;
            // The list always has three entries in the order main file, back image, music,
            // matching the part index constants. Missing entries are null and end up as "".
            return new List<string>
            {
                mainFile,
                basicMedia == null ? null : basicMedia.BackImagePath,
                staticMedia == null ? null : staticMedia.MusicPath
            };
        }

        /// <summary>
        /// 媒体的MD5串(保存方案时写入媒体的CustomObjString)；有文件读不出时返回false
        /// </summary>
        public static bool GetMediaMd5String(IMedia media, bool bInMediaDir, string mediaDir, out string md5String)
        {
            string[] parts;
            bool bAllRead = FileListMd5.GetMd5Parts(GetMediaFiles(media), bInMediaDir, mediaDir, out parts);
            md5String = FileListMd5.Join(parts);
            return bAllRead;
        }

        /// <summary>
        /// 媒体文件与保存的MD5串是否相符；背景图片或背景音乐不符时其路径前加"**"标记，使其不被播放
        /// </summary>
        public static bool IsMd5CodeMatch(IMedia media, bool bInMediaDir, string mediaDir)
        {
            BasicMedia basicMedia = media as BasicMedia;
            if (basicMedia == null)
            {
                // A media that isn't a BasicMedia has no stored string to compare against, so it
                // is reported as not matching.
                return false;
            }
            string md5String;
            GetMediaMd5String(media, bInMediaDir, mediaDir, out md5String);
            string saved = basicMedia.CustomObjString ?? "";
            if (md5String == saved)
            {
                return true;
            }
            // Only the background image and music parts are compared one by one. A main-file
            // mismatch just makes the result false and changes no path.
            string[] parts = md5String.Split('|');
            string[] savedParts = saved.Split('|');
            if (!IsPartMatch(parts, savedParts, BACK_IMAGE_PART) && !string.IsNullOrEmpty(basicMedia.BackImagePath)
                && !basicMedia.BackImagePath.StartsWith(FileListMd5.ERROR_TAG))
            {
                // The StartsWith check keeps repeated checks from stacking the tag into "****".
                basicMedia.BackImagePath = FileListMd5.ERROR_TAG + basicMedia.BackImagePath;
            }
            StaticFileMedia staticMedia = media as StaticFileMedia;
            if (staticMedia != null && !IsPartMatch(parts, savedParts, MUSIC_PART) && !string.IsNullOrEmpty(staticMedia.MusicPath)
                && !staticMedia.MusicPath.StartsWith(FileListMd5.ERROR_TAG))
            {
                staticMedia.MusicPath = FileListMd5.ERROR_TAG + staticMedia.MusicPath;
            }
            return false;
        }

        private static bool IsPartMatch(string[] parts, string[] savedParts, int index)
        {
            // An index past the end counts as "". For example, "a1" against a saved "" (which
            // splits to one empty element) fails at index 0 but matches at indexes 1 and 2.
            string part = index < parts.Length ? parts[index] : "";
            string savedPart = index < savedParts.Length ? savedParts[index] : "";
            return part == savedPart;
        }
    }

    /// <summary>
    /// 页面背景文件(背景图片与背景音乐)的MD5校验
    /// </summary>
    public static class PageMd5Caculator
    {
        /// <summary>
        /// 页面背景文件的MD5串(保存方案时写入页面属性的CustomObjString)；有文件读不出时返回false
        /// </summary>
        public static bool GetPageMd5String(string backgroundImagePath, List<string> backMusicList,
            bool bInMediaDir, string mediaDir, out string md5String)
        {
            List<string> files = new List<string>();
            // The background image is always the first part, and each music file follows in list
            // order. A null list gives just the image part.
            files.Add(backgroundImagePath);
            if (backMusicList != null)
            {
                files.AddRange(backMusicList);
            }
            string[] parts;
            bool bAllRead = FileListMd5.GetMd5Parts(files, bInMediaDir, mediaDir, out parts);
            md5String = FileListMd5.Join(parts);
            return bAllRead;
        }
    }
}
