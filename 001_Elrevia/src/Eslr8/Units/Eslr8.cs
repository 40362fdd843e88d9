/*
 * Declares one native entry point, LicenseProduct in mEslr8.dll, which takes five strings
 * marshalled as ANSI char pointers and returns nothing; no managed logic wraps it.
 */
using System.Runtime.InteropServices;
using Elrevia;
using Elrevia.Vcl;
using Elrevia.Delphi;

namespace Eslr8.Units
{
	public partial class Eslr8
	{
		[DllImport("mEslr8.dll", EntryPoint = "LicenseProduct", CharSet = CharSet.Ansi)]
		public static extern void LicenseProduct([MarshalAs(UnmanagedType.LPStr)] string RegistryRoot, [MarshalAs(UnmanagedType.LPStr)] string Publisher, [MarshalAs(UnmanagedType.LPStr)] string eSellerRoot, [MarshalAs(UnmanagedType.LPStr)] string pCertRoot, [MarshalAs(UnmanagedType.LPStr)] string iActID);
	} /* Eslr8 */
} /* Eslr8.Units */
