using OpenTK;

namespace ggj_2017
{
	/// <summary>
	/// Moves its owner by velocity and gravity and collides through a box of the owner's size.
	/// Tiles pass isTile true and stay out of PhysicsManager's list, which checks them apart.
	/// </summary>
	public class RigidBody
	{
		public Rect geometry;

		public GameObject Parent
		{
			get;
			private set;
		}

		public Vector2 Position
		{
			get;
			set;
		}

		public Vector2 Velocity
		{
			get;
			set;
		}

		public bool IsGravityAffected
		{
			get;
			set;
		}

		public RigidBody(Vector2 position, GameObject parent, bool? isTile = null)
		{
			Position = position;
			Parent = parent;
			geometry = new Rect (Vector2.Zero, parent.Width, parent.Height, this);

			if (isTile != true)
			{
				PhysicsManager.AddBody (this);
			}
		}

		public void SetXvelocity(float x)
		{
			Velocity = new Vector2 (x, Velocity.Y);
		}

		public void SetYvelocity(float y)
		{
			Velocity = new Vector2 (Velocity.X, y);
		}

		/// <summary>
		/// Gravity adds G to the Y velocity on each call, not scaled by frame time.
		/// </summary>
		public void Update()
		{
			if (IsGravityAffected)
			{
				SetYvelocity (Velocity.Y + PhysicsManager.G);
			}
			Position += Velocity * Game.window.deltaTime;
		}

		public bool isColliding(RigidBody other)
		{
			return geometry.Collide (other.geometry);
		}
	}
}
