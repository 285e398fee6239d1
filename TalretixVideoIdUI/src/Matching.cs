/*
 * Declares the event argument types, delegates and enums shared by the scanning, indexing and
 * matching classes.
 */
using System;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;

namespace Talretix.VideoId.UI
{
	public delegate void FileEventHandler(object sender, FileEventArgs e);

	public class FileEventArgs : EventArgs
	{
		public readonly string FileName;
		public FileEventArgs(string fileName)
		{
			FileName = fileName;
		}
	}

	public class DirectoryEventArgs : EventArgs
	{
		public readonly string DirectoryName;
		public DirectoryEventArgs(string directoryName)
		{
			DirectoryName = directoryName;
		}
	}

	public delegate void DirectoryEventHandler(object sender, DirectoryEventArgs e);

	/// <summary>
	/// The event surface of a scan, with separate notifications for directories, files, errors and
	/// completion.
	/// </summary>
	public interface IScanNotifier
	{
		event DirectoryEventHandler Directory;
		event FileEventHandler File;
		event ErrorEventHandler Error;
		event EventHandler Completed;
	}

	public delegate void LogEntryHandler(object sender, LogEntryCategory category, string message);

	public enum LogEntryCategory
	{
		Error,
		Warning,
		Information
	}

	/// <summary>
	/// This is a distinct type from LogEntryCategory even though the members line up by position,
	/// so converting between them needs an explicit cast.
	/// </summary>
	public enum MessageCategory
	{
		Error,
		Warning,
		Info
	}

	/// <summary>
	/// Internal to this assembly, unlike the public event delegates, and without a sender
	/// parameter.
	/// </summary>
	delegate void SetLabelTextDelegate(string text);
	delegate void SimpleDelegate();
	delegate void SetProgressDelegate(int value);
	delegate void SetImageDelegate(Bitmap bitmap);
	delegate void FrameEventArgsHandler(FrameEventArgs e);
	delegate void CompareEventArgsHandler(CompareEventArgs e);

	public delegate void IdentityIndexChangedEventHandler(object sender, IdentityIndexChangedEventArgs e);
}
