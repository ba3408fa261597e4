/*
 * Base for drawable game entities. It pairs a sprite and texture with an optional rigid body whose
 * position is copied onto the sprite each Update. An IsActive flag gates drawing, and an
 * overridable callback receives collisions.
 */
using Aiv.Fast2D;
using OpenTK;

namespace ggj_2017
{
	public class GameObject
	{
		public Sprite sprite;

		protected Texture texture;

		public RigidBody rigidBody;

		public Vector2 Position
		{ 
			get 
			{ 
				return sprite.position; 
			} 
			protected set 
			{ 
				sprite.position = value; 
			} 
		}

		public float Width
		{
			get
			{
				return sprite.Width;
			}
		}

		public float Height
		{
			get
			{
				return sprite.Height;
			}
		}

		public bool IsActive
		{
			get;
			set;
		}

		public GameObject(Vector2 position, string textureName, Vector2 SpriteDimension)
		{
			texture = GfxMng.GetTexture(textureName);
			sprite = new Sprite (SpriteDimension.X, SpriteDimension.Y);
			Position = position;

			IsActive = true;
		}

		public virtual void Draw()
		{
			if (IsActive) 
			{
				sprite.DrawTexture (texture);
			}
		}

		public virtual void Update()
		{
			// Objects without a rigid body keep whatever sprite position they were given.
			if (rigidBody != null) 
			{
				sprite.position = rigidBody.Position;
			}
		}

		/// <summary>
		/// PhysicsManager calls this on contact; the base version ignores it.
		/// </summary>
		public virtual void OnCollide( GameObject other )
		{

		}
	}
}
