/*
 * A user control that shows a message next to a system icon; setting Category swaps the bitmap:
 * Error and Warning get their icons, and any other value gets Information.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Talretix.VideoId.UI
{
	/// <summary>
	/// Shows a message beside the system icon of its category.
	/// </summary>
	public partial class MessageControl : UserControl
	{
		private MessageCategory category;

		public MessageControl()
		{
			InitializeComponent();
			// This goes through the setter rather than the field, so the picture box shows an icon
			// from the start.
			Category = MessageCategory.Info;
		}

		public MessageCategory Category
		{
			get { return category; }
			set
			{
				category = value;
				iconPictureBox.Image = (value == MessageCategory.Error ? SystemIcons.Error : value == MessageCategory.Warning ? SystemIcons.Warning : SystemIcons.Information).ToBitmap();
			}
		}

		public string Message
		{
			get { return messageLabel.Text; }
			set { messageLabel.Text = value; }
		}
	}
}
