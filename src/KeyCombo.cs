/*
 * Tracks progress through one timed key sequence. Match appends a key, starts the countdown on the
 * first key, and compares the queue with the sequence, clearing it on a mismatch. Update counts
 * down and clears progress when the time runs out.
 */
using System;
using System.Collections.Generic;
using Aiv.Fast2D;

namespace ggj_2017
{
	public class KeyCombo
	{
		public bool Active
		{
			get;
			private set;
		}

		Queue<KeyCode> currentPressedKeys;
		KeyCode[] combo;
		float time;
		float currentTime;
		public KeyCombo (float time, params KeyCode[] keys)
		{
			currentPressedKeys = new Queue<KeyCode> ();
			combo = keys;
			this.time = time;
		}

		public bool Match(KeyCode keyPressed)
		{
			currentPressedKeys.Enqueue (keyPressed);

			if (currentPressedKeys.Count == 1) 
			{
				StartTimer ();
			}

			bool isMatching = true;
			// The queue is rotated through once, which keeps its order. For the sequence A then B,
			// pressing A leaves [A] and returns false, and pressing B leaves [A, B] and returns
			// true.
			for (int i = 0; i < currentPressedKeys.Count; i++) 
			{
				KeyCode current = currentPressedKeys.Dequeue ();
				isMatching &= current == combo [i];
				if (!isMatching) 
				{
					Reset ();
				} else {
					currentPressedKeys.Enqueue (current);
				}
			}
			if( currentPressedKeys.Count != combo.Length )
				return false;
			return true;
		}

		public void StartTimer()
		{
			Active = true;
			currentTime = time;
		}

		public void Reset()
		{
			Active = false;
			currentPressedKeys.Clear ();
		}

		public void Update()
		{		
			currentTime -= Game.window.deltaTime;
			if( currentTime <= 0 )
			{
				Reset ();
			}
		}

		public override string ToString ()
		{
			string comboString = "Combo: ";
			for (int i = 0; i < combo.Length; i++) 
			{
				if( i != combo.Length - 1 )
					comboString += string.Format("{0} + ", combo [i]);
				else
					comboString += string.Format("{0}", combo [i]);
			}
			return comboString;
		}

		public void Draw()
		{
			Console.WriteLine(Active +" " + currentTime + ToString());
		}
	}
}
