/*
 * Derives per-key edge states from repeated polling. Down holds for the one Update where the key
 * becomes held, Up for the one where it is released, and Pressed for as long as it is held.
 */
using Aiv.Fast2D;

namespace ggj_2017
{
	public class KeyState
	{
		KeyCode key;

		public bool Down
		{
			get; private set;
		}

		public bool Up
		{
			get; private set;
		}

		public bool Pressed
		{
			get;
			private set;
		}

		public KeyState( KeyCode key )
		{
			this.key = key;
		}

		public void Update()
		{
			if (Game.window.GetKey (key)) 
			{
				//press for the first time
				if( !Pressed )
				{
					Down = true;
				} else  //holding 
				{
					Down = false;
				}
				Pressed = true;
			} else //not pressed
			{
				//release
				if( Pressed )
				{
					// Later idle updates set Up back to false, so a release is reported once.
					Up = true;
				} else {
					Up = false;
				}
				Down = false;
				Pressed = false;
			}
		}

		public override string ToString ()
		{
			return string.Format ("key: {0}, Pressed: {1}, Down: {2}, Up: {3}", 
				key, Pressed, Down, Up);
		}
	}
}
