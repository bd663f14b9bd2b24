namespace DorreTro
{
	using System.Runtime.InteropServices;

	/// <summary>
	/// Delegate definition for demand created event notification method.
	/// </summary>
	[ComVisible(false)]
	public delegate void IIxraNia_ADEvents_OnActivateEventHandler();

	/// <summary>
	/// Delegate definition for demand created event notification method.
	/// </summary>
	[ComVisible(false)]
	public delegate void IIxraNia_ADEvents_OnClickEventHandler();

	/// <summary>
	/// Delegate definition for demand created event notification method.
	/// </summary>
	[ComVisible(false)]
	public delegate void IIxraNia_ADEvents_OnCreateEventHandler();

	/// <summary>
	/// Delegate definition for demand created event notification method.
	/// </summary>
	[ComVisible(false)]
	public delegate void IIxraNia_ADEvents_OnDblClickEventHandler();

	/// <summary>
	/// Delegate definition for demand created event notification method.
	/// </summary>
	[ComVisible(false)]
	public delegate void IIxraNia_ADEvents_OnDeactivateEventHandler();

	/// <summary>
	/// Delegate definition for demand created event notification method.
	/// </summary>
	[ComVisible(false)]
	public delegate void IIxraNia_ADEvents_OnDestroyEventHandler();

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
	/// Delegate definition for demand created event notification method.
	/// </summary>
	[ComVisible(false)]
	public delegate void IActiveFormXEvents_OnActivateEventHandler();

	/// <summary>
	/// Delegate definition for demand created event notification method.
	/// </summary>
	[ComVisible(false)]
	public delegate void IActiveFormXEvents_OnClickEventHandler();

	/// <summary>
	/// Delegate definition for demand created event notification method.
	/// </summary>
	[ComVisible(false)]
	public delegate void IActiveFormXEvents_OnCreateEventHandler();

	/// <summary>
	/// Delegate definition for demand created event notification method.
	/// </summary>
	[ComVisible(false)]
	public delegate void IActiveFormXEvents_OnDblClickEventHandler();

	/// <summary>
	/// Delegate definition for demand created event notification method.
	/// </summary>
	[ComVisible(false)]
	public delegate void IActiveFormXEvents_OnDeactivateEventHandler();

	/// <summary>
	/// Delegate definition for demand created event notification method.
	/// </summary>
	[ComVisible(false)]
	public delegate void IActiveFormXEvents_OnDestroyEventHandler();

	/// <summary>
	/// Delegate definition for demand created event notification method.
	/// </summary>
	[ComVisible(false)]
	public delegate void IActiveFormXEvents_OnKeyPressEventHandler([In][Out] ref short Key);

	/// <summary>
	/// Delegate definition for demand created event notification method.
	/// </summary>
	[ComVisible(false)]
	public delegate void IActiveFormXEvents_OnPaintEventHandler();

	/// <summary>
	/// The control's event interface: it calls every advised sink through it.
	/// </summary>
	[ComImport, Guid("83491CAB-2349-4107-85BF-4C42A06A0E89"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IIxraNia_ADEvents
	{
		void OnActivate();
		void OnClick();
		void OnCreate();
		void OnDblClick();
		void OnDeactivate();
		void OnDestroy();
		void OnKeyPress([In][Out] ref short Key);
		void OnPaint();
	}

	/// <summary>
	/// The ActiveForm's event interface, implemented by IActiveFormXEvents_SinkHelper.
	/// </summary>
	public interface IActiveFormXEvents
	{
		void OnActivate();
		void OnClick();
		void OnCreate();
		void OnDblClick();
		void OnDeactivate();
		void OnDestroy();
		void OnKeyPress([In][Out] ref short Key);
		void OnPaint();
	}

	/// <summary>
	/// The .NET events of the control, served by IIxraNia_ADEvents_EventProvider.
	/// </summary>
	[ComVisible(false), ComEventInterface(typeof(IIxraNia_ADEvents), typeof(IIxraNia_ADEvents_EventProvider))]
	public interface IIxraNia_ADEvents_Event
	{
		event IIxraNia_ADEvents_OnActivateEventHandler OnActivate;
		event IIxraNia_ADEvents_OnClickEventHandler OnClick;
		event IIxraNia_ADEvents_OnCreateEventHandler OnCreate;
		event IIxraNia_ADEvents_OnDblClickEventHandler OnDblClick;
		event IIxraNia_ADEvents_OnDeactivateEventHandler OnDeactivate;
		event IIxraNia_ADEvents_OnDestroyEventHandler OnDestroy;
		event IIxraNia_ADEvents_OnKeyPressEventHandler OnKeyPress;
		event IIxraNia_ADEvents_OnPaintEventHandler OnPaint;
	}

	internal sealed partial class IIxraNia_ADEvents_EventProvider
	{
		/// <summary>
		/// Unadvises every helper still in the list and releases the connection point, leaving the
		/// fields as the last remove leaves them, so a later add starts afresh.
		/// </summary>
		private void ReleaseConnection()
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
					return;
				if (m_aEventSinkHelpers != null)
				{
					foreach (IIxraNia_ADEvents_SinkHelper helper in m_aEventSinkHelpers)
						m_ConnectionPoint.Unadvise(helper.m_dwCookie);
				}
				Marshal.ReleaseComObject(m_ConnectionPoint);
				m_ConnectionPoint = null;
				m_aEventSinkHelpers = null;
			}
		}
	}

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
