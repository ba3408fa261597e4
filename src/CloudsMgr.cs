/*
 * Animates eight background clouds that drift sideways at a fixed speed while bobbing on Y.
 * CloudsMgr builds and places them once. Each Update moves every cloud, then reverses a cloud's Y
 * direction when it leaves its band, and wraps the cloud to the opposite side once it leaves the
 * screen. Movement and wrapping read the frame time and width from Game.window.
 */
using OpenTK;
using Aiv.Fast2D;

namespace ggj_2017
{
	public class Cloud
	{
		public Sprite sprite;
		public Texture texture;
		public Vector2 speed;
		public Vector2 direction;

		public Cloud()
		{
			sprite = new Sprite (200, 100);
			speed = new Vector2 (20, 10);
			direction = new Vector2 (1, 1);
		}

		public void Draw()
		{
			sprite.DrawTexture (texture);
		}

		public void Update()
		{
			// The product is component-wise: with speed (20,10) and direction (-1,1), a 0.5 s
			// frame moves the sprite by (-10, 5).
			sprite.position += speed * Game.window.deltaTime * direction;
		}
	}

	public class CloudsMgr
	{
		public Cloud[] clouds;

		public CloudsMgr()
		{
			clouds = new Cloud[8];

			// Every cloud first gets cloud1, and the loops below overwrite indices 2–3, 4–5 and
			// 6–7, so only clouds 0 and 1 keep cloud1.
			for (int i = 0; i < clouds.Length; i++) {
				clouds [i] = new Cloud ();
				clouds [i].texture = GfxMng.GetTexture ("cloud1");
			}

			for (int i = 2; i < 4; i++) {
				clouds [i].texture = GfxMng.GetTexture ("cloud2");
			}

			for (int i = 4; i < 6; i++) {
				clouds [i].texture = GfxMng.GetTexture ("cloud3");
			}

			for (int i = 6; i < clouds.Length; i++) {
				clouds [i].texture = GfxMng.GetTexture ("cloud4");
			}

			// Clouds 0, 1, 4 and 5 start at x 0 moving right, and 2, 3, 6 and 7 start at the
			// window width moving left. All keep direction.Y of 1 from the Cloud constructor, so
			// every cloud starts with Y increasing.
			clouds [0].sprite.position = new Vector2 (0, -1500);
			clouds [0].direction.X = 1;
			clouds [1].sprite.position = new Vector2 (0, -1800);
			clouds [1].direction.X = 1;
			clouds [2].sprite.position = new Vector2 (Game.window.Width, -1600);
			clouds [2].direction.X = -1;
			clouds [3].sprite.position = new Vector2 (Game.window.Width, -1900);
			clouds [3].direction.X = -1;

			clouds [4].sprite.position = new Vector2 (0, -2300);
			clouds [4].direction.X = 1;
			clouds [5].sprite.position = new Vector2 (0, -2500);
			clouds [5].direction.X = 1;
			clouds [6].sprite.position = new Vector2 (Game.window.Width, -2400);
			clouds [6].direction.X = -1;
			clouds [7].sprite.position = new Vector2 (Game.window.Width, -2600);
			clouds [7].direction.X = -1;
		}

		public void Draw()
		{
			for (int i = 0; i < clouds.Length; i++) {
				clouds [i].Draw ();
			}
		}

		public void Update()
		{
			for (int i = 0; i < clouds.Length; i++) {
				clouds [i].Update ();
			}

			// Each band spans 20 px either side of the cloud's start, except cloud 0, whose band
			// runs from -1480 to -1700 while it starts at -1500. For example, cloud 1 moves from
			// -1800 at 10 px/s, reaches -1780 after 2 s, flips, and travels to -1820.
			if (clouds [0].sprite.position.Y >= -1480 || clouds [0].sprite.position.Y <= -1700) 
			{
				clouds [0].direction.Y *= -1;
			}

			if (clouds [1].sprite.position.Y >= -1780 || clouds [1].sprite.position.Y <= -1820) 
			{
				clouds [1].direction.Y *= -1;
			}

			if (clouds [2].sprite.position.Y >= -1580 || clouds [2].sprite.position.Y <= -1620) 
			{
				clouds [2].direction.Y *= -1;
			}

			if (clouds [3].sprite.position.Y >= -1880 || clouds [3].sprite.position.Y <= -1920) 
			{
				clouds [3].direction.Y *= -1;
			}

			if (clouds [4].sprite.position.Y >= -2280 || clouds [4].sprite.position.Y <= -2320) 
			{
				clouds [4].direction.Y *= -1;
			}

			if (clouds [5].sprite.position.Y >= -2480 || clouds [5].sprite.position.Y <= -2520) 
			{
				clouds [5].direction.Y *= -1;
			}

			if (clouds [6].sprite.position.Y >= -2380 || clouds [6].sprite.position.Y <= -2420) 
			{
				clouds [6].direction.Y *= -1;
			}

			if (clouds [7].sprite.position.Y >= -2580 || clouds [7].sprite.position.Y <= -2620) 
			{
				clouds [7].direction.Y *= -1;
			}

			// A right-moving cloud respawns fully off the left edge (x -200 for the 200 px sprite)
			// once its left edge reaches the window width. A left-moving cloud respawns at the
			// window width once its right edge passes 0.
			if (clouds [0].sprite.position.X >= Game.window.Width)
			{
				clouds [0].sprite.position.X = 0 - clouds [0].sprite.Width;
			}

			if (clouds [1].sprite.position.X >= Game.window.Width) 
			{
				clouds [1].sprite.position.X = 0 - clouds [1].sprite.Width;
			}

			if (clouds [2].sprite.position.X + clouds [2].sprite.Width <= 0) 
			{
				clouds [2].sprite.position.X = Game.window.Width;
			}

			if (clouds [3].sprite.position.X + clouds [3].sprite.Width <= 0) 
			{
				clouds [3].sprite.position.X = Game.window.Width;
			}

			if (clouds [4].sprite.position.X >= Game.window.Width) 
			{
				clouds [4].sprite.position.X = 0 - clouds [4].sprite.Width;
			}

			if (clouds [5].sprite.position.X >= Game.window.Width) 
			{
				clouds [5].sprite.position.X = 0 - clouds [5].sprite.Width;
			}

			if (clouds [6].sprite.position.X + clouds [6].sprite.Width <= 0) 
			{
				clouds [6].sprite.position.X = Game.window.Width;
			}

			if (clouds [7].sprite.position.X + clouds [7].sprite.Width <= 0)
			{
				clouds [7].sprite.position.X = Game.window.Width;
			}
		}
	}
}
