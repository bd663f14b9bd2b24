/*
 * Attaches handlers to a DorreTroControl's click and key-press events through
 * IIxraNia_ADEvents_EventProvider, raises both events from the control, and prints what each
 * handler sees. The key code is passed by ref, so the handler's change reaches the caller's
 * variable once Raise returns. The click handler is then removed and the event raised again, and
 * after Dispose the control's AdvisedCount is printed.
 */
using System;
using DorreTro;
using DorreTro.Stubs;

namespace DorreTroExample
{
    /// <summary>
    /// Handlers on the advert control's events through IIxraNia_ADEvents_EventProvider, run
    /// against the stand-in control.
    /// </summary>
    class Program
    {
        /// <summary>
        /// Numeric event ids passed to Raise, the same values the tests use for OnClick and
        /// OnKeyPress.
        /// </summary>
        const int OnClickEvent = 1, OnKeyPressEvent = 6;

        static void Main()
        {
            DorreTroControl control = new DorreTroControl();
            IIxraNia_ADEvents_EventProvider provider = new IIxraNia_ADEvents_EventProvider(control.Com);
            IIxraNia_ADEvents_OnClickEventHandler onClick = delegate { Console.WriteLine("OnClick handler called"); };
            provider.OnClick += onClick;
            provider.OnKeyPress += delegate(ref short key)
            {
                Console.WriteLine("OnKeyPress handler got key {0}, changes it to {1}", key, key + 1);
                key++;
            };
            control.Raise(OnClickEvent);
            short pressed = 65;
            // pressed starts at 65 and the handler adds one, so 66 is printed next.
            control.Raise(OnKeyPressEvent, ref pressed);
            Console.WriteLine("key code back at the control: {0}", pressed);
            provider.OnClick -= onClick;
            Console.WriteLine("OnClick handler removed, OnClick raised again:");
            control.Raise(OnClickEvent);
            provider.Dispose();
            Console.WriteLine("after Dispose the control holds {0} advised sink(s)", control.AdvisedCount);
        }
    }
}
