/*
 * Wraps two shell calls. One turns a path into a WPF BitmapSource of its associated icon and
 * leaves the icon index and display name in static fields; the other resolves a known folder such
 * as Downloads to its path.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media.Imaging;

namespace TordeRa.Utilitys
{
    public class IconUtility2
    {
        /// <summary>
        /// Both fields are shared and overwritten by every FileAssociatedImage call, so they only
        /// describe the most recent path.
        /// </summary>
        public static int ImgIcoNum = 0;
        public static String DispName = "";

        private const uint SHGFI_SMALLICON = 0x000000001;
        private const uint SHGFI_USEFILEATTRIBUTES = 0x000000010;
        private const uint SHGFI_ICON = 0x100;
        private const uint SHGFI_DISPLAYNAME = 0x000000200;

        public static BitmapSource FileAssociatedImage(string path, Boolean isLarge)
            => FileAssociatedImage(path, isLarge, System.IO.File.Exists(path));

        public static BitmapSource FileAssociatedImage(string path, Boolean isLarge, Boolean isExist)
        {
            SHFILEINFO shfi;
            shfi = new SHFILEINFO();
            var flags = SHGFI_ICON | SHGFI_DISPLAYNAME;

            if (!isLarge) { flags |= SHGFI_SMALLICON; }
            // For a path not known to exist, the shell works from the name and extension alone
            // instead of touching the file.
            if (!isExist) { flags |= SHGFI_USEFILEATTRIBUTES; }

            try
            {
                IconUtl2NativeMethods.SHGetFileInfo(path, 0, ref shfi, (uint)Marshal.SizeOf(shfi), flags);
                ImgIcoNum = shfi.iIcon;
                DispName = shfi.szDisplayName;
                // A zero handle yields null; otherwise the icon is copied into a BitmapSource
                // before the finally block destroys the native handle.
                return shfi.hIcon == System.IntPtr.Zero ? null :
                    System.Windows.Interop.Imaging.CreateBitmapSourceFromHIcon(
                        shfi.hIcon, System.Windows.Int32Rect.Empty, null);
            }
            finally
            {
                if (shfi.hIcon != System.IntPtr.Zero) { IconUtl2NativeMethods.DestroyIcon(shfi.hIcon); }
            }
        }
    }

    internal class SPFolderUtility
    {
        public enum KnownFolder { Downloads, SkyDrive, Objects3D }

        public static string GetKnownFolder(KnownFolder folder)
        {
            Guid folderId;
            // Any value other than Downloads or Objects3D maps to the SkyDrive folder id.
            switch (folder) { case KnownFolder.Downloads: folderId = FOLDERID_Downloads; break; case KnownFolder.Objects3D: folderId = FOLDERID_3D_Objects; break; default: folderId = FOLDERID_SkyDrive; break; }
            GetSPFolderNativeMethods.SHGetKnownFolderPath(ref folderId, 0, IntPtr.Zero, out var pToPath);
            var sPath = Marshal.PtrToStringUni(pToPath);
            // The string is copied into managed memory before the COM-allocated buffer is freed.
            Marshal.FreeCoTaskMem(pToPath);
            return sPath;
        }
        private static Guid FOLDERID_Downloads = new Guid("{374DE290-123F-4565-9164-39C4925E467B}");
        private static Guid FOLDERID_SkyDrive = new Guid("A52BBA46-E9E1-435f-B3D9-28DAA648C0F6");
        private static Guid FOLDERID_3D_Objects = new Guid("31C0DD25-9439-4F12-BF41-7FF4EDA38722");
    }
}
