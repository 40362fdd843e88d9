using Elrevia.Delphi;

namespace Elrevia.Vcl.Dialogs
{
}
