/*
 * Types for action bars and action menus: a color-map update callback, background layout, edge and
 * orientation choices, and menu item and button states. TMenuItemStates is the set form of the
 * one-member TMenuItemState, so its only flag is 1.
 */
namespace Elrevia.Vcl {
    using Elrevia.Delphi;
    using Elrevia.Delphi.System;
    
    public delegate void TColorMapUpdateProc(TCustomActionBar ActionBar, TCustomActionBarColorMap Colors);
    
    public enum TBackgroundLayout : byte {
        
        blNormal,
        
        blStretch,
        
        blTile,
        
        blLeftBanner,
        
        blRightBanner,
    }
    
    public enum TBarEdge : byte {
        
        beLeft,
        
        beRight,
        
        beEither,
    }
    
    public enum TBarOrientation : byte {
        
        boLeftToRight,
        
        boRightToLeft,
        
        boTopToBottom,
        
        boBottomToTop,
    }
    
    public enum TMenuItemState : byte {
        
        misDefault,
    }
    
    [System.FlagsAttribute()]
    [TSetElementType(typeof(TMenuItemState))]
    public enum TMenuItemStates : ushort {
        
        misDefault = 1,
    }
    
    public enum TMenuButtonState : byte {
        
        mbsDefault,
        
        mbsDisabled,
        
        mbsChecked,
        
        mbsChecked2,
        
        mbsUnchecked,
    }
    
    /// <summary>
    /// Cancelled is passed by value, so a handler can read it but cannot change it.
    /// </summary>
    public delegate void TExitMenuEvent(TCustomActionMenuBar Sender, bool Cancelled);
}
