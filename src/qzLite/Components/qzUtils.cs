using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;

namespace qzLite.Components
{
	/// <summary>
	/// Small helpers of the program's own: font size, and the shell state that qzShlExt.exe
	/// records in the registry.
	/// </summary>
	public static class qzUtils
	{
		/// <summary>Gives the form the size of the system's message font.</summary>
		public static void AdjustFontSize(Form form)
		{
			form.Font = new Font(form.Font.FontFamily, SystemFonts.MessageBoxFont.Size);
		}

		static bool ShellValue(string name)
		{
			using (RegistryKey key = Registry.CurrentUser.OpenSubKey("Software\\qzLite3\\Shell")) {
				return key != null && Convert.ToInt32(key.GetValue(name, 0)) == 1;
			}
		}

		public static bool AssociateInstalled()
		{
			return ShellValue("Associate");
		}

		public static bool ContextMenuInstalled()
		{
			return ShellValue("ContextMenu");
		}

		public static bool PreviewHandlersInstalled()
		{
			return ShellValue("PreviewHandlers");
		}
	}
}
