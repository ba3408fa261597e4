/*
 * Credits screen: draws one credits image at the origin, streams the white-noise clip at half
 * volume, and goes back to a newly built menu when Return or joystick Back is pressed. The menu
 * calls init again before each visit, so the timers, audio source and clip position start over
 * every time.
 */
using Aiv.Audio;
using Aiv.Fast2D;
using ggj_2017.Levels;
using OpenTK;
using OpenTK.Input;

namespace ggj_2017.Screens
{
    public class Credits : GameLevel
    {
        public bool isButtonPressed;
        public float timer = 0f;
        public float maxTimer = 5f;

        public Sprite tile2;
        public Sprite tile3;
        public Sprite tile4;
        public Sprite tile5;

        public Texture t2;
        public Texture t3;
        public Texture t4;
        public Texture t5;

        public Credits()
        {
            init();
        }

        public void init()
        {
            t4 = GfxMng.GetTexture("creds4");
            tile4 = new Sprite(t4.Width, t4.Height);
            tile4.position = new Vector2(0);

            timer = 0;
            maxTimer = 5;
            theme = Sound.GetAudio("WhiteNoise");
            source = new AudioSource(3);
            source.Volume = 0.5f;
            // Rewinding makes each visit play the clip from its start rather than from where the
            // last visit left it.
            theme.Rewind();
            isButtonPressed = false;
        }

        public override void Draw()
        {
                tile4.DrawTexture(t4);
        }

        public override void Update()
        {
            source.Stream(theme, Game.window.deltaTime, true);

        }

        public override void Input()
        {
            // The isButtonPressed latch makes a held key act once. The check below clears it only
            // when both Return and joystick Back are up.
            if (!isButtonPressed)
            {
                if (Game.window.GetKey(KeyCode.Return) || Game.window.JoystickBack(0))
                {
                    // Disposes of this source when leaving; init makes a new one for the next visit.
                    source.Dispose();
                    Game.levels[0] = new MenuLevel();
                    Game.index = 0;
                    isButtonPressed = true;
                }
            }

            if (!Game.window.GetKey(KeyCode.Return) && !Game.window.JoystickBack(0))
            {
                isButtonPressed = false;
            }
        }
    }
}
