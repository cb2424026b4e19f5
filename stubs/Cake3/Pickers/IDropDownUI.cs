// Stand-in for the Pickers library's drop-down interface (the real library is not available): the
// content of a picker's drop-down holder, such as SkinUI.
using System;

namespace Pickers
{
	public interface IDropDownUI
	{
		/// <summary>The value chosen in the drop-down.</summary>
		object GetSelectedValue();

		/// <summary>Shows a value as the current choice.</summary>
		void SetSelectedValue(object value);

		/// <summary>Raised when a choice is made and the holder should close.</summary>
		event EventHandler CloseDropDownHolder;
	}
}
