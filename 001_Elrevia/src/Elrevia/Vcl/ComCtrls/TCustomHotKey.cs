/*
 * Wraps a native hotkey window created from the class msctls_hotkey32. The current key, its
 * modifiers and the invalid-key rules are kept in fields and mirrored into the window by messages.
 * The modifier and invalid-key setters store the new value, then send 1027 with the rules and
 * modifiers, and 1025 with key and modifiers packed into one word. CreateWnd replays the same two
 * messages so a newly created window picks up the fields. Reading HotKey asks the window with 1026
 * and converts the answer to a TShortCut, overwriting the cached fields along the way; AutoSize
 * decides whether the height is fixed and computed from font metrics.
 */
using System;
using System.ComponentModel;

using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.ComCtrls;
using Elrevia.Vcl.Windows;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl;

namespace Elrevia.Vcl.ComCtrls
{
        public partial class TCustomHotKey: TWinControl
        {
            /// <summary>
            /// When true, UpdateHeight marks the height fixed and recomputes it through
            /// AdjustHeight.
            /// </summary>
            internal bool FAutoSize;
            internal THKModifiers FModifiers;
            internal THKInvalidKeys FInvalidKeys;
            /// <summary>
            /// Only the low byte ever reaches the window: every message casts this to byte before
            /// packing.
            /// </summary>
            internal ushort FHotKey;
            /// <summary>
            /// A single handler slot rather than a multicast list; see OnChange.
            /// </summary>
            internal TNotifyEvent FOnChange;

            /// <summary>
            /// Sets the height to the control font's text height plus a margin. Metrics are read
            /// first for the device context's current font, then with Font.Handle selected. The old
            /// font is put back and the context released before any arithmetic.
            /// </summary>
            internal void AdjustHeight()
            {
                uint DC = Elrevia.Vcl.Windows.Unit.GetDC(0);
                int Height;
                uint OldFont;
                tagTEXTMETRIC TextMetrics;
                tagTEXTMETRIC HotkeyTextMetrics;
                Elrevia.Vcl.Windows.Unit.GetTextMetrics(DC, out TextMetrics);
                OldFont = Elrevia.Vcl.Windows.Unit.SelectObject(DC, Font.Handle);
                Elrevia.Vcl.Windows.Unit.GetTextMetrics(DC, out HotkeyTextMetrics);
                Elrevia.Vcl.Windows.Unit.SelectObject(DC, OldFont);
                Elrevia.Vcl.Windows.Unit.ReleaseDC(0, DC);
                // With new-style controls the margin is a fixed multiple of GetSystemMetrics(6): 8
                // with Ctl3D, 6 without. If that metric were 1 and the control font's tmHeight 13,
                // Ctl3D gives 13 + 8 = 21.
                if (Elrevia.Vcl.Controls.Unit.NewStyleControls)
                {
                    if (Ctl3D)
                        Height = 8;
                    else
                        Height = 6;
                    Height = Height * Elrevia.Vcl.Windows.Unit.GetSystemMetrics(6);
                }
                else
                {
                    // Otherwise the margin starts from the smaller of the two text heights. With
                    // 16 and 13 and a metric of 1, 13 / 4 = 3 (integer division) plus 1 << 2 = 4
                    // gives 7, so the height is 13 + 7 = 20.
                    Height = TextMetrics.tmHeight;
                    if (Height > HotkeyTextMetrics.tmHeight)
                        Height = HotkeyTextMetrics.tmHeight;
                    Height = Height / 4 + (Elrevia.Vcl.Windows.Unit.GetSystemMetrics(6) << 2);
                }
                base.Height = HotkeyTextMetrics.tmHeight + Height;
            }

            /// <summary>
            /// An unchanged value sends no messages.
            /// </summary>
            internal void SetInvalidKeys(THKInvalidKeys Value)
            {
                if (Value != FInvalidKeys)
                {
                    FInvalidKeys = Value;
                    // wParam carries the invalid keys and lParam's low word the current modifiers.
                    // The key is then re-sent with 1025, key in the low byte and modifiers in the
                    // high byte.
                    Unit.SendMessage(Handle, 1027, (byte)Value, Elrevia.Vcl.Windows.Unit.MakeLong((byte)FModifiers, 0));
                    Unit.SendMessage(Handle, 1025, Elrevia.Vcl.Windows.Unit.MakeWord((byte)FHotKey, (byte)FModifiers), 0);
                }
            }

            /// <summary>
            /// Same two messages as SetInvalidKeys. The field is assigned first, so the second
            /// message, which reads FModifiers, carries the new value.
            /// </summary>
            internal void SetModifiers(THKModifiers Value)
            {
                if (Value != FModifiers)
                {
                    FModifiers = Value;
                    Unit.SendMessage(Handle, 1027, (byte)FInvalidKeys, 
                        Elrevia.Vcl.Windows.Unit.MakeLong((byte)Value, 0));
                    Unit.SendMessage(Handle, 1025, 
                        Elrevia.Vcl.Windows.Unit.MakeWord((byte)FHotKey, (byte)FModifiers), 0);
                }
            }

            /// <summary>
            /// Keeps csFixedHeight in step with AutoSize. The height is recomputed only when
            /// switching on; switching off leaves the current height as it is.
            /// </summary>
            internal void UpdateHeight()
            {
                if (AutoSize)
                {
                    ControlStyle = ControlStyle | TControlStyle.csFixedHeight;
                    AdjustHeight();
                }
                else
                    ControlStyle = ControlStyle & ~TControlStyle.csFixedHeight;
            }
            
            /// <summary>
            /// Asks the window instead of returning the cached fields, so keys typed by the user
            /// are seen. HotKeyToShortCut also writes the answer back into FModifiers and FHotKey.
            /// </summary>
            internal TShortCut GetHotKey()
            {
                int TempHotKey;
                TempHotKey = Unit.SendMessage(Handle, 1026, 0, 0);
                return HotKeyToShortCut(TempHotKey);
            }

            /// <summary>
            /// ShortCutToHotKey runs first, and the message then sends whatever it leaves in
            /// FHotKey and FModifiers.
            /// </summary>
            internal void SetHotKey(TShortCut Value)
            {
                ShortCutToHotKey(Value);
                Unit.SendMessage(Handle, 1025, 
                    Elrevia.Vcl.Windows.Unit.MakeWord((byte)FHotKey, (byte)FModifiers), 0);
            }

            internal TShortCut HotKeyToShortCut(int Value)
            {
                TShortCut result;
                // The high byte holds the window's modifier bits; ConvertSet narrows them to one
                // byte, each bit in its place, before the cast.
                FModifiers = (THKModifiers)(byte)Elrevia.Delphi.System.Unit.ConvertSet(Elrevia.Vcl.Windows.Unit.HiByte((ushort)Value), 1, 0, 2, 0);
                // Only the low byte of the window's answer is kept as the key.
                FHotKey = (byte)Value;
                result = (TShortCut)FHotKey;
                // Each modifier adds its own high bit to the key code: key 65 with hkShift and
                // hkCtrl set gives 65 + 0x2000 + 0x4000 = 0x6041.
                if ((FModifiers & THKModifiers.hkShift) != 0)
                    result += 0x2000;
                if ((FModifiers & THKModifiers.hkCtrl) != 0)
                    result += 0x4000;
                if ((FModifiers & THKModifiers.hkAlt) != 0)
                    result += 0x8000;
                return result;
            }

            /// <summary>
            /// The common control is initialised before base.CreateParams. The window is then
            /// subclassed from the native hotkey class, and bits 1 and 2 are cleared from its
            /// window class style.
            /// </summary>
            protected internal override void CreateParams(ref TCreateParams Params)
            {
                Elrevia.Vcl.ComCtrls.Unit.InitCommonControl(64);
                base.CreateParams(ref Params);
                CreateSubClass(ref Params, "msctls_hotkey32");
                unsafe
                {
                    fixed (TWndClassInfo* WindowClass = &Params.WindowClass)
                        WindowClass->style = WindowClass->style & ~(1u | 2u);
                }
            }

            /// <summary>
            /// Once the window exists, pushes the cached rules and key in the same order the
            /// setters use, so each newly created window matches the fields.
            /// </summary>
            protected internal override void CreateWnd()
            {
                base.CreateWnd();
                Unit.SendMessage(Handle, 1027, (byte)FInvalidKeys, 
                    Elrevia.Vcl.Windows.Unit.MakeLong((byte)FModifiers, 0));
                Unit.SendMessage(Handle, 1025, 
                    Elrevia.Vcl.Windows.Unit.MakeWord((byte)FHotKey, (byte)FModifiers), 0);
            }

            /// <summary>
            /// Runs default handling first, then raises OnChange only for notify code 768 and only
            /// when a handler is set. The message is boxed for DefaultHandler and copied back
            /// afterwards.
            /// </summary>
            [Elrevia.Delphi.MessageMethod(48401)]    // 0xBD11
            public virtual void CNCommand(ref TWMCommand Message)
            {
                object Msg = Message;
                DefaultHandler(ref Msg);
                Message = Msg as TWMCommand;
                if ((Message.NotifyCode == 768) && (FOnChange != null))
                    FOnChange(this);
            }

            /// <summary>
            /// Only a real change stores the flag and calls UpdateHeight.
            /// </summary>
            protected internal override void SetAutoSize(bool Value)
            {
                if (FAutoSize != Value)
                {
                    FAutoSize = Value;
                    UpdateHeight();
                }
            }

            protected internal bool AutoSize
            {
                get { return FAutoSize; }
                set { SetAutoSize(value); }
            }
            
            protected internal THKInvalidKeys InvalidKeys
            {
                get { return FInvalidKeys; }
                set { SetInvalidKeys(value); }
            }
            
            protected internal THKModifiers Modifiers
            {
                get { return FModifiers; }
                set { SetModifiers(value); }
            }
            
            protected internal TShortCut HotKey
            {
                get { return GetHotKey(); }
                set { SetHotKey(value); }
            }
            
            protected internal bool TabStop
            {
                get { return base.TabStop; }
                set { base.TabStop = value; }
            }
            
            /// <summary>
            /// Synchronized locks on the instance, so these accessors and the event's add and
            /// remove serialize against each other.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            protected internal TNotifyEvent get_OnChange() {return FOnChange; }
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            protected internal void set_OnChange(TNotifyEvent Value) {FOnChange = Value; }
            /// <summary>
            /// Holds one handler: add replaces whatever was stored. Remove clears the slot only
            /// when given the stored delegate, and otherwise does nothing.
            /// </summary>
            [Browsable(false)]
            protected internal event TNotifyEvent OnChange
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add { this.set_OnChange(value); }
                
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove
                {
                    if (this.get_OnChange() == value)
                        this.set_OnChange(null);
                }
            }
            
            /// <summary>
            /// Defaults are written straight to the fields, so no messages are sent here; CreateWnd
            /// delivers them later. AdjustHeight then replaces the height of 25 set above.
            /// </summary>
            public TCustomHotKey(System.ComponentModel.Component AOwner) : base(AOwner)
            {
                Width = 121;
                Height = 25;
                TabStop = true;
                ParentColor = false;
                FAutoSize = true;
                FInvalidKeys = Elrevia.Vcl.ComCtrls.THKInvalidKeys.hcNone | Elrevia.Vcl.ComCtrls.THKInvalidKeys.hcShift;
                FModifiers = Elrevia.Vcl.ComCtrls.THKModifiers.hkAlt;
                FHotKey = 65;
                AdjustHeight();
            }
            
            /// <summary>
            /// Forces Unit's static constructor to run before this type is used.
            /// </summary>
            static TCustomHotKey()
            {
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
            }
            
            /// <summary>
            /// Describes TCustomHotKey to the factory chain. It records the type handle and links
            /// to the TWinControl factory as parent; CreateInstance builds a new control for an
            /// owner.
            /// </summary>
            [System.Runtime.InteropServices.ComVisibleAttribute(false), CLSCompliant(false)]
            public class Factory: TWinControl.Factory
            {
                public static new readonly Factory Instance;
                public Factory()
                {
                    this.FInstanceTypeHandle = typeof(TCustomHotKey).TypeHandle;
                    this.FClassParent = Elrevia.Vcl.TWinControl.Factory.Instance;
                }
                
                /// <summary>
                /// Instance is set before TCustomHotKey's class constructor is forced to run.
                /// </summary>
                static Factory() 
                {
                    Factory.Instance = new Factory();
                    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCustomHotKey).TypeHandle);
                }

                public override object CreateInstance(System.ComponentModel.Component AOwner)
                {
                    return new TCustomHotKey(AOwner);
                }
            }
        }
}
