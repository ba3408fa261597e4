/*
 * Pins each rule with cases a pixel or half a pixel apart: a point just inside and one just
 * outside a zone, heights on either side of a band edge, and overlap on each axis. Game-level
 * rules run through Run on the shared Game. Rect, the melody manager and Input are driven
 * directly, with a script or a frame time stepped by hand.
 */
using System.IO;
using Aiv.Fast2D;
using ggj_2017.Tiles;
using OpenTK;
using Xunit;
using static ggj_2017.Tests.GameLoop;

namespace ggj_2017.Tests
{
	/// <summary>
	/// The rules that the screens rest on: menu zones, movement and forms, the win zone, collision
	/// push-out, the melody levels and key edges.
	/// </summary>
	public class RuleTests
	{
		/// <summary>
		/// Screen -1 is the exit: the loop ends on the click's frame.
		/// </summary>
		[Theory]
		[InlineData("Mouse 320 355", 1)]
		[InlineData("Mouse 321 340", 0)]
		[InlineData("JoystickA", 1)]
		[InlineData("Mouse 325 415", 4)]
		[InlineData("Mouse 260 379", 0)]
		[InlineData("JoystickY", 4)]
		[InlineData("Mouse 315 475", -1)]
		[InlineData("Mouse 316 450", 0)]
		[InlineData("JoystickX", -1)]
		public void Menu_ChoosesByZoneOrJoystick(string line, int screen)
		{
			Menu();

			// The choosing frame prints as frame 1 and the "- 2" line as frame 3, two frames in
			// all; an exit closes the window, so only frame 1 prints.
			string output = Run(line + "\n- 2\n");

			Assert.Equal(screen == -1 ? 0 : screen, Game.index);
			Assert.Equal(screen == -1 ? 1 : 2, Count(output, "frame "));
		}

		[Fact]
		public void Player_MovesTurnsFliesAndChangesForm()
		{
			Menu();
			Run("Space\n");
			Player player = Play.player;
			RigidBody body = player.rigidBody;

			float x = body.Position.X;
			Run("Right 30\n");
			// Thirty frames of Right move the body at least 35 px; a scale.X of 1 faces right and
			// -1 faces left.
			Assert.True(body.Position.X - x >= 35);
			Assert.Equal(1, player.sprite.scale.X);

			x = body.Position.X;
			Run("Left TriggerRight 30\n");
			Assert.True(x - body.Position.X >= 35);
			Assert.Equal(-1, player.sprite.scale.X);

			// Placed high and clear of the floor so that flight can be measured: holding F for 120
			// frames lifts the body more than 70 px, and the camera keeps it 300 px below its top,
			// give or take 3 px.
			body.Position = new Vector2(200, -1500);
			Run("F 120\n");
			Assert.True(body.Position.Y < -1500 - 70);
			Assert.InRange(Game.camera.position.Y - (body.Position.Y - 300), -3, 3);
			Assert.True(player.isGreek && player.isWinged);
		}

		/// <summary>
		/// The body's top-left is placed above or below the platform at (0, -2359); the sprite's
		/// centre is 12.5 px right of it.
		/// </summary>
		[Theory]
		[InlineData(51.5f, -2440, true)]
		[InlineData(113.5f, -2440, false)]
		[InlineData(80, -2275, false)]
		public void Win_NeedsALandingFromAboveInTheZone(float x, float y, bool won)
		{
			Menu();
			Run("Space\n- 10\n");
			Play.player.rigidBody.Position = new Vector2(x, y);
			// x 51.5 puts the centre at 64, inside the zone, and 113.5 puts it at 126, outside;
			// below the platform the body gets upward speed so it meets the platform from
			// underneath.
			Play.player.rigidBody.Velocity = new Vector2(0, y > -2359 ? -100 : 0);

			Run("- 40\n");

			Assert.Equal(won ? 3 : 1, Game.index);
		}

		[Theory]
		[InlineData(40, 0, false, 0, 0, false, false)]
		[InlineData(0, 40, false, 0, 0, false, false)]
		[InlineData(30, 5, true, -10, 0, false, false)]
		[InlineData(-30, 5, true, 10, 0, false, false)]
		[InlineData(5, 30, true, 0, -10, true, false)]
		[InlineData(5, -30, true, 0, 10, false, true)]
		[InlineData(30, 30, true, 0, -10, true, false)]
		public void Rect_PushesOutAlongTheAxisWithLessOverlap(float x, float y, bool hit, float outX, float outY, bool down, bool up)
		{
			// Two 40×40 boxes at offset (30, 5) overlap 10 px in x and 35 in y, so box moves -10
			// in x. At (30, 30) the overlaps tie at 10 and y is chosen. Edges that only touch at
			// 40 are not a hit.
			Rect box = new Rect(Vector2.Zero, 40, 40);
			Rect other = new Rect(Vector2.Zero, 40, 40);
			other.Offset = new Vector2(x, y);

			Assert.Equal(hit, Rect.intersectAABBSat(box, other));
			Assert.Equal(new Vector2(outX, outY), box.Offset);
			Assert.Equal(down, box.hittingDown);
			Assert.Equal(up, box.hittingUp);
		}

		private class Levels : TileManagerWithLevel
		{
			/// <summary>
			/// Exposes getLivello to the theory.
			/// </summary>
			public int At(float yPos)
			{
				return getLivello(yPos);
			}
		}

		[Theory]
		[InlineData(116, 0)]
		[InlineData(115.5f, 1)]
		[InlineData(-604, 1)]
		[InlineData(-604.5f, 2)]
		[InlineData(-1324, 2)]
		[InlineData(-1324.5f, 3)]
		public void Melody_LevelBandsByHeight(float yPos, int level)
		{
			// Each band edge is probed half a pixel apart: the level rises by one as y passes 116,
			// -604 and -1324 going down.
			Assert.Equal(level, new Levels().At(yPos));
		}

		[Fact]
		public void Melody_ANewLevelStartsWhenTheOldMelodyEndsAndDroppingRestartsAtOnce()
		{
			// The empty script only captures the printed plays; aggiornaTile is stepped by hand at
			// 1/60 s.
			StringWriter output = Script("");
			TileManagerWithLevel tiles = new TileManagerWithLevel();

			// Off the checkpoints: level 0 at 400, level 1 at 0.
			for (int i = 0; i < 12 * 60; i++)
				tiles.aggiornaTile(Game.window.deltaTime, i < 120 ? 400 : 0);
			// The first 120 frames are 2 s at level-0 height, followed by 10 s at level-1 height.
			string climbed = output.ToString();
			Assert.InRange(climbed.IndexOf("b4.wav"), 0, climbed.IndexOf("b5.wav"));

			for (int i = 0; i < 70; i++)
				tiles.aggiornaTile(Game.window.deltaTime, 400);
			// Dropping back to level-0 height plays b1 again within 70 frames.
			Assert.Equal(2, Count(output.ToString(), "b1.wav"));
		}

		[Fact]
		public void Input_KeyEdgesDownPressedAndUp()
		{
			Input input = new Input();
			Script("Space\nSpace\n-\n");

			// Space held on the first frame is a down edge. Held into the second frame it is
			// Pressed but no longer Down, and the "-" frame gives the up edge.
			Assert.True(input.IsKeyDown(KeyCode.Space));
			Game.window.Update();
			Assert.False(input.IsKeyDown(KeyCode.Space));
			Assert.True(input[KeyCode.Space].Pressed);
			Game.window.Update();
			Assert.True(input.IsKeyUp(KeyCode.Space));
			Assert.False(input.IsKeyPressed(KeyCode.Space));
		}
	}
}
