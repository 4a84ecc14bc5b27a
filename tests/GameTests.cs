using System;
using System.IO;
using UnityEngine;
using Xunit;

// Each test types commands into the player, which runs the scripts of src/ in its own scenes and
// frame loop. The player's state is static, so the tests stay in this one class and run in turn.
public class GameTests {

	// Through the intro and the menu into the game.
	const string ToGame = "frames 74\ndown 667 600\nup 667 600\n";
	// Each piece picked at the top and dropped onto its slot; replacer6 goes last.
	const string Pieces = "down 167 750\ndrag 167 300\nup 167 300\ndown 367 750\ndrag 317 300\nup 317 300\n"
		+ "down 567 750\ndrag 467 300\nup 467 300\ndown 767 750\ndrag 467 150\nup 467 150\n";
	const string Last = "down 967 750\ndrag 617 150\nup 617 150\n";

	static string Play (string input)
	{
		TextReader stdin = Console.In;
		Console.SetIn (new StringReader (input));
		try {
			return Capture (Player.Main);
		} finally {
			Console.SetIn (stdin);
		}
	}

	static string Capture (Action run)
	{
		TextWriter stdout = Console.Out;
		StringWriter output = new StringWriter ();
		Console.SetOut (output);
		try {
			run ();
		} finally {
			Console.SetOut (stdout);
		}
		return output.ToString ();
	}

	static Vector3 At (string name)
	{
		return GameObject.Find (name).transform.position;
	}

	[Fact]
	public void IntroScrollsThenMenuOpens ()
	{
		Assert.DoesNotContain ("level 1", Play ("frames 73"));
		Assert.EndsWith ("level 0\nlevel 1\n", Play ("frames 74"));
	}

	[Fact]
	public void MenuStartsGame ()
	{
		Assert.EndsWith ("level 2\n", Play ("frames 74\ndown 667 600"));
	}

	[Fact]
	public void ExitQuitsAndStopsReading ()
	{
		Assert.EndsWith ("level 1\nquit\n", Play ("frames 74\ndown 667 400\ndown 667 600"));
	}

	[Fact]
	public void CountdownShowsSecondsThenLoss ()
	{
		string output = Play (ToGame + "frames 3700\ndown 667 400");
		Assert.Contains ("level 2\nbox 780,78 100x30: 60\nbox 780,78 100x30: 59\n", output);
		Assert.EndsWith ("level 3\nquit\n", output);
	}

	[Fact]
	public void ReplayAfterLossStartsAfresh ()
	{
		string output = Play (ToGame + "down 167 750\nup 300 250\nframes 3700\ndown 667 600\nframes 1");
		Assert.EndsWith ("level 3\nlevel 2\nbox 780,78 100x30: 60\n", output);
		Assert.Equal (new Vector3 (-10, 5, 0), At ("replacer1"));
	}

	[Fact]
	public void FirstClickSpawnsMeccOncePerPiece ()
	{
		string output = Play (ToGame + "down 167 750\nup 167 300\ndown 167 750\nup 167 300\ndown 367 750");
		Assert.Equal (2, output.Split ("instantiate Mecc(Clone)").Length - 1);
	}

	[Fact]
	public void FirstClickWithNoMeccDoesNothing ()
	{
		Play (ToGame);
		GameObject.Find ("replacer1").components.ForEach (s => ((Gamecontroller)s).Mecc = null);
		Assert.DoesNotContain ("instantiate", Capture (() => Player.Command ("down 167 750")));
	}

	[Fact]
	public void DragFollowsPointerInsideLimitAndSnaps ()
	{
		Play (ToGame + "down 167 750\ndrag 1334 750\ndrag 0 500");
		Assert.Equal (new Vector3 (13.34f, 5, 10), At ("replacer1"));
		Play (ToGame + "down 167 750\ndrag 187 280");
		Assert.Equal (new Vector3 (-10, -4, 0), At ("replacer1"));
	}

	[Fact]
	public void Replacer5And6SnapOnlyWithinATenth ()
	{
		Play (ToGame + "down 767 750\ndrag 487 170");
		Assert.Equal (new Vector3 (-3.6f, -6.6f, 10), At ("replacer5"));
		Play (ToGame + "down 767 750\ndrag 321 154\ndown 967 750\ndrag 621 154");
		Assert.Equal (new Vector3 (-7, -7, 0), At ("replacer5"));
		Assert.Equal (new Vector3 (-1, -7, 0), At ("replacer6"));
		// replacer6 still snaps once replacer5 is destroyed.
		Play (ToGame + "down 767 750\nup 917 750\ndown 967 750\ndrag 621 154");
		Assert.Equal (new Vector3 (-1, -7, 0), At ("replacer6"));
	}

	[Fact]
	public void DropDestroysOnlyInsideZone ()
	{
		string output = Play (ToGame + "down 167 750\nup 167 750\ndown 367 750\nup 917 250\ndown 567 750\nup 917 750");
		Assert.DoesNotContain ("destroy replacer1", output);
		Assert.DoesNotContain ("destroy replacer2", output);
		Assert.Contains ("destroy replacer3", output);
	}

	[Fact]
	public void WinNeedsEveryPieceInItsSlot ()
	{
		Assert.EndsWith ("level 4\nquit\n", Play (ToGame + Pieces + Last + "down 667 400"));
		// replacer5 in 3a2 sets no flag that the win reads.
		Assert.DoesNotContain ("level 4", Play (ToGame + Pieces.Replace ("467 150", "317 150") + Last));
	}
}
