/*
 * Defines TTime as a distinct type modifier whose implementation type is TDateTime.
 */
namespace Elrevia.Vcl.Controls
{
    public class TTime : Elrevia.Delphi.TUniqueTypeModifier
    {
        /// <summary>
        /// Being static and marked new, it applies only when called through TTime itself.
        /// </summary>
        public static new System.Type /* class-reference-type */ GetImplType()
        {
            return typeof(Elrevia.Delphi.System.TDateTime);
        }
    } /* TTime */
}
