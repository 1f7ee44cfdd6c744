// Stand-in for the MFC CListCtrl members the program calls: InsertItem and SetItemState,
// which build an LVITEMW in the low region and send LVM_INSERTITEMW / LVM_SETITEMSTATE.
internal partial class Module1
{
	/// <summary>CListCtrl::InsertItem(mask, item, text, state, stateMask, image, lParam): the new row's index or -1.</summary>
	internal static unsafe int a(CListCtrl* list, uint mask, int item, char* text, uint state, uint stateMask, int image, int data)
	{
		int* lv = (int*)Native.Alloc(60);
		lv[0] = (int)mask;
		lv[1] = item;
		lv[3] = (int)state;
		lv[4] = (int)stateMask;
		lv[5] = (int)text;
		lv[7] = image;
		lv[8] = data;
		int r = Host.Send(*(int*)((byte*)list + 32), 0x104D, 0, (int)lv);
		Native.Free(lv);
		return r;
	}

	/// <summary>CListCtrl::SetItemState(item, state, mask).</summary>
	internal static unsafe void a(CListCtrl* list, int item, uint state, uint mask)
	{
		int* lv = (int*)Native.Alloc(60);
		lv[3] = (int)state;
		lv[4] = (int)mask;
		Host.Send(*(int*)((byte*)list + 32), 0x102B, item, (int)lv);
		Native.Free(lv);
	}
}
