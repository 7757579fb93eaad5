/*
 * Replaces shortcut paths in an array with their targets by reading the shell link binary layout
 * directly. GetTargetFileList picks the .lnk entries, GetTargetPath walks past the header and
 * optional ID list to the link info block, and ReadString pulls zero-terminated strings out of
 * that block. A shortcut that cannot be read keeps its own path.
 */
using System;
using System.IO;
using System.Text;

namespace QuanoTec.Mini.FileExchange.Utilities
{
    /// <summary>
    /// Windowsのショートカット(.lnk)をリンク先のパスに置き換えます。
    /// </summary>
    public static class ShortcutFileChecker
    {
        /// <summary>
        /// The first two are flag bits in the header; the third is a flag bit inside the link info
        /// block.
        /// </summary>
        private const int HasLinkTargetIDList = 0x1;
        private const int HasLinkInfo = 0x2;
        private const int VolumeIDAndLocalBasePath = 0x1;

        /// <summary>
        /// ショートカットのパスをリンク先のパスに置き換えます。それ以外のパスはそのままです。
        /// </summary>
        public static void GetTargetFileList(ref string[] paths)
        {
            for (int i = 0; i < paths.Length; i++)
            {
                // Matches the extension in any letter case, e.g. A.LNK.
                if (string.Equals(Path.GetExtension(paths[i]), ".lnk", StringComparison.OrdinalIgnoreCase))
                {
                    // Entries are replaced in place; a null result keeps the shortcut's own path.
                    paths[i] = GetTargetPath(paths[i]) ?? paths[i];
                }
            }
        }

        /// <summary>
        /// シェルリンク形式のローカルベースパスを読みます。読めないときは null です。
        /// </summary>
        private static string GetTargetPath(string path)
        {
            try
            {
                byte[] data = File.ReadAllBytes(path);
                int flags = BitConverter.ToInt32(data, 0x14);
                // The header size stored at offset 0 is where the data after the header begins.
                int offset = BitConverter.ToInt32(data, 0);
                if ((flags & HasLinkTargetIDList) != 0)
                {
                    // The ID list is a 2-byte size followed by that many bytes, so both are
                    // skipped to reach the link info block.
                    offset += 2 + BitConverter.ToUInt16(data, offset);
                }
                if ((flags & HasLinkInfo) == 0 || (BitConverter.ToInt32(data, offset + 8) & VolumeIDAndLocalBasePath) == 0)
                {
                    return null;
                }
                // Joins the local base path and the common path suffix, each found at an offset
                // relative to the start of the link info block.
                return ReadString(data, offset + BitConverter.ToInt32(data, offset + 16))
                    + ReadString(data, offset + BitConverter.ToInt32(data, offset + 24));
            }
            catch (Exception)
            {
                // A short or malformed file fails on an out-of-range read and ends up here.
                return null;
            }
        }

        private static string ReadString(byte[] data, int start)
        {
            // With no terminating zero, IndexOf gives -1, so the count is negative and GetString
            // throws; GetTargetPath catches that.
            int end = Array.IndexOf(data, (byte)0, start);
            return Encoding.Default.GetString(data, start, end - start);
        }
    }
}
