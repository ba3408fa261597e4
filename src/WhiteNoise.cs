/*
 * The rising white-noise hazard: three wide noise layers climb together at 32.5 px/s. Meanwhile
 * the base sprite and the second layer sway in opposite directions on a 5 s cycle, while the third
 * layer does not move sideways.
 */
using Aiv.Fast2D;
using OpenTK;

namespace ggj_2017
{
    public class WhiteNoise : GameObject
    {
        public float speed;
        public Sprite Two;
        public Texture Twot;
        public Sprite Three;

        public float timer;
        public float maxTime;


        public WhiteNoise(Vector2 position, Vector2 velocity) : base (position,"wn",new Vector2(Game.window.Width*2,200))
        {
            // Negative because moving up the screen means decreasing y.
            speed = -32.5f;
            Twot = GfxMng.GetTexture("wnTwo");
            Two = new Sprite(Game.window.Width*3, 200);
            Two.position = new Vector2(position.X-200, position.Y);

            Three = new Sprite(Game.window.Width*3, Twot.Height);
            Three.position = new Vector2(position.X, position.Y+100);

            timer = 5f;
            maxTime = 5f;

        }

        public override void Draw()
        {
            base.Draw();

            Two.DrawTexture(Twot);
            Three.DrawTexture(Twot);
        }

        public override void Update()
        {
            base.Update();

            sprite.position.Y += speed * Game.window.deltaTime;
            Two.position.Y += speed * Game.window.deltaTime;
            Three.position.Y += speed * Game.window.deltaTime;
            // timer counts down from 5. From 5 to 2.5 the base sprite moves left and layer two
            // moves right at 40 px/s; then they swap until 0, so each travels 100 px and back. At
            // or below 0 the timer resets without any sway that frame.
            if (timer <= 2.5f && timer>0f)
            {
                sprite.position.X +=40f * Game.window.deltaTime;
                Two.position.X -=40f * Game.window.deltaTime;
            }
            else if (timer >= 2.5 && timer<=5f)
            {
                sprite.position.X -=40f * Game.window.deltaTime;
                Two.position.X +=40f * Game.window.deltaTime;
            }
            else if(timer <= 0f)
            {
                timer = 5f;
            }

            timer -= Game.window.deltaTime;

        }
    }
}
