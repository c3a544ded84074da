// The match rule a level rests on: the stage's Judge finds three of a colour in a row along an axis of
// the hex board, and nothing for three that bend off the axis.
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
}
