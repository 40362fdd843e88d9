/*
 * Holds the sections of one header control and routes their change notices back to it. The
 * constructor passes THeaderSection's class-reference Instance to the base collection, GetOwner
 * exposes the header control to each section, and Update redraws a single section or all of them.
 * New sections come from the control's CreateSection and are then placed by index.
 */
namespace Elrevia.Vcl.ComCtrls
{

	using System.ComponentModel;

	using Elrevia.Vcl.Classes;

	using Elrevia.Vcl.ImgList;
	using Elrevia.Vcl.Controls;

	public class THeaderSections : TCollection
	{
		internal TCustomHeaderControl FHeaderControl;
		/// <summary>
		/// Class-reference object for THeaderSections; its factory method builds a collection bound
		/// to the given header control.
		/// </summary>
		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		public class TMetaHeaderSections : TCollection.hy
		{
			public static THeaderSections.TMetaHeaderSections Instance;
			
			public TMetaHeaderSections()
			{
				this.FInstanceTypeHandle = typeof(THeaderSections).TypeHandle;
				this.FClassParent = TCollection.hy.azr;
			}
			
			static TMetaHeaderSections()
			{
				THeaderSections.TMetaHeaderSections.Instance = new THeaderSections.TMetaHeaderSections();
				global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(THeaderSections).TypeHandle);
			}
			
			public virtual object __n44d8890f883820620ec58307(global::Elrevia.Vcl.ComCtrls.TCustomHeaderControl HeaderControl)
			{
				return new THeaderSections(HeaderControl);
			}
		}
		/// <summary>
		/// The as cast yields null for an item that is not a THeaderSection.
		/// </summary>
		internal THeaderSection GetItem(int Index)
		{
			return base.GetItem(Index) as THeaderSection;
		}
		internal void SetItem(int Index, THeaderSection Value)
		{
			base.SetItem(Index, Value);
		}
		protected internal override System.MarshalByRefObject GetOwner()
		{
			return this.FHeaderControl;
		}
		/// <summary>
		/// A null item means a change that affects every section, such as a width change that
		/// shifts later sections, so all of them are updated.
		/// </summary>
		protected internal override void Update(TCollectionItem Item)
		{
			if (Item != null) FHeaderControl.UpdateSection(Item.Index); else FHeaderControl.UpdateSections();
		}
		public THeaderSections(TCustomHeaderControl HeaderControl): base(THeaderSection.TMetaHeaderSection.Instance)
		{
			this.FHeaderControl = HeaderControl;
		}
		
		/// <summary>Adds a new section to the collection.</summary>
		/// <returns>Returns a reference to the newly created section.</returns>
		public THeaderSection Add()
		{
			return this.AddItem(null, -1);
		}
		
		public THeaderSection AddItem(global::Elrevia.Vcl.ComCtrls.THeaderSection Item, int Index)
		{
			global::Elrevia.Vcl.ComCtrls.THeaderSection Result;
			// With no item given, the header control creates the section itself. The section is
			// moved into this collection, and an index below zero places it last.
			if (Item == null) Result = this.FHeaderControl.CreateSection(); else Result = Item;
			{
				if (Result != null)
				{
					Result.Collection = this;
					// Count - 1 is the last position once the item has joined the collection.
					if (Index < 0) Index = this.Count - 1;
					Result.Index = Index;
				}
			}
			return Result;
		}
		
		/// <summary>
		/// Insert(0) puts the new section first, so every existing section's Left grows by the new
		/// section's width.
		/// </summary>
		public THeaderSection Insert(int Index)
		{
			return this.AddItem(null, Index);
		}

		[System.Runtime.CompilerServices.IndexerName("Items")]
		[Browsable(false)]
		public THeaderSection this[int Index]
		{
			get
			{
				return this.GetItem(Index);
			}
			set
			{
				this.SetItem(Index, value);
			}
		}
		static THeaderSections()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.ComCtrls.Unit).TypeHandle);
		}
	}
}
