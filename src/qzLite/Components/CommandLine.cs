using System;
using System.IO;

namespace qzLite.Components
{
	/// <summary>
	/// Handles the program's command line: each archive named on it opens in a window.
	/// </summary>
	public static class CommandLine
	{
		public static void Run(string[] args)
		{
			foreach (string arg in args) {
				CoreFormQZL.form.NewMainWindow(Path.GetFullPath(arg));
			}
		}
	}
}
