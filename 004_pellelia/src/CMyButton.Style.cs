using System;

public partial class CMyButton
{
	/// <summary>
	/// The welcome-page button types: Highlighted shows the cloud logo, Normal the user icon.
	/// </summary>
	public enum Style
	{
		Normal = 0,
		Highlighted = 1
	}

	public CMyButton(Style style)
		: this((int)style)
	{
	}

	/// <summary>
	/// Whether the text is laid out on one line however long it is.
	/// </summary>
	public bool OnlyOneTextLong { get; set; }

	/// <summary>
	/// A click on any part of the button, raised like OnClickedEvent.
	/// </summary>
	public new event Action Click
	{
		add { OnClickedEvent += value.Invoke; }
		remove { OnClickedEvent -= value.Invoke; }
	}
}
