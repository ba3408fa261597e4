/*
 * Shows the full-window menu image and streams the menu theme on a loop. It turns clicks, the
 * Space key or joystick buttons into a move to play, a move to the credits, or quitting.
 */
using Aiv.Audio;
using Aiv.Fast2D;
using ggj_2017.Screens;
using OpenTK;
using OpenTK.Input;

namespace ggj_2017.Levels
{
    public class MenuLevel : GameLevel
    {
        public bool isButtonPressed;
        public AudioClip theme2;
        public MenuLevel() 
        {
            sprite = new Sprite(Game.window.Width, Game.window.Height);
            texture = GfxMng.GetTexture("menu");

            theme2 = Sound.GetAudio("MenuTheme");

        }

        public override void Draw()
        {
            sprite.DrawTexture(texture);
        }

        public override void Update()
        {
            source.Stream(theme2, Game.window.deltaTime ,true);

        }

        public override void Input()
        {
            
            // The start region is x 200–320, y 320–355 in window pixels, and Space or joystick A
            // also start. Fresh game-over and game-won screens are built first so each begins from
            // its initial state.
            if (Game.window.GetKey(KeyCode.Space) || (Game.window.mouseLeft && Game.window.mousePosition.X >= 200 && Game.window.mousePosition.Y >= 320 && Game.window.mousePosition.X <= 320 && Game.window.mousePosition.Y <= 355) || Game.window.JoystickA(0))
            {
                Game.levels[2] = new GameOverLevel();
                Game.levels[3] = new GameWonLevel();

                Game.index = 1;
                source.Dispose();
               
            }else if (Game.window.mouseLeft && Game.window.mousePosition.X >= 200 && Game.window.mousePosition.Y >= 380 && Game.window.mousePosition.X <= 325 && Game.window.mousePosition.Y <= 415 || Game.window.JoystickY(0))
            {
                (Game.levels[4] as Credits).init();
                // Because && binds before ||, joystick Y alone leads here whatever the mouse is
                // doing. The init call just above rebuilds the credits' sound and rewinds its
                // theme.
                Game.index = 4;
                source.Dispose();
            }else if (Game.window.mouseLeft && Game.window.mousePosition.X >= 200 && Game.window.mousePosition.Y >= 440 && Game.window.mousePosition.X <= 315 && Game.window.mousePosition.Y <= 475 || Game.window.JoystickX(0))
            {
                Game.window.opened = false;
            }
        }
    }
}
