/*
 * Holds global state (the window, the camera and an ordered list of screens) and forwards each
 * Input, Update and Draw call to the screen selected by index.
 */
using OpenTK;
using System.Collections.Generic;
using Aiv.Fast2D;
using ggj_2017.Screens;
using ggj_2017.Levels;
using ggj_2017.Tiles;

namespace ggj_2017
{
	internal static class Game
	{
		public static Window window;
		public static Camera camera;

		public static List<GameLevel> levels;
		public static int index;

		static Game()
		{
			window = new Window (512, 600, "White Noise", false);
			window.SetIcon ("Assets/favicon.ico");

			// List positions act as screen IDs: Player reads 1 as the PlayLevel and switches index
			// to 2 or 3. Index 5 makes the logo screen the first one shown.
			levels = new List<GameLevel>();
			levels.Add(new MenuLevel());
			levels.Add(new PlayLevel());
			levels.Add (new GameOverLevel ());
			levels.Add (new GameWonLevel ());
			levels.Add (new Credits ());
			levels.Add (new LogoLevel ());

			camera = new Camera ();

			index = 5;
		}

		public static void Draw()
		{
			levels[index].Draw();
		}

		public static void Update()
		{
			levels[index].Update();
		}

		public static void Input()
		{
			levels[index].Input();
		}
	}
}
