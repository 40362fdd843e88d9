/*
 * File report callback that receives the directory flag as an int, not a bool.
 */
namespace SevenZipLight
{
	public delegate int TFILEREPORT_CALLBACK(string lpCurrentFileName, int bDirectory);
}
