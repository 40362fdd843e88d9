/*
 * Groups build status as static fields shared by all callers: three flags, a numeric BuildForm
 * value, the UpdateString and CompressionProfile strings, and two setup strings.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using Elrevia.Vcl.Variants;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.Windows;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.StdCtrls;
using u = mUtils;
using ZalnoZa.Codex;
using MSIDBWrap;
using uMIASysInfo;
using ntyp = uDlgAPIIntfOp;
using plgn = mplugins;
using scrx = mscriptexec;
using b = mbuild;
using myproj = mautomate;

namespace mbuildthread
{
	public class Unit
	{
		/// <summary>
		/// All three flags start false, so a reader before any assignment sees a build that is not
		/// cancelled, not finished and not successful.
		/// </summary>
		public static bool Cancelled = false;
		public static bool Finished = false;
		public static bool Success = false;
		/// <summary>
		/// These strings start null, so code working with them needs an assignment first.
		/// </summary>
		public static string UpdateString;
		public static string CompressionProfile;
		public static int BuildForm = 0;
		public static string SetupEXE;
		public static string SetupMSI;
		public static void mbuildthread()
		{
		}
	}
}
