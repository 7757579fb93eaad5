using System;

namespace QuanoTec.Mini.FileExchange.Config
{
    /// <summary>設定ファイルが不正な場合に発生する例外</summary>
    public class CmFEInvalidConfigException : Exception
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CmFEInvalidConfigException() : base("設定ファイルが不正です。")
        {
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="message">メッセージ</param>
        public CmFEInvalidConfigException(string message) : base(message)
        {
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="message">メッセージ</param>
        /// <param name="inner">内部例外</param>
        public CmFEInvalidConfigException(string message, Exception inner) : base(message, inner)
        {
        }
    }
}
