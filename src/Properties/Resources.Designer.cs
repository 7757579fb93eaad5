namespace QuanoTec.Mini.FileExchange.Properties
{
    using System.Drawing;
    using System.Resources;

    /// <summary>
    /// リソースを取得するクラスです。
    /// </summary>
    internal class Resources
    {
        private static ResourceManager resourceMan;

        /// <summary>
        /// このクラスで使用されるリソースマネージャです。
        /// </summary>
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("QuanoTec.Mini.FileExchange.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        /// <summary>
        /// アプリケーションのアイコン画像です。
        /// </summary>
        internal static Bitmap SICON_CmFE
        {
            get
            {
                return (Bitmap)ResourceManager.GetObject("SICON_CmFE");
            }
        }
    }
}
