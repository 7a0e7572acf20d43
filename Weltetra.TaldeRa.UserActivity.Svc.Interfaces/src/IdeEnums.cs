namespace Weltetra.TaldeRa.UserActivity.Svc.Interfaces
{
	/// <summary>
	/// Type of operations performed on a document in the IDE.
	/// </summary>
	public enum IdeDocumentOperationTypeEnum 
	{
		/// <summary>
		/// XmlSerializer writes these members by name, so renaming one changes the stored XML even
		/// though the explicit number stays the same.
		/// </summary>
		SwitchTo = 0,
		Add = 1,
		Open = 2,
		Close = 3,
		Remove = 4,
		Save = 5,
	}

	/// <summary>
	/// Type of code operations in the IDE.
	/// </summary>
	public enum IdeCodeOperationTypeEnum
	{
		/// <summary>
		/// Explicit values keep each member's number fixed if members are reordered; XML still
		/// carries the names.
		/// </summary>
		PasteFromWeb = 0, 
		SelectionChanged = 1,
		Copy = 2,
	}
	/// <summary>
	/// Element kind for IdeCodeElementEventDto; serialized by name, so renames alter the stored
	/// form.
	/// </summary>
	public enum IdeCodeElementTypeEnum
	{
		Class = 0,
		Method = 1,
		Property = 2,
	}

	/// <summary>
	/// Start and End members come in pairs; EventType stores one half of a visible or edit span.
	/// </summary>
	public enum IdeCodeElementEventTypeEnum
	{
		VisibleStart = 0,
		VisibleEnd = 1,
		EditStart = 2,
		EditEnd = 3,
	}
}
