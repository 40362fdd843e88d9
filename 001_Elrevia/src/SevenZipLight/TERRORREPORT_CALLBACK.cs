/*
 * Error report callback that takes a file name and an unsigned error code.
 */
namespace SevenZipLight
{
	public delegate int TERRORREPORT_CALLBACK(string lpCurrentFleName, uint dwErrorCode);
}
