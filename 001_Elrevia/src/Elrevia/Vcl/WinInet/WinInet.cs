/*
 * Declares two byte-packed interop structures, each a pair of unsigned 32-bit values.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl.WinInet {
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct TInternetAsyncResult
	{
		public uint dwResult;
		public uint dwError;
	}
	
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct TInternetPrefetchStatus
	{
		public uint dwStatus;
		public uint dwSize;
	}
}
