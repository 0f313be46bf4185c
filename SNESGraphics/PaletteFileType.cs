namespace SNESGraphics
{
	/// <summary>
	/// Used for specifying the type of palette you want to load/save
	/// </summary>
	public enum PaletteFileType{
		/// <summary>
		/// Values are implicitly 0, 1, 2 in this order; reordering renumbers them.
		/// </summary>
		pal,
		tpl,
		mw3
	}
}
