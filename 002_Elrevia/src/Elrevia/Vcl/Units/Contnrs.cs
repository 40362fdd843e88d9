/*
 * Forces the static initializers of several unit classes to run, in a fixed order, when this class
 * is first initialized, then calls bul.
 */
using System;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;


namespace Elrevia.Vcl.Units
{
	public class Contnrs
	{
		
		static Contnrs()
		{
			// RunClassConstructor runs a type's static constructor at most once, so each listed
			// unit is initialized before Contnrs finishes its own initialization.
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Classes).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Math).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(RTLConsts).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Variants).TypeHandle);
			bul();
		}
		
		public static void bul()
		{
		}
		
	}
}
