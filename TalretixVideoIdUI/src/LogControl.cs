using System;
using System.Windows.Forms;

namespace Talretix.VideoId.UI
{
	/// <summary>
	/// Lists log entries with their time, category and message. Add may be called from any thread.
	/// </summary>
	public partial class LogControl : UserControl
	{
		public LogControl()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Called from another thread, the entry is added on this control's thread without making
		/// the caller wait. The tag is kept with the entry.
		/// </summary>
		public void Add(LogEntryCategory category, string message, object tag)
		{
			DateTime time = DateTime.Now;
			MethodInvoker add = delegate
			{
				ListViewItem item = listView.Items.Add(time.ToString("T"));
				item.SubItems.Add(category.ToString());
				item.SubItems.Add(message);
				item.Tag = tag;
				item.EnsureVisible();
			};

			if (InvokeRequired)
			{
				BeginInvoke(add);
			}
			else
			{
				add();
			}
		}
	}
}
