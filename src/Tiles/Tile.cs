/*
 * Represents a platform tile with a fixed, gravity-free rigid body, whose sprite frame is picked
 * from a countdown timer. A tile built with a sound name starts its timer at 3.3 seconds and steps
 * through four horizontal frames as the timer falls; the timer only moves when the owner calls
 * diminuisciTempo. A tile built without a sound name lets Draw run its own timer, alternating two
 * frames in a loop. tempoRimasto exposes the timer, so an owner can drop the tile once it reaches
 * zero.
 */
using Aiv.Audio;
using Aiv.Fast2D;
using OpenTK;
using OpenTK.Audio;
using OpenTK.Input;
using System;

namespace ggj_2017.Tiles
{
    public class Tile : GameObject
    {
        private float tempoPassato;

        private AudioClip audio;
        private AudioSource player;

        private float tempoPassatoMax = 3.3f;

        /// <summary>
        /// Left empty by the three-argument constructor, which sends Draw to the looping two-frame
        /// branch and makes playNota do nothing.
        /// </summary>
        private string nomeAudio = "";

        public Tile(Vector2 position, String textureName,Vector2 SpriteDimension , String nomeAudio) : base(position, textureName , SpriteDimension)
        {
            this.nomeAudio = nomeAudio;
            sprite = new Sprite(SpriteDimension.X, SpriteDimension.Y);
            sprite.position = position;
            // Starting at the maximum makes the first quarter, frame 0, appear first.
            tempoPassato = tempoPassatoMax;

            rigidBody = new RigidBody(new Vector2(sprite.position.X,sprite.position.Y),this,true);
            // Platforms hang in place; the true flag keeps them out of PhysicsManager's body list.
            rigidBody.IsGravityAffected = false;
            rigidBody.Velocity = new Vector2(0, 0);
        }

        public Tile(Vector2 position, String textureName, Vector2 SpriteDimension) : base(position, textureName, SpriteDimension)
        {
            sprite = new Sprite(SpriteDimension.X, SpriteDimension.Y);
            sprite.position = position;

            rigidBody = new RigidBody(new Vector2(sprite.position.X, sprite.position.Y), this, true);
            rigidBody.IsGravityAffected = false;
            rigidBody.Velocity = new Vector2(0, 0);

            // Frame 0 shows only while the timer is above 0.33, about the first 0.07 seconds of
            // each 0.4-second cycle; frame 1 fills the rest.
            tempoPassato = 0.4f;
        }

        public override void Draw()
        {
            if (nomeAudio.Equals(""))
            {
                // For soundless tiles the timer advances once per Draw call, so the animation
                // speed depends on how often Draw runs.
                tempoPassato -= Game.window.deltaTime;

                if (tempoPassato > 0.33f)
                {
                    sprite.DrawTexture(texture, 0, 0, (int)sprite.Width, (int)sprite.Height);
                }
                else
                {
                    sprite.DrawTexture(texture, (int)sprite.Width, 0, (int)sprite.Width, (int)sprite.Height);
                }

                if (tempoPassato <= 0)
                {
                    tempoPassato = 0.4f;
                }
            }
            else
            {
                // With a maximum of 3.3 the limits are 2.475, 1.65 and 0.825. For example, a timer
                // of 2.0 selects frame 1 at x = Width, and any value below 0.825, including
                // negatives, stays on frame 3.
                if(tempoPassato >= 3 * tempoPassatoMax / 4)
                {
                    sprite.DrawTexture(texture, 0, 0, (int)sprite.Width, (int)sprite.Height);
                }
                else if(tempoPassato >= tempoPassatoMax / 2 && tempoPassato < 3 * tempoPassatoMax / 4)
                {
                    sprite.DrawTexture(texture, (int)sprite.Width, 0, (int)sprite.Width, (int)sprite.Height);
                }
                else if(tempoPassato >= tempoPassatoMax / 4 && tempoPassato < tempoPassatoMax / 2 )
                {
                    sprite.DrawTexture(texture, (int)sprite.Width * 2, 0, (int)sprite.Width, (int)sprite.Height);
                }
                else
                {
                    sprite.DrawTexture(texture, (int)sprite.Width * 3, 0, (int)sprite.Width, (int)sprite.Height);
                }
            }
        }

        public void playNota()
        {
            if (!nomeAudio.Equals(""))
            {
                audio = Sound.GetAudio(nomeAudio);
                player = new AudioSource(3);
                player.Volume = 1.8f;

                player.Play(audio, false);
            }
        }

        /// <summary>
        /// This is the only place where a sound tile's timer decreases; Draw only reads it.
        /// </summary>
        public void diminuisciTempo(float secondiPassati)
        {
            tempoPassato -= secondiPassati;
        }
        
        public float tempoRimasto()
        {
            return tempoPassato;
        }

        public int getY()
        {
            // Truncates the float position to whole pixels for distance checks.
            return (int)sprite.position.Y;
        }

        public RigidBody getRigidBody()
        {
            return rigidBody;
        }
    }
}
