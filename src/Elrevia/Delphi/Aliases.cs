// The other spellings of the root class reference: each is the same type as ClassReference.
global using g = Elrevia.Delphi.ClassReference;
global using e = Elrevia.Delphi.ClassReference;
global using j = Elrevia.Delphi.ClassReference;
global using _TClass = Elrevia.Delphi.ClassReference;
global using TMetaClass = Elrevia.Delphi.ClassReference;
global using MetaClass = Elrevia.Delphi.ClassReference;
