using System.Collections.Generic;
using UnityEngine;
using Xunit;

// UIDraggablePanel2 (the game's list panel): which items exist, which index each shows, where it
// sits, and what happens when entries are removed, added or scrolled past.
[Collection("Engine")]
public class UIDraggablePanel2Tests
{
	// A 400 x 300 clip region centred on the panel, cells of 100 x 100, two per line: three lines
	// fit, and the first cell's centre is at (-50, 100).
	static UIDraggablePanel2 MakePanel(UIDraggablePanel2.EArrangement arrangement = UIDraggablePanel2.EArrangement.Vertical)
	{
		Engine.Reset();
		GameObject go = new GameObject("List");
		UIPanel panel = go.AddComponent<UIPanel>();
		panel.clipping = UIDrawCall.Clipping.AlphaClip;
		panel.baseClipRegion = new Vector4(0f, 0f, 400f, 300f);
		panel.clipSoftness = Vector2.zero;
		UIDraggablePanel2 list = go.AddComponent<UIDraggablePanel2>();
		list.Arrangement = arrangement;
		list.CellWidth = 100f;
		list.CellHeight = 100f;
		list.LineCount = 2;
		GameObject template = new GameObject("Item");
		template.AddComponent<LPUIListItem>();
		list.TemplatePrefab = template;
		return list;
	}

	static List<int> Indexes(UIDraggablePanel2 list)
	{
		List<int> result = new List<int>();
		foreach (LPUIListItem item in list.mList) result.Add(item.Index);
		return result;
	}

	[Fact]
	public void Init_WithoutOnlyVisible_MakesOneFilledItemPerEntryInRows()
	{
		UIDraggablePanel2 list = MakePanel();
		List<int> filled = new List<int>();

		list.Init(5, (item, index) => filled.Add(index));

		Assert.Equal(new[] { 0, 1, 2, 3, 4 }, Indexes(list));
		Assert.Equal(new[] { 0, 1, 2, 3, 4 }, filled);
		Assert.Equal(new Vector3(-50f, 100f, 0f), list.GetItem(0).transform.localPosition);
		Assert.Equal(new Vector3(50f, 0f, 0f), list.GetItem(3).transform.localPosition);
		Assert.Equal(new Vector3(-50f, -100f, 0f), list.GetItem(4).transform.localPosition);
		Assert.Same(list.mList[1], list.mList[0].Next);
		Assert.Same(list.mList[0], list.mList[1].Prev);

		// Arranged horizontally, columns: the first starts at the clip's left edge; its two rows are centred on the clip.
		list = MakePanel(UIDraggablePanel2.EArrangement.Horizontal);
		list.Init(3, (item, index) => { });
		Assert.Equal(new Vector3(-150f, 50f, 0f), list.GetItem(0).transform.localPosition);
		Assert.Equal(new Vector3(-150f, -50f, 0f), list.GetItem(1).transform.localPosition);
		Assert.Equal(new Vector3(-50f, 50f, 0f), list.GetItem(2).transform.localPosition);
	}

	[Fact]
	public void Init_OnlyVisible_KeepsTheVisibleLinesPlusOne()
	{
		UIDraggablePanel2 list = MakePanel();

		list.Init(20, (item, index) => { }, null, true);

		Assert.Equal(new[] { 0, 1, 2, 3, 4, 5, 6, 7 }, Indexes(list));
		Assert.NotNull(list.GetItem(7));
		Assert.Null(list.GetItem(8));
	}

	[Fact]
	public void Scrolling_HandsTheLinesThatLeftTheTopTheNextEntries()
	{
		UIDraggablePanel2 list = MakePanel();
		List<int> filled = new List<int>();
		list.Init(20, (item, index) => filled.Add(index), null, true);
		filled.Clear();

		// Two and a half lines down: lines 0 and 1 are out of view and come back as lines 4 and 5.
		list.MoveRelative(new Vector3(0f, 250f, 0f));

		Assert.Equal(new[] { 4, 5, 6, 7, 8, 9, 10, 11 }, Indexes(list));
		Assert.Equal(new[] { 8, 9, 10, 11 }, filled);
		Assert.Null(list.GetItem(0));
		Assert.Equal(new Vector3(-50f, -300f, 0f), list.GetItem(8).transform.localPosition);
	}

	[Fact]
	public void RestrictWithinBounds_PutsTheLastLineAtTheBottomAndReportsTheEnd()
	{
		UIDraggablePanel2 list = MakePanel();
		int completed = 0;
		list.Init(20, (item, index) => { }, null, true, 0f, 0f, null, null, () => completed++);
		Assert.Equal(0, completed);

		list.MoveRelative(new Vector3(0f, 2000f, 0f));
		list.RestrictWithinBounds(true);

		// Ten lines from y = 150 down to y = -850; the 300-high view ends on the last one.
		Assert.Equal(-700f, list.panel.clipOffset.y, 3);
		Assert.Equal(new[] { 12, 13, 14, 15, 16, 17, 18, 19 }, Indexes(list));
		Assert.Equal(1, completed);
	}

	[Fact]
	public void ResetPosition_GoesBackToTheFirstLines()
	{
		UIDraggablePanel2 list = MakePanel();
		List<int> filled = new List<int>();
		list.Init(20, (item, index) => filled.Add(index), null, true);
		list.MoveRelative(new Vector3(0f, 500f, 0f));
		filled.Clear();

		list.ResetPosition();

		Assert.Equal(0f, list.panel.clipOffset.y, 3);
		Assert.Equal(new[] { 0, 1, 2, 3, 4, 5, 6, 7 }, Indexes(list));
		Assert.Equal(new[] { 0, 1, 2, 3, 4, 5, 6, 7 }, filled);
	}

	[Fact]
	public void RemoveAt_WithTween_RemovesTheEntryWhenTheItemHasMovedAway()
	{
		UIDraggablePanel2 list = MakePanel();
		List<string> log = new List<string>();
		list.Init(20, (item, index) => log.Add("fill " + index), null, true);
		log.Clear();
		LPUIListItem second = list.GetItem(1);
		LPUIListItem third = list.GetItem(2);
		List<LPUIListItem> started = new List<LPUIListItem>();

		list.RemoveAt(1, true, 0f, index => log.Add("removed " + index), item => started.Add(item));

		// The tween has started: the rest already close up, the entry is still there.
		Assert.Equal(new[] { second }, started);
		Assert.Empty(log);
		Assert.Same(second, list.GetItem(1));
		Assert.Equal(new Vector3(50f, 100f, 0f), third.transform.localPosition);

		for (int i = 0; i < 30; i++) Engine.Frame();

		// Removed: the index is reported, then the freed item is refilled with the entry after the tail.
		Assert.Equal(new[] { "removed 1", "fill 7" }, log);
		Assert.Equal(new[] { 0, 1, 2, 3, 4, 5, 6, 7 }, Indexes(list));
		Assert.Same(third, list.GetItem(1));
		Assert.Same(second, list.GetItem(7));
	}

	[Fact]
	public void AddItem_InsertsAFilledItemAndMovesTheRestDown()
	{
		UIDraggablePanel2 list = MakePanel();
		List<int> filled = new List<int>();
		list.Init(3, (item, index) => filled.Add(index));
		LPUIListItem second = list.GetItem(1);
		filled.Clear();

		list.AddItem(1);

		Assert.Equal(new[] { 0, 1, 2, 3 }, Indexes(list));
		Assert.Equal(new[] { 1 }, filled);
		Assert.Same(second, list.GetItem(2));
		Assert.Equal(new Vector3(-50f, 0f, 0f), second.transform.localPosition);
	}

	[Fact]
	public void UpdateItem_WithACount_GrowsOrShrinksTheListAndRefillsIt()
	{
		UIDraggablePanel2 list = MakePanel();
		List<int> filled = new List<int>();
		list.Init(2, (item, index) => filled.Add(index));

		filled.Clear();
		list.UpdateItem(4);
		Assert.Equal(new[] { 0, 1, 2, 3 }, Indexes(list));
		Assert.Equal(new[] { 0, 1, 2, 3 }, filled);

		filled.Clear();
		list.UpdateItem(1);
		Assert.Equal(new[] { 0 }, Indexes(list));
		Assert.Equal(new[] { 0 }, filled);
	}
}
