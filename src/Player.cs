/*
 * Controls the player character. Input turns keys or triggers into rigid-body velocities. Update
 * keeps the centred sprite in step with the top-left rigid body, bounces off surfaces, moves the
 * camera and ends the run. Draw picks textures and plays two one-way transformations as the player
 * climbs, and OnCollide detects the win.
 */
using OpenTK;
using Aiv.Fast2D;
using ggj_2017.Tiles;
using ggj_2017.Screens;
using ggj_2017.Levels;

namespace ggj_2017
{
	public class Player : GameObject
	{
		public bool isGreek;
		public bool isWinged;
		public bool isChanging1;
		public bool isChanging2;
		public bool isRight;
		public float changingTimer;

		public Vector2 position
		{
			get
			{
				return sprite.position;
			}
			set
			{
				sprite.position = value;
			}
		}

		public Player(Vector2 position, Vector2 SpriteDimension) : 
			base( position, "playerUP", SpriteDimension)
		{
			isRight = true;

			// The base sprite is replaced by one with a centred pivot. The rigid body is therefore
			// placed half a sprite up and left, so its position stays at the top-left corner.
			sprite = new Sprite (SpriteDimension.X, SpriteDimension.Y);
			sprite.pivot = new Vector2 (SpriteDimension.X/2, SpriteDimension.Y/2);
			this.position = position;

			rigidBody = new RigidBody ( new Vector2 ( sprite.position.X - SpriteDimension.X/2, sprite.position.Y - SpriteDimension.Y/2 ), this );
			rigidBody.IsGravityAffected = true;
			rigidBody.Velocity = new Vector2 ( 0, 0);
			IsActive = true;

			isGreek = false;
			isWinged = false;
			isChanging1 = false;
			isChanging2 = false;
			changingTimer = 0;
		}

		public void Input()
		{			
			if (Game.window.GetKey (KeyCode.F))
			{
				rigidBody.SetYvelocity(-70);
			}

			if (Game.window.JoystickTriggerLeftRaw (0) > 0 || Game.window.GetKey(KeyCode.Left)) 
			{				
				sprite.scale = new Vector2 (-1, 1);
				rigidBody.SetXvelocity (-70);
				isRight = false;
			} 
			else if (Game.window.JoystickTriggerRightRaw (0) > 0 || Game.window.GetKey(KeyCode.Right)) 
			{				
				sprite.scale = new Vector2 (1, 1);
				rigidBody.SetXvelocity (70);
				isRight = true;
			} 
			else 
			{				
				rigidBody.SetXvelocity (0);
			}
		}

		public override void Update()
		{
			rigidBody.Update ();

			if (rigidBody != null) 
			{
				// Converts the top-left body position to the sprite's centre: a 32×32 sprite with
				// its body at (100, -500) is drawn at (116, -484).
				sprite.position.X = rigidBody.Position.X + sprite.Width * 0.5f;
				sprite.position.Y = rigidBody.Position.Y + sprite.Height * 0.5f;
			}

			// Landing sets a fixed Y velocity of -150, so the player bounces automatically.
			// Clearing the flag makes the bounce fire once per contact.
			if (rigidBody.geometry.hittingDown)
			{				
				rigidBody.SetXvelocity (0);
				rigidBody.SetYvelocity (-150);
				rigidBody.geometry.hittingDown = false;
			}
			if (rigidBody.geometry.hittingUp)
			{				
				rigidBody.SetYvelocity (0);
				rigidBody.geometry.hittingUp = false;
			}

			// The camera keeps the player vertically centred only while its Y lies between -2268
			// and half the window height. At Y -1000 with the 600 px window, the camera sits at
			// -1300.
			if (rigidBody.Position.Y <= Game.window.Height*0.5f && IsActive == true && rigidBody.Position.Y >= -2268 ) 
			{
				Game.camera.position.Y = rigidBody.Position.Y - Game.window.Height * 0.5f;
				Game.camera.position.X = 0;
			}

			// Touching the noise in PlayLevel ends the run: that level's source is disposed, and
			// index 2 selects the game-over screen.
			if (rigidBody.Position.Y + rigidBody.geometry.Height >= ((PlayLevel)Game.levels [1]).noise.Position.Y) 
			{
				Game.levels [1].source.Dispose ();
				IsActive = false;
				Game.index = 2;
				Game.camera.position = new Vector2 (0, 0);
			}
		}

		public override void Draw()
		{			
			// A zero or positive Y velocity picks the Down textures. While a change is running,
			// none of these branches match, and the transformation code below supplies the
			// texture.
			if (rigidBody.Velocity.Y >= 0)
			{
				if (!isGreek && !isWinged && !isChanging1) 
				{
					texture = GfxMng.GetTexture ("playerDOWN");
				} 
				else if (isGreek && !isWinged && !isChanging2) 
				{
					texture = GfxMng.GetTexture ("greekDown");
				}
				else if (isGreek && isWinged) 
				{
					texture = GfxMng.GetTexture ("wingDown");
				}
			} 
			else 
			{
				if (!isGreek && !isWinged && !isChanging1) 
				{
					texture = GfxMng.GetTexture ("playerUP");
				} 
				else if (isGreek && !isWinged && !isChanging2) 
				{
					texture = GfxMng.GetTexture ("greek4");
				}
				else if (isGreek && isWinged) 
				{
					texture = GfxMng.GetTexture ("wing5");
				}
			}

			// Both changes share changingTimer, which advances by frame time inside Draw. Frames
			// switch every 0.25 s, and at 0.75 s isGreek is set and the timer returns to 0, ready
			// for the winged change at Y -1460.
			if (rigidBody.Position.Y <= -730 && !isGreek) 
			{
				isChanging1 = true;

				changingTimer += Game.window.deltaTime;

				if (changingTimer >= 0 && changingTimer < 0.25f) 
				{
					texture = GfxMng.GetTexture ("greek1");
				}

				if (changingTimer >= 0.25f && changingTimer < 0.5f) 
				{					
					texture = GfxMng.GetTexture ("greek2");
				}

				if (changingTimer >= 0.5f && changingTimer < 0.75f) 
				{					
					texture = GfxMng.GetTexture ("greek3");
				}

				if (changingTimer >= 0.75f )
 				{
					texture = GfxMng.GetTexture ("greek4");
					changingTimer = 0;
					isGreek = true;
				}
			}

			if (rigidBody.Position.Y <= -1460 && !isWinged) 
			{
				isChanging2 = true;

				changingTimer += Game.window.deltaTime;

				if (changingTimer >= 0 && changingTimer < 0.25f) 
				{
					texture = GfxMng.GetTexture ("wing1");
				}

				if (changingTimer >= 0.25f && changingTimer < 0.5f) 
				{					
					texture = GfxMng.GetTexture ("wing2");
				}

				if (changingTimer >= 0.5f && changingTimer < 0.75f) 
				{					
					texture = GfxMng.GetTexture ("wing3");
				}

				if (changingTimer >= 0.75f && changingTimer < 1 ) 
				{					
					texture = GfxMng.GetTexture ("wing4");
				}

				if (changingTimer >= 1.0f ) 
				{
					texture = GfxMng.GetTexture ("wing5");
					changingTimer = 0;
					isWinged = true;
				}
			}
			base.Draw ();
		}

		public override void OnCollide( GameObject other )
		{	
			if (other is PiattaformaVittoria) 
			{				
				// A win requires hittingDown on the victory platform, with the centre at Y ≤ -2000
				// and X between 64 and 125. Index 3 selects the won screen.
				if( rigidBody.geometry.hittingDown && position.Y <= -2000 && position.X <= 125 && position.X >= 64 )
				{				
					Game.levels [1].source.Dispose ();
					Game.index = 3;
				}
			}
		}
		
	}
}
