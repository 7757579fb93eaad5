/*
 * Tests the two singletons directly, without forms. The config manager must write its values
 * encrypted, read them back intact and, when the file is unreadable or fails its checks, fall back
 * to defaults as a whole. The login manager must fill in the session details on success, end the
 * earlier session when a login fails, and refuse the service check after login. Each test starts
 * from emptied server and data folders.
 */
using System;
using System.IO;
using QuanoTec.Mini.FileExchange;
using QuanoTec.Mini.FileExchange.Config;
using Xunit;

namespace CmFE.Tests {
	/// <summary>
	/// CmFEConfigManager and CmFELoginManager.
	/// </summary>
	public class ManagerTests {
		/// <summary>
		/// The config file the manager reads and writes in the user's data folder.
		/// </summary>
		private static readonly string configPath = Path.Combine(CmFEPath.DataFolder, "CmFE.config");

		public ManagerTests() {
			TestSupport.Reset();
		}

		[Fact]
		public void ConfigWriteThenReadGivesBackTheValuesEncryptedOnDisk() {
			// Read first so Config holds a full default object to fill, since the data folder was
			// just emptied.
			CmFEConfigManager.Instance.Read();
			CmFEConfigData config = CmFEConfigManager.Instance.Config;
			config.NetworkInfo.Division = true;
			config.NetworkInfo.Proxy = "proxy.example.com";
			config.NetworkInfo.Port = "8080";
			config.NetworkInfo.UserId = "proxyuser";
			config.NetworkInfo.Password = "proxypass";
			config.LoginInfo.ProductCd = "P0001";
			config.LoginInfo.LoginId = "yamada";
			config.MainFrame.State = 2;
			// Saving twice and checking after the second save covers values that are already
			// encrypted in memory being written again.
			CmFEConfigManager.Instance.Write();
			// A second save encrypts the same plain values again.
			CmFEConfigManager.Instance.Write();

			string text = File.ReadAllText(configPath);
			foreach (string plain in new[] { "proxy.example.com", "8080", "proxyuser", "proxypass", "P0001", "yamada" }) {
				// None of the plain values may appear anywhere in the saved file.
				Assert.DoesNotContain(plain, text);
			}
			// Reading back must decrypt every value, so the round trip gives the plain values
			// again.
			CmFEConfigManager.Instance.Read();
			config = CmFEConfigManager.Instance.Config;
			Assert.Equal(new object[] { true, "proxy.example.com", "8080", "proxyuser", "proxypass", "P0001", "yamada", 2 },
				new object[] { config.NetworkInfo.Division, config.NetworkInfo.Proxy, config.NetworkInfo.Port, config.NetworkInfo.UserId,
					config.NetworkInfo.Password, config.LoginInfo.ProductCd, config.LoginInfo.LoginId, config.MainFrame.State });
		}

		/// <summary>
		/// Rows are a file that is not XML, a file with a different FileVersion, and a file whose
		/// window State is outside the accepted values; in each case the valid fields such as
		/// Division are discarded too.
		/// </summary>
		[Theory]
		[InlineData("not a config")]
		[InlineData("<CmFEConfigData><FileVersion>9.9.9</FileVersion><Code>1</Code><MainFrame><State>0</State></MainFrame>"
			+ "<NetworkInfo><Division>true</Division></NetworkInfo><LoginInfo><LoginId>x</LoginId></LoginInfo></CmFEConfigData>")]
		[InlineData("<CmFEConfigData><FileVersion>1.0.0</FileVersion><Code>1</Code><MainFrame><State>7</State></MainFrame>"
			+ "<NetworkInfo><Division>true</Division></NetworkInfo><LoginInfo><LoginId>x</LoginId></LoginInfo></CmFEConfigData>")]
		public void ConfigReadOfABrokenOrForeignFileFallsBackToTheDefaults(string content) {
			// Reset deleted the data folder, so it is recreated before writing.
			Directory.CreateDirectory(CmFEPath.DataFolder);
			File.WriteAllText(configPath, content);
			CmFEConfigManager.Instance.Read();

			CmFEConfigData config = CmFEConfigManager.Instance.Config;
			Assert.Equal(new object[] { "1.0.0", "", -1, false, null },
				new object[] { config.FileVersion, config.Code, config.MainFrame.State, config.NetworkInfo.Division, config.LoginInfo.LoginId });
		}

		[Fact]
		public void LoginFillsTheLoginInfoAndCheckLoginGivesTheMinutesLeft() {
			TestSupport.Login("yamada");

			CmFELoginManager manager = CmFELoginManager.Instance;
			Assert.True(manager.IsLogin());
			Assert.Equal(new[] { "P0001", "yamada", "U0001", "山田 太郎" },
				new[] { manager.MiniLoginInfo.UserInfo.ProductCode, manager.MiniLoginInfo.UserInfo.UserName,
					manager.MiniLoginInfo.UserInfo.UserKeyName, manager.MiniLoginInfo.UserInfo.UserDisplayName });
			Assert.Equal(new[] { "SUFTR_FILE_TRANSFER" }, manager.MiniLoginInfo.UserInfo.ServiceKeyNames);
			Assert.Equal("SUFTR_FILE_TRANSFER", manager.MiniLoginInfo.ServiceAuthInfo.AuthorityInfos[0].KeyName);
			Assert.Equal("server", manager.MiniLoginInfo.CubeServerInfo.Url);
			// CheckLogin returns the minutes left in the session, here between 1 and 60.
			Assert.InRange(manager.CheckLogin(), 1, 60);
		}

		[Fact]
		public void LoginWithAWrongPasswordThrowsAndLeavesTheUserLoggedOut() {
			TestSupport.Login("yamada");

			// The failed login throws rather than returning a result.
			Assert.ThrowsAny<Exception>(() => CmFELoginManager.Instance.LoginExecute("P0001", "yamada", "wrong"));
			Assert.False(CmFELoginManager.Instance.IsLogin());
			// The earlier session was ended at the sign-in service too.
			Assert.ThrowsAny<Exception>(() => CmFELoginManager.Instance.CheckLogin());
		}

		[Fact]
		public void TheServiceCheckRefusesAfterLogin() {
			TestSupport.Login("yamada");

			// After a normal login the service check throws CmFEServiceNotAvailableException, and
			// the user is not marked as on trial.
			Assert.Throws<CmFEServiceNotAvailableException>(() => CmFELoginManager.Instance.IsAvailableService());
			Assert.False(CmFELoginManager.Instance.IsTrial);
		}
	}
}
