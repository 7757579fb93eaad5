// Stand-in for the maker's data transfer library (QuanoTec.Common.DataTransfer).
using System;

namespace QuanoTec.Common.DataTransfer {
	/// <summary>
	/// A file to upload is missing.
	/// </summary>
	public class TccomFTUploadFileNotFoundException : Exception {
		public TccomFTUploadFileNotFoundException()
				: base("送信ファイルが見つかりません。") {
		}
	}
}
