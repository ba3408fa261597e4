/*
 * Game-over screen: draws its image shifted 100 px up and keeps the camera at the origin. On
 * Return or joystick Start it replaces the menu and play levels with new ones before returning to
 * slot 0. Reset instead puts the existing PlayLevel back into a starting state.
 */
using Aiv.Fast2D;
using ggj_2017.Levels;
using OpenTK;
using OpenTK.Input;

namespace ggj_2017.Screens
{
    public class GameOverLevel : GameLevel
    {
        public bool isButtonPressed;

        public GameOverLevel()
        {
            sprite = new Sprite(Game.window.Width, Game.window.Height);
            sprite.position = new Vector2(0, -100);
            texture = GfxMng.GetTexture("over");
        }

        public override void Draw()
        {
            sprite.DrawTexture(texture);
        }

        public override void Update()
        {
            // This is set every frame so the screen image is drawn against an unscrolled camera.
            Game.camera.position = new Vector2(0, 0);

        }

        public override void Input()
        {
            if(Game.window.GetKey(KeyCode.Return) || Game.window.JoystickStart(0))
            {
                if(!isButtonPressed)
                {
                    Game.levels[0] = new MenuLevel();
                    Game.levels[1] = new PlayLevel();
                    Game.index = 0;

                    isButtonPressed = false;
                }
            }
            else
            {
                isButtonPressed = false;
            }
        }

        /// <summary>
        /// Rebuilds the tiles and the white noise, places the player 250 px above the window bottom
        /// with zero velocity and rotation, and reactivates it. It needs Game.levels[1] to hold a
        /// PlayLevel.
        /// </summary>
        public static void Reset()
        {
            (Game.levels[1] as PlayLevel).tileManager = new Tiles.TileManagerWithLevel();
            (Game.levels[1] as PlayLevel).player.rigidBody.Position = new Vector2(50, Game.window.Height-250);
            (Game.levels[1] as PlayLevel).player.rigidBody.SetXvelocity(0);
            (Game.levels[1] as PlayLevel).player.rigidBody.SetYvelocity(0);
            (Game.levels[1] as PlayLevel).player.sprite.EulerRotation = 0;
            (Game.levels[1] as PlayLevel).player.IsActive = true;
            (Game.levels[1] as PlayLevel).noise = new WhiteNoise(new Vector2(0, Game.window.Height + 400), new Vector2(0, 0));
        }

    }
}
