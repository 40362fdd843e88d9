using Elrevia.Vcl.Classes;

namespace Elrevia.Vcl.ComCtrls
{

}
