/*
 * Windows Forms label that shows a file size: setting the length, the unit or the format stores
 * the value and at once rebuilds Text through the formatter from all three fields, so the setters
 * can be called in any order.
 */
namespace QuanoTec.Mini.FileExchange.Forms
{
    using System.ComponentModel;
    using System.Windows.Forms;

    /// <summary>
    /// ファイルサイズを表示するラベルです。
    /// </summary>
    public class FileSizeLabel : Label
    {
        private long fileLength;
        private FileSizeUnit displayUnit = FileSizeUnit.KB;
        /// <summary>
        /// Empty makes the formatter fall back to the number followed directly by the unit name.
        /// </summary>
        private string format = string.Empty;

        /// <summary>
        /// ファイルサイズを表現する
        /// </summary>
        public FileSizeLabel()
        {
            // Renders the defaults at construction, so a new label reads "0KB" before any property
            // is set.
            this.UpdateText();
        }

        [Category("表示")]
        [Description("表示されるファイルサイズの単位です。")]
        [DefaultValue(FileSizeUnit.KB)]
        public FileSizeUnit DisplayUnit
        {
            get
            {
                return this.displayUnit;
            }

            set
            {
                this.displayUnit = value;
                this.UpdateText();
            }
        }

        [Category("表示")]
        [Description("表示されるファイルサイズです。")]
        [DefaultValue(0L)]
        public long FileLength
        {
            get
            {
                return this.fileLength;
            }

            set
            {
                this.fileLength = value;
                this.UpdateText();
            }
        }

        [DefaultValue("")]
        [Description("ファイルサイズの表示に使用される書式です。")]
        [Category("表示")]       
        [Localizable(true)]
        public string FileSizeFormat
        {
            get
            {
                return this.format;
            }

            set
            {
                this.format = value;
                this.UpdateText();
            }
        }

        /// <summary>
        /// Hidden from the designer and not serialized because the text is derived; a value
        /// assigned directly lasts only until the next property set.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public new string Text
        {
            get
            {
                return base.Text;
            }

            set
            {
                base.Text = value;
            }
        }

        private void UpdateText()
        {
            this.Text = FileSizeFormatter.ToString(this.format, this.fileLength, this.displayUnit);
        }
    }
}
