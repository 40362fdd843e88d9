using System.IO;
using System.Text;
using Xunit;
using Win = Elrevia.Vcl.Windows.Unit;

namespace Elrevia.Tests
{
  public class Win32Tests
  {
    [Fact]
    public void PrivateProfileStringRoundTrips()
    {
      string Ini = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".ini");
      try
      {
        Assert.True(Win.WritePrivateProfileString("Rename", "NUL", "C:\\old.dll", Ini));
        Assert.True(Win.WritePrivateProfileString("Setup", "Name", "Demo", Ini));
        Assert.True(Win.WritePrivateProfileString("rename", "nul", "C:\\new.dll", Ini));
        StringBuilder S = new StringBuilder(260);
        Assert.Equal(10, Win.GetPrivateProfileString("RENAME", "Nul", "", S, 260, Ini));
        Assert.Equal("C:\\new.dll", S.ToString());
        Win.GetPrivateProfileString("Setup", "Missing", "none", S, 260, Ini);
        Assert.Equal("none", S.ToString());
        Win.GetPrivateProfileString("Setup", "Name", "", S, 260, Ini);
        Assert.Equal("Demo", S.ToString());
      }
      finally { File.Delete(Ini); }
    }
  }
}
