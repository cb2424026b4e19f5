/*
 * Base for both pickers: supplies the selection event field and empty defaults that subclasses
 * override.
 */
using System;

namespace qzLite.Controls
{
	public class FilePickerAbstract : System.Windows.Forms.UserControl
	{
		public System.EventHandler ItemSelectionChange;
		
		public FilePickerAbstract()
		{
		}
		
		public virtual string[] SelectionList {
			get {return new string[0];}
		}
		
		public virtual string SelectedDir {
			get {return "";}
		}
	}
}
