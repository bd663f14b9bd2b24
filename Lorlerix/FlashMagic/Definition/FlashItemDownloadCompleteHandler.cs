/*
 * Signature for download-complete notifications that carry FlashItemDownloadCompleteArguments.
 */
namespace Lorlerix.FlashMagic.Definition
{
    public delegate void FlashItemDownloadCompleteHandler(object sender, FlashItemDownloadCompleteArguments e);
}
