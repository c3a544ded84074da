// The match rule a level rests on: the stage's Judge finds three of a colour in a row along an axis of
// the hex board, and nothing for three that bend off the axis; the shapes of a match name the special it makes.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

[Collection("Engine")]
public class StageTests
{
	// A stage as the level scene starts it, beside the game's Speaker: Stage.Start builds the 9 x 11
	// board, then the cells take their default states. The scene's pool comes with its (here empty)
	// template list, as Unity deserializes it.
	static Stage NewBoard()
	{
		Engine.Reset();
		new GameObject("Speaker").AddComponent<Speaker>();
		var stage = new GameObject("Stage").AddComponent<Stage>();
		typeof(Flyweights).GetField("_templates", BindingFlags.NonPublic | BindingFlags.Instance)
			.SetValue(stage.flyweights, new List<Flyweights.Template>());
		for (int i = 0; i < 600 && !stage.started; i++)
			Engine.Frame();
		Assert.True(stage.started);
		stage.InitBaseHoldState();
		return stage;
	}

	static Jewel Put(int x, int y, Category category)
	{
		var jewel = new GameObject("jewel").AddComponent<Jewel>();
		jewel.category = category;
		jewel.Load(x, y);
		return jewel;
	}

	// Three cells from (x, y) stepping along dir, as the board's neighbours go.
	static List<Jewel> PutLine(int x, int y, LPDirection dir, Category category)
	{
		var line = new List<Jewel>();
		for (int i = 0; i < 3; i++)
		{
			line.Add(Put(x, y, category));
			Stage.Coordinate(dir, ref x, ref y);
		}
		return line;
	}

	[Theory]
	[InlineData(LPDirection.South)]
	[InlineData(LPDirection.SouthEast)]
	[InlineData(LPDirection.SouthWest)]
	public void Judge_finds_three_of_a_colour_along_a_hex_axis(LPDirection dir)
	{
		var stage = NewBoard();
		var line = PutLine(4, 6, dir, Category.Blue);
		Put(6, 6, Category.Blue);

		HashSet<Jewel> bangs;
		Assert.True(stage.judge.Query(out bangs));
		Assert.Equal(new HashSet<Jewel>(line), bangs);
		Assert.Single(stage.judge.setOfSequences);
	}

	[Fact]
	public void Judge_finds_nothing_for_three_that_bend_off_the_axis()
	{
		var stage = NewBoard();
		// (4,6) South to (4,5), then SouthEast: the three touch but lie on no one axis.
		int x = 4, y = 5;
		Stage.Coordinate(LPDirection.SouthEast, ref x, ref y);
		Put(4, 6, Category.Red);
		Put(4, 5, Category.Red);
		Put(x, y, Category.Red);
		// Two of a colour and another colour on an axis are no match either.
		PutLine(1, 6, LPDirection.South, Category.Green)[2].category = Category.Yellow;

		HashSet<Jewel> bangs;
		Assert.False(stage.judge.Query(out bangs));
		Assert.Empty(bangs);
	}

	// n cells of a colour from (x, y) stepping along dir.
	static void PutRun(int x, int y, LPDirection dir, int n, Category category, HashSet<(int, int)> taken)
	{
		for (int i = 0; i < n; i++, Stage.Coordinate(dir, ref x, ref y))
			if (taken.Add((x, y)))
				Put(x, y, category);
	}

	[Fact]
	public void Judge_makes_five_in_a_line_a_rainbow()
	{
		var stage = NewBoard();
		PutRun(4, 8, LPDirection.South, 5, Category.Pink, new HashSet<(int, int)>());

		Assert.True(stage.judge.Query());
		Assert.Equal(HyperCategory.I, Assert.Single(stage.judge.setOfSequences).category);
	}

	// Two lines of three that share a jewel are one match: an L where the shared jewel ends both, a T where it ends
	// one, an X where it ends neither.
	[Theory]
	[InlineData(0, 0, HyperCategory.L)]
	[InlineData(0, 1, HyperCategory.T)]
	[InlineData(1, 1, HyperCategory.X)]
	public void Judge_makes_two_lines_that_share_a_jewel_one_special(int along, int across, HyperCategory shape)
	{
		var stage = NewBoard();
		var taken = new HashSet<(int, int)>();
		int x = 4, y = 5;
		for (int i = 0; i < along; i++)
			Stage.Coordinate(LPDirection.North, ref x, ref y);
		PutRun(x, y, LPDirection.South, 3, Category.Green, taken);
		x = 4;
		y = 5;
		for (int i = 0; i < across; i++)
			Stage.Coordinate(LPDirection.NorthWest, ref x, ref y);
		PutRun(x, y, LPDirection.SouthEast, 3, Category.Green, taken);

		Assert.True(stage.judge.Query());
		Assert.Equal(shape, Assert.Single(stage.judge.setOfSequences).category);
	}
}
