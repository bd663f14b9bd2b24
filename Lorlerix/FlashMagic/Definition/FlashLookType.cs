/*
 * Two kinds of flash content: Movie is 0, Game is 1.
 */
namespace Lorlerix.FlashMagic.Definition
{
	public enum FlashLookType
	{
		Movie                   = 0,
		Game                    = 1
	}
}
