namespace Elrevia.Vcl {
    using Elrevia.Delphi;
}
