/*
 * Declared in size order, so B is 0 and GB is 3.
 */
namespace QuanoTec.Mini.FileExchange.Forms
{
    /// <summary>
    /// ファイルサイズの単位です。値は1024で割る回数です。
    /// </summary>
    public enum FileSizeUnit
    {
        B,
        KB,
        MB,
        GB
    }
}
