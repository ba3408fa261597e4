/*
 * Wraps keyboard polling by keeping one KeyState per KeyCode value. Newly pressed keys are passed
 * to a KeyComboHandler so that registered combos can be detected.
 */
using System.Collections.Generic;
using System;
using Aiv.Fast2D;

namespace ggj_2017
{
	public class Input
	{
		Dictionary<KeyCode,KeyState> keys;
		KeyComboHandler comboHandler;

		public Input ()
		{
			comboHandler = new KeyComboHandler ();
			keys = new Dictionary<KeyCode, KeyState> ();

			foreach (KeyCode key in Enum.GetValues(typeof(KeyCode)) )
			{
				keys.Add ( key, new KeyState(key) );
			}
		}

		internal void Draw()
		{
			comboHandler.Draw ();
		}

		public void AddCombo(KeyCombo combo)
		{
			comboHandler.Add (combo);
		}

		public KeyCombo Match()
		{
			// Timers tick first so that expired combos are cleared. Then each key found newly down
			// goes to the handler, and the first combo it completes is returned, or null.
			comboHandler.Update ();

			foreach (KeyValuePair<KeyCode,KeyState> kv in keys) 
			{
				KeyCode key = kv.Key;
				if (IsKeyDown (key)) 
				{
					KeyCombo combo = comboHandler.Match (key);
					if( combo != null )
						return combo;
				}
			}
			return null;
		}

		/// <summary>
		/// Every query calls Update, so a key asked about twice in one frame reports Down only the
		/// first time.
		/// </summary>
		public KeyState this [KeyCode key] 
		{
			get
			{
				KeyState k = keys [key];
				k.Update ();
				return k;
			}
		}

		public bool IsKeyPressed(KeyCode key)
		{
			KeyState k = keys [key];
			k.Update ();
			return k.Pressed;
		}

		public bool IsKeyUp(KeyCode key)
		{
			KeyState k = keys [key];
			k.Update ();
			return k.Up;
		}

		public bool IsKeyDown(KeyCode key)
		{
			KeyState k = keys [key];
			k.Update ();
			return k.Down;
		}
	}
}
