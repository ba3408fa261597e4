/*
 * Runs input, update and draw each frame until the window closes.
 */
namespace ggj_2017
{
	internal class Program
	{
		private static void Main(string[] args)
		{
			while (Game.window.IsOpened)
			{
				Game.Input();
				Game.Update();
				Game.Draw();
				Game.window.Update();
			}
		}
	}
}
