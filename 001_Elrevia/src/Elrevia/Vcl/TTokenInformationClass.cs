/*
 * Token information class selectors, with the named classes running from 1 to 10 after the 0
 * member.
 */
namespace Elrevia.Vcl
{
	public enum TTokenInformationClass : byte
	{
		TokenICPad = 0,
		TokenUser = 1,
		TokenGroups = 2,
		TokenPrivileges = 3,
		TokenOwner = 4,
		TokenPrimaryGroup = 5,
		TokenDefaultDacl = 6,
		TokenSource = 7,
		TokenType = 8,
		TokenImpersonationLevel = 9,
		TokenStatistics = 10,
	}
}
