/*
 * Password callback that receives a string and returns an int.
 */
namespace SevenZipLight
{
	public delegate int TPASSWD_CALLBACK(string lpPassword);
}
