/*
 * Maps each message id to a fixed Japanese text and shows it in a message box titled with the
 * shared caption. The text is built with string.Format, so ids whose text has a {0} placeholder
 * need an argument. Exceptions are shown by a separate class as error boxes, with the exception's
 * own message and the same caption.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace QuanoTec.Mini.FileExchange {
	/// <summary>
	/// メッセージID
	/// </summary>
	public enum CmFEMsgId {
		FEMS_10010,
		FEMS_10020,
		FEMS_10030,
		FEMS_10040,
		FEMS_10080,
		FEMS_10140,
		FEMS_10150,
		FEMS_10160,
		FEMS_10170,
		FEMS_10330,
		FEMS_10420,
		FEMS_10430,
		FEMS_10470,
		FEMS_10480,
		FEMS_10490,
		FEMS_10500,
		FEMS_10510,
		FEMS_10520,
		FEMS_10530,
		FEMS_10540,
		FEMS_20010
	}

	/// <summary>
	/// メッセージを表示するクラス
	/// </summary>
	public static class CmFEMessage {
		/// <summary>
		/// メッセージボックスのタイトル
		/// </summary>
		internal const string Caption = "CmFE";

		/// <summary>
		/// メッセージIDごとの文言。{0} には引数が入る
		/// </summary>
		private static readonly Dictionary<CmFEMsgId, string> messages = new Dictionary<CmFEMsgId, string> {
			{ CmFEMsgId.FEMS_10010, "送信先が指定されていません。" },
			{ CmFEMsgId.FEMS_10020, "件名が入力されていません。" },
			{ CmFEMsgId.FEMS_10030, "送信ファイルが選択されていません。" },
			{ CmFEMsgId.FEMS_10040, "送信ファイルの合計サイズが100MBを超えています。" },
			{ CmFEMsgId.FEMS_10080, "以下のファイルは、同じ名前のファイルが既に選択されているため追加できません。\n{0}" },
			{ CmFEMsgId.FEMS_10140, "以下のファイルは、ファイル名が100バイトを超えているため追加できません。\n{0}" },
			{ CmFEMsgId.FEMS_10150, "メールによる通知は行われませんでした。" },
			{ CmFEMsgId.FEMS_10160, "送信先が見つかりません。" },
			{ CmFEMsgId.FEMS_10170, "期間の終了日が開始日より前になっています。" },
			{ CmFEMsgId.FEMS_10330, "通知メールを送信できませんでした。送信先のメールアドレスを確認してください。" },
			{ CmFEMsgId.FEMS_10420, "プロキシサーバには、IPアドレスまたはドメイン名を入力してください。" },
			{ CmFEMsgId.FEMS_10430, "ポートには、0～65535の数値を入力してください。" },
			{ CmFEMsgId.FEMS_10470, "現在のパスワードを入力してください。" },
			{ CmFEMsgId.FEMS_10480, "新しいパスワードを入力してください。" },
			{ CmFEMsgId.FEMS_10490, "新しいパスワード(確認)を入力してください。" },
			{ CmFEMsgId.FEMS_10500, "新しいパスワードと新しいパスワード(確認)が一致しません。" },
			{ CmFEMsgId.FEMS_10510, "現在のパスワードが正しくありません。" },
			{ CmFEMsgId.FEMS_10520, "新しいパスワードが現在のパスワードと同じです。" },
			{ CmFEMsgId.FEMS_10530, "パスワードを変更できませんでした。" },
			{ CmFEMsgId.FEMS_10540, "以下のファイルは追加できませんでした。\n{0}" },
			{ CmFEMsgId.FEMS_20010, "コメントが入力されていません。このまま送信しますか？" },
		};

		/// <summary>
		/// メッセージを表示する
		/// </summary>
		public static DialogResult Show(CmFEMsgId id) {
			// Passes no owner and no arguments, so it suits only ids whose text has no
			// placeholder; for the others, string.Format throws FormatException.
			return Show(null, id);
		}

		/// <summary>
		/// メッセージを表示する
		/// </summary>
		/// <param name="owner">親ウィンドウ</param>
		/// <param name="id">メッセージID</param>
		/// <param name="args">メッセージに埋め込む値</param>
		public static DialogResult Show(IWin32Window owner, CmFEMsgId id, params object[] args) {
			// Every enum member has an entry, so the lookup throws KeyNotFoundException only for a
			// value cast from an integer outside the enum.
			string text = string.Format(messages[id], args);
			// FEMS_20010 だけが確認で、他は警告
			if (id == CmFEMsgId.FEMS_20010) {
				// Only this id offers a choice, so only its result can be Cancel as well as OK;
				// closing the box with Esc also returns Cancel.
				return MessageBox.Show(owner, text, Caption, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
			}
			return MessageBox.Show(owner, text, Caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
		}
	}

	/// <summary>
	/// 例外のメッセージを表示するクラス
	/// </summary>
	public static class CmFEExceptionMessage {
		/// <summary>
		/// 例外のメッセージをエラーとして表示する
		/// </summary>
		public static DialogResult Show(IWin32Window owner, System.Exception exception) {
			// Shows only exception.Message, with no type or stack trace, under an error icon; a
			// null exception throws NullReferenceException before any box appears.
			return MessageBox.Show(owner, exception.Message, CmFEMessage.Caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}
	}
}
