/*
 * Holds the shared Splash instance; the unit initializer does nothing.
 */
using Elrevia.Delphi.System;

namespace msplash {
	/// <Delphi unit="Unit" />
	public class Unit {
		public static TSplash Splash;

		public static void msplash() {
		}
	}
}
