/// <summary>
/// Delphi's TObject.Free for every object: a no-op on nil, else TObjectHelper.Free (Dispose). In the
/// global namespace, so `X.Free()` binds to it everywhere, also when X is null (a class's own
/// instance Free() hides it and is not null-safe).
/// </summary>
public static class TObjectFreeExtension
{
  public static void Free(this object Self)
  {
    Elrevia.Delphi.TObjectHelper.Free(Self);
  }
}
