using System;

namespace Platform.Core.Objects
{
	/// <summary>
	/// Event argument for a file of a document that was added, changed or selected.
	/// </summary>
	public class FileInfoEventArgs : EventArgs
	{
		private readonly FileInformation m_objFileInfo;

		public FileInfoEventArgs(FileInformation fileInfo)
		{
			m_objFileInfo = fileInfo;
		}

		public FileInformation FileInfo
		{
			get { return m_objFileInfo; }
		}
	}
}
