/*
 * Event data holding the FlashItem that received focus, stored from the constructor and exposed
 * read-only through FocusdItem.
 */
using System;

namespace Lorlerix.FlashMagic.Definition
{
	/// <summary>
	/// Summary description for FlashItemFocusChangedEventArguments.
	/// </summary>
	public sealed class FlashItemFocusChangedEventArguments : EventArgs
	{
        private FlashItem mFocusdItem;
        public FlashItem FocusdItem
        {
            get {return mFocusdItem;}
        }

        public FlashItemFocusChangedEventArguments(FlashItem FocusdItem)
        {
            mFocusdItem = FocusdItem;
        }
    }
}
