/*
 * Checks how IIxraNia_ADEvents_EventProvider connects handlers to a DorreTroControl. A raised
 * event reaches only the handlers of that event, and a by-ref key written by a handler returns to
 * the raiser. Removing the last handler of an event drops its connection point, and Dispose
 * unadvises every sink. Each test builds its own control and provider, raises events by numeric
 * id, and reads the control's AdvisedCount and LivePoints counters.
 */
using DorreTro;
using DorreTro.Stubs;
using Xunit;

namespace FlashMagic.Tests
{
    /// <summary>IIxraNia_ADEvents_EventProvider over the stand-in advert control.</summary>
    public class DorreTroTests
    {
        /// <summary>
        /// Numeric ids given to control.Raise for the events the tests subscribe to.
        /// </summary>
        const int OnClick = 1, OnDblClick = 3, OnKeyPress = 6, OnPaint = 7;

        [Fact]
        public void HandlersGetOnlyTheirOwnEventAndTheKeyChangeGoesBack()
        {
            DorreTroControl control = new DorreTroControl();
            IIxraNia_ADEvents_EventProvider provider = new IIxraNia_ADEvents_EventProvider(control.Com);
            int clicks = 0, keys = 0;
            provider.OnClick += () => clicks++;
            provider.OnKeyPress += (ref short key) => { keys++; key = 13; };

            control.Raise(OnClick);
            // Both counters are compared as one array, so a click that also ran the key handler
            // would show up as 1, 1.
            Assert.Equal(new[] { 1, 0 }, new[] { clicks, keys });
            short pressed = 65;
            control.Raise(OnKeyPress, ref pressed);
            Assert.Equal(new[] { 1, 1 }, new[] { clicks, keys });
            Assert.Equal(13, pressed);
            provider.Dispose();
        }

        [Fact]
        public void RemovingTheLastHandlerReleasesTheConnectionPointAndALaterAddStartsAfresh()
        {
            DorreTroControl control = new DorreTroControl();
            IIxraNia_ADEvents_EventProvider provider = new IIxraNia_ADEvents_EventProvider(control.Com);
            int paints = 0, made;
            IIxraNia_ADEvents_OnPaintEventHandler handler = () => paints++;
            provider.OnPaint += handler;
            provider.OnPaint -= handler;
            // LivePoints returns how many connection points are still held and reports in made how
            // many were created in all. With the only handler removed, none is live.
            Assert.Equal(0, control.LivePoints(out made));
            Assert.Equal(0, control.AdvisedCount);

            provider.OnPaint += handler;
            Assert.Equal(1, control.LivePoints(out made));
            // made is 2 because the second add creates a new connection point instead of reusing
            // the released one.
            Assert.Equal(2, made);
            control.Raise(OnPaint);
            Assert.Equal(1, paints);
            provider.Dispose();
        }

        [Fact]
        public void DisposeUnadvisesEverySink()
        {
            DorreTroControl control = new DorreTroControl();
            IIxraNia_ADEvents_EventProvider provider = new IIxraNia_ADEvents_EventProvider(control.Com);
            int calls = 0, made;
            provider.OnClick += () => calls++;
            provider.OnDblClick += () => calls++;
            provider.OnDblClick += () => calls++;
            // Three handlers over two events give three advised sinks, so each handler is advised
            // on its own, not one per event.
            Assert.Equal(3, control.AdvisedCount);

            provider.Dispose();

            Assert.Equal(0, control.AdvisedCount);
            Assert.Equal(0, control.LivePoints(out made));
            control.Raise(OnClick);
            control.Raise(OnDblClick);
            Assert.Equal(0, calls);
        }
    }
}
