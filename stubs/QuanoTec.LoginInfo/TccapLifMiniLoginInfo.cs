// Stand-in for the maker's login information classes (QuanoTec.LoginInfo).
using System;

namespace QuanoTec.LoginInfo {
	/// <summary>
	/// What a mini client knows of its login.
	/// </summary>
	public class TccapLifMiniLoginInfo {
		public TccapLifMiniLoginCubeServerInfo CubeServerInfo { get; set; }
		public TccapLifMiniLoginUserInfo UserInfo { get; set; }
		public TccapLifMiniLoginServiceAuthInfo ServiceAuthInfo { get; set; }
	}

	public class TccapLifMiniLoginCubeServerInfo {
		/// <summary>The sign-in session.</summary>
		public string AuthInfo { get; set; }
		/// <summary>Where the file-exchange server is.</summary>
		public string Url { get; set; }
	}

	public class TccapLifMiniLoginUserInfo {
		public string ProductCode { get; set; }
		public string ClubGroupKeyName { get; set; }
		public string ClubGroupName { get; set; }
		public string ClubGroupDisplayName { get; set; }
		public string UserName { get; set; }
		public string UserKeyName { get; set; }
		public string UserDisplayName { get; set; }
		public string LoginKey { get; set; }
		public string[] ServiceKeyNames { get; set; }
	}

	public class TccapLifMiniLoginServiceAuthInfo {
		public TccapLifMiniLoginAuthorityInfo[] AuthorityInfos { get; set; }
	}

	public class TccapLifMiniLoginAuthorityInfo {
		public TccapLifMiniLoginAuthorityInfo(string keyName, DateTime startDate, DateTime endDate) {
			KeyName = keyName;
			StartDate = startDate;
			EndDate = endDate;
		}

		public string KeyName { get; private set; }
		public DateTime StartDate { get; private set; }
		public DateTime EndDate { get; private set; }
	}
}
