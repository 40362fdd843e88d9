/*
 * Stores the sections of a THeader as a string list whose items are THeaderSection objects held in
 * FList, with each title as the string and FObject as the attached object. When a header is linked
 * through FHeader, new or re-titled sections get a width equal to their measured text plus 8
 * pixels; otherwise the width is 75. Insert, Delete, Put, PutObject and Assign invalidate the
 * linked header, and update state switches its redrawing off and on. Sections stream as one
 * property, each written as a zero char, the width, another zero char and the title.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Elrevia.Vcl.ExtCtrls
{
    internal class THeaderStrings : Elrevia.Vcl.TStrings, System.IDisposable
    {
        internal THeader FHeader;
        internal Elrevia.Vcl.TList FList=new Elrevia.Vcl.TList();
        protected internal bool Disposed_;
        /// <summary>
        /// Rebuilds the list from the stream. A string that starts with a zero char is split into a
        /// width and a title. For example, zero, "120", zero, "Name" stops the scan at index 4,
        /// parses characters 1 to 3 as 120 and removes the first 5 characters, leaving "Name". A
        /// string without the leading zero char, or with a width that does not parse, gets width
        /// 75.
        /// </summary>
        internal void ReadData(Elrevia.Vcl.TReader Reader) {
            Reader.ReadListBegin();
            Clear();
            while( ! Reader.EndOfList() ) {
                int i;
                int Width;
                string s=Reader.ReadString();
                Width =  75 ;
                i =  1 ;
                if( s[0] == 0 )
                {
                    do {
                        i ++;
                    } while ( ( i <= s.Length ) && ( s[i - 1] != 0 ) );
                    Width = Elrevia.Vcl.SysUtils.Unit.StrToIntDef( s.Substring(1,i-2), 75);
                    s = s.Remove(0,Math.Min(i, s.Length));
                 }
                FList.Expand().Insert( FList.Count, Unit.NewSection( s, Width, null ) ) ;
            }
            Reader.ReadListEnd();
        }
    
        /// <summary>
        /// Writes every section in the format ReadData parses, keeping its stored width instead of
        /// measuring it again.
        /// </summary>
        internal void WriteData(Elrevia.Vcl.TWriter Writer) {
            THeaderSection Section;
            int i;
            Writer.WriteListBegin();
            for( i = 0; i <= Count - 1; i++ ) {
                Section = FList[i] as THeaderSection;
                string s = "\0" + Section.Width.ToString()+"\0" + Section.Title;
                Writer.WriteString(s);
            }
            Writer.WriteListEnd();
        }
        /// <summary>
        /// Inherited properties are defined only when reading; writing goes through the Sections
        /// property alone, which is stored only when the list is not empty.
        /// </summary>
        protected internal override void DefineProperties(Elrevia.Vcl.TFiler Filer) {
            if( Filer is Elrevia.Vcl.TReader ) base.DefineProperties( Filer ) ;
            Filer.DefineProperty( "Sections", new Elrevia.Vcl.Classes.TReaderProc(ReadData), new Elrevia.Vcl.Classes.TWriterProc(WriteData), ( Count > 0 ) ) ;
        }
    
        protected internal override string Get(int Index) => ( FList[Index] as THeaderSection ).Title ; 

        protected internal override int GetCount() => FList.Count ; 

        protected internal override object GetObject(int Index) => ( FList[Index] as THeaderSection ).FObject ; 

        /// <summary>
        /// Replaces the section with a new one titled S. Its object carries over, but the width is
        /// measured again, so any width set earlier is lost.
        /// </summary>
        protected internal override void Put(int Index, [System.Runtime.InteropServices.In] string S) {
            THeaderSection OldSection;
            int W;
            OldSection = FList[Index] as THeaderSection;
            if( FHeader != null ) W = FHeader.Canvas.TextWidth( S ) + 8; else W =  75 ;
            FList[Index] = Unit.NewSection( S, W, OldSection.FObject );
            Unit.FreeSection( OldSection );
            if( FHeader != null ) FHeader.Invalidate();
        }
    
        protected internal override void PutObject(int Index, object AObject) {
            (FList[Index] as THeaderSection).FObject = AObject;
            if( FHeader != null ) FHeader.Invalidate();
        }
    
        /// <summary>
        /// Called on begin and end of an update: WM_SETREDRAW with 0 suspends drawing, and with 1
        /// resumes it, followed by an immediate refresh.
        /// </summary>
        protected internal override void SetUpdateState(bool Updating) {
            if( FHeader != null ) {
                Elrevia.Vcl.Windows.Unit.SendMessage( FHeader.Handle, Elrevia.Vcl.Windows.Unit.WM_SETREDRAW, ( ! Updating ? 1 : 0 ), 0 ) ;
                if( ! Updating ) FHeader.Refresh();
            }
        }

        /// <summary>
        /// Clears the list, freeing each section, then frees FList through an object-typed
        /// temporary as the ref parameter of FreeAndNil requires, which leaves FList null.
        /// </summary>
        public virtual void Dispose() {
            if( ! Disposed_ ) {
                if( FList != null ) {
                    Clear();
                    object o;
                    o=FList;
                    Elrevia.Vcl.SysUtils.Unit.FreeAndNil( ref o);
                    FList=o as Elrevia.Vcl.TList;
                }
                Disposed_ = true;
            }
        }
    
        /// <summary>
        /// Merges a source list while keeping the widths of sections that survive. The first pass
        /// deletes existing sections whose title, compared case-sensitively, is missing from the
        /// source. The second pass walks the source in order: a match with the next remaining
        /// section yields a copy that keeps its width and object. Any other title yields a new,
        /// measured section that takes the source object. Example: existing A(100), B(60), C(80)
        /// with source B, D, C gives B(60), D(measured), C(80).
        /// </summary>
        public override void Assign(System.MarshalByRefObject Source) {
            if( Source is Elrevia.Vcl.TStrings ) {
                int i;
                int j;
                Elrevia.Vcl.TStrings AParts;
                string s;
                bool Found;
                THeaderSection Section;
                AParts = Source as Elrevia.Vcl.TStrings;
                BeginUpdate();
                try {
                    Elrevia.Vcl.TList List;
                    List = new Elrevia.Vcl.TList();
                    try {
                        Found =  false ;
                        for( i = FList.Count - 1; i >= 0; i-- ) {
                            s = Get(i);
                            for( j = 0; j <= AParts.Count - 1; j++ ) {
                                Found = Elrevia.Vcl.SysUtils.Unit.CompareStr( AParts.get_Strings(j), s ) == 0 ;
                                if( Found ) break ;
                            }
                            if( ! Found ) Delete( i );
                        }
                        i =  0 ;
                        for( j = 0; j <= AParts.Count - 1; j++ ) {
                            if( ( i < FList.Count ) && ( Elrevia.Vcl.SysUtils.Unit.CompareStr(
                                        AParts.get_Strings(j), Get( i ) ) == 0 ) ) {
                                Section = Unit.NewSection( Get( i ), (FList[i] as THeaderSection).Width, GetObject( i )
                                             ) ;
                                i ++;
                            } else Section = Unit.NewSection( AParts.get_Strings(j), FHeader != null ? FHeader.Canvas.TextWidth(
                                            AParts.get_Strings(j) ) + 8 : 75, AParts.get_Objects(j) ) ;
                            List.Add( Section );
                        }
                        // Old sections are freed only once the new list is complete.
                        Clear();
                        FList.Free();
                        FList = List;
                        if( FHeader != null ) FHeader.Invalidate();
                    } catch (Exception) {
                        for( i = 0; i <= List.Count - 1; i++ )
                            Unit.FreeSection( List[i] as THeaderSection );
                        List.Free();
                        throw;
                    }
                } finally {
                    EndUpdate();
                }
            } else base.Assign( Source );
        }
    
        public override void Delete(int Index) {
            Unit.FreeSection( FList[Index] as THeaderSection );
            FList.Delete( Index );
            if( FHeader != null ) FHeader.Invalidate();
        }
    
        public override void Insert(int Index, [System.Runtime.InteropServices.In] string S) {
            int W;
            if( FHeader != null ) W = FHeader.Canvas.TextWidth( S ) + 8; else W =  75 ;
            FList.Expand().Insert( Index, Unit.NewSection( S, W, null ) ) ;
            if( FHeader != null ) FHeader.Invalidate();
        }
    
        /// <summary>
        /// Frees every section but, unlike Delete and Insert, does not invalidate the header.
        /// </summary>
        public override void Clear() {
            int i;
            for( i = 0; i <= FList.Count - 1; i++ )
                Unit.FreeSection( FList[i] as THeaderSection );
            FList.Clear();
        }
      }      
}
