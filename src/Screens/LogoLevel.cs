/*
 * Splash screen: draws the logo over the whole window and takes no input. After its 2 s countdown
 * reaches zero, it sets Game.index to 0, the slot where the menu is kept.
 */
using Aiv.Fast2D;
using ggj_2017.Levels;

namespace ggj_2017.Screens
{
    public class LogoLevel : GameLevel
    {
        public float timer = 2f;
        public LogoLevel()
        {
            sprite = new Sprite(Game.window.Width, Game.window.Height);
            texture = GfxMng.GetTexture("logo");
        }

        public override void Draw()
        {
            sprite.DrawTexture(texture);
        }

        public override void Update()
        {
            timer -= Game.window.deltaTime;

            if(timer <= 0)
            {
                Game.index = 0;
            }
        }

        public override void Input()
        {
            
        }
    }
}
