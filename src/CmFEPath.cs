/*
 * Builds the per-user data folder path by joining the roaming application data folder with CmFE;
 * it does not create the folder.
 */
using System;
using System.IO;

namespace QuanoTec.Mini.FileExchange {
	/// <summary>
	/// CmFEが使うフォルダ
	/// </summary>
	public static class CmFEPath {
		/// <summary>
		/// ユーザごとのデータフォルダ（設定ファイルと署名を置く）
		/// </summary>
		public static string DataFolder {
			get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "CmFE"); }
		}
	}
}
