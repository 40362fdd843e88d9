/*
 * Holds one shared printer instance and lays plain text out onto its canvas, wrapping lines and
 * starting pages as needed. PrnString scans the text for tab, CR, LF and form feed. It hands each
 * run of ordinary characters to OutCount, which passes it to PrnOutStr. PrnOutStr measures each
 * run and draws as much as fits before Prn.Finish.X. NewLine and NewPage move the PrnRec cursor,
 * and all drawing goes through FPrinter, so Printer or SetPrinter must set it first. The static
 * constructor initializes the units this one depends on and registers Finalization to free the
 * printer.
 */
using Elrevia.Delphi;
using Elrevia.Vcl.Windows;
using Elrevia.Delphi.System;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Vcl.WinUtils;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.WinSpool;
using Elrevia.Vcl.Consts;
using Elrevia.Vcl.Types;

namespace Elrevia.Vcl.Printers
{
    public class Unit
    {
        private const int DMORIENT_PORTRAIT=1;
        private const int DMORIENT_LANDSCAPE=2;
        internal static TPrinter FPrinter=null;
        internal static TFNAbortProc AbortProcDelegate=new TFNAbortProc(AbortProc);
        /// <summary>
        /// Index 0 gives the portrait device-mode value and index 1 the landscape value.
        /// </summary>
        internal static readonly int[] Orientations={DMORIENT_PORTRAIT, DMORIENT_LANDSCAPE};
        /// <summary>
        /// Takes a 1-based CurPos, skips spaces, copies up to the next comma and returns the
        /// position just after that comma. For "a, b" from 1, it yields "a" and returns 3; from 3,
        /// it yields "b" and returns 6. A CurPos outside 1..Length gives an empty OutStr and
        /// returns 0.
        /// </summary>
        internal static int FetchStr(string Str, int CurPos, out string OutStr)
        {
            int FetchStrResult;
            int I=0;
            var _with1=Str;
            int _with2=String.IsNullOrEmpty(_with1)?0:_with1.Length;
            FetchStrResult=0;
            OutStr="";
            if (CurPos>0 && CurPos<=_with2)
            {
                while (CurPos<=_with2 && Str[CurPos-1]==' ')
                     CurPos++;
                I=CurPos;
                while (I<=_with2 && Str[I-1]!=',')
                     I++;
                OutStr=Elrevia.Delphi.System.Unit.Copy(Str, CurPos, I-CurPos);
                I++;
            }
            FetchStrResult=I;
            return FetchStrResult;
        }

       internal static void RaiseError([In] string Msg)
        {
            throw (new EPrinter(Msg));
        }

       /// <summary>
       /// Pumps pending application messages while printing. It returns -1 (true) to keep going, or
       /// 0 once FPrinter.Aborted is set.
       /// </summary>
       internal static LongBool AbortProc([HDC] uint Prn, int Error)
        {
            LongBool AbortProcResult;
            Elrevia.Vcl.Forms.Unit.Application.ProcessMessages();
            AbortProcResult=(LongBool)(!FPrinter.Aborted?-1:0);
            return AbortProcResult;
        }

       /// <summary>
       /// The cursor is reset to the origin so the following output starts at the top-left of the
       /// fresh page.
       /// </summary>
       internal static void NewPage(ref PrnRec Prn)
        {
            Prn.Cur.X=0;
            Prn.Cur.Y=0;
            FPrinter.NewPage();
        }

       /// <summary>
       /// Height of the current printer font in device units, read from the canvas text metrics.
       /// </summary>
       internal static ushort TextHeight()
        {
            ushort TextHeightResult;
            tagTEXTMETRIC TM=new tagTEXTMETRIC();
            Elrevia.Vcl.Windows.Unit.GetTextMetrics(FPrinter.Canvas.Handle, out TM);
            TextHeightResult=((ushort)(TM.tmHeight));
            return TextHeightResult;
        }

       /// <summary>
       /// Advances by the tallest run recorded for this line, or by the font height if nothing set
       /// Prn.Height.
       /// </summary>
       internal static void NewLine(ref PrnRec Prn)
        {
            Prn.Cur.X=0;
            if (Prn.Height==0)
                Prn.Cur.Y+=TextHeight();
            else
                Prn.Cur.Y+=Prn.Height;
            // A new page starts when less than two recorded line heights remain above Finish.Y.
            // With Height at 0, the page only changes once Cur.Y passes Finish.Y.
            if (Prn.Cur.Y>Prn.Finish.Y-(Prn.Height<<1))
                NewPage(ref Prn);
            Prn.Height=0;
        }

       /// <summary>
       /// Measures the whole run, then drops one character at a time until the run fits between
       /// Cur.X and Finish.X. It draws that part and removes it from Text, then wraps to a new line
       /// for the rest. Only a piece that finishes the run moves Cur.X along instead.
       /// </summary>
       internal static void PrnOutStr(ref PrnRec Prn, ref string Text, int Len)
        {
            int L=0;
            var _with5=FPrinter.Canvas;
            if (Len>0)
            {
                do
                {
                    L=Len;
                    TSize TS=new TSize();
                    Elrevia.Vcl.Windows.Unit.GetTextExtentPoint(_with5.Handle, Text, L, out TS);
                    while (L>0 && TS.cx+Prn.Cur.X>Prn.Finish.X)
                    {
                        L=L-1;
                        Elrevia.Vcl.Windows.Unit.GetTextExtentPoint(_with5.Handle, Text, L, out TS);
                    }
                    // A taller run sets the line height, plus two units of spacing.
                    if (TS.cy>Prn.Height)
                        Prn.Height=TS.cy+2;
                    Elrevia.Vcl.Windows.Unit.TextOut(_with5.Handle, Prn.Cur.X, Prn.Cur.Y, Text, L);
                    Len=Len-L;
                    Text=Elrevia.Delphi.System.Unit.Copy(Text, L+1, Len);
                    if (Len>0)
                        NewLine(ref Prn);
                    else
                        Prn.Cur.X+=TS.cx;
                } while (!(Len<=0));
            }
        }

       /// <summary>
       /// State.L counts the pending characters before the control character at index State.L. That
       /// pending run is printed, and Text is cut past the control character. For "ab\tc" with L=2,
       /// "ab" is drawn, Text becomes "c" and Len goes from 4 to 1.
       /// </summary>
       internal static void OutCount([In] ref PrnRec Prn, [In] ref dk State)
        {
            if (State.L!=0)
            {
                string Run=State.Text;
                PrnOutStr(ref Prn, ref Run, State.L);
            }
            State.Text=Elrevia.Delphi.System.Unit.Copy(State.Text, State.L+2, State.Len);
            State.Len=State.Len-(State.L+1);
            State.L=0;
        }

       /// <summary>
       /// Average character width of the printer font, used to size tab stops.
       /// </summary>
       internal static ushort AveCharWidth()
        {
            ushort AveCharWidthResult;
            tagTEXTMETRIC TM=new tagTEXTMETRIC();
            Elrevia.Vcl.Windows.Unit.GetTextMetrics(FPrinter.Canvas.Handle, out TM);
            AveCharWidthResult=((ushort)(TM.tmAveCharWidth));
            return AveCharWidthResult;
        }

       internal static void PrnString(ref PrnRec Prn, string Text, int Len)
        {
            dk State=new dk();
            ushort W=0;
            State.Len=Len;
            State.Text=Text;
            State.L=0;
            if (State.L<State.Len)
            {
                do
                {
                    // Looks at the character just after the pending run of State.L characters.
                    switch (State.Text[State.L+1-1])
                    {
                        case '\t' :
                            OutCount(ref Prn, ref State);
                            W=(ushort)((int)AveCharWidth()<<3);
                            // Tab stops are eight average character widths apart. With W=80 and
                            // Cur.X=100: (100+80+1)%80=21, so X grows by 60 to 160.
                            Prn.Cur.X+=W-(Prn.Cur.X+W+1)%W+1;
                            if (Prn.Cur.X>Prn.Finish.X)
                                NewLine(ref Prn);
                            break;
                            
                        case '\r' :
                            OutCount(ref Prn, ref State);
                            break;
                            
                        case '\n' :
                            OutCount(ref Prn, ref State);
                            NewLine(ref Prn);
                            break;
                            
                        case '\f' :
                            OutCount(ref Prn, ref State);
                            NewPage(ref Prn);
                            break;
                            
                        default :
                            State.L=State.L+1;
                            break;
                    }
                } while (!(State.L>=State.Len));
            }
            // Flushes the trailing run that has no control character after it.
            OutCount(ref Prn, ref State);
        }

        /// <summary>
        /// Prepares a Text record, created here if null, in closed mode. Its factory writes through
        /// the printer, so opening the file later routes output to the printer.
        /// </summary>
        public static void AssignPrn(ref Text F)
        {
            if (F==null)
                F=new Text();
            var _with8=F;
            _with8.Mode=Elrevia.Delphi.System.Unit.fmClosed;
            _with8.Flags=0;
            _with8.Factory=(object)new TPrinterTextFactory() as ITextDeviceFactory;
            _with8.Reader=null;
            _with8.Writer=null;
            _with8.Filename="";
        }

        /// <summary>
        /// Creates the shared printer on first use and returns the same instance afterwards.
        /// </summary>
        public static TPrinter Printer()
        {
            TPrinter PrinterResult;
            if (FPrinter==null)
                FPrinter=new TPrinter();
            PrinterResult=FPrinter;
            return PrinterResult;
        }

        /// <summary>
        /// Replaces the shared printer and returns the previous one, which this class no longer
        /// references.
        /// </summary>
        public static TPrinter SetPrinter(TPrinter NewPrinter)
        {
            TPrinter SetPrinterResult;
            SetPrinterResult=FPrinter;
            FPrinter=NewPrinter;
            return SetPrinterResult;
        }

        /// <summary>
        /// Registered through AddFinalize to free whichever printer is current at shutdown.
        /// </summary>
        public static void Finalization()
        {
            try
            {
                FPrinter.Free();
            }
            finally
            {
            }
        }

       public static void cgk()
        {
        }

        /// <summary>
        /// Runs the dependent units' class constructors before registering this unit's finalizer.
        /// </summary>
        static Unit()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.System.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.WinUtils.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Windows.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.SysUtils.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Classes.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Graphics.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Forms.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.WinSpool.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Consts.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Types.Unit).TypeHandle);
            Elrevia.Delphi.System.Unit.AddFinalize(new _FinalizeHandler(Finalization));
            cgk();
        }
    }
}
