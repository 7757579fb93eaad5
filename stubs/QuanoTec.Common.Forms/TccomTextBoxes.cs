// Stand-in for the maker's WinForms controls (QuanoTec.Common.Forms).
using System.Windows.Forms;

namespace QuanoTec.Common.Forms {
	/// <summary>
	/// A text box for names and codes. With HalfCode set it takes half-width characters only.
	/// </summary>
	public class TccomNameCodeTextBox : TextBox {
		public bool HalfCode { get; set; }

		protected override void OnKeyPress(KeyPressEventArgs e) {
			char c = e.KeyChar;
			if (HalfCode && !char.IsControl(c) && c > '\u007e' && (c < '\uff61' || c > '\uff9f')) {
				e.Handled = true;
			}
			base.OnKeyPress(e);
		}
	}

	/// <summary>
	/// A text box that takes digits only.
	/// </summary>
	public class TccomNumberTextBox : TextBox {
		protected override void OnKeyPress(KeyPressEventArgs e) {
			if (!char.IsControl(e.KeyChar) && (e.KeyChar < '0' || e.KeyChar > '9')) {
				e.Handled = true;
			}
			base.OnKeyPress(e);
		}
	}

	/// <summary>
	/// The maker's base list view.
	/// </summary>
	public class TccomListViewBase : ListView {
	}
}
