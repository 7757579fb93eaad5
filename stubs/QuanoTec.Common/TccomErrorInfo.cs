// Stand-in for the maker's error information class (QuanoTec.Common).
using System;

namespace QuanoTec.Common {
	/// <summary>
	/// Reads the error code that a service put on an exception.
	/// </summary>
	public class TccomErrorInfo {
		/// <summary>The key under which a service keeps its error code in Exception.Data.</summary>
		public const string ErrorCodeKey = "ErrorCode";

		/// <summary>The error code, or empty when the exception has none.</summary>
		public string ErrorCode { get; private set; } = string.Empty;

		public void SetErrorMessage(Exception exception) {
			ErrorCode = exception.Data[ErrorCodeKey] as string ?? string.Empty;
		}
	}
}
