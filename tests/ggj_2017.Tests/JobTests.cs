/*
 * Runs each feature end to end through the shared Game. Most cases rebuild the menu with Menu(),
 * feed an input script to Run, and check the screen index, which level objects were replaced, and
 * the printed play, stream and draw lines. Run continues from whatever state the previous Run
 * left, so one case can split its script across several runs and inspect or move the player in
 * between. The start case instead launches the built game as its own process.
 */
using System;
using System.Diagnostics;
using System.Text.RegularExpressions;
using Aiv.Fast2D;
using ggj_2017.Tiles;
using ggj_2017.Levels;
using ggj_2017.Screens;
using OpenTK;
using Xunit;
using static ggj_2017.Tests.GameLoop;

namespace ggj_2017.Tests
{
	/// <summary>
	/// One test for each thing the game offers, through the game loop.
	/// </summary>
	public class JobTests
	{
		[Fact]
		public void Start_ShowsTheLogoThenTheMenuAndEndsWithTheInput()
		{
			// Uses the host named by DOTNET_HOST_PATH when it is set, and otherwise dotnet from
			// the path, to run the game's assembly from the test output folder.
			ProcessStartInfo start = new ProcessStartInfo(Environment.GetEnvironmentVariable("DOTNET_HOST_PATH") ?? "dotnet", "ggj_2017.dll")
			{
				WorkingDirectory = AppContext.BaseDirectory,
				RedirectStandardInput = true,
				RedirectStandardOutput = true
			};
			using (Process game = Process.Start(start))
			{
				// A 119-frame line and then a 3-frame line, so only frames 119 and 122 are
				// printed; closing input ends the script, which closes the window and lets the
				// game exit.
				game.StandardInput.Write("- 119\n- 3\n");
				game.StandardInput.Close();
				// Reads the output to the end before waiting, so a full output pipe cannot keep
				// the process from exiting.
				string output = game.StandardOutput.ReadToEnd();

				Assert.True(game.WaitForExit(60000));
				Assert.Equal(0, game.ExitCode);
				Assert.Contains("frame 119\n  Assets/Logo.png at (0, 0)\n", output);
				// The stream line comes before frame 122's block because sounds print at once,
				// while draws are held until the frame ends.
				Assert.Contains("stream Assets/sounds/Ending level audiotrack.wav volume 1\nframe 122\n  Assets/MENUSCALED.png at (0, 0)\n", output);
			}
		}

		[Fact]
		public void MenuPlay_SpaceBuildsNewEndScreensAndShowsPlay()
		{
			Menu();
			GameLevel over = Game.levels[2];
			GameLevel won = Game.levels[3];

			string output = Run("-\nSpace\n");

			Assert.Equal(1, Game.index);
			// New objects in slots 2 and 3 show that starting play builds fresh end screens.
			Assert.NotSame(over, Game.levels[2]);
			Assert.NotSame(won, Game.levels[3]);
			Assert.Contains("stream Assets/sounds/WNoise_audio.wav", output);
		}

		[Fact]
		public void MenuCredits_ShowTheCreditsWithTheirTrackOnEveryVisit()
		{
			Menu();
			MenuLevel menu = (MenuLevel)Game.levels[0];

			// Clicks into the credits, uses Return to go back to the menu, then clicks into the
			// credits again, with five idle frames after each input.
			string output = Run("Mouse 260 400\n- 5\nReturn\n- 5\nMouse 260 400\n- 5\n");

			Assert.Equal(4, Game.index);
			Assert.Contains("  Assets/TITOLIDICODA.png at (0, 0)\n", output);
			// Stream prints only when a source switches clips, so two lines show that the track
			// started on both visits.
			Assert.Equal(2, Count(output, "stream Assets/sounds/WNoise_audio.wav volume 0.5"));
			Assert.NotSame(menu, Game.levels[0]);
		}

		[Fact]
		public void MenuExit_ClickEndsTheLoop()
		{
			Menu();

			// The click closes the window; Window.Update then prints that frame and reads nothing
			// more, so the 100-frame line never runs.
			string output = Run("Mouse 250 450\n- 100\n");

			Assert.False(Game.window.IsOpened);
			Assert.Equal(1, Count(output, "frame "));
		}

		[Fact]
		public void Play_PlayerLandsOnTheCratesAndBouncesUp()
		{
			Menu();
			Run("Space\n");
			RigidBody body = Play.player.rigidBody;
			// A precision of 1 compares to one decimal place: after the first frame the body's
			// bottom rests at 456.
			Assert.Equal(456, body.Position.Y + Play.player.Height, 1);

			Run("- 50\n");
			float top = body.Position.Y;
			// Fifty frames later the body is 110 to 140 px above its resting point; 30 frames
			// after that it is lower again.
			Assert.InRange(456 - Play.player.Height - top, 110, 140);

			Run("- 30\n");
			Assert.True(body.Position.Y > top);
		}

		[Fact]
		public void Play_PlatformsAppearWithTheirNotesAndAFailedCheckpointRestartsTheMelody()
		{
			Menu();

			// Frames prints every frame, so each of the platform's four 40-px animation cells
			// shows up in the output.
			string output = Run("Space\n" + Frames(720));

			int error = output.IndexOf("play Assets/sounds/ErrorSound.wav volume 0.2");
			Assert.InRange(output.IndexOf("play Assets/sounds/b1.wav volume 1.8"), 0, error);
			Assert.InRange(output.IndexOf("play Assets/sounds/b2.wav volume 1.8"), 0, error);
			// A b1 played after the first error sound means the melody started again from its
			// first note.
			Assert.True(output.IndexOf("play Assets/sounds/b1.wav", error) > error);
			foreach (string frame in new[] { "0, 0, 40, 40", "40, 0, 40, 40", "80, 0, 40, 40", "120, 0, 40, 40" })
			{
				Assert.Matches(@"Piattaforma\.png at \(\d+, 366\) rect \(" + Regex.Escape(frame) + @"\)", output);
			}
		}

		[Fact]
		public void Play_NoiseReachingThePlayerShowsGameOverAndReturnGoesToANewMenu()
		{
			Menu();
			MenuLevel menu = (MenuLevel)Game.levels[0];
			PlayLevel play = Play;

			Run("Space\n- 1100\n");

			Assert.Equal(2, Game.index);
			Assert.False(play.player.IsActive);
			// The noise's top has reached the player's bottom, within one pixel.
			Assert.True(play.noise.Position.Y <= play.player.rigidBody.Position.Y + play.player.Height + 1);
			Assert.True(play.source.Volume > 0.9f);

			Run("Return\n");

			Assert.Equal(0, Game.index);
			Assert.NotSame(menu, Game.levels[0]);
			Assert.NotSame(play, Game.levels[1]);

			Vector2 lost = play.player.rigidBody.Position;
			Run("Space\n- 30\n");
			// The replaced play screen is no longer updated, so its player stays where it was
			// lost.
			Assert.Equal(lost, play.player.rigidBody.Position);
		}

		[Fact]
		public void Play_LandingOnTheWinPlatformShowsTheEndingThenANewMenu()
		{
			Menu();
			Run("Space\n- 10\n");
			PlayLevel play = Play;
			// Drops the player just above the win platform with no speed.
			play.player.rigidBody.Position = new Vector2(80, -2440);
			play.player.rigidBody.Velocity = Vector2.Zero;

			Run("- 40\n");
			Assert.Equal(3, Game.index);

			// 3000 printed frames give the ending time to run through its textures and return to
			// the menu.
			string output = Run(Frames(3000));

			foreach (string texture in new[] { "end1", "end10", "burn", "walk", "suicide" })
			{
				Assert.Contains("Assets/" + texture + ".png", output);
			}
			Assert.Equal(0, Game.index);
			Assert.NotSame(play, Game.levels[1]);
			Assert.Equal(Vector2.Zero, Game.camera.position);
		}

		[Fact]
		public void GameOverReset_PutsThePlayScreenBackAtItsStart()
		{
			Menu();
			Run("Space\n- 1100\n");
			PlayLevel play = Play;
			TileManager tiles = play.tileManager;
			WhiteNoise noise = play.noise;

			// Keeps the same PlayLevel but replaces its tiles and noise and puts the player and
			// the noise back at their starting points.
			GameOverLevel.Reset();

			Assert.Same(play, Game.levels[1]);
			Assert.NotSame(tiles, play.tileManager);
			Assert.Equal(new Vector2(0, 1000), play.noise.Position);
			Assert.NotSame(noise, play.noise);
			Assert.Equal(new Vector2(50, 350), play.player.rigidBody.Position);
			Assert.Equal(Vector2.Zero, play.player.rigidBody.Velocity);
			Assert.True(play.player.IsActive);
		}

		/// <summary>
		/// Forty idle frames last 40/60 ≈ 0.67 s, longer than the 0.5 s window, so the combo fails;
		/// a Space between the keys also yields no match.
		/// </summary>
		[Theory]
		[InlineData("Left\nRight\nF\n", "Combo: Left + Right")]
		[InlineData("Left\nSpace\nRight\nF\n", "")]
		[InlineData("Left\n- 40\nRight\nF\n", "")]
		public void Input_ReturnsTheFirstComboCompletedInTime(string script, string matched)
		{
			// Left-Right-F is added before Left-Right, yet Left-Right completes first, on the
			// Right frame.
			Input input = new Input();
			input.AddCombo(new KeyCombo(0.5f, KeyCode.Left, KeyCode.Right, KeyCode.F));
			input.AddCombo(new KeyCombo(0.5f, KeyCode.Left, KeyCode.Right));
			string found = "";

			Script(script);
			while (Game.window.IsOpened)
			{
				KeyCombo combo = input.Match();
				if (combo != null)
					found += combo;
				Game.window.Update();
			}

			Assert.Equal(matched, found);
		}
	}
}
