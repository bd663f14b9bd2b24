/*
 * Signature that IModel.DownloadComplete uses, carrying FlashItemFocusChangedEventArguments.
 */
namespace Lorlerix.FlashMagic.Definition
{
    public delegate void FlashItemFocusChangedHandler(object sender, FlashItemFocusChangedEventArguments e);
    
}
