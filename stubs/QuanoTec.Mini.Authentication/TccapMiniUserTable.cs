// Part of the sign-in stand-in: the user table, shared with the file-exchange replacement. It is a
// tab-separated file users.tsv in the server folder (product code, login ID, password, user key,
// display name, mail address), copied there from the seed in stubs/ when missing.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;

namespace QuanoTec.Mini.Authentication {
	internal class TccapMiniUser {
		public string ProductCode;
		public string LoginId;
		public string Password;
		public string KeyName;
		public string DisplayName;
		public string MailAddress;
	}

	internal static class TccapMiniUserTable {
		private const string FileName = "users.tsv";

		/// <summary>
		/// The server folder for a setting, relative to the program's folder.
		/// </summary>
		internal static string GetFolder(string url) {
			return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, url);
		}

		internal static List<TccapMiniUser> Read(string folder) {
			string path = Path.Combine(folder, FileName);
			if (!File.Exists(path)) {
				Directory.CreateDirectory(folder);
				using (Stream seed = Assembly.GetExecutingAssembly().GetManifestResourceStream(FileName))
				using (Stream file = File.Create(path)) {
					seed.CopyTo(file);
				}
			}
			return File.ReadAllLines(path, Encoding.UTF8)
				.Where(line => line.Length > 0)
				.Select(line => line.Split('\t'))
				.Select(f => new TccapMiniUser { ProductCode = f[0], LoginId = f[1], Password = f[2], KeyName = f[3], DisplayName = f[4], MailAddress = f[5] })
				.ToList();
		}

		internal static void Write(string folder, List<TccapMiniUser> users) {
			File.WriteAllLines(Path.Combine(folder, FileName), users.Select(u => string.Join("\t",
					u.ProductCode, u.LoginId, u.Password, u.KeyName, u.DisplayName, u.MailAddress)), new UTF8Encoding(false));
		}
	}
}
