/*
 * Holds registered combos, feeds each new key to them in registration order, and returns the first
 * one completed.
 */
using System.Collections.Generic;
using Aiv.Fast2D;
namespace ggj_2017
{
	public class KeyComboHandler
	{
		List<KeyCombo> combos;
		public KeyComboHandler ()
		{
			combos = new List<KeyCombo> ();
		}

		public KeyCombo Match(KeyCode key)
		{
			for (int i = 0; i < combos.Count; i++) 
			{
				KeyCombo combo = combos [i];
				if (combo.Match (key))
				{
					// Completing one combo clears progress in all of them, including earlier
					// combos that already took this key.
					ResetCombos ();
					return combo;
				}
			}

			return null;
		}

		void ResetCombos()
		{
			for (int i = 0; i < combos.Count; i++) 
			{
				combos [i].Reset ();
			}
		}

		internal void Draw()
		{			
			foreach (KeyCombo kc in combos) 
			{				
				kc.Draw ();
			}
		}

		public void Add( KeyCombo combo )
		{
			combos.Add (combo);
		}

		public void Update()
		{
			for (int i = 0; i < combos.Count; i++) 
			{
				KeyCombo combo = combos [i];
				// Only combos whose timer is running are counted down.
				if (combo.Active) 
				{
					combo.Update ();
				}
			}
		}
	}
}
