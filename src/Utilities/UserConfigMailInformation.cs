/*
 * Keeps the signature as a single UTF-8 text file in the data folder, read or written whole on
 * each call.
 */
using System.IO;
using System.Text;

namespace QuanoTec.Mini.FileExchange.Utilities
{
    /// <summary>
    /// ユーザのメール設定（署名）です。
    /// </summary>
    public static class UserConfigMailInformation
    {
        private static string SignaturePath
        {
            get { return Path.Combine(CmFEPath.DataFolder, "Signature.txt"); }
        }

        /// <summary>
        /// 署名を取得します。保存されていないときは空です。
        /// </summary>
        public static string GetSignature()
        {
            return File.Exists(SignaturePath) ? File.ReadAllText(SignaturePath, Encoding.UTF8) : string.Empty;
        }

        /// <summary>
        /// 署名を保存します。
        /// </summary>
        public static void SetSignature(string signature)
        {
            // Creating the folder first keeps the first save from failing on a missing folder; if
            // the folder already exists, nothing changes.
            Directory.CreateDirectory(CmFEPath.DataFolder);
            File.WriteAllText(SignaturePath, signature, Encoding.UTF8);
        }
    }
}
