/*
 * Exposes functions from miainfo.dll that report system, path and license information. Entry
 * points that return text fill caller-supplied buffers, so they are declared with StringBuilder
 * parameters and paired with a public wrapper named without the mia prefix. Each wrapper allocates
 * 260-character buffers, makes the call and copies the buffers into ref string arguments. Entry
 * points with no text output are bound directly under the shorter name. No CharSet is set, so
 * strings and StringBuilder buffers are marshalled as ANSI.
 */
using System;


using Elrevia.Vcl;




using Elrevia.Delphi;

using Elrevia.Vcl.Forms;

using Elrevia.Vcl.Menus;

using System.Runtime.InteropServices;

namespace uMIASysInfo.Units{
	public class uMIASysInfo{
public const string 
 miainfo = "miainfo.dll";

 		[DllImport("miainfo.dll", EntryPoint = "miaGetLicenseInfo")]
        public static extern void miaGetLicenseInfo(System.Text.StringBuilder User, System.Text.StringBuilder Organization);
		/// <summary>
		/// Both buffers start empty with capacity 260, which is all the room the native function
		/// gets for each result. The ref arguments are only assigned, but C# still requires the
		/// caller to initialize them before the call.
		/// </summary>
		public static void GetLicenseInfo(ref string User, ref string Organization){
			System.Text.StringBuilder lUser = new System.Text.StringBuilder(260);
			System.Text.StringBuilder lOrganization = new System.Text.StringBuilder(260);

			miaGetLicenseInfo(lUser, lOrganization);
			User = lUser.ToString();
			Organization = lOrganization.ToString();
            TObjectHelper.Free(lUser);
            TObjectHelper.Free(lOrganization);
        }
 		[DllImport("miainfo.dll", EntryPoint = "miaGetLongPath")]
        public static extern void miaGetLongPath( string FileName, System.Text.StringBuilder LongPath);
		public static void GetLongPath(string FileName, ref string LongPath){
			System.Text.StringBuilder lPath = new System.Text.StringBuilder(260);

			miaGetLongPath(FileName, lPath);
			LongPath = lPath.ToString();
            TObjectHelper.Free(lPath);
        }
 		[DllImport("miainfo.dll", EntryPoint = "miaGetShortPath")]
        public static extern void miaGetShortPath(string FileName, System.Text.StringBuilder ShortPath);
		/// <summary>
		/// Uses the same buffer pattern as GetLongPath, with one 260-character result; FileName
		/// goes in as an ANSI string.
		/// </summary>
		public static void GetShortPath(string FileName, ref string ShortPath){
			System.Text.StringBuilder lPath = new System.Text.StringBuilder(260);

			miaGetShortPath(FileName, lPath);
			ShortPath = lPath.ToString();
            TObjectHelper.Free(lPath);
        }
 		/// <summary>
 		/// Boolean returns use the default marshalling of a 4-byte Win32 BOOL.
 		/// </summary>
 		[DllImport("miainfo.dll", EntryPoint = "miaIsUserAdmin")]
        public static extern Boolean IsUserAdmin();
 		[DllImport("miainfo.dll", EntryPoint = "miaIsUNCPath")]
        public static extern Boolean IsUNCPath( string Path);
 		[DllImport("miainfo.dll", EntryPoint = "miaIsValidPath")]
        public static extern Boolean IsValidPath( string Path);
 		[DllImport("miainfo.dll", EntryPoint = "miaIsPathWritable")]
        public static extern Boolean IsPathWritable( string Path);
 		[DllImport("miainfo.dll", EntryPoint = "miaGetVolumeInfo")]
        public static extern void miaGetVolumeInfo( string Path, System.Text.StringBuilder volLabel, System.Text.StringBuilder volSerial);
		/// <summary>
		/// lPath holds the volume label, not a path; each of the two outputs gets its own
		/// 260-character buffer.
		/// </summary>
		public static void GetVolumeInfo(string Path, ref string volLabel, ref string volSerial){
			System.Text.StringBuilder lPath = new System.Text.StringBuilder(260);
			System.Text.StringBuilder lSerial = new System.Text.StringBuilder(260);

			miaGetVolumeInfo(Path, lPath, lSerial);
			volLabel = lPath.ToString();
			volSerial = lSerial.ToString();
            TObjectHelper.Free(lPath);
            TObjectHelper.Free(lSerial);
        }
 		[DllImport("miainfo.dll", EntryPoint = "miaGetLanguage")]
        public static extern void miaGetLanguage(System.Text.StringBuilder LangText, ref int LangInt);
		/// <summary>
		/// LangInt is passed straight through by reference, so only the text needs a buffer.
		/// </summary>
		public static void GetLanguage(ref string LangText, ref int LangInt){
			System.Text.StringBuilder lLang = new System.Text.StringBuilder(260);

			miaGetLanguage(lLang, ref LangInt);
			LangText = lLang.ToString();
            TObjectHelper.Free(lLang);
        }
 		[DllImport("miainfo.dll", EntryPoint = "miaGetColorCount")]
        public static extern void GetColorCount(ref long Colors, ref int Bits);
 		[DllImport("miainfo.dll", EntryPoint = "miaGetCDROMPath")]
        public static extern void miaGetCDROMPath(System.Text.StringBuilder Path);
		public static void GetCDROMPath(ref string Path){
			System.Text.StringBuilder lPath = new System.Text.StringBuilder(260);

			miaGetCDROMPath(lPath);
			Path = lPath.ToString();
            TObjectHelper.Free(lPath);
        }
 		[DllImport("miainfo.dll", EntryPoint = "miaGetBootPath")]
        public static extern void miaGetBootPath(System.Text.StringBuilder Path);
		public static void GetBootPath(ref string Path){
			System.Text.StringBuilder lPath = new System.Text.StringBuilder(260);

			miaGetBootPath(lPath);
			Path = lPath.ToString();
            TObjectHelper.Free(lPath);
        }
 		[DllImport("miainfo.dll", EntryPoint = "miaGetFreeMemory")]
        public static extern void GetFreeMemory(Boolean Total, ref long memPhysical, ref long memPaging, ref long memVirtual);
 		[DllImport("miainfo.dll", EntryPoint = "miaGetSpecialFolder")]
        public static extern void miaGetSpecialFolder(int CSIDL, System.Text.StringBuilder Path);
		public static void GetSpecialFolder(int CSIDL, ref string Path){
			System.Text.StringBuilder lPath = new System.Text.StringBuilder(260);

			miaGetSpecialFolder(CSIDL, lPath);
			Path = lPath.ToString();
            TObjectHelper.Free(lPath);
        }
 		/// <summary>
 		/// Six separate int references receive the parts of the version.
 		/// </summary>
 		[DllImport("miainfo.dll", EntryPoint = "miaGetFileVersion")]
        public static extern void GetFileVersion( string FileName, ref int MajorHi, ref int MajorLo, ref int MinorHi, ref int MinorLo, ref int Major, ref int Minor);
 		[DllImport("miainfo.dll", EntryPoint = "miaGetScreenResolution")]
        public static extern void GetScreenResolution(ref int X, ref int Y);
 		/// <summary>
 		/// NT is a ref Boolean, so it is passed as a pointer to a 4-byte BOOL.
 		/// </summary>
 		[DllImport("miainfo.dll", EntryPoint = "miaGetWindowsVersion")]
        public static extern void GetWindowsVersion(ref Boolean NT, ref int vMax, ref int vMin, ref int vSP);
 		[DllImport("miainfo.dll", EntryPoint = "miaRemoveNullFileTableVersions")]
        public static extern void RemoveNullFileTableVersions( string MSI);
public static void dbs(){}

static uMIASysInfo(){dbs();}}

}
