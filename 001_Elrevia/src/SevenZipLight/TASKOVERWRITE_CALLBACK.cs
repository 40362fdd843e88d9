/*
 * Overwrite callback that gets the archive and disk files' names, sizes as long and last-write
 * times, and returns an int answer.
 */
namespace SevenZipLight
{
	public delegate int TASKOVERWRITE_CALLBACK(string lpArchiveFileName, string lpDiskExistingFileName, long uiArchiveFileSize, long uiDiskExistingFileSize, _FILETIME ftArchiveFileLastWrite, _FILETIME ftDiskExistingFileLastWrite);
}
