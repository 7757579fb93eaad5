/*
 * Drives the network, password, search and version dialogs through their named controls while a
 * Modals instance records each message box, and checks the rules behind them: proxy address and
 * port checks, the order of password-change checks, search-condition matching, file-size rounding
 * and shortcut resolution. xUnit builds a new instance per test, so the constructor empties the
 * server and data folders and logs a seed user in before every test. The password tests log in
 * again at the end, which also proves whether the stored password changed.
 */
using System;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using QuanoTec.Mini.FileExchange;
using QuanoTec.Mini.FileExchange.Config;
using QuanoTec.Mini.FileExchange.Forms;
using QuanoTec.Mini.FileExchange.Utilities;
using Xunit;

namespace CmFE.Tests {
	/// <summary>
	/// The network, password, search and version dialogs, and the rules they rest on.
	/// </summary>
	public class DialogTests {
		public DialogTests() {
			TestSupport.Reset();
			TestSupport.Login("yamada");
		}

		[Fact]
		public void NetworkSettingsRefuseABadAddressOrPortAndSaveGoodValues() {
			// Captured before the dialog opens, so the final assertion shows that the dialog
			// writes into this same config object rather than only into its own fields.
			CmFEConfigDataNetworkInfo networkInfo = CmFEConfigManager.Instance.Config.NetworkInfo;
			using (D10020 form = new D10020())
			using (Modals modals = new Modals()) {
				form.Show();
				form.Find<CheckBox>("chkNetworkProxy").Checked = true;
				form.Find<TextBox>("txtNetworkProxy").Text = "bad_host";
				form.Find<TextBox>("txtNetworkPort").Text = "8080";
				// Each refused press yields exactly one message, so two presses with one bad field
				// each give the two expected messages in this order.
				form.Press("btnOk");
				form.Find<TextBox>("txtNetworkProxy").Text = "proxy.example.com";
				form.Find<TextBox>("txtNetworkPort").Text = "65536";
				form.Press("btnOk");
				Assert.Equal(new[] { "プロキシサーバには、IPアドレスまたはドメイン名を入力してください。", "ポートには、0～65535の数値を入力してください。" }, modals.Messages);
				// The refused presses left the proxy switch unsaved, even though the check box was
				// ticked on the form.
				Assert.False(networkInfo.Division);
				// None means the dialog stays open after a refusal.
				Assert.Equal(DialogResult.None, form.DialogResult);

				// 65535 is the top of the accepted 0 to 65535 range, so it passes where 65536 did
				// not.
				form.Find<TextBox>("txtNetworkPort").Text = "65535";
				form.Find<TextBox>("txtNetworkUserId").Text = "user";
				form.Find<TextBox>("txtNetworkPassword").Text = "pass";
				form.Press("btnOk");
				Assert.Equal(DialogResult.OK, form.DialogResult);
			}
			// All five values, the proxy switch included, are stored only after the accepted
			// press.
			Assert.Equal(new object[] { true, "proxy.example.com", "65535", "user", "pass" },
				new object[] { networkInfo.Division, networkInfo.Proxy, networkInfo.Port, networkInfo.UserId, networkInfo.Password });
		}

		[Theory]
		[InlineData("proxy.example.com", true)]
		[InlineData("localhost", true)]
		[InlineData("127.0.0.1", true)]
		[InlineData("256.0.0.1", false)]
		[InlineData("1.2.3", false)]
		[InlineData("-proxy.example.com", false)]
		[InlineData("proxy..example.com", false)]
		[InlineData("", false)]
		public void ProxyAddressIsAnIPv4AddressOrADomainName(string address, bool valid) {
			// Only the address is under test; a valid port is passed so it cannot affect
			// CheckAddress. Four parts above 255, three parts, a leading hyphen, an empty label
			// and an empty string are each refused.
			Assert.Equal(valid, new CmFEProxyInfo(address, "8080").CheckAddress());
		}

		/// <summary>
		/// Enters the current, new and repeated passwords and presses OK.
		/// </summary>
		private static void EnterPasswords(D10030 form, string current, string newPassword, string repeated) {
			form.Find<TextBox>("passwordTextBox").Text = current;
			form.Find<TextBox>("newPasswordTextBox").Text = newPassword;
			form.Find<TextBox>("repeatedPasswordTextBox").Text = repeated;
			form.Press("okButton");
		}

		[Fact]
		public void PasswordChangeRefusesMismatchedNewPasswordsBeforeAskingTheServer() {
			using (D10030 form = new D10030())
			using (Modals modals = new Modals()) {
				form.Show();
				EnterPasswords(form, "yamada01", "newpass1", "newpass2");

				Assert.Equal(new[] { "新しいパスワードと新しいパスワード(確認)が一致しません。" }, modals.Messages);
				// The mismatch clears both new-password boxes but keeps the current password.
				Assert.Equal(new[] { "yamada01", "", "" }, new[] { form.Find<TextBox>("passwordTextBox").Text,
					form.Find<TextBox>("newPasswordTextBox").Text, form.Find<TextBox>("repeatedPasswordTextBox").Text });
			}
			// TestSupport.Login uses the original password and throws if it no longer works, so
			// this proves the refused change never reached the server.
			TestSupport.Login("yamada");
		}

		[Fact]
		public void PasswordChangeShowsTheServersRefusalOfAWrongOrUnchangedPassword() {
			using (D10030 form = new D10030())
			using (Modals modals = new Modals()) {
				form.Show();
				EnterPasswords(form, "wrong", "newpass", "newpass");
				// A wrong current password clears the current-password box for retyping.
				Assert.Equal("", form.Find<TextBox>("passwordTextBox").Text);

				EnterPasswords(form, "yamada01", "yamada01", "yamada01");

				Assert.Equal(new[] { "現在のパスワードが正しくありません。", "新しいパスワードが現在のパスワードと同じです。" }, modals.Messages);
				// Unlike the wrong-password case, an unchanged new password leaves the
				// current-password box filled.
				Assert.Equal("yamada01", form.Find<TextBox>("passwordTextBox").Text);
				Assert.Equal(DialogResult.None, form.DialogResult);
			}
			TestSupport.Login("yamada");
		}

		[Fact]
		public void PasswordChangeStoresTheNewPassword() {
			using (D10030 form = new D10030())
			using (Modals modals = new Modals()) {
				form.Show();
				EnterPasswords(form, "yamada01", "newpass", "newpass");

				Assert.Empty(modals.Messages);
				Assert.Equal(DialogResult.OK, form.DialogResult);
			}
			// The original password is refused once the change succeeds.
			Assert.ThrowsAny<Exception>(() => TestSupport.Login("yamada"));
			// The new password is accepted; if the change had not been stored, this call would
			// throw and fail the test.
			CmFELoginManager.Instance.LoginExecute("P0001", "yamada", "newpass");
		}

		[Fact]
		public void SearchRefusesARangeEndingBeforeItStartsAndKeepsTheCondition() {
			using (D00050 form = new D00050())
			using (Modals modals = new Modals()) {
				form.Show();
				form.Find<RadioButton>("dateRangeRadioButton").Checked = true;
				// The end falls on the day before the start, so the range is refused even though
				// the end time is earlier than the start time by only a few hours.
				form.Find<DateTimePicker>("fromDateTimePicker").Value = new DateTime(2026, 12, 2, 23, 0, 0);
				form.Find<DateTimePicker>("toDateTimePicker").Value = new DateTime(2026, 12, 1, 1, 0, 0);
				form.Press("findButton");

				Assert.Equal(new[] { "期間の終了日が開始日より前になっています。" }, modals.Messages);
				// The refused search leaves the stored condition at its default date type, so the
				// condition is only written when the search is accepted.
				Assert.Equal(FindDateType.All, form.Condition.DateType);
				Assert.Equal(DialogResult.None, form.DialogResult);

				// The same day at an earlier time is a valid range.
				form.Find<DateTimePicker>("toDateTimePicker").Value = new DateTime(2026, 12, 2, 1, 0, 0);
				form.Find<RadioButton>("subjectContainRadioButton").Checked = true;
				form.Find<TextBox>("subjectTextBox").Text = "見積";
				form.Press("findButton");
				Assert.Equal(DialogResult.OK, form.DialogResult);
				// A subject containing the search text at midday on the end day matches, even
				// though the end time is 01:00, so the range is compared by whole days.
				Assert.True(form.IsMatch("見積書", new DateTime(2026, 12, 2, 12, 0, 0)));
				Assert.False(form.IsMatch("請求書", new DateTime(2026, 12, 2, 12, 0, 0)));
				// The day after the end day falls outside the range.
				Assert.False(form.IsMatch("見積書", new DateTime(2026, 12, 3)));
			}
		}

		/// <summary>
		/// Rows show that Contain tests the subject against the fixed search text, that Range
		/// includes both end days whatever their times, and that Specific matches only FromDate's
		/// day, ignoring ToDate even when the date lies between the two.
		/// </summary>
		[Theory]
		[InlineData(FindSubjectType.All, FindDateType.All, "2026-12-01", "2026-12-01", "請求書", "2020-01-01", true)]
		[InlineData(FindSubjectType.Contain, FindDateType.All, "2026-12-01", "2026-12-01", "請求書", "2020-01-01", false)]
		[InlineData(FindSubjectType.Contain, FindDateType.Range, "2026-12-01", "2026-12-03", "見積書", "2026-12-03 23:59", true)]
		[InlineData(FindSubjectType.All, FindDateType.Range, "2026-12-01 12:00", "2026-12-03", "請求書", "2026-12-01 00:00", true)]
		[InlineData(FindSubjectType.All, FindDateType.Range, "2026-12-01", "2026-12-03", "見積書", "2026-12-04", false)]
		[InlineData(FindSubjectType.All, FindDateType.Specific, "2026-12-01 08:00", "2020-01-01", "見積書", "2026-12-01 22:00", true)]
		[InlineData(FindSubjectType.All, FindDateType.Specific, "2026-12-01", "2026-12-05", "見積書", "2026-12-02", false)]
		public void FilterConditionMatchesBothTheSubjectAndTheDate(FindSubjectType subjectType, FindDateType dateType,
				string from, string to, string subject, string date, bool match) {
			CmFEFilterCondition condition = new CmFEFilterCondition {
				SubjectType = subjectType, Subject = "見積", DateType = dateType, FromDate = DateTime.Parse(from), ToDate = DateTime.Parse(to) };
			Assert.Equal(match, condition.IsMatch(subject, DateTime.Parse(date)));

			// Reset returns every field to its default, with both dates set to today.
			condition.Reset();
			Assert.Equal(new object[] { FindSubjectType.All, "", FindDateType.All, DateTime.Today, DateTime.Today },
				new object[] { condition.SubjectType, condition.Subject, condition.DateType, condition.FromDate, condition.ToDate });
		}

		/// <summary>
		/// Lengths round up to whole units: 1025 bytes is just over 1 KB, so it shows as 2KB, and
		/// 1048577 bytes shows as 2MB. Bytes are shown with thousands separators.
		/// </summary>
		[Theory]
		[InlineData(0, FileSizeUnit.KB, "0KB")]
		[InlineData(1024, FileSizeUnit.KB, "1KB")]
		[InlineData(1025, FileSizeUnit.KB, "2KB")]
		[InlineData(1536000, FileSizeUnit.B, "1,536,000B")]
		[InlineData(1048577, FileSizeUnit.MB, "2MB")]
		public void FileSizesRoundUpToTheUnit(long length, FileSizeUnit unit, string text) {
			Assert.Equal(text, FileSizeFormatter.ToString(length, unit));
		}

		[Fact]
		public void ShortcutsAreReplacedByTheirTargetAndOtherPathsStay() {
			string folder = TestSupport.NewFolder();
			string target = TestSupport.NewFile(folder, "target.txt", 1);
			// A shell link: the header with HasLinkInfo, then a LinkInfo holding the local base path.
			byte[] basePath = Encoding.Default.GetBytes(target + "\0");
			// Room for the 0x4C-byte header, the 28-byte LinkInfo header, the zero-terminated path
			// and one extra zero byte.
			byte[] link = new byte[0x4C + 28 + basePath.Length + 1];
			BitConverter.GetBytes(0x4C).CopyTo(link, 0);
			BitConverter.GetBytes(0x2).CopyTo(link, 0x14);
			BitConverter.GetBytes(link.Length - 0x4C).CopyTo(link, 0x4C);
			BitConverter.GetBytes(28).CopyTo(link, 0x4C + 4);
			BitConverter.GetBytes(1).CopyTo(link, 0x4C + 8);
			BitConverter.GetBytes(28).CopyTo(link, 0x4C + 16);
			// The common path suffix offset points at that extra zero byte, so the suffix is empty
			// and the target is the base path alone.
			BitConverter.GetBytes(28 + basePath.Length).CopyTo(link, 0x4C + 24);
			basePath.CopyTo(link, 0x4C + 28);
			string shortcut = Path.Combine(folder, "target.lnk");
			File.WriteAllBytes(shortcut, link);
			string[] paths = { shortcut, target };

			// The array is updated in place: the shortcut entry becomes its target and the plain
			// file path is left as it was.
			ShortcutFileChecker.GetTargetFileList(ref paths);
			Assert.Equal(new[] { target, target }, paths);
		}

		[Fact]
		public void VersionDialogShowsTheProductVersion() {
			string version = typeof(D09010).Assembly.GetCustomAttribute<AssemblyInformationalVersionAttribute>().InformationalVersion;
			using (D09010 form = new D09010()) {
				Assert.Equal("バージョン " + version, form.Find<Label>("versionLabel").Text);
				// The informational version must carry no build suffix after a plus sign, since
				// the label shows it unchanged.
				Assert.DoesNotContain("+", version);
				Assert.NotNull(form.Find<PictureBox>("pictureBox").Image);
			}
		}
	}
}
