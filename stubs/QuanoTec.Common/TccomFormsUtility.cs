// Stand-in for the maker's WinForms helpers (QuanoTec.Common): cursor, list update lock, text box
// margins, shell execute, icon extraction and the log.
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace QuanoTec.Common {
	/// <summary>
	/// Shows the wait cursor until disposed.
	/// </summary>
	public sealed class TccomScopedWaitCursor : IDisposable {
		private readonly Cursor previous = Cursor.Current;

		public TccomScopedWaitCursor() {
			Cursor.Current = Cursors.WaitCursor;
		}

		public void Dispose() {
			Cursor.Current = previous;
		}
	}

	/// <summary>
	/// Stops a list view from repainting until disposed.
	/// </summary>
	public sealed class TccomScopedUpdateLock : IDisposable {
		private readonly ListView listView;

		public TccomScopedUpdateLock(ListView listView) {
			this.listView = listView;
			listView.BeginUpdate();
		}

		public void Dispose() {
			listView.EndUpdate();
		}
	}

	public static class TccomTextBoxUtility {
		/// <summary>
		/// Sets a text box's inner margins. They are a Win32 edit-control setting; Mono's TextBox
		/// draws none, so there is nothing to set there.
		/// </summary>
		public static void SetMargins(TextBox textBox, int left, int right) {
		}
	}

	/// <summary>
	/// Opens a file with the program associated with it.
	/// </summary>
	public class TccomShellExecute {
		public enum ExecuteMask {
			None
		}

		public TccomShellExecute(IntPtr owner) {
		}

		/// <exception cref="System.ComponentModel.Win32Exception">No program opens the file.</exception>
		public void ExecuteWithMonitor(string path, ExecuteMask mask) {
			Process.Start(new ProcessStartInfo(path) { UseShellExecute = true });
		}
	}

	public enum TccomExtractIconSize {
		Large
	}

	public enum TccomExtractIconStates {
		Default
	}

	public static class TccomIconExtractor {
		/// <exception cref="FileNotFoundException">The file does not exist.</exception>
		public static Icon ExtractAssociatedIcon(string path, TccomExtractIconSize size, TccomExtractIconStates states, bool linkOverlay) {
			if (!File.Exists(path)) {
				throw new FileNotFoundException(path);
			}
			return Icon.ExtractAssociatedIcon(path);
		}
	}

	public static class TccomLog {
		/// <summary>
		/// Appends a line to TccomLog.log in the program's folder.
		/// </summary>
		public static void WriteLog(string className, string methodName, string text) {
			string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TccomLog.log");
			File.AppendAllText(path, string.Format("{0:yyyy/MM/dd HH:mm:ss} {1}.{2} {3}{4}", DateTime.Now, className, methodName, text, Environment.NewLine));
		}
	}
}
