// Part of the file-exchange server replacement: its data classes (QuanoTec.Club.FileExchange.Data).
using System;
using System.Collections.Generic;

namespace QuanoTec.Club.FileExchange.Data {
	public class TccapFexUser {
		public string KeyName { get; set; }
		public string DisplayName { get; set; }
		public string MailAddress { get; set; }
	}

	public class TccapFexUserList : List<TccapFexUser> {
	}

	public class TccapFexFileProperty {
		public string Name { get; set; }
		/// <summary>The folder of the file.</summary>
		public string Path { get; set; }
		public int Size { get; set; }
	}

	public class TccapFexExchangeProperty {
		public string FromUserKeyName { get; set; }
		public string FromUserDisplayName { get; set; }
		public string ToName { get; set; }
		public string Subject { get; set; }
		public string Comment { get; set; }
		public string Signature { get; set; }
		public List<TccapFexFileProperty> Files { get; set; }
		public string ExchangeId { get; set; }
		public DateTime SendDate { get; set; }
	}

	public class TccapFexReceiveInfo {
		public string ExchangeId { get; set; }
		public string Subject { get; set; }
		public string FromUserDisplayName { get; set; }
		public DateTime SendDate { get; set; }
	}

	/// <summary>
	/// What a send returns.
	/// </summary>
	public class TccapFexSendInfo {
	}
}
