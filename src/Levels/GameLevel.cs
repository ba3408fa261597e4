/*
 * Base of every screen: subclasses supply per-frame Update, Draw and Input, share the sprite,
 * texture and theme fields, and each gets its own AudioSource when constructed.
 */
using Aiv.Fast2D;
using Aiv.Audio;
using OpenTK;

namespace ggj_2017.Levels
{
    //Classe base di tutti i livelli.
    public abstract class GameLevel
    {
        public Sprite sprite;
        public Texture texture;

        public AudioSource source;
        public AudioClip theme;

        public abstract void Update();
        public abstract void Draw();
        public abstract void Input();

        public GameLevel ()
        {
            source = new AudioSource (3);
        }
           
    }
}
