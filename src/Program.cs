/*
 * One try block wraps the whole session: an exception from any step ends in a single error
 * message, and the finally block logs out and writes the settings on every exit, a cancelled login
 * included.
 */
using System;
using System.Windows.Forms;
using QuanoTec.Mini.FileExchange.Config;
using QuanoTec.Mini.FileExchange.Forms;

namespace QuanoTec.Mini.FileExchange {
	/// <summary>
	/// CmFEの起動クラス
	/// </summary>
	static class Program {
		/// <summary>
		/// 設定読込 → ログイン → サービス確認 → メイン画面。終了時は必ずログアウトして設定を保存する
		/// </summary>
		[STAThread]
		static void Main() {
			Application.EnableVisualStyles();
			// This must run before any window exists, so it comes ahead of the login dialog.
			Application.SetCompatibleTextRenderingDefault(false);
			try {
				CmFEConfigManager.Instance.Read();
				using (D10010 login = new D10010()) {
					if (login.ShowDialog() != DialogResult.OK) {
						return;
					}
				}
				// サービスが利用できないときは例外となり、メッセージを表示して終了する
				CmFELoginManager.Instance.IsAvailableService();
				Application.Run(new D00000());
			}
			catch (Exception ex) {
				CmFEExceptionMessage.Show(null, ex);
			}
			finally {
				CmFELoginManager.Instance.LogoutExecute();
				CmFEConfigManager.Instance.Write();
			}
		}
	}
}
