using Elrevia.Delphi;
using Xunit;

namespace Elrevia.Tests
{
  public class SmokeTests
  {
    [Fact]
    public void ClassReferenceCreatesItsInstanceType()
    {
      ClassReference Ref = new ClassReference();
      Assert.IsType<object>(Ref.__n44d8890f883820620ec58307());
    }
  }
}
