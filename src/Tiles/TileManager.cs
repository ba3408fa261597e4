/*
 * Schedules timed platforms per level from the player's vertical position. Subclasses supply four
 * things: each level's list of tiles paired with delays in seconds, the permanent tiles, the
 * checkpoint y values and the mapping from y to level. On each update, scheduled delays count
 * down. A tile whose delay is due moves to the active list and plays its note, and active tiles
 * leave once their own timer runs out. The level is reloaded when the player drops to a lower
 * level, when the schedule runs dry, or when the player stands on a checkpoint with no active tile
 * nearby.
 */
using Aiv.Audio;
using OpenTK;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ggj_2017.Tiles
{
    public abstract class TileManager
    {
        private List<Pair<Tile, float>> tilesDaTemporizzare = new List<Pair<Tile, float>>();
        private List<Tile> tilesAttuali = new List<Tile>();

        protected List<Tile> tileFisse;

        /// <summary>
        /// The starting y also selects the level that the constructor first loads.
        /// </summary>
        private float yPosPrecedente = Game.window.Height - 150;

        private const int DISTANZA_DA_TILE = 250;

        private AudioClip audio;
        private AudioSource player;

        private int livelloMesso;

        protected List<int> posizioniCheckPoint;

        protected abstract List<Pair<Tile, float>> getTilesLivello(int livello);
        
        protected abstract void impostaTileFisse();

        protected abstract void impostaPosizioniCheckPoint();

        protected abstract int getLivello(float yPos);

        public TileManager()
        {
            audio = Sound.GetAudio("error");
            // These abstract calls run before any derived constructor body, so the overrides must
            // not rely on state that the subclass sets up there.
            impostaPosizioniCheckPoint();
            impostaTileFisse();
            resettaLivello(yPosPrecedente);
        }

        public void aggiornaTile(float secondiPassati , float yPos)
        {
            // If the level is unchanged, timers advance unless a reset condition holds. If the
            // level changed, a reload happens only when the new level is below the loaded one, so
            // climbing keeps the current schedule running.
            if (!controllaSeLivelloCambiato(yPos))
            {
                if (!controllaSeResettareLivello(yPos) && !controllaFinito())
                {
                    aggiornaPiattaformeDaMostrare(secondiPassati, yPos);
                    aggiornaTempoPiattaformeAttuali(secondiPassati);
                }
                else
                {
                    resettaLivello(yPos);
                }
            }
            else if (getLivello(yPos) < this.livelloMesso)
            {
                    resettaLivello(yPos);
            }

            // Always updated, so a level change is seen on exactly one call.
            yPosPrecedente = yPos;
        }

        public List<Tile> getPiattaformeVisibili()
        {
            // Fixed tiles come first, then active ones, in a new list on each call.
            List<Tile> tilesDaMostrare = new List<Tile>();
            foreach(Tile tile in tileFisse)
            {
                tilesDaMostrare.Add(tile);
            }

            foreach(Tile tile in tilesAttuali)
            {
                tilesDaMostrare.Add(tile);
            }
            return tilesDaMostrare;
        }

        private bool controllaFinito()
        {
            if (tilesDaTemporizzare.Count <= 0 && tilesAttuali.Count <= 0)
                return true;

            return false;
        }

        private bool controllaSeLivelloCambiato(float yPos)
        {
            return getLivello(yPos) != getLivello(yPosPrecedente);
        }

        private bool controllaSeResettareLivello( float yPos)
        {
            // The checkpoint window is exclusive at ±20: a checkpoint at 500 matches y values 481
            // through 519.
            if (checkInsideCheck((int)yPos) && tilesAttuali.Count > 0)
            {
                bool tileSoleDopoCheck = true;

                foreach(Tile tile in tilesAttuali)
                {
                    // Any active tile within 250 pixels vertically cancels the reset; otherwise
                    // the error clip plays quietly and the level reloads.
                    if (Math.Abs(yPos - tile.getY()) < DISTANZA_DA_TILE)
                        tileSoleDopoCheck = false;
                }

                if (tileSoleDopoCheck)
                {
                    player = new AudioSource(3);
                    player.Volume = 0.2f;
                    player.Play(audio, false);
                }

                return tileSoleDopoCheck;
            }
            else
                return false;
        }

        private bool checkInsideCheck(int yPos)
        {
            bool b = false;
            foreach (int posizione in posizioniCheckPoint)
            {
                if (yPos > posizione - 20 && yPos < posizione + 20)
                {
                    b = true;
                }
            }
            return b;
        }
        
        private void aggiornaPiattaformeDaMostrare(float secondiPassati , float yPos)
        {
            foreach (Pair<Tile, float> coppia in tilesDaTemporizzare)
            {
                coppia.Second -= secondiPassati;

                // A tile becomes active on the update where its delay first reaches zero or below,
                // and its note sounds at that moment.
                if (coppia.Second <= 0)
                {
                    tilesAttuali.Add(coppia.First);
                    coppia.First.playNota();
                }
            }

            // Due entries are removed after the loop, because changing a list inside its own
            // foreach throws.
            tilesDaTemporizzare.RemoveAll((Pair<Tile, float> tile) => tile.Second <= 0);
        }
        
        private void aggiornaTempoPiattaformeAttuali(float secondiPassati)
        {
            foreach (Tile tile in tilesAttuali)
            {
                tile.diminuisciTempo(secondiPassati);
            }

            tilesAttuali.RemoveAll((Tile tile) => tile.tempoRimasto() <= 0);
        }

        public void resettaLivello(float yPos)
        {
            // The returned list is stored and its entries are decremented and removed in place, so
            // a level replays its timing only if getTilesLivello returns fresh entries on each
            // call.
            tilesDaTemporizzare = getTilesLivello(getLivello(yPos));
            tilesAttuali = new List<Tile>();
            this.livelloMesso = getLivello(yPos);
        }
    }
}
