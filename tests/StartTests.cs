/*
 * Drives the login dialog and the main window from a logged-out start. A successful login saves
 * the product code and login ID for the next dialog, while a refused one saves nothing. The main
 * window test sends two exchanges as one seed user, then as another lists, filters, shows all and
 * replies through menu items. Because a modal form blocks PerformClick until it closes, each
 * form's answer is registered with Modals before the click.
 */
using System.Linq;
using System.Windows.Forms;
using QuanoTec.Mini.FileExchange;
using QuanoTec.Mini.FileExchange.Config;
using QuanoTec.Mini.FileExchange.Forms;
using Xunit;

namespace CmFE.Tests {
	/// <summary>
	/// The login dialog D10010 and the main window D00000.
	/// </summary>
	public class StartTests {
		public StartTests() {
			TestSupport.Reset();
			CmFEConfigManager.Instance.Read();
			// Each test starts logged out, with the config read so the forms find a loaded config.
			CmFELoginManager.Instance.LogoutExecute();
		}

		private static ToolStripItem MenuItem(Form form, string name) {
			// Searches only the drop-down items one level under each top menu; Single throws if
			// the name is missing or appears twice.
			return form.MainMenuStrip.Items.OfType<ToolStripMenuItem>().SelectMany(menu => menu.DropDownItems.OfType<ToolStripItem>()).Single(item => item.Name == name);
		}

		[Fact]
		public void LoginDialogLogsInAndSavesTheProductCodeAndLoginId() {
			using (D10010 form = new D10010()) {
				form.Show();
				form.Find<TextBox>("txtProductCode").Text = "P0001";
				form.Find<TextBox>("txtLoginId").Text = "yamada";
				form.Find<TextBox>("txtPassword").Text = "yamada01";
				form.Press("btnLogin");
				Assert.Equal(DialogResult.OK, form.DialogResult);
			}
			Assert.True(CmFELoginManager.Instance.IsLogin());

			using (D10010 form = new D10010()) {
				form.Show();
				// The second dialog is prefilled with the saved product code and login ID, while
				// the password stays empty.
				Assert.Equal(new[] { "P0001", "yamada", "" }, new[] { form.Find<TextBox>("txtProductCode").Text,
					form.Find<TextBox>("txtLoginId").Text, form.Find<TextBox>("txtPassword").Text });
			}
		}

		[Fact]
		public void LoginDialogStaysOpenShowingTheErrorOnAWrongPassword() {
			using (D10010 form = new D10010())
			using (Modals modals = new Modals()) {
				form.Show();
				form.Find<TextBox>("txtProductCode").Text = "P0001";
				form.Find<TextBox>("txtLoginId").Text = "yamada";
				form.Find<TextBox>("txtPassword").Text = "wrong";
				form.Press("btnLogin");

				Assert.Equal(new[] { "プロダクトコード、ログインIDまたはパスワードが正しくありません。" }, modals.Messages);
				Assert.Equal(DialogResult.None, form.DialogResult);
			}
			Assert.False(CmFELoginManager.Instance.IsLogin());
			// A refused login saves no login ID to the config.
			Assert.Null(CmFEConfigManager.Instance.Config.LoginInfo.LoginId);
		}

		[Fact]
		public void MainWindowListsFiltersAndShowsAllReceivedExchangesAndSavesItsState() {
			TestSupport.Login("suzuki");
			string folder = TestSupport.NewFolder();
			foreach (string subject in new[] { "見積書", "請求書" }) {
				using (D00010 send = new D00010())
				using (Modals modals = new Modals()) {
					send.Show();
					send.Fill(modals, "山田 太郎", subject, "ご確認ください。", TestSupport.NewFile(folder, subject + ".txt", 1));
					send.Press("sendButton");
				}
			}
			TestSupport.Login("yamada");

			using (D00000 form = new D00000())
			using (Modals modals = new Modals()) {
				form.Show();
				ListView list = form.Find<ListView>("receiveListView");
				// The exchange sent last is listed first.
				Assert.Equal(new[] { "請求書 鈴木 花子", "見積書 鈴木 花子" }, list.Items.Cast<ListViewItem>().Select(item => item.Text + " " + item.SubItems[1].Text));

				// Registered before the menu click, because the search dialog is modal and
				// PerformClick returns only after it closes.
				modals.On<D00050>(find => {
					find.Find<RadioButton>("subjectContainRadioButton").Checked = true;
					find.Find<TextBox>("subjectTextBox").Text = "見積";
					find.Press("findButton");
				});
				MenuItem(form, "findMenuItem").PerformClick();
				Assert.Equal(new[] { "見積書" }, list.Items.Cast<ListViewItem>().Select(item => item.Text));

				MenuItem(form, "showAllMenuItem").PerformClick();
				Assert.Equal(2, list.Items.Count);

				string[] reply = null;
				modals.On<D00010>(send => {
					reply = new[] { send.Find<TextBox>("toTextBox").Text, send.Find<TextBox>("subjectTextBox").Text };
					send.Press("cancelButton");
				});
				// After showing all again, the second item is the earlier exchange.
				list.Items[1].Selected = true;
				MenuItem(form, "replyMenuItem").PerformClick();
				// The reply dialog opens with the sender as recipient and "Re:" added to the
				// subject.
				Assert.Equal(new[] { "鈴木 花子", "Re:見積書" }, reply);

				// Xvfb has no window manager to maximize a window, so the state stays Normal here.
				Assert.Equal(-1, CmFEConfigManager.Instance.Config.MainFrame.State);
				form.Close();
			}
			// The window state is written to the config only when the main window closes.
			Assert.Equal((int)FormWindowState.Normal, CmFEConfigManager.Instance.Config.MainFrame.State);
		}
	}
}
