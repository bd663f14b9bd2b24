/*
 * Chooses between preview and list display: PrivewView is 0, ListView is 1.
 */
namespace Lorlerix.FlashMagic.Definition
{
	public enum FlashViewType
	{
		PrivewView = 0,
		ListView = 1
	}
}
