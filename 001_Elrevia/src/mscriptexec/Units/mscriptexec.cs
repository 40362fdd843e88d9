/*
 * Keeps the script runtime's shared state in static string lists: variables as flat name/value
 * pairs, and components with parallel selection, size and hint lists. The helpers here look up and
 * update that state. Disk figures compare the space needed by selected components with free space
 * on TARGETDIR, and are formatted with thousands separators. GrabMedia fills a media folder under
 * CachedDataDir by copying, or by downloading and then extracting, through worker objects that it
 * polls; it offers retry dialogs and stamps the folder with a RevisionGUID-named marker file.
 * LoadComponents and SaveComponents persist the component state in a $-delimited text file, and
 * SyncStructs pulls lists back from the dialog layer.
 */
namespace mscriptexec.Units
{
  using System;
  using Elrevia.Delphi;
  using Elrevia.Vcl;
  using Elrevia.Vcl.Units;
  using MSIDBWrap.Units;
  using mUtils.Units;
  using mextend.Units;
  using mscriptexecthread.Units;
  using mui.Units;
  using mplugins.Units;
  using mautomate.Units;
  using mbuildthread.Units;
  using uTrans.Units;
  using uDlgAPIIntfOp.Units;
  using uExtractMedia;
  using uExtractMedia.Units;
  using uRetryExtract;
  using uRetryExtract.Units;
  using uGrabMedia;
  using uGrabMedia.Units;
  using uCopyMedia;
  using uCopyMedia.Units;
  using uMIASysInfo.Units;
  using uRetryDownloadEx;
  using uRetryDownloadEx.Units;
  using uRetryDownload.Units;
  using uRunApp.Units;

  public partial class mscriptexec
  {
    /// <summary>
    /// Passed to each media worker and used as the parent window of the retry dialogs in GrabMedia.
    /// </summary>
    public static int PrimaryWindowHandle;
    public static string RootFolder;
    public static TStringList PlugAct;
    /// <summary>
    /// Flat list of pairs: each even 0-based entry is a variable name and the entry after it is its
    /// value, e.g. ["TARGETDIR", "C:\App", "ALLUSERS", "1"].
    /// </summary>
    public static TStringList Variables;
    public static TStringList Labels;
    public static TStringList Lines;
    /// <summary>
    /// Component paths. Selections must hold one entry per component at the same index, because the
    /// space totals and SaveComponents index both lists together.
    /// </summary>
    public static TStringList Components;
    public static TStringList Selections;
    /// <summary>
    /// Read at the index that GetComponentIndex returns for a path.
    /// </summary>
    public static TStringList ComponentHints;
    /// <summary>
    /// Scanned as a path entry followed by its size string; GetComponentRequiredSpace parses the
    /// entry after a matching path.
    /// </summary>
    public static TStringList ComponentSpaces;
    public static TStringList OverrideVars;
    /// <summary>
    /// When true, GrabMedia neither pumps messages while waiting nor shows retry dialogs, so any
    /// copy, download or extraction failure ends in an exception.
    /// </summary>
    public static bool SilentInstall = false;
    public static string LoggedInstall = "";
    public static string CommandLine = "";
    public static string SFXFileName = "";
    public static string ProductGUID;
    /// <summary>
    /// Used as a file name: an empty file with this name inside a media folder marks that folder as
    /// complete for this revision.
    /// </summary>
    public static string RevisionGUID;
    public static string CachedTitle;
    public static string CachedTargetDir;
    /// <summary>
    /// Cached folder paths; GrabMedia builds each media folder as CachedDataDir + Media, so Media
    /// must end with a backslash.
    /// </summary>
    public static string CachedTempDir;
    public static string CachedSupportDir;
    public static string CachedDataDir;
    /// <summary>
    /// Source folder for the offline copy in GrabMedia.
    /// </summary>
    public static string SuperCachedDataDir;
    /// <summary>
    /// Set from the last line of the components file by LoadComponents.
    /// </summary>
    public static string CachedDataDirEx;
    public static string CachedPlugRootDir;
    public static string carPublisher;
    public static string carContact;
    public static string carHelp;
    public static string carUpdates;
    public static string carComments;
    public static int MediaLayout;
    /// <summary>
    /// Subtracted from the selected components' total in GetTotalRequiredSpace, so the total can go
    /// negative.
    /// </summary>
    public static long InstalledSize;
    public static TStringList NewSourceListSource;
    public static string ShowingDesign;
    /// <summary>
    /// Snapshots taken by SwapVectors(true) and restored by SwapVectors(false).
    /// </summary>
    public static string backVariables;
    public static string backLines;
    public static string backParameterCacheRelay;
    internal static TStringList BackTypes;
    internal static int BackCounter = 0;
    /// <summary>
    /// Calls must be paired. Enter=true saves the CommaText of Variables and Lines, and Enter=false
    /// writes those strings back. Any change made to either list between the two calls is therefore
    /// discarded, including changes made while messages are pumped during a worker wait. A second
    /// Enter before the restore overwrites the first snapshot.
    /// </summary>
    internal static void SwapVectors(bool Enter)
    {
      if (Enter) 
      {
        backVariables = Variables.CommaText;
        backLines = Lines.CommaText;
      }
      else
      {
        Variables.CommaText = backVariables;
        Lines.CommaText = backLines;
      }
    }
    internal static void CacheSetMSIPropertyEx(string Param1, string Param2)
    {
      uDlgAPIIntfOp.CacheSetMSIProperty(Param1, Param2);
    }
    /// <summary>
    /// Walks the top-level windows, starting from the desktop's first child (GW_CHILD) and moving
    /// through siblings with GW_HWNDNEXT. It stops at the first window whose class name and title
    /// both contain the given substrings. The match is ordinal and case-sensitive, and an empty
    /// criterion matches any window. When both criteria are empty, no window is examined and the
    /// result is false. With Kill set, only that first matching window is posted WM_CANCELMODE and
    /// then WM_CLOSE. The posts are asynchronous, so the window may still exist when this returns.
    /// </summary>
    internal static bool AppKill(string ClassName, string WindowText, bool Kill)
    {
      int handle;
      bool result = false;
      if (!String.IsNullOrEmpty(ClassName) || !String.IsNullOrEmpty(WindowText)) 
      {
        bool classMatches, textMatches;
        System.Text.StringBuilder classBuffer = new System.Text.StringBuilder(260);
        System.Text.StringBuilder textBuffer = new System.Text.StringBuilder(260);
        int desktop = (int)Windows.GetDesktopWindow();
        handle = (int)Windows.GetWindow((uint)desktop, 5);
        if (handle != 0)
          do
          {
            Windows.GetClassName((uint)handle, classBuffer, 260);
            Windows.GetWindowText((uint)handle, textBuffer, 260);
            if (!String.IsNullOrEmpty(ClassName))
              classMatches = classBuffer.ToString().IndexOf(ClassName, StringComparison.Ordinal) >= 0;
            else
              classMatches = true;
            if (!String.IsNullOrEmpty(WindowText))
              textMatches = textBuffer.ToString().IndexOf(WindowText, StringComparison.Ordinal) >= 0;
            else
              textMatches = true;
            // The result is overwritten on every window; the break below keeps it true once a
            // match is found, so false means no window matched.
            result = classMatches && textMatches;
            if (result && Kill)
            {
              Windows.PostMessage((uint)handle, (uint)Messages.WM_CANCELMODE, 0, 0);
              Windows.PostMessage((uint)handle, (uint)Messages.WM_CLOSE, 0, 0);
            }
            if (result)
              break;
            handle = (int)Windows.GetWindow((uint)handle, 2);
          } while (handle != 0);
        TObjectHelper.Free(textBuffer);
        TObjectHelper.Free(classBuffer);
      }
      return result;
    }
    public static bool MyExitWindows(uint RebootParam)
    {
      bool result = false;
      return result;
    }
    public static long GetDifference()
    {
      // Positive means TARGETDIR has room left for the selected components. When TARGETDIR is
      // empty, free space counts as -1, so the result is -1 minus the required space.
      long result = GetTotalSpace() - GetTotalRequiredSpace();
      return result;
    }
    public static string GetDifferenceEx()
    {
      string result = IntSizeToStrSize(GetDifference());
      return result;
    }
    public static string GetTotalSpaceEx()
    {
      string result = IntSizeToStrSize(GetTotalSpace());
      return result;
    }
    public static long GetTotalSpace()
    {
      long result;
      // ResolveVariable is called twice: once to test for an empty value and once to pass the path
      // to PathFree.
      if (String.IsNullOrEmpty(ResolveVariable("TARGETDIR")))
        result = -1;
      else
        result = mUtils.PathFree(ResolveVariable("TARGETDIR"));
      return result;
    }
    /// <summary>
    /// Scales by magnitude and picks one of three translated unit labels. Below 1048576 the value
    /// is not scaled; below 1073741824 it is divided by 1024; above that it is divided by 1048576.
    /// Integer division truncates, so 5000000 becomes 4882, shown as "4,882 " + msg6. Negative
    /// sizes always take the first branch, so they are never scaled: -1 gives "-1 " + msg5.
    /// </summary>
    public static string IntSizeToStrSize(long Size)
    {
      int position, groupLength;
      bool negative;
      long magnitude;
      string Tmp;
      string result = "";
      string Unit;
      if (Size < 1048576)
        Unit = uTrans.msg5;
      else
      {
        if (Size < 1073741824)
        {
          Unit = uTrans.msg6;
          Size /= 1024;
        }
        else
        {
          Unit = uTrans.msg7;
          Size /= 1048576;
        }
      }
      // The sign is removed before grouping so that no separator is placed next to the minus sign;
      // the sign is put back afterwards.
      negative = Size < 0;
      if (negative)
        Size *= -1;
      magnitude = Size;
      string digits = Convert.ToString(magnitude);
      Tmp = digits;
      groupLength = 0;
      position = digits.Length;
      // Scans the digits from right to left and inserts a comma after every third one, but never
      // before the leading digit. Each insert lands to the right of the positions still to be
      // scanned, so those indexes stay valid. Tracing "1234567": at position 5 the string becomes
      // "1234,567", and at position 2 it becomes "1,234,567".
      if (position >= 1)
        do
        {
          groupLength++;
          if (groupLength == 3 && position != 1)
          {
            Tmp = Tmp.Insert(position - 1, ",");
            groupLength = 0;
          }
          position--;
        } while (position != 0);
      if (!String.IsNullOrEmpty(Tmp))
      {
        if (negative)
          Tmp = "-" + Tmp;
        Tmp = Tmp + " " + Unit;
      }
      result = Tmp;
      return result;
    }
    public static string GetTotalRequiredSpaceEx()
    {
      string result = IntSizeToStrSize(GetTotalRequiredSpace());
      return result;
    }
    /// <summary>
    /// Adds the space of each component whose Selections entry at the same index parses as true,
    /// then subtracts InstalledSize. With no components, the result is -InstalledSize.
    /// </summary>
    public static long GetTotalRequiredSpace()
    {
      int index, limit;
      long result = 0;
      limit = Components.Count;
      index = 1;
      if (limit >= index)
      {
        limit++;
        do
        {
          if (StrToBool(Selections[index - 1]))
            result += GetComponentRequiredSpace(Components[index - 1]);
          index++;
        } while (index != limit);
      }
      result -= InstalledSize;
      return result;
    }
    public static string GetComponentRequiredSpaceEx(string Path)
    {
      string result = IntSizeToStrSize(GetComponentRequiredSpace(Path));
      return result;
    }
    /// <summary>
    /// Compares every entry, not only path entries, against Path. The comparison is
    /// case-insensitive through ToUpper, and a null on either side counts as "". On the first match
    /// it parses the next entry with StrToInt, which can raise on a non-numeric string. The result
    /// is 0 when no entry matches.
    /// </summary>
    public static long GetComponentRequiredSpace(string Path)
    {
      int index, limit;
      long result = 0;
      limit = ComponentSpaces.Count;
      index = 1;
      if (limit >= index)
      {
        limit++;
        do
        {
          string Entry;
          if (ComponentSpaces[index - 1] != null)
            Entry = ComponentSpaces[index - 1].ToUpper();
          else
            Entry = "";
          string Wanted;
          if (Path != null)
            Wanted = Path.ToUpper();
          else
            Wanted = "";
          if (String.CompareOrdinal(Entry, Wanted) == 0)
          {
            result = SysUtils.StrToInt(ComponentSpaces[index]);
            break;
          }
          index++;
        } while (index != limit);
      }
      return result;
    }
    public static string GetComponentHint(string Path)
    {
      string result = "";
      // GetComponentIndex is called twice; an index of -1 yields "".
      if (GetComponentIndex(Path) != -1)
        result = ComponentHints[GetComponentIndex(Path)];
      return result;
    }
    public static string SingleLineToMultiLine(string Single)
    {
      // Only the exact, case-sensitive $NEWLINE$ marker is replaced, every occurrence becoming
      // CRLF.
      string result = SysUtils.StringReplace(Single, "$NEWLINE$", "\r\n", (TReplaceFlags.rfReplaceAll));
      return result;
    }
    /// <summary>
    /// Substitutes variables, then replaces each pair of backslashes with one in a single
    /// non-overlapping pass, so three backslashes become two. A path that began with the UNC prefix
    /// would lose one of its two leading backslashes, so one is put back: "\\srv\share\\x" becomes
    /// "\\srv\share\x". SetFileApisToANSI switches the process's file APIs to the ANSI code page as
    /// a side effect.
    /// </summary>
    public static string ElimDoubles(string Value)
    {
      bool isUnc;
      string result = "";
      Windows.SetFileApisToANSI();
      Value = SubstituteVariables(Value);
      isUnc = Value != null && Value.StartsWith("\\\\", StringComparison.Ordinal);
      result = SysUtils.StringReplace(Value, "\\\\", "\\", (TReplaceFlags.rfReplaceAll));
      if (isUnc)
        result = "\\" + result;
      return result;
    }
    /// <summary>
    /// Compares only even entries (names), case-insensitively, and returns the value that follows
    /// the first match. Unlike the setters, an unknown name is an error here: it throws msg8
    /// followed by the name.
    /// </summary>
    public static string GetVariable(string Variable)
    {
      int limit;
      limit = Variables.Count;
      int index = 1;
      if (limit >= index)
      {
        limit++;
        do
        {
          if ((index - 1) % 2 == 0)
          {
            string Name;
            if (Variables[index - 1] != null)
              Name = Variables[index - 1].ToUpper();
            else
              Name = "";
            string Wanted;
            if (Variable != null)
              Wanted = Variable.ToUpper();
            else
              Wanted = "";
            if (String.CompareOrdinal(Name, Wanted) == 0)
              return Variables[index];
          }
          index++;
        } while (index != limit);
      }
      throw new System.Exception(uTrans.msg8 + Variable);
    }
    public static string CompilerGetVariable(string Variable, string Conditionals)
    {
      string result = "";
      // Wraps the name in # delimiters, e.g. "X" becomes "#X#", so that
      // SubstituteCompilerVariables resolves it as a reference under the given Conditionals.
      Variable = "#" + Variable + "#";
      result = SubstituteCompilerVariables(Variable, Conditionals);
      return result;
    }
    /// <summary>
    /// Insert-or-update. It updates the first pair whose name matches case-insensitively; otherwise
    /// it appends the name and value at the end, keeping the list's pair layout. A null or empty
    /// name is silently ignored.
    /// </summary>
    public static void SureSetVariable(string Variable, string Value)
    {
      int index, limit;
      if (!String.IsNullOrEmpty(Variable))
      {
        limit = Variables.Count;
        index = 1;
        if (limit >= index)
        {
          limit++;
          do
          {
            if ((index - 1) % 2 == 0)
            {
              string Name;
              if (Variables[index - 1] != null)
                Name = Variables[index - 1].ToUpper();
              else
                Name = "";
              string Wanted;
              if (Variable != null)
                Wanted = Variable.ToUpper();
              else
                Wanted = "";
              if (String.CompareOrdinal(Name, Wanted) == 0)
              {
                Variables[index] = Value;
                return;
              }
            }
            index++;
          } while (index != limit);
        }
        Variables.Add(Variable);
        Variables.Add(Value);
      }
    }
    /// <summary>
    /// Update-only counterpart of SureSetVariable: it uses the same matching rule but throws msg9
    /// plus the name when the variable does not exist yet.
    /// </summary>
    public static void SetVariable(string Variable, string Value)
    {
      int index, limit;
      limit = Variables.Count;
      index = 1;
      if (limit >= index)
      {
        limit++;
        do
        {
          if ((index - 1) % 2 == 0)
          {
            string Name;
            if (Variables[index - 1] != null)
              Name = Variables[index - 1].ToUpper();
            else
              Name = "";
            string Wanted;
            if (Variable != null)
              Wanted = Variable.ToUpper();
            else
              Wanted = "";
            if (String.CompareOrdinal(Name, Wanted) == 0)
            {
              Variables[index] = Value;
              return;
            }
          }
          index++;
        } while (index != limit);
      }
      throw new System.Exception(uTrans.msg9 + Variable);
    }
    /// <summary>
    /// Returns true without any work when REMOVE is true. GetVariable throws if REMOVE is not
    /// defined. A media folder that already holds the RevisionGUID marker is reused as is. A folder
    /// without the marker is wiped and fetched again. The folder named OFFLINE\ is copied from
    /// SuperCachedDataDir; any other media is downloaded to Local and then extracted into
    /// CachedDataDir. Each worker is started after its shared fields are set, then polled until it
    /// sets its Finished flag.
    /// </summary>
    public static bool GrabMedia(string Media, string URL, string Local, ref string Server, ref string Port, ref string User, ref string Pass, ref bool Resume)
    {
      System.IO.StreamWriter Stream;
      bool result = false;
      if (StrToBool(GetVariable("REMOVE")))
        result = true;
      else
      {
        if (SysUtils.DirectoryExists(CachedDataDir + Media))
        {
          if (!SysUtils.FileExists(mUtils.AssertDir(CachedDataDir + Media) + RevisionGUID))
          {
            // The wipe is repeated three times in a row; the same three-call pattern is used after
            // each failed copy and extraction.
            mUtils.WipeFolder(mUtils.AssertDir(CachedDataDir + Media) + "*.*", true);
            mUtils.WipeFolder(mUtils.AssertDir(CachedDataDir + Media) + "*.*", true);
            mUtils.WipeFolder(mUtils.AssertDir(CachedDataDir + Media) + "*.*", true);
          }
          else
          {
            return true;
          }
        }
        if (String.CompareOrdinal(Media, "OFFLINE\\") == 0)
        {
          do
          {
            // All worker input and output travels through these static fields, so they must be
            // reset before each start; a stale Finished flag would end the polling loop at once.
            uCopyMedia.thzWindow = PrimaryWindowHandle;
            uCopyMedia.thzLocal = SuperCachedDataDir;
            uCopyMedia.thzFolder = CachedDataDir;
            uCopyMedia.thzFinished = false;
            uCopyMedia.thzCancelled = false;
            uCopyMedia.thzProgressText = "";
            SwapVectors(true);
            new TCopyMedia(false);
            // Busy-waits on the worker. Each pass reports progress to the dialog layer, pumps one
            // message unless the install is silent, and copies the dialog's cancel state (-1) into
            // the worker's Cancelled flag.
            do
            {
              uDlgAPIIntfOp.DelegateBindProgress(uTrans.msg10 + uCopyMedia.thzProgressText, uCopyMedia.thzProgress, 100, 0);
              if (!SilentInstall)
                Forms.Application.HandleMessage();
              uCopyMedia.thzCancelled = uDlgAPIIntfOp.IsCancelled() == -1;
            } while (!uCopyMedia.thzFinished);
            SwapVectors(false);
            if (uDlgAPIIntfOp.IsCancelled() == -1)
              throw new System.Exception(uTrans.msg11);
            // A failed copy removes the partial folder and throws, so the outer loop never runs a
            // second pass.
            if (!uCopyMedia.thzResult)
            {
              mUtils.WipeFolder(mUtils.AssertDir(uCopyMedia.thzFolder + Media) + "*.*", true);
              mUtils.WipeFolder(mUtils.AssertDir(uCopyMedia.thzFolder + Media) + "*.*", true);
              mUtils.WipeFolder(mUtils.AssertDir(uCopyMedia.thzFolder + Media) + "*.*", true);
              Windows.RemoveDirectory(mUtils.AssertDir(uCopyMedia.thzFolder + Media));
              throw new System.Exception(uTrans.msg11);
            }
          } while (!uCopyMedia.thzResult);
          result = true;
          // Writes the empty marker file only after success, so an interrupted run leaves no
          // marker and the next call fetches again.
          Stream = new System.IO.StreamWriter(mUtils.AssertDir(CachedDataDir + Media) + RevisionGUID);
          Stream.Close();
          Stream.Dispose();
        }
        else
        {
          do
          {
            uGrabMedia.thyURL = URL;
            uGrabMedia.thyLocal = Local;
            uGrabMedia.thyServer = Server;
            uGrabMedia.thyPort = Port;
            uGrabMedia.thyUser = User;
            uGrabMedia.thyPass = Pass;
            uGrabMedia.thyResume = Resume;
            uGrabMedia.thyFinished = false;
            uGrabMedia.thyCancelled = false;
            uGrabMedia.thyProgressText = "";
            uGrabMedia.thyWindow = PrimaryWindowHandle;
            SwapVectors(true);
            new TGrabMedia(false);
            do
            {
              uDlgAPIIntfOp.DelegateBindProgress(uTrans.msg12 + mUtils.DeAssertDir(Media) + "\r" + uGrabMedia.thyProgressText, uGrabMedia.thyProgress, 100, 0);
              if (!SilentInstall)
                Forms.Application.HandleMessage();
              uGrabMedia.thyCancelled = uDlgAPIIntfOp.IsCancelled() == -1;
            } while (!uGrabMedia.thyFinished);
            SwapVectors(false);
            if (uDlgAPIIntfOp.IsCancelled() == -1)
              throw new System.Exception(uTrans.msg13);
            // On a failed download, the retry dialog is shown. A modal result of 2 (cancel), or
            // any silent install, throws msg13. Otherwise only the Resume checkbox is copied back
            // into the caller's Resume before the next attempt; Server, Port, User and Pass keep
            // their values.
            if (!uGrabMedia.thyResult)
            {
              uRetryDownloadEx.miaProxyEx = new TmiaProxyEx(null);
              uRetryDownloadEx.miaProxyEx.ParentWindow = (UInt32)(PrimaryWindowHandle);
              if (SilentInstall || uRetryDownloadEx.miaProxyEx.ShowModal() == 2)
              {
                uRetryDownloadEx.miaProxyEx.Free();
                throw new System.Exception(uTrans.msg13);
              }
              Resume = uRetryDownloadEx.miaProxyEx.Resume.Checked;
              uRetryDownloadEx.miaProxyEx.Free();
            }
          } while (!uGrabMedia.thyResult);
          do
          {
            uExtractMedia.thxWindow = PrimaryWindowHandle;
            uExtractMedia.thxLocal = Local;
            uExtractMedia.thxFolder = CachedDataDir;
            uExtractMedia.thxFinished = false;
            uExtractMedia.thxCancelled = false;
            uExtractMedia.thxProgressText = "";
            SwapVectors(true);
            new TExtractMedia(false);
            do
            {
              uDlgAPIIntfOp.DelegateBindProgress(uTrans.msg14 + mUtils.DeAssertDir(Media) + "\r" + uExtractMedia.thxProgressText, uExtractMedia.thxProgress, 100, 0);
              if (!SilentInstall)
                Forms.Application.HandleMessage();
              uExtractMedia.thxCancelled = uDlgAPIIntfOp.IsCancelled() == -1;
            } while (!uExtractMedia.thxFinished);
            SwapVectors(false);
            if (uDlgAPIIntfOp.IsCancelled() == -1)
              throw new System.Exception(uTrans.msg15);
            // A failed extraction removes the partial folder before the retry dialog opens, so
            // each attempt starts from an empty target. A result of 2 (cancel), or a silent
            // install, throws msg15. When the Download box is checked, the local archive is
            // deleted and the whole of GrabMedia runs again, download included, and its result is
            // returned directly. Otherwise the extraction alone is retried.
            if (!uExtractMedia.thxResult)
            {
              mUtils.WipeFolder(mUtils.AssertDir(uExtractMedia.thxFolder + Media) + "*.*", true);
              mUtils.WipeFolder(mUtils.AssertDir(uExtractMedia.thxFolder + Media) + "*.*", true);
              mUtils.WipeFolder(mUtils.AssertDir(uExtractMedia.thxFolder + Media) + "*.*", true);
              Windows.RemoveDirectory(mUtils.AssertDir(uExtractMedia.thxFolder + Media));
              uRetryExtract.miaExtract = new TmiaExtract(null);
              uRetryExtract.miaExtract.ParentWindow = (UInt32)(PrimaryWindowHandle);
              if (SilentInstall || uRetryExtract.miaExtract.ShowModal() == 2)
              {
                uRetryExtract.miaExtract.Free();
                throw new System.Exception(uTrans.msg15);
              }
              else
              {
                if (uRetryExtract.miaExtract.Download.Checked) 
                {
                  uRetryExtract.miaExtract.Free();
                  SysUtils.DeleteFile(Local);
                  return GrabMedia(Media, URL, Local, ref Server, ref Port, ref User, ref Pass, ref Resume);
                }
              }
              uRetryExtract.miaExtract.Free();
            }
          } while (!uExtractMedia.thxResult);
          result = true;
          Stream = new System.IO.StreamWriter(mUtils.AssertDir(CachedDataDir + Media) + RevisionGUID);
          Stream.Close();
          Stream.Dispose();
        }
      }
      return result;
    }
    /// <summary>
    /// Reads the format that SaveComponents writes. Lines up to the first "$" are appended to
    /// Components, and the lines after it to Selections. After the second "$", the next three lines
    /// set TARGETDIR, ALLUSERS and STARTMENU through SetVariable, which throws if any of them is
    /// undefined. The fourth line goes to CachedDataDirEx. The lists are appended to, not cleared
    /// first, and a missing file changes nothing.
    /// </summary>
    public static void LoadComponents(string Stream)
    {
      System.IO.StreamReader Reader;
      TStringList Target;
      if (SysUtils.FileExists(Stream))
      {
        Reader = new System.IO.StreamReader(Stream);
        Target = Components;
        while (!Reader.EndOfStream)
        {
          string Line = Reader.ReadLine();
          if (String.CompareOrdinal(Line, "$") == 0)
          {
            // Each "$" switches the target list while the target is still Components. Any later
            // "$" starts the trailing block, and the lines after that block are appended to
            // Selections again.
            if (ReferenceEquals(Target, Components))
              Target = Selections;
            else
            {
              Line = Reader.ReadLine();
              SetVariable("TARGETDIR", Line);
              Line = Reader.ReadLine();
              SetVariable("ALLUSERS", Line);
              Line = Reader.ReadLine();
              SetVariable("STARTMENU", Line);
              CachedDataDirEx = Reader.ReadLine();
            }
          }
          else
            Target.Add(Line);
        }
        Reader.Close();
        Reader.Dispose();
      }
    }
    /// <summary>
    /// Overwrites the file. Selections is written using Components.Count, which relies on the two
    /// lists having the same length. After the variables comes CachedDataDir in the form returned
    /// by GetShortPath, and LoadComponents reads that line back into CachedDataDirEx.
    /// </summary>
    public static void SaveComponents(string Stream)
    {
      int limit, first, index;
      System.IO.StreamWriter Writer;
      Writer = new System.IO.StreamWriter(Stream);
      first = 1;
      limit = Components.Count;
      index = first;
      if (limit >= index)
      {
        limit++;
        do
        {
          Writer.WriteLine(Components[index - 1]);
          index++;
        } while (index != limit);
      }
      Writer.WriteLine('$');
      first = 1;
      limit = Components.Count;
      index = first;
      if (limit >= index)
      {
        limit++;
        do
        {
          Writer.WriteLine(Selections[index - 1]);
          index++;
        } while (index != limit);
      }
      Writer.WriteLine('$');
      Writer.WriteLine(GetVariable("TARGETDIR"));
      Writer.WriteLine(GetVariable("ALLUSERS"));
      Writer.WriteLine(GetVariable("STARTMENU"));
      string ShortPath = null;
      uMIASysInfo.GetShortPath(CachedDataDir, ref ShortPath);
      Writer.WriteLine(ShortPath);
      Writer.Close();
      Writer.Dispose();
    }
    /// <summary>
    /// Kind picks the local list: Variables, Components or Selections. The first call to
    /// GetInternalStructs, with a null buffer, returns the needed size; the second call fills a
    /// buffer one larger. A size of 0 leaves everything unchanged.
    /// </summary>
    public static void SyncStructs(string Kind)
    {
      int size;
      TStringList Received;
      int index, limit;
      TStringList Target = null;
      if (String.CompareOrdinal(Kind, "Variables") == 0)
        Target = Variables;
      if (String.CompareOrdinal(Kind, "Components") == 0)
        Target = Components;
      if (String.CompareOrdinal(Kind, "Selections") == 0)
        Target = Selections;
      size = uDlgAPIIntfOp.GetInternalStructs(null, Kind);
      if (size != 0)
      {
        System.Text.StringBuilder Raw = new System.Text.StringBuilder(size + 1);
        uDlgAPIIntfOp.GetInternalStructs(Raw, Kind);
        Received = new TStringList();
        Received.CommaText = Raw.ToString();
        TObjectHelper.Free(Raw);
        // Components and Selections are replaced wholesale by the received list.
        if (String.CompareOrdinal(Kind, "Variables") != 0)
        {
          Target.CommaText = Received.CommaText;
          Received.Free();
        }
        else
        {
          // For Variables, the received list is walked by name/value pairs, and only names already
          // present locally get their value updated. For example, local [A,1,B,2] merged with
          // received [B,3,C,4] becomes [A,1,B,3], and C is ignored. The list's length and order
          // are never changed.
          limit = Received.Count;
          index = 1;
          if (limit >= index)
          {
            limit++;
            do
            {
              if (index % 2 == 1 && Target.IndexOf(Received[index - 1]) != -1 && String.CompareOrdinal(Target[Target.IndexOf(Received[index - 1]) + 1], Received[index]) != 0)
                Target[Target.IndexOf(Received[index - 1]) + 1] = Received[index];
              index++;
            } while (index != limit);
          }
          Received.Free();
        }
      }
    }
    /// <summary>
    /// Stores "TRUE" or "FALSE", the strings that GetTotalRequiredSpace passes to StrToBool. Index
    /// is 0-based and must already exist in Selections.
    /// </summary>
    public static void SetSelectionEx(int Index, bool Selected)
    {
      if (Selected)
        Selections[Index] = "TRUE";
      else
        Selections[Index] = "FALSE";
    }
    /// <summary>
    /// Defined means GetComponentIndex returns anything other than -1.
    /// </summary>
    public static bool IsComponentDefined(string Path)
    {
      bool result = !(GetComponentIndex(Path) == -1);
      return result;
    }
  }
}
