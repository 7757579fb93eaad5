/*
 * Helpers over the exchange data types: one looks up a user by key name, and one fills an exchange
 * record from the sender, the recipient name, the texts and the file list.
 */
using System.Collections.Generic;
using QuanoTec.Club.FileExchange.Data;

namespace QuanoTec.Mini.FileExchange.Utilities
{
    /// <summary>
    /// ファイル交換のユーティリティです。
    /// </summary>
    public static class FexFileExchangeUtility
    {
        /// <summary>
        /// ユーザキー名でユーザを探します。見つからないときは null です。
        /// </summary>
        public static TccapFexUser FindUser(TccapFexUserList list, string userKeyName)
        {
            // Key names are compared with ordinal, case-sensitive equality and the first match
            // wins, so with duplicate keys the earlier user is returned; a null list throws.
            return list.Find(user => user.KeyName == userKeyName);
        }

        /// <summary>
        /// 交換情報を作成します。
        /// </summary>
        public static TccapFexExchangeProperty CreateExchangeProperty(string fromDisplayName, string fromKeyName, string toName,
            string subject, string comment, string signature, List<TccapFexFileProperty> files)
        {
            // ExchangeId and SendDate are not set here, so they keep their defaults until the
            // caller or the sender fills them.
            return new TccapFexExchangeProperty
            {
                FromUserDisplayName = fromDisplayName,
                FromUserKeyName = fromKeyName,
                ToName = toName,
                Subject = subject,
                Comment = comment,
                Signature = signature,
                Files = files
            };
        }
    }
}
