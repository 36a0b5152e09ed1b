/*
 * Wraps one file path, pairing its file-system details with the shell's associated icon and a
 * settable execute flag.
 */
using System;
using System.IO;
using System.Drawing;
using SelmeTor.Properties;
using System.Windows.Forms;

namespace SelmeTor
{
    class IconFileInfo
	{
		FileInfo fi;
		Icon icon;
		bool execute;

		public IconFileInfo(string filename)
		{
			fi = new FileInfo(filename);
			// The icon is extracted at construction, so a missing file fails here rather than when
			// Icon is read.
			icon = Icon.ExtractAssociatedIcon(filename);
		}

		/// <summary>
		/// The one-argument constructor leaves Execute false; this one sets it from ex.
		/// </summary>
		public IconFileInfo(string filename, bool ex)
		{
			fi = new FileInfo(filename);
			icon = Icon.ExtractAssociatedIcon(filename);
			execute = ex;
		}

		public bool Execute
		{
			get { return execute; }
			set { execute = value; }
		}

		public Icon Icon
		{
			get { return icon; }
		}

		public string Name
		{
			get { return fi.Name; }
		}

		public long Size
		{
			get { return fi.Length; }
		}

		public string FullName
		{
			get { return fi.FullName; }
		}

		public DateTime Date
		{
			get { return fi.LastWriteTime; }
		}
	}

}
