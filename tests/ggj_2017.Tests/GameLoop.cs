using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using ggj_2017.Levels;
using OpenTK;
using Xunit;

// The static Game is shared, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ggj_2017.Tests
{
	/// <summary>
	/// Drives the shared Game as Program.Main does, with the window's input script on standard
	/// input, and returns what the stand-ins printed.
	/// </summary>
	internal static class GameLoop
	{
		public static PlayLevel Play
		{
			get { return (PlayLevel)Game.levels[1]; }
		}

		public static StringWriter Script(string script)
		{
			StringWriter output = new StringWriter();
			Console.SetOut(output);
			Console.SetIn(new StringReader(script));
			Game.window.opened = true;
			return output;
		}

		public static string Run(string script)
		{
			StringWriter output = Script(script);
			while (Game.window.IsOpened)
			{
				Game.Input();
				Game.Update();
				Game.Draw();
				Game.window.Update();
			}
			return output.ToString();
		}

		/// <summary>
		/// A script line for each frame, so that every frame is printed.
		/// </summary>
		public static string Frames(int count, string held = "-")
		{
			return string.Concat(Enumerable.Repeat(held + "\n", count));
		}

		/// <summary>
		/// A new menu and play screen, as the game-over screen builds them, with the menu shown.
		/// </summary>
		public static void Menu()
		{
			Game.camera.position = Vector2.Zero;
			Game.levels[0] = new MenuLevel();
			Game.levels[1] = new PlayLevel();
			Game.index = 0;
		}

		public static int Count(string output, string text)
		{
			return Regex.Matches(output, Regex.Escape(text)).Count;
		}
	}
}
