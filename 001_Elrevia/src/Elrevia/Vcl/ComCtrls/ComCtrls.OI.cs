/*
 * Three pieces of the common-controls unit: a typed collection of cool bar bands, an exception
 * type for calendar controls with an alias marker for its class reference, and a persistent set of
 * month-calendar colors. TCoolBands wraps the base collection, casts its items to TCoolBand, and
 * forwards change notifications to its owning TCoolBar, either for one band or for all of them,
 * unless FCreatingBand is set. TMonthCalColors keeps six colors indexed 0 to 5. Its property
 * setters store the value and, once the owning calendar has a window handle, send the RGB form
 * through the owner's MsgSetCalColors. Each class has a nested Meta class that serves as its class
 * reference, and static constructors make Unit's class constructor run first.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using System.Security;
#region Namespace VCL.ComCtrls

namespace Elrevia.Vcl.ComCtrls
{
	#region TCoolBands
	
	public partial class TCoolBands : Elrevia.Vcl.TCollection
	{
		/// <summary>
		/// Owning cool bar: GetOwner returns it and Update sends every change notification to it.
		/// </summary>
		internal TCoolBar FCoolBar;
		/// <summary>
		/// While true, Update drops change notifications, so no band refresh reaches the cool bar;
		/// the constructor starts it at false.
		/// </summary>
		internal bool FCreatingBand;
		internal uint FVisibleCount;
		/// <summary>
		/// Created in the constructor and freed in Dispose before the base collection is disposed.
		/// </summary>
		protected internal Hashtable FCoolBandHashTable;
	
	
		/// <summary>
		/// The as-cast yields null instead of throwing when the stored item is not a TCoolBand.
		/// </summary>
		internal TCoolBand GetItem(int Index)
		{
			return base.GetItem(Index) as TCoolBand;
		}
	
		internal void SetItem(int Index, TCoolBand Value)
		{
			base.SetItem(Index, Value);
		}
	
		/// <summary>
		/// Reports the cool bar, not a component, as the owner of this collection.
		/// </summary>
		protected internal override MarshalByRefObject GetOwner()
		{
			return FCoolBar;
		}
	
		#region >> Update
		/// <summary>
		/// The base collection calls this when items change. A non-null Item refreshes only the
		/// band at Item.Index, and null refreshes every band.
		/// </summary>
		protected internal override void Update(Elrevia.Vcl.TCollectionItem Item)
		{
			if ( !FCreatingBand )
			{
				if ( (Object) (Item) != null )
					FCoolBar.UpdateBand(Item.Index);
				else
					FCoolBar.UpdateBands();
			}
		}
		#endregion
	
		/// <summary>
		/// Returns true as soon as one band's FDDB is not Empty, and false when there are no bands
		/// or every band's FDDB is empty.
		/// </summary>
		protected internal bool HaveGraphic()
		{
			int c;
	    
			bool result = false;
			int LIndex = 0;
			// c starts as the last index. A negative value (Count 0 gives -1) skips the loop and
			// leaves the result false.
			c = Count - 1;
			int b = LIndex;
			if ( c >= b )
			{
				// Turns c into an exclusive bound for the do-while. For example, Count 3 gives c =
				// 2 and then 3, so LIndex visits 0, 1 and 2 and the loop stops when it reaches 3.
				c ++;
				do
				{
					if ( !this[LIndex].FDDB.Empty )
					{
						result = true;
						break;
					}
					LIndex ++;
				}
				while (LIndex != c);
			}
			return result;
		}
	
		/// <summary>
		/// Passing TCoolBand's class reference makes the base collection create TCoolBand items in
		/// Add.
		/// </summary>
		public TCoolBands(TCoolBar CoolBar) : base(TCoolBand.MetaTCoolBand.Instance)
		{
			FCoolBar = CoolBar;
			FCoolBandHashTable = new Hashtable();
			FCreatingBand = false;
		}
		
		#region >> Dispose
		/// <summary>
		/// The Disposed_ guard turns repeated Dispose calls into no-ops. The hashtable is freed
		/// first, then the base collection.
		/// </summary>
		public override void Dispose()
		{
			if ( !Disposed_ )
            {
				Elrevia.Delphi.TObjectHelper.Free(FCoolBandHashTable);
				base.Dispose();
				Disposed_ = true;
			}
		}
		#endregion
	
		/// <summary>
		/// Hides the base Add so callers get the new item already typed as a band.
		/// </summary>
		new public TCoolBand Add()
		{
			return base.Add() as TCoolBand;
		}
	
		// returns nil if the band is not found
		#region >> FindBand
		public TCoolBand FindBand(Elrevia.Vcl.TControl AControl)
		{
			int d;
	    
			TCoolBand Result;
			int LIndex = 0;
			// Linear scan with the same bounds as HaveGraphic. It compares each band's FControl
			// with AControl through static Object.Equals, so a null AControl matches the first
			// band whose FControl is also null.
			d = Count - 1;
			int c = LIndex;
			if ( d >= c )
			{
				d ++;
				do
				{
					Result = base.GetItem(LIndex) as TCoolBand;
					if ( Object.Equals(Result.FControl, AControl) )
						return Result;
					LIndex ++;
				}
				while (LIndex != d);
			}
			Result = null;
			return Result;
		}
		#endregion
	
	
		[Browsable(false)]
		public TCoolBar CoolBar
		{
			get { return FCoolBar; }
		}
		
		/// <summary>
		/// Gives the indexer the metadata name Items, so reflection-based code sees a property
		/// called Items.
		/// </summary>
		[IndexerName("Items")]
		[Browsable(false)]
		public TCoolBand this[int Index]
		{
			get { return GetItem(Index); }
			set { SetItem(Index, value); }
		}
		
	    /// <summary>
	    /// Forces the unit's class constructor to run before TCoolBands is first used.
	    /// </summary>
	    static TCoolBands()
	    {
	        RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
	    }

		[ComVisible(false)]
		[CLSCompliant(false)]
		public class MetaTCoolBands : Elrevia.Vcl.TCollection.MetaTCollection
		{
			/// <summary>
			/// Singleton class reference for TCoolBands; static new hides the base collection's
			/// Instance.
			/// </summary>
			public static new MetaTCoolBands Instance = new MetaTCoolBands();
		
			public MetaTCoolBands()
			{
				FInstanceTypeHandle = typeof(TCoolBands).TypeHandle;
				// Linking to the collection's class reference lets ClassParent and InheritsFrom
				// walks reach TCollection.
				FClassParent = Elrevia.Vcl.TCollection.MetaTCollection.Instance;
			}
		
			static MetaTCoolBands()
			{
				RuntimeHelpers.RunClassConstructor(typeof(TCoolBands).TypeHandle);
			}
		
			/// <summary>
			/// Class-reference factory: builds a collection bound to the given cool bar.
			/// </summary>
			public virtual Object Create(TCoolBar CoolBar)
			{
				return new TCoolBands(CoolBar);
			}
		}
	}
	#endregion

	#region ECommonCalendarError
	
	/// <summary>
	/// Exception type whose static helpers take its class reference as Self and forward to
	/// ExceptionHelper or TObjectHelper, giving it the same class-level operations as the other
	/// classes here.
	/// </summary>
	public class ECommonCalendarError : Exception
	{
		static public Exception CreateFmt(MetaECommonCalendarError Self, [In]string Msg, [In]params object[] Args)
		{
			return Elrevia.Vcl.SysUtils.ExceptionHelper.CreateFmt(Self, Msg, Args);
		}
	
		static public Exception CreateHelp(MetaECommonCalendarError Self, [In]string Msg, int AHelpContext)
		{
			return Elrevia.Vcl.SysUtils.ExceptionHelper.CreateHelp(Self, Msg, AHelpContext);
		}
	
		static public Exception CreateFmtHelp(MetaECommonCalendarError Self, [In]string Msg, [In]Object[] Args, int AHelpContext)
		{
			return Elrevia.Vcl.SysUtils.ExceptionHelper.CreateFmtHelp(Self, Msg, Args, AHelpContext);
		}
	
		/// <summary>
		/// Hides Exception.HResult with a method whose value comes from ExceptionHelper.
		/// </summary>
		public new int HResult()
		{
			return Elrevia.Vcl.SysUtils.ExceptionHelper.HResult(this);
		}

		public void Free()
		{
			Elrevia.Delphi.TObjectHelper.Free(this);
		}
	
		[return: Elrevia.Delphi.TAliasType(typeof(TClass))]
		public Elrevia.Delphi.ClassReference ClassType()
		{
			return Elrevia.Delphi.TObjectHelper.ClassType(this);
		}
	
		static public String ClassName(MetaECommonCalendarError Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassName(Self);
		}
	
		static public bool ClassNameIs(MetaECommonCalendarError Self, [In]string Name)
		{
			return Elrevia.Delphi.TObjectHelper.ClassNameIs(Self, Name);
		}
	
		[return: Elrevia.Delphi.TAliasType(typeof(TClass))]
		static public Elrevia.Delphi.ClassReference ClassParent(MetaECommonCalendarError Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassParent(Self);
		}
	
		static public System.Type ClassInfo(MetaECommonCalendarError Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassInfo(Self);
		}
	
		static public bool InheritsFrom(MetaECommonCalendarError Self, Elrevia.Delphi.ClassReference AClass)
		{
			return Elrevia.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
		}
	
		static public MemberInfo MethodAddress(MetaECommonCalendarError Self, [In]string AName)
		{
			return Elrevia.Delphi.TObjectHelper.MethodAddress(Self, AName);
		}
	
		static public string MethodName(MetaECommonCalendarError Self, MemberInfo ACode)
		{
			return Elrevia.Delphi.TObjectHelper.MethodName(Self, ACode);
		}
	
		public Object FieldAddress([In]string AName)
		{
			return Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
		}
	
		public void Dispatch(ref Object Message)
		{
			Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
		}
	
		static ECommonCalendarError()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}

		public ECommonCalendarError()
		{
		}

		public ECommonCalendarError(string message) : base(message)
		{
		}

		public ECommonCalendarError(string message, Exception innerException) : base(message, innerException)
		{
		}

		[ComVisible(false)]
		[CLSCompliant(false)]
		public class MetaECommonCalendarError : Elrevia.Delphi.ClassReference
		{
			public static MetaECommonCalendarError Instance = new MetaECommonCalendarError();
		
			/// <summary>
			/// Accessing the class reference first runs the exception's static constructor, and
			/// through it the unit's.
			/// </summary>
			static MetaECommonCalendarError()
			{
				RuntimeHelpers.RunClassConstructor(typeof(ECommonCalendarError).TypeHandle);
			}
		
			public MetaECommonCalendarError()
			{
				FInstanceTypeHandle = typeof(ECommonCalendarError).TypeHandle;
			}
		
			public virtual Object Create()
			{
				return new ECommonCalendarError();
			}
			public virtual Object Create(string message)
			{
				return new ECommonCalendarError(message);
			}
			public virtual Object Create(string message, Exception innerException)
			{
				return new ECommonCalendarError(message, innerException);
			}
		}
	}
	#endregion

	#region ECommonCalExceptClass
	
	/// <summary>
	/// Alias marker whose GetOriginalType reports that the alias stands for the ClassReference
	/// type.
	/// </summary>
	public class ECommonCalExceptClass : TAliasTypeBase
	{
		public ECommonCalExceptClass()
		{
		}
	
		public System.Type GetOriginalType()
		{
			return typeof(Elrevia.Delphi.ClassReference);
		}
	}
	#endregion

	#region TMonthCalColors
	
	public class TMonthCalColors : System.MarshalByRefObject,
		Elrevia.Vcl.Classes.IPersistent
	{
		/// <summary>
		/// Calendar that receives the colors. SetColor dereferences it on every call, so it must be
		/// set before any color property is assigned.
		/// </summary>
		internal TCommonCalendar Owner;
		internal Elrevia.Vcl.TColor FBackColor;
		internal Elrevia.Vcl.TColor FTextColor;
		internal Elrevia.Vcl.TColor FTitleBackColor;
		internal Elrevia.Vcl.TColor FTitleTextColor;
		internal Elrevia.Vcl.TColor FMonthBackColor;
		internal Elrevia.Vcl.TColor FTrailingTextColor;
	
	
		/// <summary>
		/// Index 0 to 5 selects BackColor, TextColor, TitleBackColor, TitleTextColor,
		/// MonthBackColor and TrailingTextColor. Any other index changes no field. Example: setting
		/// TextColor to v calls SetColor(1, v), which stores FTextColor = v and, if the owner has a
		/// handle, sends MsgSetCalColors(Unit.ColorIndex[1], ColorToRGB(v)).
		/// </summary>
		internal void SetColor(int Index, Elrevia.Vcl.TColor Value)
		{
			switch ( Index )
			{
                case 0: FBackColor = Value; 
                    break;
				
				case 1: FTextColor = Value; 
                    break;
				
				case 2: FTitleBackColor = Value; 
                    break;
				
				case 3: FTitleTextColor = Value; 
                    break;
				
				case 4: FMonthBackColor = Value; 
                    break;
				
				case 5: FTrailingTextColor = Value; 
                    break;
			}
			// Without a handle only the field changes, and SetAllColors can replay the stored
			// values later.
			if ( Owner.HandleAllocated() )
                Owner.MsgSetCalColors
                (Unit.ColorIndex[Index], (Elrevia.Vcl.TColor) Elrevia.Vcl.Graphics.Unit.ColorToRGB(Value));
		}
	
		/// <summary>
		/// Resends all six stored colors in index order. Each one reaches the control only while
		/// the owner's handle is allocated.
		/// </summary>
		internal void SetAllColors()
		{
			SetColor(0, FBackColor);
			SetColor(1, FTextColor);
			SetColor(2, FTitleBackColor);
			SetColor(3, FTitleTextColor);
			SetColor(4, FMonthBackColor);
			SetColor(5, FTrailingTextColor);
		}
	
		public TMonthCalColors(TCommonCalendar AOwner)
		{
			Elrevia.Vcl.TPersistentHelper.Create(this);
			Owner = AOwner;
			// These defaults match the DefaultValue attributes on the matching properties, so
			// designers treat unchanged colors as default values.
			FBackColor = (Elrevia.Vcl.TColor) (-16777211);
			FTextColor = (Elrevia.Vcl.TColor) (-16777208);
			FTitleBackColor = (Elrevia.Vcl.TColor) (-16777214);
			FTitleTextColor = (Elrevia.Vcl.TColor) 16777215;
			FMonthBackColor = (Elrevia.Vcl.TColor) 16777215;
			FTrailingTextColor = (Elrevia.Vcl.TColor) (-16777197);
		}
	
		/// <summary>
		/// Copies the six colors from another TMonthCalColors. Null, or any other type, raises
		/// EConvertError built from the SAssignError resource. Values are written straight into the
		/// fields, bypassing SetColor, so Assign itself sends nothing to a live control.
		/// </summary>
		public virtual void Assign(System.MarshalByRefObject Source)
		{
			string LType;
			// The source class name is worked out before the type check so the error message can
			// name it, or say "nil" for a null source.
			if ( (Object) (Source) == null )
				LType = "nil";
			else
				LType = Elrevia.Delphi.TObjectHelper.ClassName(Elrevia.Delphi.System.Unit.GetMetaFromObject(Source));
			
			if ( (Object) (Source) == null || !((Source) is TMonthCalColors) )
				throw Elrevia.Vcl.SysUtils.ExceptionHelper.CreateFmt(Elrevia.Delphi.System.EConvertError.MetaEConvertError.Instance,
					Elrevia.Delphi.System.Unit.LoadResString(typeof(Elrevia.Vcl.RTLConsts.Unit), "Elrevia.Vcl.RTLConsts:SAssignError"),
					new object[]{LType, ClassName(Elrevia.Delphi.System.Unit.GetMetaFromObject(this) as MetaTMonthCalColors)});
			FBackColor = ((TMonthCalColors)(Source)).BackColor;
			FTextColor = ((TMonthCalColors)(Source)).TextColor;
			FTitleBackColor = ((TMonthCalColors)(Source)).TitleBackColor;
			FTitleTextColor = ((TMonthCalColors)(Source)).TitleTextColor;
			FMonthBackColor = ((TMonthCalColors)(Source)).MonthBackColor;
			FTrailingTextColor = ((TMonthCalColors)(Source)).TrailingTextColor;
		}
	
		/// <summary>
		/// Kept equal to the value set in the constructor.
		/// </summary>
		[System.ComponentModel.DefaultValue(-16777211)]
		[Browsable(true)]
		public Elrevia.Vcl.TColor BackColor
		{
			get { return FBackColor; }
			set { SetColor(0, value); }
		}
		
		[System.ComponentModel.DefaultValue(-16777208)]
		[Browsable(true)]
		public Elrevia.Vcl.TColor TextColor
		{
			get { return FTextColor; }
			set { SetColor(1, value); }
		}
		
		[System.ComponentModel.DefaultValue(-16777214)]
		[Browsable(true)]
		public Elrevia.Vcl.TColor TitleBackColor
		{
			get { return FTitleBackColor; }
			set { SetColor(2, value); }
		}
		
		[System.ComponentModel.DefaultValue(16777215)]
		[Browsable(true)]
		public Elrevia.Vcl.TColor TitleTextColor
		{
			get { return FTitleTextColor; }
			set { SetColor(3, value); }
		}
		
		[System.ComponentModel.DefaultValue(16777215)]
		[Browsable(true)]
		public Elrevia.Vcl.TColor MonthBackColor
		{
			get { return FMonthBackColor; }
			set { SetColor(4, value); }
		}
		
		[System.ComponentModel.DefaultValue(-16777197)]
		[Browsable(true)]
		public Elrevia.Vcl.TColor TrailingTextColor
		{
			get { return FTrailingTextColor; }
			set { SetColor(5, value); }
		}
		

        #region Elrevia.Vcl.Classes.IPersistent Members

        /// <summary>
        /// The explicit interface members forward to protected virtual methods, so subclasses can
        /// override the persistence behavior.
        /// </summary>
        void Elrevia.Vcl.Classes.IPersistent.AssignTo(System.MarshalByRefObject Dest)
        {
            AssignTo(Dest);
        }
        
		protected internal virtual void AssignTo(System.MarshalByRefObject Dest)
        {
            Elrevia.Vcl.TPersistentHelper.AssignTo(this, Dest);
        }
        
		void Elrevia.Vcl.Classes.IPersistent.DefineProperties(Elrevia.Vcl.TFiler Filer)
        {
            DefineProperties(Filer);
        }
            
		protected internal virtual void DefineProperties(Elrevia.Vcl.TFiler Filer)
        {
            Elrevia.Vcl.TPersistentHelper.DefineProperties(this, Filer);
        }
        
		System.MarshalByRefObject Elrevia.Vcl.Classes.IPersistent.GetOwner()
        {
            return GetOwner();
        }
        
		protected internal virtual System.MarshalByRefObject GetOwner()
        {
            return Elrevia.Vcl.TPersistentHelper.GetOwner(this);
        }

        #endregion

		
		public virtual string GetNamePath()
		{
			return Elrevia.Vcl.TPersistentHelper.GetNamePath(this);
		}
		
		public virtual Elrevia.Vcl.Classes.IDesignerNotify GetRootDesigner()
		{
			return Elrevia.Vcl.TPersistentHelper.GetRootDesigner(this);
		}
		
		public void Free()
		{
			Elrevia.Delphi.TObjectHelper.Free(this);
		}
	
		[return: Elrevia.Delphi.TAliasType(typeof(TClass))]
		public Elrevia.Delphi.ClassReference ClassType()
		{
			return Elrevia.Delphi.TObjectHelper.ClassType(this);
		}
	
		static public String ClassName(MetaTMonthCalColors Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassName(Self);
		}
	
		static public bool ClassNameIs(MetaTMonthCalColors Self, [In]string Name)
		{
			return Elrevia.Delphi.TObjectHelper.ClassNameIs(Self, Name);
		}
	
		[return: Elrevia.Delphi.TAliasType(typeof(TClass))]
		static public Elrevia.Delphi.ClassReference ClassParent(MetaTMonthCalColors Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassParent(Self);
		}
	
		static public System.Type ClassInfo(MetaTMonthCalColors Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassInfo(Self);
		}
	
		static public bool InheritsFrom(MetaTMonthCalColors Self, Elrevia.Delphi.ClassReference AClass)
		{
			return Elrevia.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
		}
	
		static public MemberInfo MethodAddress(MetaTMonthCalColors Self, [In]string AName)
		{
			return Elrevia.Delphi.TObjectHelper.MethodAddress(Self, AName);
		}
	
		static public string MethodName(MetaTMonthCalColors Self, MemberInfo ACode)
		{
			return Elrevia.Delphi.TObjectHelper.MethodName(Self, ACode);
		}
	
		public Object FieldAddress([In]string AName)
		{
			return Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
		}
	
		public void Dispatch(ref Object Message)
		{
			Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
		}
	
		static TMonthCalColors()
		{
			// Forces the unit's class constructor to run before TMonthCalColors is first used.
			RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}

		[ComVisible(false)]
		[CLSCompliant(false)]
		public class MetaTMonthCalColors : Elrevia.Delphi.ClassReference
		{
			/// <summary>
			/// Singleton class reference; its static constructor runs the TMonthCalColors static
			/// constructor, which in turn runs the unit's.
			/// </summary>
			public static MetaTMonthCalColors Instance = new MetaTMonthCalColors();
		
			static MetaTMonthCalColors()
			{
				RuntimeHelpers.RunClassConstructor(typeof(TMonthCalColors).TypeHandle);
			}
		
			public MetaTMonthCalColors()
			{
				FInstanceTypeHandle = typeof(TMonthCalColors).TypeHandle;
			}
		
			/// <summary>
			/// Class-reference factory: builds a color set owned by the given calendar.
			/// </summary>
			public virtual Object Create(TCommonCalendar AOwner)
			{
				return new TMonthCalColors(AOwner);
			}
		}
	}
	#endregion

}
#endregion
