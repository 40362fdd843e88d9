using Elrevia.Delphi;

namespace Elrevia.Vcl.Dlgs
{
} // Elrevia.Vcl.Dlgs
