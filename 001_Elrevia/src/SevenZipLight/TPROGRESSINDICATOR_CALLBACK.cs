/*
 * Progress callback that gets the current file name and the completed and total counts as long,
 * and returns a bool.
 */
namespace SevenZipLight
{
	public delegate bool TPROGRESSINDICATOR_CALLBACK(string lpCurrentFileName, long uiCompleted, long uiTotal);
}
