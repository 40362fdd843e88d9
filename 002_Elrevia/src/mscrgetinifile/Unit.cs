/*
 * Holds one shared scrGetINI value; the unit initializer does nothing.
 */
using Elrevia.Delphi.System;

namespace mscrgetinifile {
	/// <Delphi unit="mscrgetinifile" />
	public class Unit {
		public static T_R scrGetINI;

		public static void mscrgetinifile() {
		}
	}
}
