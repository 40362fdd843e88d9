/*
 * Progress callback that takes a position and text, and returns a bool.
 */
namespace mextend
{
	public delegate bool TPlugProgressIndicator(int Position, string Text);
}
