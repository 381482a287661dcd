/*
 * Declares Shell32's SHGetKnownFolderPath; because PreserveSig is false, a failing HRESULT becomes
 * an exception, and the path comes back through the out pointer.
 */
using System;
using System.Runtime.InteropServices;

namespace TordeRa.Utilitys
{
    static class GetSPFolderNativeMethods
    {
        [DllImport("Shell32.dll", EntryPoint = "SHGetKnownFolderPath", PreserveSig = false)]
        internal static extern void SHGetKnownFolderPath(ref Guid refid,
            uint flags,
            IntPtr htoken,
            out IntPtr path);
    }
}
