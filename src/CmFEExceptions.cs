using System;

namespace QuanoTec.Mini.FileExchange {
	/// <summary>
	/// 致命的なエラーの例外クラス
	/// </summary>
	public class CmFEFatalErrorException : Exception {
		/// <summary>
		/// Default text for the parameterless and inner-exception constructors. The message
		/// overloads replace it entirely, so a caller passing its own text drops this wording.
		/// </summary>
		private const string errorMessage = "致命的なエラーが発生しました。";

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public CmFEFatalErrorException()
				: base(errorMessage) {
		}
		
		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="innerException">内部で発生したエラーの例外</param>
		public CmFEFatalErrorException(Exception innerException)
				: base(errorMessage, innerException) {
		}
		
		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="message">エラーメッセージ</param>
		public CmFEFatalErrorException(string message) 
				: base(message) {
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="message">エラーメッセージ</param>
		/// <param name="inner">内部で発生したエラーの例外</param>
		public CmFEFatalErrorException(string message, Exception inner)
				: base(message, inner) {
		}
	}

	/// <summary>
	/// ログインしていないエラーの例外クラス
	/// </summary>
	public class CmFENotLoginException : Exception {
		/// <summary>
		/// Default text for the parameterless and inner-exception constructors. The message
		/// overloads override it, and the inner-exception overloads keep the cause alongside it.
		/// </summary>
		private const string errorMessage = "ログインしていません。";

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public CmFENotLoginException()
				: base(errorMessage) {
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="innerException">内部で発生したエラーの例外</param>
		public CmFENotLoginException(Exception innerException)
				: base(errorMessage, innerException) {
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="message">エラーメッセージ</param>
		public CmFENotLoginException(string message)
				: base(message) {
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="message">エラーメッセージ</param>
		/// <param name="inner">内部で発生したエラーの例外</param>
		public CmFENotLoginException(string message, Exception inner)
				: base(message, inner) {
		}
	}

	/// <summary>
	/// ログインユーザ変更エラーの例外クラス
	/// </summary>
	public class CmFELoginUserChangedException : Exception {
		/// <summary>
		/// Default text for the parameterless and inner-exception constructors. Passing a message
		/// replaces it rather than appending to it.
		/// </summary>
		private const string errorMessage = "ログインユーザが変更されました。";

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public CmFELoginUserChangedException()
				: base(errorMessage) {
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="innerException">内部で発生したエラーの例外</param>
		public CmFELoginUserChangedException(Exception innerException)
				: base(errorMessage, innerException) {
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="message">エラーメッセージ</param>
		public CmFELoginUserChangedException(string message)
				: base(message) {
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="message">エラーメッセージ</param>
		/// <param name="inner">内部で発生したエラーの例外</param>
		public CmFELoginUserChangedException(string message, Exception inner)
				: base(message, inner) {
		}
	}

	/// <summary>
	/// サービス利用不可エラーの例外クラス
	/// </summary>
	public class CmFEServiceNotAvailableException : Exception {
		/// <summary>
		/// IsAvailableService throws this with this default text when the trial status is
		/// AuthorityNotGranted or ServiceStopped.
		/// </summary>
		private const string errorMessage = "このサービスは現在利用できません。";

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public CmFEServiceNotAvailableException()
				: base(errorMessage) {
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="innerException">内部で発生したエラーの例外</param>
		public CmFEServiceNotAvailableException(Exception innerException)
				: base(errorMessage, innerException) {
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="message">エラーメッセージ</param>
		public CmFEServiceNotAvailableException(string message)
				: base(message) {
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="message">エラーメッセージ</param>
		/// <param name="inner">内部で発生したエラーの例外</param>
		public CmFEServiceNotAvailableException(string message, Exception inner)
				: base(message, inner) {
		}
	}

	/// <summary>
	/// 体験版有効期限切れエラーの例外クラス
	/// </summary>
	public class CmFETrialValidTermTimeoutException : Exception {
		/// <summary>
		/// IsAvailableService throws this with this default text when the trial status is
		/// TrialValidTermTimeout. Callers can tell it apart from the general unavailable case by
		/// its type.
		/// </summary>
		private const string errorMessage = "体験版の利用期間が終了したため、起動できません。";

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public CmFETrialValidTermTimeoutException()
				: base(errorMessage) {
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="innerException">内部で発生したエラーの例外</param>
		public CmFETrialValidTermTimeoutException(Exception innerException)
				: base(errorMessage, innerException) {
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="message">エラーメッセージ</param>
		public CmFETrialValidTermTimeoutException(string message)
				: base(message) {
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="message">エラーメッセージ</param>
		/// <param name="inner">内部で発生したエラーの例外</param>
		public CmFETrialValidTermTimeoutException(string message, Exception inner)
				: base(message, inner) {
		}
	}
}
