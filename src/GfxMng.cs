/*
 * Loads every image the game uses into one static name-to-texture table and hands textures out by
 * name. The static constructor fills the table once, before the first use of GfxMng, so each
 * texture is loaded a single time and then shared by all callers. The menu, logo, credits, ending,
 * victory platform and white-noise code pass only keys registered here.
 */
using Aiv.Fast2D;
using System.Collections.Generic;
using OpenTK;
using OpenTK.Input;

namespace ggj_2017
{
    public static class GfxMng
    {
        /// <summary>
        /// Public and mutable, so any code can add or replace entries at run time. Keys use the
        /// default case-sensitive comparison, so "playerUP" and "playerup" would be different
        /// entries.
        /// </summary>
        public static Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
        /// <summary>
        /// Dictionary.Add throws on a repeated key, so each name below must be unique. Two keys may
        /// still point at the same file, as "piattaforma" and "platf" do, and each gets its own
        /// loaded Texture.
        /// </summary>
        static GfxMng()
        {
            textures.Add("bg1", new Texture("Assets/background/completo.png"));

            textures.Add("cloud1", new Texture("Assets/nuvola1.png"));
            textures.Add("cloud2", new Texture("Assets/nuvole2.png"));
            textures.Add("cloud3", new Texture("Assets/prenuvole.png"));
            textures.Add("cloud4", new Texture("Assets/prenuvole1.png"));

            textures.Add("playerUP", new Texture("Assets/Player/up.png"));
            textures.Add("playerDOWN", new Texture("Assets/Player/down.png"));
            textures.Add("playerCROUCH", new Texture("Assets/Player/crouch.png"));

            textures.Add("piattaforma", new Texture("Assets/Piattaforma.png"));
            textures.Add("cassa", new Texture("Assets/amplatform.png"));

            textures.Add("greek1", new Texture("Assets/upgreek1.png"));
            textures.Add("greek2", new Texture("Assets/upgreek2.png"));
            textures.Add("greek3", new Texture("Assets/upgreek3.png"));
            textures.Add("greek4", new Texture("Assets/upgreek4.png"));
            textures.Add("wing1", new Texture("Assets/upwings1.png"));
            textures.Add("wing2", new Texture("Assets/upwings2.png"));
            textures.Add("wing3", new Texture("Assets/upwings3.png"));
            textures.Add("wing4", new Texture("Assets/upwings4.png"));
            textures.Add("wing5", new Texture("Assets/upwings5.png"));

            textures.Add("greekDown", new Texture("Assets/downgreek4.png"));
            textures.Add("wingDown", new Texture("Assets/downwings5.png"));

            textures.Add("burn", new Texture("Assets/burn.png"));
            textures.Add("suicide", new Texture("Assets/suicide.png"));
            textures.Add("walk", new Texture("Assets/walk.png"));

            // The ten ending backdrops are numbered so GameWonLevel can step through them in
            // order, one every half second.
            textures.Add("end1", new Texture("Assets/end1.png"));
            textures.Add("end2", new Texture("Assets/end2.png"));
            textures.Add("end3", new Texture("Assets/end3.png"));
            textures.Add("end4", new Texture("Assets/end4.png"));
            textures.Add("end5", new Texture("Assets/end5.png"));
            textures.Add("end6", new Texture("Assets/end6.png"));
            textures.Add("end7", new Texture("Assets/end7.png"));
            textures.Add("end8", new Texture("Assets/end8.png"));
            textures.Add("end9", new Texture("Assets/end9.png"));
            textures.Add("end10", new Texture("Assets/end10.png"));

            textures.Add("platf", new Texture("Assets/Piattaforma.png"));

            textures.Add("wn", new Texture("Assets/white noise 2.png"));
            textures.Add("wnTwo", new Texture("Assets/white noise 1.png"));

            textures.Add("win", new Texture("Assets/win_platform.png"));

            textures.Add("cancello", new Texture("Assets/cancello.png"));
            textures.Add("menu", new Texture("Assets/MENUSCALED.png"));
            textures.Add("over", new Texture("Assets/GAMEOVERSCALED.png"));
            textures.Add("creds4", new Texture("Assets/TITOLIDICODA.png"));
            textures.Add("logo", new Texture("Assets/Logo.png"));

        }

        /// <summary>
        /// Looks the name up and returns null for an unknown name instead of throwing, so a
        /// misspelled key shows up only where the result is used.
        /// </summary>
        public static Texture GetTexture(string textureName)
        {
            if(textures.ContainsKey(textureName))
            {
                return textures[textureName];
            }

            return null;
        }
    }
}
