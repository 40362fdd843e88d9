/*
 * Checks that filling a rectangle on a new bitmap's canvas paints only the pixels inside it with
 * the brush color and leaves the rest white.
 */
using Elrevia.Vcl;
using Xunit;

namespace Elrevia.Tests
{
  public class GraphicsTests
  {
    [Fact]
    public void CanvasOnBitmapFillsRectWithBrushColor()
    {
      TBitmap Bitmap = new TBitmap();
      Bitmap.Width = 10;
      Bitmap.Height = 8;
      Bitmap.Canvas.Brush.Color = Elrevia.Vcl.Units.Graphics.clRed;
      Bitmap.Canvas.FillRect(new Elrevia.Vcl.Types.TRect(2, 2, 6, 5));
      Assert.Equal(Elrevia.Vcl.Units.Graphics.clRed, Bitmap.Canvas[2, 2]);
      Assert.Equal(Elrevia.Vcl.Units.Graphics.clRed, Bitmap.Canvas[5, 4]);
      // TRect(2, 2, 6, 5) fills x 2 to 5 and y 2 to 4, because the right and bottom edges are left
      // out, so (6,4) and (5,5) stay white.
      Assert.Equal(Elrevia.Vcl.Units.Graphics.clWhite, Bitmap.Canvas[6, 4]);
      Assert.Equal(Elrevia.Vcl.Units.Graphics.clWhite, Bitmap.Canvas[5, 5]);
    }
  }
}
