/*
 * Plays the ending over the current PlayLevel's background, victory platform and player, all
 * reached through Game.levels[1]. Update scrolls the camera up, runs the timers and moves the
 * player sprite. Draw chooses a backdrop by elapsed time and also advances the player's animation
 * frame. When the falling sprite reaches y -1700, new menu and play levels are built and slot 0
 * resumes.
 */
using Aiv.Fast2D;
using ggj_2017.Tiles;
using ggj_2017.Levels;
using OpenTK;

namespace ggj_2017.Screens
{
    public class GameWonLevel : GameLevel
    {
        /// <summary>
        /// Frame counter across three sprite strips: 0–18 index "burn", 19–25 index "walk", 26–31
        /// index "suicide".
        /// </summary>
        public int index = 0;
        public bool isButtonPressed;
        /// <summary>
        /// timer paces animation frames and is zeroed on each step. timerBack only grows and picks
        /// the backdrop. timeCamera delays the camera scroll.
        /// </summary>
        public float timer;
        public float timerBack = 0;

        public Sprite endB = new Sprite(512,600);

        /// <summary>
        /// aspettaCamera turns on once the camera starts scrolling and enables the full animation.
        /// cadi turns on when the player enters the drop zone past the platform.
        /// </summary>
        public bool aspettaCamera;
        public float timeCamera;
        public bool cadi;

        public GameWonLevel()
        {
            endB.position = new Vector2(0, -2568f);
        }

        public override void Draw()
        {
            (Game.levels[1] as PlayLevel).background.DrawTexture((Game.levels[1] as PlayLevel).backgroundTexture);
            (Game.levels[1] as PlayLevel).vittoria.Draw();
            if(aspettaCamera)
            {
                // Backdrops change every 0.5 s. For example, timerBack 1.2 falls in [1, 1.5) and
                // shows "end2". Below 0.5 no backdrop is drawn, and from 5 on "end10" stays.
                if(timerBack >=0.5f && timerBack<1)
                {
                    endB.DrawTexture(GfxMng.GetTexture("end1"));
                }
                else if(timerBack >= 1f && timerBack < 1.5f)
                {
                    endB.DrawTexture(GfxMng.GetTexture("end2"));
                }
                else if(timerBack >= 1.5 && timerBack < 2f)
                {
                    endB.DrawTexture(GfxMng.GetTexture("end3"));
                }
                else if (timerBack >= 2 && timerBack < 2.5f)
                {
                    endB.DrawTexture(GfxMng.GetTexture("end4"));
                }
                else if (timerBack >= 2.5f && timerBack < 3f)
                {
                    endB.DrawTexture(GfxMng.GetTexture("end5"));
                }
                else if (timerBack >= 3 && timerBack < 3.5f)
                {
                    endB.DrawTexture(GfxMng.GetTexture("end6"));
                }
                else if (timerBack >= 3.5f && timerBack < 4f)
                {
                    endB.DrawTexture(GfxMng.GetTexture("end7"));
                }
                else if (timerBack >= 4 && timerBack < 4.5f)
                {
                    endB.DrawTexture(GfxMng.GetTexture("end8"));
                }
                else if (timerBack >= 4.5 && timerBack < 5f)
                {
                    endB.DrawTexture(GfxMng.GetTexture("end9"));
                }
                else if (timerBack >= 5f)
                {
                    endB.DrawTexture(GfxMng.GetTexture("end10"));
                }

                // Source rectangles step 32 px per frame, or 38 px for "suicide". For example,
                // index 5 reads x 160 of "burn", index 21 reads x 64 of "walk", and index 31 reads
                // x 190 of "suicide".
                if (index <= 18)
                {
                    (Game.levels[1] as PlayLevel).player.sprite.DrawTexture(GfxMng.GetTexture("burn"), index * 32, 0, 31, 32);


                }
                else if (index > 18 && index < 26)
                {

                    if (!(Game.levels[1] as PlayLevel).player.isRight)
                    {
                        (Game.levels[1] as PlayLevel).player.sprite.FlipX = true;
                    }
                    (Game.levels[1] as PlayLevel).player.sprite.DrawTexture(GfxMng.GetTexture("walk"), (index - 19) * 32, 0, 32, 32);

                }
                else if (index > 25)
                {
                    if (!(Game.levels[1] as PlayLevel).player.isRight)
                    {
                        (Game.levels[1] as PlayLevel).player.sprite.FlipX = true;
                    }
                    (Game.levels[1] as PlayLevel).player.sprite.DrawTexture(GfxMng.GetTexture("suicide"), (index - 26) * 38, 0, 38, 32);
                }

                // "burn" steps every 0.25 s up to 18. Then come 0.4 s steps in which 26 wraps back
                // to 19 unless cadi is set. "suicide" steps every 0.6 s and holds at 31.
                if (timer >= 0.25 && index < 18)
                {
                    index++;
                    timer = 0f;
                }
                else if (index >= 18 && timer >= 0.4f && index < 26)
                {
                    // With cadi set, any walk frame goes straight to 26 on its next step; for
                    // example, index 22 becomes 25 and then 26.
                    if(cadi)
                    {
                        index = 25;
                    }
                    index++;
                    timer = 0f;
                    if (index == 26 && !cadi)
                    {
                        index = 19;
                    }
                }
                else if (index >= 26 && timer >= 0.6f)
                {
                    index++;
                    timer = 0f;
                    if (index > 31)
                    {
                        index = 31;
                    }
                }
            }
            else
            {
                (Game.levels[1] as PlayLevel).player.sprite.DrawTexture(GfxMng.GetTexture("burn"), 0, 0, 31, 50);
            }
            

        }

        public override void Update()
        {
            // Scrolling starts after the first 0.01 s and moves 0.8 px per update, not per second,
            // so its speed follows the frame rate. The clamp stops it exactly at -2568.
            if (timeCamera > 0.01f && Game.camera.position.Y>(-2568f))
            {
                Game.camera.position.Y -= 0.8f;
                aspettaCamera = true;
                if(Game.camera.position.Y <= (-2568f))
                {
                    Game.camera.position.Y = (-2568f);
                }
            }
            timeCamera += Game.window.deltaTime;
            timerBack += Game.window.deltaTime;
            
                    timer += Game.window.deltaTime;
                    if (index > 18 && index < 26)
                    {
                        (Game.levels[1] as PlayLevel).player.sprite.position.X += 22 * Game.window.deltaTime;
                    }
                    // Between 225 and 265 px right of the victory platform's left edge, the player
                    // gets an extra 15 px/s and cadi is set, which starts the fall animation.
                    if ((Game.levels[1] as PlayLevel).player.sprite.position.X >= (Game.levels[1] as PlayLevel).vittoria.sprite.position.X +225 && (Game.levels[1] as PlayLevel).player.sprite.position.X <(Game.levels[1] as PlayLevel).vittoria.sprite.position.X + 265)
                    {
                        (Game.levels[1] as PlayLevel).player.sprite.position.X += 15f * Game.window.deltaTime;
                        cadi = true;
                    }

                    // Past 265 px the sprite drops at 100 px/s (subtracting -100 raises y) and
                    // drifts right at 10 px/s.
                    if ((Game.levels[1] as PlayLevel).player.sprite.position.X >= (Game.levels[1] as PlayLevel).vittoria.sprite.position.X + 265)
                    {
                        (Game.levels[1] as PlayLevel).player.sprite.position.Y -= -100 * Game.window.deltaTime;
                        (Game.levels[1] as PlayLevel).player.sprite.position.X += 10 * Game.window.deltaTime;
                    }

                    if ((Game.levels[1] as PlayLevel).player.sprite.position.Y >= -1700f)
                    {
                        Game.camera.position = new Vector2(0, 0);
                        Game.levels[0] = new MenuLevel();
                        Game.levels[1] = new PlayLevel();
                        Game.index = 0;
                    }
        }

        public override void Input()
        {
           
        }

    }
}
