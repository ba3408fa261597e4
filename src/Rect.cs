/*
 * Axis-aligned box used as rigid-body geometry. The corners fix its size and Offset places it in
 * the world. Collide pushes this box out of an overlap along the axis of least penetration, writes
 * the result to its owner's rigid body, and sets landing or ceiling flags.
 */
using System;
using OpenTK;
using ggj_2017.Tiles;

namespace ggj_2017
{
	public class Rect
	{
		public Vector2 TopLeft;
		public Vector2 BottomRight;

		public RigidBody Parent
		{
			get;
			set;
		}

		public float Width
		{
			get;
			protected set;
		}

		public float Height
		{
			get;
			protected set;
		}

		public Vector2 Offset;

		public float X
		{
			get
			{
				return Offset.X;
			}
		}

		public float Y
		{
			get
			{
				return Offset.Y;
			}
		}

		public float HalfWidth
		{
			get
			{ 
				return Width / 2; 
			}
		}

		public float HalfHeight
		{
			get
			{ 
				return Height / 2; 
			}
		}

		public Vector2 Center
		{
			get
			{ 
				return new Vector2 (
					Offset.X + HalfWidth, 
					Offset.Y + HalfHeight
				); 
			}
		}

		public bool hittingDown = false;
		public bool hittingUp = false;

		public Rect(Vector2 Top_Left, Vector2 Bottom_Right, RigidBody parentGeometry = null)
		{
			TopLeft = Top_Left;
			BottomRight = Bottom_Right;

			// The size comes from the corners: (0,0) and (32,16) give a box 32 wide and 16 high.
			Width = BottomRight.X - TopLeft.X;
			Height = BottomRight.Y - TopLeft.Y;

			Parent = parentGeometry;
		}

		public Rect( Vector2 Top_Left, float width, float height, RigidBody parentGeometry = null): 
			this( Top_Left, new Vector2 ( Top_Left.X + width, Top_Left.Y + height ), parentGeometry )
		{
		}

		public bool Contains(Vector2 point)
		{
			return point.X >= TopLeft.X + Offset.X && point.X <= BottomRight.X + Offset.X && 
				point.Y >= TopLeft.Y + Offset.Y && point.Y <= BottomRight.Y + Offset.Y;
		}

		public bool Collide(Rect other)
		{
			// Both offsets are refreshed from the owners' current body positions, but only this
			// box's owner is moved; the other keeps its position.
			Offset = Parent.Parent.rigidBody.Position;
			other.Offset = other.Parent.Parent.rigidBody.Position;

			if (intersectAABBSat (this, other)) 
			{
				Parent.Parent.rigidBody.Position = Offset;
				return true;
			}

			return false;
		}

		public static bool intersectAABBSat(Rect boxOne, Rect boxTwo)
		{
			// Vector from A to B
			float deltaX = boxTwo.Center.X - boxOne.Center.X;
			float minWidth = boxOne.HalfWidth + boxTwo.HalfWidth - Math.Abs ( deltaX );

			if (minWidth <= 0) 
			{
				return false;
			}

			float deltaY = boxTwo.Center.Y - boxOne.Center.Y;
			float minHeight = boxOne.HalfHeight + boxTwo.HalfHeight - Math.Abs ( deltaY );

			if (minHeight <= 0) 
			{
				return false;
			}

			// Separation happens along the smaller overlap. For example, overlaps of 2 on X and 6
			// on Y move boxOne sideways until it sits flush against boxTwo's left or right edge.
			if (minWidth < minHeight) 
			{
				if (deltaX > 0) 
				{
					boxOne.Offset.X = boxTwo.X - boxOne.Width;
				} 
				else 
				{
					boxOne.Offset.X = boxTwo.X + boxTwo.Width;
				}
			} 
			else 
			{
				// A positive deltaY means boxTwo's centre has the larger Y, so boxOne is placed at
				// smaller Y, flush against it, and flagged hittingDown. Player.Update clears that
				// flag.
				if( deltaY > 0 )
				{
					boxOne.Offset.Y = boxTwo.Y - boxOne.Height;
					boxOne.hittingDown = true;
				}
				else
				{
					boxOne.Offset.Y = boxTwo.Y + boxTwo.Height;
					boxOne.hittingUp = true;
				}
			}

			return true;
		}
	}
}
