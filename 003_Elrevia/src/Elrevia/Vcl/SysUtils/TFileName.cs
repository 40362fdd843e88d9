/*
 * Marks a file-name type whose runtime representation, as GetImplType returns, is string.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Delphi.System;

namespace Elrevia.Vcl.SysUtils
{
  using Elrevia.Delphi;
  public class TFileName : TUniqueTypeModifier
  {
    public static Type GetImplType()
    {
      return typeof(string);
    }
  } // TFileName
} // Elrevia.Vcl.SysUtils
