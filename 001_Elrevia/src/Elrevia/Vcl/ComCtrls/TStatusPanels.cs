/*
 * Holds a status bar's panels as a typed collection tied to one TCustomStatusBar through
 * FStatusBar. Insert and AddItem build panels through the bar's CreatePanel, so the panel class
 * can differ from bar to bar. Update forwards changes back to the bar: a single item is flagged
 * and invalidated, while a null item resends all pane edges. GetOwner also returns the bar, which
 * is how a panel reads the bar's BiDiMode.
 */
using Elrevia.Vcl.Classes;

namespace Elrevia.Vcl.ComCtrls
{
    public partial class TStatusPanels : global::Elrevia.Vcl.TCollection
    {
        #region Properties

        [System.ComponentModel.BrowsableAttribute(false)]
        [System.Runtime.CompilerServices.IndexerName("Items")]
        public TStatusPanel  this[int Index]
        {
            get
            {
                return GetItem(Index);
            }

            set
            {
                SetItem(Index, value);
            }
        }

        #endregion

        #region Methods

        public TStatusPanel Add()
        {
            return (base.Add() as global::Elrevia.Vcl.ComCtrls.TStatusPanel);
        }

        /// <summary>
        /// Without an Item, a new panel is built by the bar's CreatePanel; the panel then joins
        /// this collection and is moved to Index. A negative Index means the last position: with
        /// three panels, adding a fourth makes Count 4 and Index 3.
        /// </summary>
        public TStatusPanel AddItem(
                       TStatusPanel Item,
                       int Index )
        {
            TStatusPanel Result;
            if(Item == null)
            {
                Result = FStatusBar.CreatePanel();
            }
            else
            {
                Result = Item;
            }

            if(Result != null)
            {
                Result.Collection = this;
                if(Index < 0)
                {
                    Index = (Count - 1);
                }

                Result.Index = Index;
            }

            return Result;
        }

        /// <summary>
        /// Creates a panel through CreatePanel at the given position.
        /// </summary>
        public TStatusPanel Insert(
                       int Index )
        {
            return AddItem(null, Index);
        }

        #endregion

        #region Fields

        /// <summary>
        /// The owning bar; Update sends its calls to it, and GetOwner returns it.
        /// </summary>
        internal TCustomStatusBar FStatusBar;

        #endregion


        #region Support Code

        #region TStatusPanels

        internal TStatusPanel GetItem(
                    int Index )
        {
            return (base.GetItem(Index) as global::Elrevia.Vcl.ComCtrls.TStatusPanel);
        }

        internal void SetItem(
                    int Index,
                    TStatusPanel Value )
        { 
            base.SetItem(Index, Value);
        }

        protected internal override System.MarshalByRefObject GetOwner()
        {
#line 679 "ComCtrls.pas"
            return FStatusBar;
        }

        /// <summary>
        /// A specific item only flags and invalidates its own pane; a null item resends all pane
        /// edges and flags each panel for a text update.
        /// </summary>
        protected internal override void Update(
                    global::Elrevia.Vcl.TCollectionItem Item )
        {
#line 693 "ComCtrls.pas"
            if(Item != null)
            {
                FStatusBar.UpdatePanel(Item.Index, false);
            }
            else
            {
                FStatusBar.UpdatePanels(true, false);
            }
        }
#line 703 "ComCtrls.pas"
        #endregion

        #region TStatusPanels.Meta

        /// <summary>
        /// Class-reference object whose factory builds a panel collection tied to a given bar.
        /// </summary>
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [System.CLSCompliantAttribute(false)]
        public unsafe class Meta : global::Elrevia.Vcl.TCollection.hy
        {
            public Meta()
            {
                FInstanceTypeHandle = typeof(TStatusPanels).TypeHandle;
                FClassParent = global::Elrevia.Vcl.TCollection.hy.azr;
            }

            static Meta()
            {
                Instance = new TStatusPanels.Meta();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TStatusPanels).TypeHandle);
            }
#line 176 "ComCtrls.pas"
            public virtual object __n44d8890f883820620ec58307(
                               TCustomStatusBar StatusBar )
            {
#line 176 "ComCtrls.pas"
                return new TStatusPanels(StatusBar);
            }

            public static TStatusPanels.Meta Instance;
        }
#line 179 "ComCtrls.pas"
        #endregion

#line 174 "ComCtrls.pas"
        static TStatusPanels()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }
        #endregion
    }
}
