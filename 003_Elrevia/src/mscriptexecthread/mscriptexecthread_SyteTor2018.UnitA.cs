/*
 * Only makes sure its dependencies are initialized. The static constructor runs the System,
 * Windows, Forms, Classes and mextend unit initializers in that order, then calls the empty
 * mscriptexecthread hook. A unit already initialized is not run again, so mextend's own request
 * for System and Windows does nothing further.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl.Windows;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Classes;
namespace mscriptexecthread
{
	public class Unit
	{
		static Unit()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.System.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Windows.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Forms.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Classes.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mextend.Unit).TypeHandle);
			mscriptexecthread();
		}
		
		public static void mscriptexecthread()
		{
		}
	}
}
