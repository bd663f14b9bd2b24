namespace DorreTro
{
	using System.Runtime.InteropServices;

	/// <summary>
	/// Delegate definition for demand created event notification method.
	/// </summary>
	[ComVisible(false)]
	public delegate void IIxraNia_ADEvents_OnKeyPressEventHandler([In][Out] ref short Key);

	/// <summary>
	/// Delegate definition for demand created event notification method.
	/// </summary>
	[ComVisible(false)]
	public delegate void IIxraNia_ADEvents_OnPaintEventHandler();

	/// <summary>
	/// The enumeration values are used to specify the border style of an ActiveForm.
	/// </summary>
	[Guid("149B748D-92C6-4496-A174-5101168D27D1")]
	public enum TxActiveFormBorderStyle
	{
		/// <summary>
		/// The numeric values are what the ActiveX control receives across COM, so each member must
		/// keep its number; reordering or inserting members here changes the meaning on the native
		/// side.
		/// </summary>
		afbNone = 0,
		afbSingle = 1,
		afbSunken = 2,
		afbRaised = 3
	}

	/// <summary>
	/// The type of the added help.
	/// </summary>
	[Guid("6DFF006F-62ED-424B-A57B-09411856C347")]
	public enum TxHelpType
	{
		/// <summary>
		/// Zero selects keyword lookup and one selects context lookup; the control reads only the
		/// number.
		/// </summary>
		htKeyword = 0,
		htContext = 1
	}

	/// <summary>
	/// This indicates the mouse button that caused the event.
	/// </summary>
	[Guid("CB75A8E1-1B27-48CB-925A-F7617035F291")]
	public enum TxMouseButton
	{
		/// <summary>
		/// Left, right and middle map to zero, one and two as the control reports them.
		/// </summary>
		mbLeft = 0,
		mbRight = 1,
		mbMiddle = 2
	}

	/// <summary>
	/// Specifies how to scale the printed page relative to the form.
	/// </summary>
	[Guid("7A0CD8AA-9374-439F-BFDE-12C86A197438")]
	public enum TxPrintScale
	{
		/// <summary>
		/// Values zero to two are passed unchanged to the control, so the order must match its own
		/// list.
		/// </summary>
		poNone = 0,
		poProportional = 1,
		poPrintToFit = 2
	}
}
