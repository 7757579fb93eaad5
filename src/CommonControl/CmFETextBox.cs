/*
 * A TextBox that drops a typed character missing from InputLimit by marking the key press handled.
 * Control characters such as Backspace always pass, and an empty limit allows everything.
 */
using System.Windows.Forms;

namespace QuanoTec.Mini.FileExchange.CommonControl
{
    /// <summary>
    /// 入力できる文字を制限できるテキストボックスです。
    /// </summary>
    public class CmFETextBox : TextBox
    {
        /// <summary>
        /// 入力できる文字です。空のときはすべての文字を入力できます。
        /// </summary>
        public string InputLimit { get; set; } = string.Empty;

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (!string.IsNullOrEmpty(InputLimit) && !char.IsControl(e.KeyChar) && InputLimit.IndexOf(e.KeyChar) < 0)
            {
                e.Handled = true;
            }
            base.OnKeyPress(e);
        }
    }
}
