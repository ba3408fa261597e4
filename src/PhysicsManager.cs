/*
 * Keeps the registered rigid bodies and advances them in Update. It tests them for overlap against
 * each other and against a tile list, notifying the owners through OnCollide.
 */
using System.Collections.Generic;
using ggj_2017.Tiles;

namespace ggj_2017
{
	internal static class PhysicsManager
	{
		private static List<RigidBody> bodies;

		public static float G
		{
			get;
			private set;
		}

		static PhysicsManager()
		{
			G = 1.5f;			
			bodies = new List<RigidBody>();

		}

		public static void AddBody( RigidBody rb )
		{
			bodies.Add (rb);
		}

		public static void CheckCollision()
		{
			// j starts at i + 1, so each pair is tested once and both owners are notified. A body
			// whose owner is inactive is skipped on either side of the pair.
			for (int i = 0; i < bodies.Count; i++) 
			{
				if (!bodies [i].Parent.IsActive)
					continue;
				for (int j = i + 1; j < bodies.Count; j++) 
				{
					if (!bodies [j].Parent.IsActive)
						continue;
					if (bodies [i].isColliding (bodies [j])) 
					{
						bodies [i].Parent.OnCollide (bodies [j].Parent);
						bodies [j].Parent.OnCollide (bodies [i].Parent);
					}
				}
			}
		}

		public static void CheckCollisionWithPlatform(List<Tile> tiles)
		{
			for (int i = 0; i < bodies.Count; i++) 
			{
				if (!bodies [i].Parent.IsActive)
					continue;
				for (int j = 0; j < tiles.Count; j++) 
				{
					// Tiles are not registered bodies, so only the body's owner is notified, and
					// the tile's activity is not checked.
					if (bodies [i].isColliding (tiles[j].getRigidBody())) 
					{
						bodies [i].Parent.OnCollide (tiles[j]);
					}
				}
			}
		}

		public static void RemoveAll()
		{
			bodies.Clear();
		}

		public static void Update()
		{
			foreach (RigidBody body in bodies) 
			{
				body.Update ();
			}
		}
	}
}
