using System;
using System.Collections.Generic;
using Aiv.Fast2D;
using OpenTK;
using ggj_2017.Tiles;

namespace ggj_2017.Levels
{
    /// <summary>
    /// Main gameplay screen: player, platforms, rising noise, clouds and the win platform at the
    /// top.
    /// </summary>
    public class PlayLevel : GameLevel
    {
        public Player player;

        public WhiteNoise noise;

        public Sprite background;
        public Texture backgroundTexture;

        

        public PiattaformaVittoria vittoria;

        public float safeDistance;
        

        public CloudsMgr clouds;
        public TileManager tileManager;

        public PlayLevel()
        {
            PhysicsManager.RemoveAll();
            
            clouds = new CloudsMgr();

            tileManager = new TileManagerWithLevel();

            // Starts 150 px above the bottom of the window, at a size of 25×50.
            player = new Player(new Vector2(50, Game.window.Height-150), new Vector2(25, 50));

            vittoria = new PiattaformaVittoria();

            // Starts 400 px below the bottom of the window, so it only comes into view after
            // rising a while.
            noise = new WhiteNoise(new Vector2(-100, Game.window.Height + 400), new Vector2(0,0));


            backgroundTexture = GfxMng.GetTexture("bg1");
            // Background drawn at twice its texture size and moved up so it covers the whole climb
            // up to the win platform.
            background = new Sprite(backgroundTexture.Width*2, backgroundTexture.Height*2);
            background.position = new Vector2(0, -2568f);

            theme = Sound.GetAudio("WhiteNoise");
        }

        public override void Draw()
        {
            background.DrawTexture(backgroundTexture);
            clouds.Draw();
            player.Draw();
            foreach(Tile tile in tileManager.getPiattaformeVisibili())
            {
                tile.Draw();
            }
            vittoria.Draw();
            noise.Draw();
        }

        public override void Update()
        {
            clouds.Update();
            vittoria.Update();

            // The noise track volume depends on how close the noise is, set at the end of this
            // update.
            source.Stream(theme, Game.window.deltaTime, true);

            noise.Update();
            player.Update();
            // Collisions are resolved before physics integration, and platform checks only after
            // the tile manager updates.
            PhysicsManager.CheckCollision();
            PhysicsManager.Update();
            tileManager.aggiornaTile(Game.window.deltaTime, player.Position.Y + player.Height); //TileManager si aggiorna alla posizione del player
            List<Tile> visible =  tileManager.getPiattaformeVisibili(); //getPiattaformeVisibili rimuove le piattaforme che sono fuori dallo schermo
            PhysicsManager.CheckCollisionWithPlatform(visible);//Siccome provassimo a controllare la collisione con tutti i tile, chiaramente il framework non saprebbe da sostenere una cosa del genere, quindi ho fatto sto metodo

            foreach (Tile tile in visible)
            {
                tile.Update();
            }

            // Volume rises as the noise gets closer: at 350 px it is 0.5, at 0 px it is 1; from
            // 700 px on it stays at 0.
            safeDistance = Math.Abs(noise.Position.Y - player.position.Y);
            source.Volume = Math.Max(0, 1 - safeDistance / 700);
        }

        public override void Input()
        {
            player.Input();
        }
    }
}
