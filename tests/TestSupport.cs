using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using QuanoTec.Mini.FileExchange;
using Xunit;

// WinForms wants one thing at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CmFE.Tests {
	/// <summary>
	/// Answers the modal windows that the code under test opens: a WinForms timer, which ticks in the
	/// modal loop, records each message box's text and presses one of its buttons, and hands each
	/// other modal form to the action given for its type.
	/// </summary>
	internal sealed class Modals : IDisposable {
		public readonly List<string> Messages = new List<string>();
		/// <summary>The button pressed in message boxes.</summary>
		public string Button = "OK";
		private readonly Dictionary<Type, Action<Form>> actions = new Dictionary<Type, Action<Form>>();
		private readonly HashSet<Form> answered = new HashSet<Form>();
		private readonly Timer timer = new Timer { Interval = 50 };

		public Modals() {
			timer.Tick += (sender, e) => {
				foreach (Form form in Application.OpenForms.Cast<Form>().ToArray()) {
					if (!form.Modal || !answered.Add(form)) {
						continue;
					}
					if (form.GetType().Name == "MessageBoxForm") {
						Messages.Add((string)form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form));
						form.Controls.OfType<Button>().First(b => b.Text == Button).PerformClick();
					}
					else if (actions.ContainsKey(form.GetType())) {
						actions[form.GetType()](form);
					}
				}
			};
			timer.Start();
		}

		public Modals On<T>(Action<T> action) where T : Form {
			actions[typeof(T)] = form => action((T)form);
			return this;
		}

		public void Dispose() {
			timer.Dispose();
		}
	}

	internal static class TestSupport {
		/// <summary>
		/// Empties the server folder (the seed user table comes back on first use) and the user's data
		/// folder (config and signature).
		/// </summary>
		public static void Reset() {
			foreach (string folder in new[] { Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "server"), CmFEPath.DataFolder }) {
				if (Directory.Exists(folder)) {
					Directory.Delete(folder, true);
				}
			}
		}

		/// <summary>
		/// Reads the config and logs a seed user in, as the program's start does.
		/// </summary>
		public static void Login(string loginId) {
			QuanoTec.Mini.FileExchange.Config.CmFEConfigManager.Instance.Read();
			CmFELoginManager.Instance.LoginExecute("P0001", loginId, loginId + "01");
		}

		/// <summary>
		/// A control of a form, by its name.
		/// </summary>
		public static T Find<T>(this Control parent, string name) where T : Control {
			return (T)parent.Controls.Find(name, true).Single();
		}

		public static void Press(this Control parent, string buttonName) {
			parent.Find<Button>(buttonName).PerformClick();
		}

		/// <summary>
		/// Drops files on a list view, as the mouse does.
		/// </summary>
		public static void Drop(this ListView listView, params string[] paths) {
			DragEventArgs args = new DragEventArgs(new DataObject(DataFormats.FileDrop, paths), 0, 0, 0, DragDropEffects.All, DragDropEffects.All);
			typeof(Control).GetMethod("OnDragDrop", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(listView, new object[] { args });
		}

		/// <summary>
		/// Chooses a recipient in the send dialog through the address book.
		/// </summary>
		public static void PickRecipient(this Form sendDialog, Modals modals, string displayName) {
			modals.On<QuanoTec.Mini.FileExchange.Forms.D00030>(book => {
				book.Find<ListView>("userListView").Items.Cast<ListViewItem>().First(item => item.Text == displayName).Selected = true;
				book.Press("okButton");
			});
			sendDialog.Press("referToButton");
		}

		/// <summary>
		/// Fills the send dialog in: recipient, subject, comment and files.
		/// </summary>
		public static void Fill(this Form sendDialog, Modals modals, string recipient, string subject, string comment, params string[] files) {
			sendDialog.PickRecipient(modals, recipient);
			sendDialog.Find<TextBox>("subjectTextBox").Text = subject;
			sendDialog.Find<TextBox>("commentTextBox").Text = comment;
			sendDialog.Find<ListView>("attachFileListView").Drop(files);
		}

		/// <summary>
		/// A file of the given size in a folder.
		/// </summary>
		public static string NewFile(string folder, string name, long size) {
			string path = Path.Combine(folder, name);
			using (FileStream stream = File.Create(path)) {
				stream.SetLength(size);
			}
			return path;
		}

		/// <summary>
		/// A new empty folder for the test's files.
		/// </summary>
		public static string NewFolder() {
			string folder = Path.Combine(Path.GetTempPath(), "CmFE.Tests", Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			return folder;
		}
	}
}
