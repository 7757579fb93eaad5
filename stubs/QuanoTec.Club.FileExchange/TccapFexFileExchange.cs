// Replacement for the file-exchange server (QuanoTec.Club.FileExchange), which cannot be had: a small
// working one that keeps the exchanges in the server folder on this machine. Each recipient has a
// folder exchanges/<user key>/<exchange ID>/ holding exchange.xml and the files; mail notices are
// written as files to mail/.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Serialization;
using QuanoTec.Club.FileExchange.Data;
using QuanoTec.DataTransfer.Common.CubeConnection;
using QuanoTec.LoginInfo;
using QuanoTec.Mini.Authentication;

namespace QuanoTec.Club.FileExchange {
	/// <summary>
	/// The file-exchange service for the logged-in user.
	/// </summary>
	public class TccapFexFileExchange {
		private const string PropertyFileName = "exchange.xml";

		private static readonly XmlSerializer serializer = new XmlSerializer(typeof(TccapFexExchangeProperty));

		private static TccapFexFileExchange instance;

		private TccapLifMiniLoginInfo loginInfo;
		private string folder;

		public static TccapFexFileExchange GetInstance() {
			if (instance == null) {
				instance = new TccapFexFileExchange();
			}
			return instance;
		}

		/// <summary>
		/// Remembers the user and the server folder, named by CubeServerInfo.Url.
		/// </summary>
		public void Initialize(TccapLifMiniLoginInfo loginInfo) {
			this.loginInfo = loginInfo;
			folder = TccapMiniUserTable.GetFolder(loginInfo.CubeServerInfo.Url);
		}

		/// <summary>
		/// The licence and trial check.
		/// </summary>
		public TccapFexCheckService GetCheckService() {
			return new TccapFexCheckService();
		}

		/// <summary>
		/// The other users of the logged-in user's product code.
		/// </summary>
		public TccapFexUserList GetUserAddress() {
			TccapLifMiniLoginUserInfo me = loginInfo.UserInfo;
			TccapFexUserList list = new TccapFexUserList();
			foreach (TccapMiniUser user in TccapMiniUserTable.Read(folder)) {
				if (user.ProductCode == me.ProductCode && user.KeyName != me.UserKeyName) {
					list.Add(new TccapFexUser { KeyName = user.KeyName, DisplayName = user.DisplayName, MailAddress = user.MailAddress });
				}
			}
			return list;
		}

		/// <summary>
		/// Whether a user is in the logged-in user's address book.
		/// </summary>
		public bool IsOwner(string userKeyName) {
			return GetUserAddress().Exists(user => user.KeyName == userKeyName);
		}

		/// <summary>
		/// An exchange received by the logged-in user.
		/// </summary>
		public TccapFexExchangeProperty GetExchangeProperty(string exchangeId) {
			return ReadProperty(Path.Combine(ReceiveFolder(loginInfo.UserInfo.UserKeyName), exchangeId));
		}

		/// <summary>
		/// The exchanges sent to the logged-in user, newest first.
		/// </summary>
		public List<TccapFexReceiveInfo> GetReceiveList() {
			string receiveFolder = ReceiveFolder(loginInfo.UserInfo.UserKeyName);
			if (!Directory.Exists(receiveFolder)) {
				return new List<TccapFexReceiveInfo>();
			}
			return Directory.GetDirectories(receiveFolder)
				.Select(ReadProperty)
				.Select(p => new TccapFexReceiveInfo { ExchangeId = p.ExchangeId, Subject = p.Subject, FromUserDisplayName = p.FromUserDisplayName, SendDate = p.SendDate })
				.OrderByDescending(r => r.SendDate)
				.ToList();
		}

		/// <summary>
		/// Stores the files and the exchange for each recipient. With sendMail, writes a mail notice
		/// for each recipient that has a mail address, and sets sendMail false when one has none.
		/// </summary>
		/// <exception cref="TccapFexInvalidSendMailException">A mail address is malformed.</exception>
		/// <exception cref="TccapFexSendMailFailedException">A notice could not be written.</exception>
		public TccapFexSendInfo Send(object transfer, TccapFexUserList toUsers, TccapFexExchangeProperty property, IntPtr owner, ref bool sendMail) {
			if (sendMail && toUsers.Exists(u => !string.IsNullOrEmpty(u.MailAddress) && !Regex.IsMatch(u.MailAddress, @"^[^@\s]+@[^@\s]+\.[^@\s]+$"))) {
				throw new TccapFexInvalidSendMailException();
			}
			bool mailed = sendMail;
			foreach (TccapFexUser user in toUsers) {
				property.ExchangeId = DateTime.Now.ToString("yyyyMMddHHmmssfff") + Guid.NewGuid().ToString("N");
				property.SendDate = DateTime.Now;
				string exchangeFolder = Path.Combine(ReceiveFolder(user.KeyName), property.ExchangeId);
				Directory.CreateDirectory(exchangeFolder);
				foreach (TccapFexFileProperty file in property.Files) {
					File.Copy(Path.Combine(file.Path, file.Name), Path.Combine(exchangeFolder, file.Name));
				}
				using (Stream stream = File.Create(Path.Combine(exchangeFolder, PropertyFileName))) {
					serializer.Serialize(stream, property);
				}

				if (!sendMail) {
					continue;
				}
				if (string.IsNullOrEmpty(user.MailAddress)) {
					mailed = false;
					continue;
				}
				try {
					string mailFolder = Path.Combine(folder, "mail");
					Directory.CreateDirectory(mailFolder);
					File.WriteAllText(Path.Combine(mailFolder, property.ExchangeId + ".txt"), string.Format(
							"To: {0}\r\nSubject: {1}\r\n\r\n{2}さんからファイルが届いています。\r\n", user.MailAddress, property.Subject, property.FromUserDisplayName), Encoding.UTF8);
				}
				catch (Exception e) {
					throw new TccapFexSendMailFailedException(e);
				}
			}
			sendMail = mailed;
			return new TccapFexSendInfo();
		}

		private string ReceiveFolder(string userKeyName) {
			return Path.Combine(folder, "exchanges", userKeyName);
		}

		private static TccapFexExchangeProperty ReadProperty(string exchangeFolder) {
			using (Stream stream = File.OpenRead(Path.Combine(exchangeFolder, PropertyFileName))) {
				return (TccapFexExchangeProperty)serializer.Deserialize(stream);
			}
		}
	}

	/// <summary>
	/// The licence and trial check. This stand-in always refuses.
	/// </summary>
	public class TccapFexCheckService {
		public bool IsAvailableService(string serviceKeyName) {
			return false;
		}

		public ServiceAvailabilityStatus IsAvailableTrialService(string serviceKeyName, out int restDays) {
			restDays = 0;
			return ServiceAvailabilityStatus.AuthorityNotGranted;
		}
	}

	public static class TccapFexUtility {
		/// <summary>
		/// Whether a total size can be sent: 0 to 100 MB.
		/// </summary>
		public static bool IsValidSendFileSize(int size) {
			return size >= 0 && size <= 100 * 1024 * 1024;
		}
	}

	/// <summary>
	/// A recipient's mail address is malformed.
	/// </summary>
	public class TccapFexInvalidSendMailException : Exception {
		public TccapFexInvalidSendMailException()
				: base("メールアドレスが正しくありません。") {
		}
	}

	/// <summary>
	/// A mail notice could not be sent.
	/// </summary>
	public class TccapFexSendMailFailedException : Exception {
		public TccapFexSendMailFailedException(Exception inner)
				: base("通知メールを送信できませんでした。", inner) {
		}
	}
}
