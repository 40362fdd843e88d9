/*
 * Download progress callback that takes a position and text, and returns a bool.
 */
namespace uDlgAPIIntfOp
{
	public delegate bool TDownloadProgress(int Position, string Text);
}
