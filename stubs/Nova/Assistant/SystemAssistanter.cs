// Stand-in for the system helpers of the Nova assistant library: the COM/DirectShow registration
// lookup of the decoders (HKEY_CLASSES_ROOT\CLSID\{id}\InprocServer32, read from this machine's
// registry) and clearing a folder. The class ids of the media player and capture components are
// placeholders (the maker's are not known here) that nothing registers, so the decoder check
// always answers "not registered".
using System;
using System.IO;
using Microsoft.Win32;

namespace Nova.Assistant
{
    public static class SystemAssistanter
    {
        #region 解码器

        // The maker's class ids are not known here: these placeholders are looked up, and no
        // registration batch file (RegisterFile.bat) ships to register them.

        /// <summary>Class id of the media player COM component (MediaPlayer.dll).</summary>
        public static readonly string CLSID_MediaPlayer = "{5B0F8C3A-7E41-4D2B-9A6C-1F3E8D2C4B70}";

        /// <summary>Class id of the video capture component (Nova.DirectShow.DeviceCapture.dll).</summary>
        public static readonly string CLSID_DeviceCapture = "{9C2D4E6F-1A3B-4C5D-8E7F-60A1B2C3D4E5}";

        /// <summary>
        /// Whether a COM class (a decoder filter) is registered.
        /// </summary>
        public static bool IsDecoderRegistered(string clsid)
        {
            string dllPath;
            return IsDecoderRegistered(clsid, out dllPath);
        }

        /// <summary>
        /// Whether a COM class is registered with a server file that exists;
        /// <paramref name="dllPath"/> gets the server file's path (null when not registered).
        /// </summary>
        public static bool IsDecoderRegistered(string clsid, out string dllPath)
        {
            dllPath = null;
            using (RegistryKey key = Registry.ClassesRoot.OpenSubKey(@"CLSID\" + clsid + @"\InprocServer32"))
            {
                if (key == null)
                    return false;
                dllPath = key.GetValue(string.Empty) as string;
            }
            return !string.IsNullOrEmpty(dllPath) && File.Exists(dllPath);
        }

        #endregion

        #region 文件夹

        /// <summary>
        /// Empties a folder (files and subfolders), creating it when it does not exist. Throws
        /// when something in it cannot be deleted.
        /// </summary>
        public static void ClearFolder(string folder)
        {
            if (!Directory.Exists(folder))
            {
                Directory.CreateDirectory(folder);
                return;
            }
            foreach (string file in Directory.GetFiles(folder))
            {
                File.SetAttributes(file, FileAttributes.Normal);
                File.Delete(file);
            }
            foreach (string dir in Directory.GetDirectories(folder))
            {
                Directory.Delete(dir, true);
            }
        }

        #endregion
    }
}
