/*
 * Holds one header section's title, pixel width and attached object.
 */
namespace Elrevia.Vcl.ExtCtrls
{
    internal class THeaderSection
    {
        public object FObject;
        public int Width;
        public string Title;
      }      
}
