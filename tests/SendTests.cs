/*
 * Drives the send dialog with the address book, logged in as one seed user, and reads the stored
 * exchanges back as another seed user to check what the recipient receives. The file list refuses
 * duplicate names and names over 100 bytes and silently skips folders. Sending checks the
 * recipient, subject, files, total size and then comment, in that order, and shows one message per
 * refused press. Helpers such as Fill and Drop need a Modals instance so the address book and
 * message boxes are answered.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using QuanoTec.Club.FileExchange;
using QuanoTec.Club.FileExchange.Data;
using QuanoTec.Mini.FileExchange.Forms;
using QuanoTec.Mini.FileExchange.Utilities;
using Xunit;

namespace CmFE.Tests {
	/// <summary>
	/// The send dialog D00010 with the address book D00030, against the server replacement.
	/// </summary>
	public class SendTests {
		/// <summary>
		/// A new folder for every test, because xUnit builds a new instance for each one.
		/// </summary>
		private readonly string folder = TestSupport.NewFolder();

		public SendTests() {
			TestSupport.Reset();
			TestSupport.Login("suzuki");
		}

		[Fact]
		public void AddingFilesRefusesDuplicateAndLongNamesSkipsFoldersAndTotalsTheSize() {
			string other = TestSupport.NewFolder();
			// A name of 102 Shift_JIS bytes, just over the 100-byte limit.
			string longName = new string('あ', 49) + ".txt";
			using (D00010 form = new D00010())
			using (Modals modals = new Modals()) {
				form.Show();
				ListView list = form.Find<ListView>("attachFileListView");
				list.Drop(TestSupport.NewFile(folder, "a.txt", 1500));
				// The duplicate is judged by file name alone, even though it comes from another
				// folder; the folder is skipped without a message.
				list.Drop(TestSupport.NewFile(other, "a.txt", 10), TestSupport.NewFile(folder, longName, 1), TestSupport.NewFolder());

				// One message per kind of refusal, each listing the refused names after a line
				// break.
				Assert.Equal(new[] {
					"以下のファイルは、同じ名前のファイルが既に選択されているため追加できません。\na.txt",
					"以下のファイルは、ファイル名が100バイトを超えているため追加できません。\n" + longName }, modals.Messages);
				Assert.Equal(new[] { "a.txt" }, list.Items.Cast<ListViewItem>().Select(item => item.Text));
				// Only the 1500-byte file was added, and 1500 bytes round up to 2KB.
				Assert.Equal("合計ファイルサイズ： 2KB", form.Find<FileSizeLabel>("fileSizeLabel").Text);

				// 49 full-width characters and ".txt" make 102 Shift_JIS bytes; 48 make exactly 100 and pass.
				list.Drop(TestSupport.NewFile(folder, new string('あ', 48) + ".txt", 1));
				Assert.Equal(2, list.Items.Count);

				foreach (ListViewItem item in list.Items) {
					item.Selected = true;
				}
				form.Press("deleteAttachFileButton");
				Assert.Empty(list.Items);
				// Deleting every selected item brings the total back to 0KB.
				Assert.Equal("合計ファイルサイズ： 0KB", form.Find<FileSizeLabel>("fileSizeLabel").Text);
			}
		}

		[Fact]
		public void SendChecksRecipientSubjectFilesSizeAndCommentInOrder() {
			using (D00010 form = new D00010())
			using (Modals modals = new Modals()) {
				form.Show();
				form.Press("sendButton");
				form.PickRecipient(modals, "山田 太郎");
				form.Press("sendButton");
				form.Find<TextBox>("subjectTextBox").Text = "見積";
				form.Press("sendButton");
				// One byte over the 100 MB limit is enough to be refused.
				form.Find<ListView>("attachFileListView").Drop(TestSupport.NewFile(folder, "huge.bin", 100 * 1024 * 1024 + 1));
				form.Press("sendButton");
				// Sizes past an int: one file of 4 GB and 1 byte, and files whose total is 4 GB.
				form.Find<ListView>("attachFileListView").Items.Clear();
				// 4 GB plus 1 byte would wrap to 1 in 32 bits, so the size check must total in 64
				// bits.
				form.Find<ListView>("attachFileListView").Drop(TestSupport.NewFile(folder, "4GB.bin", (4L << 30) + 1));
				form.Press("sendButton");
				form.Find<ListView>("attachFileListView").Items.Clear();
				// 2 × 2147483647 + 2 is exactly 4294967296, which would wrap to 0 in 32 bits and
				// pass the limit if totalled as int.
				form.Find<ListView>("attachFileListView").Drop(TestSupport.NewFile(folder, "2GB-a.bin", int.MaxValue),
					TestSupport.NewFile(folder, "2GB-b.bin", int.MaxValue), TestSupport.NewFile(folder, "2.bin", 2));
				form.Press("sendButton");
				Assert.Equal(new[] {
					"送信先が指定されていません。",
					"件名が入力されていません。",
					"送信ファイルが選択されていません。",
					"送信ファイルの合計サイズが100MBを超えています。",
					"送信ファイルの合計サイズが100MBを超えています。",
					"送信ファイルの合計サイズが100MBを超えています。" }, modals.Messages);

				form.Find<ListView>("attachFileListView").Items.Clear();
				form.Find<ListView>("attachFileListView").Drop(TestSupport.NewFile(folder, "small.bin", 10));
				form.Find<TextBox>("signatureTextBox").Text = string.Empty;
				// Pressing Cancel on the confirmation must stop the send.
				modals.Button = "Cancel";
				form.Press("sendButton");
				// The empty comment is the last check and asks for confirmation instead of
				// refusing outright.
				Assert.Equal("コメントが入力されていません。このまま送信しますか？", modals.Messages.Last());
				Assert.Equal(DialogResult.None, form.DialogResult);
			}
			TestSupport.Login("yamada");
			// The recipient's receive list is empty, so none of the refused or cancelled presses
			// sent anything.
			Assert.Empty(TccapFexFileExchange.GetInstance().GetReceiveList());
		}

		[Fact]
		public void SendStoresTheExchangeForTheRecipientAndSavesTheSignature() {
			using (D00010 form = new D00010())
			using (Modals modals = new Modals()) {
				form.Show();
				form.Fill(modals, "山田 太郎", "見積書", "ご確認ください。", TestSupport.NewFile(folder, "a.txt", 3), TestSupport.NewFile(folder, "b.txt", 4));
				form.Find<TextBox>("signatureTextBox").Text = "鈴木";
				form.Press("sendButton");

				Assert.Empty(modals.Messages);
				Assert.Equal(DialogResult.OK, form.DialogResult);
				// A successful send leaves its result on the form.
				Assert.NotNull(form.SendResult);
			}
			// The signature typed in the dialog is saved to the user's config.
			Assert.Equal("鈴木", UserConfigMailInformation.GetSignature());

			TestSupport.Login("yamada");
			TccapFexReceiveInfo received = TccapFexFileExchange.GetInstance().GetReceiveList().Single();
			TccapFexExchangeProperty exchange = TccapFexFileExchange.GetInstance().GetExchangeProperty(received.ExchangeId);
			// Sender name and key come from the logged-in user, not from the form.
			Assert.Equal(new[] { "鈴木 花子", "U0002", "山田 太郎", "見積書", "ご確認ください。", "鈴木" },
				new[] { exchange.FromUserDisplayName, exchange.FromUserKeyName, exchange.ToName, exchange.Subject, exchange.Comment, exchange.Signature });
			// Each file is stored with its name and size in bytes.
			Assert.Equal(new[] { "a.txt:3", "b.txt:4" }, exchange.Files.Select(file => file.Name + ":" + file.Size));
		}

		[Fact]
		public void SendToARecipientWithoutMailAddressSaysNoNoticeWasMade() {
			using (D00010 form = new D00010())
			using (Modals modals = new Modals()) {
				form.Show();
				form.Fill(modals, "田中 一郎", "資料", "送ります。", TestSupport.NewFile(folder, "a.txt", 1));
				form.Press("sendButton");

				// A recipient without a mail address still receives the exchange; the dialog only
				// reports that no mail notice went out and still closes with OK.
				Assert.Equal(new[] { "メールによる通知は行われませんでした。" }, modals.Messages);
				Assert.Equal(DialogResult.OK, form.DialogResult);
			}
		}

		[Fact]
		public void SendWhoseFileVanishedAfterListingShowsTheErrorAndStaysOpen() {
			using (D00010 form = new D00010())
			using (Modals modals = new Modals()) {
				form.Show();
				string path = TestSupport.NewFile(folder, "a.txt", 1);
				form.Fill(modals, "山田 太郎", "資料", "送ります。", path);
				// The file is deleted after it was listed, so the check happens again at send
				// time.
				File.Delete(path);
				form.Press("sendButton");

				Assert.Equal(new[] { "送信ファイルが見つかりません。" }, modals.Messages);
				// The error keeps the dialog open so the list can be corrected.
				Assert.Equal(DialogResult.None, form.DialogResult);
			}
		}

		[Fact]
		public void ReplyPresetsTheSenderAsRecipientAndCutsTheReSubjectTo60() {
			// With "Re:" in front, 59 characters become 62, which the reply must cut to 60.
			string subject = new string('件', 59);
			bool sendMail = false;
			// Sends directly through the exchange service as the logged-in sender to the key
			// U0001, skipping the dialog.
			TccapFexFileExchange.GetInstance().Send(null, new TccapFexUserList { new TccapFexUser { KeyName = "U0001" } },
				FexFileExchangeUtility.CreateExchangeProperty("鈴木 花子", "U0002", "山田 太郎", subject, "", "",
					new System.Collections.Generic.List<TccapFexFileProperty>()), System.IntPtr.Zero, ref sendMail);
			TestSupport.Login("yamada");

			// Built from a received exchange, the dialog opens as a reply to that exchange.
			using (D00010 form = new D00010(TccapFexFileExchange.GetInstance().GetReceiveList().Single())) {
				Assert.Equal("鈴木 花子", form.Find<TextBox>("toTextBox").Text);
				Assert.Equal(("Re:" + subject).Substring(0, 60), form.Find<TextBox>("subjectTextBox").Text);
			}
		}
	}
}
