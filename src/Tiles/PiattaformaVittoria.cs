/*
 * Victory platform: a fixed "win" sprite at y -2359, with a gate image drawn directly on top of
 * it.
 */
using Aiv.Fast2D;
using OpenTK;

namespace ggj_2017.Tiles
{
    //classe che rappresenta la piattaforma di vittoria, erede della classe gameobject
    public class PiattaformaVittoria : GameObject
    {
        public Sprite cancello;

        public PiattaformaVittoria() : base(new Vector2(0, -2359f), "win", new Vector2(198, 79))
        {
            // No gravity and zero velocity keep the body where it starts.
            this.rigidBody = new RigidBody(new Vector2(this.sprite.position.X, this.sprite.position.Y), this, null);
            this.rigidBody.IsGravityAffected = false;
            this.rigidBody.Velocity = new Vector2(0, 0);



            cancello = new Sprite(198, 119);
            // The gate's top is 119 px above the platform sprite (-2478 when the sprite sits at
            // its given -2359), so its bottom edge meets the platform's top.
            cancello.position = new Vector2(this.sprite.position.X, this.sprite.position.Y - 119);
        }

        public override void Draw()
        {
            base.Draw();

            Texture t = GfxMng.GetTexture("cancello");
            cancello.DrawTexture(t);
        }

    }
}
