/*
 * Declares the Variant alias type, whose GetImplType returns object as its implementation type.
 */
namespace Elrevia.Vcl
{
  using System;
  using Elrevia.Delphi;

   [TAlias(typeof(object))]
  public class Variant : TUniqueTypeModifier
  {
    public static System.Type GetImplType()
    {
      return typeof(object);
    }

    public Variant()
      : base()
    {
    }
  }

}
