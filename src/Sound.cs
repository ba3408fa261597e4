/*
 * Loads every sound clip into one static name-to-clip table the first time Sound is used and hands
 * clips out by name. Levels fetch their themes here and stream them through their own AudioSource.
 * A single static AudioSource, noteSource, is created alongside the table and shared by whoever
 * uses it.
 */
using System.Collections.Generic;
using Aiv.Audio;
using ggj_2017;

namespace ggj_2017
{
    public static class Sound
    {
        /// <summary>
        /// Created during type initialization, so it exists as soon as Sound is first touched, even
        /// by a GetAudio call.
        /// </summary>
        public static AudioSource noteSource = new AudioSource (3);
        public static Dictionary<string, AudioClip> tunes = new Dictionary<string, AudioClip>();
       
        /// <summary>
        /// Dictionary.Add throws on a repeated key, so every name must be unique. The "a" and "b"
        /// banks each run from 1 to 16 with no gaps.
        /// </summary>
        static Sound()
        {
            tunes.Add("MenuTheme", new AudioClip("Assets/sounds/Ending level audiotrack.wav"));
            tunes.Add("WhiteNoise", new AudioClip("Assets/sounds/WNoise_audio.wav"));
            tunes.Add("GameOverTheme", new AudioClip("Assets/sounds/Ending level audiotrack loop.wav"));

            // Keys are case-sensitive, so lookups must spell "a1" exactly as here.
            tunes.Add ("a1", new AudioClip ("Assets/sounds/a1.wav"));
            tunes.Add ("a2", new AudioClip ("Assets/sounds/a2.wav"));
            tunes.Add ("a3", new AudioClip ("Assets/sounds/a3.wav"));
            tunes.Add ("a4", new AudioClip ("Assets/sounds/a4.wav"));
            tunes.Add ("a5", new AudioClip ("Assets/sounds/a5.wav"));
            tunes.Add ("a6", new AudioClip ("Assets/sounds/a6.wav"));
            tunes.Add ("a7", new AudioClip ("Assets/sounds/a7.wav"));
            tunes.Add ("a8", new AudioClip ("Assets/sounds/a8.wav"));
            tunes.Add ("a9", new AudioClip ("Assets/sounds/a9.wav"));
            tunes.Add ("a10", new AudioClip ("Assets/sounds/a10.wav"));
            tunes.Add ("a11", new AudioClip ("Assets/sounds/a11.wav"));
            tunes.Add ("a12", new AudioClip ("Assets/sounds/a12.wav"));
            tunes.Add ("a13", new AudioClip ("Assets/sounds/a13.wav"));
            tunes.Add ("a14", new AudioClip ("Assets/sounds/a14.wav"));
            tunes.Add ("a15", new AudioClip ("Assets/sounds/a15.wav"));
            tunes.Add ("a16", new AudioClip ("Assets/sounds/a16.wav"));


            tunes.Add ("b1", new AudioClip ("Assets/sounds/b1.wav"));
            tunes.Add ("b2", new AudioClip ("Assets/sounds/b2.wav"));
            tunes.Add ("b3", new AudioClip ("Assets/sounds/b3.wav"));
            tunes.Add ("b4", new AudioClip ("Assets/sounds/b4.wav"));
            tunes.Add ("b5", new AudioClip ("Assets/sounds/b5.wav"));
            tunes.Add ("b6", new AudioClip ("Assets/sounds/b6.wav"));
            tunes.Add ("b7", new AudioClip ("Assets/sounds/b7.wav"));
            tunes.Add ("b8", new AudioClip ("Assets/sounds/b8.wav"));
            tunes.Add ("b9", new AudioClip ("Assets/sounds/b9.wav"));
            tunes.Add ("b10", new AudioClip ("Assets/sounds/b10.wav"));
            tunes.Add ("b11", new AudioClip ("Assets/sounds/b11.wav"));
            tunes.Add ("b12", new AudioClip ("Assets/sounds/b12.wav"));
            tunes.Add ("b13", new AudioClip ("Assets/sounds/b13.wav"));
            tunes.Add ("b14", new AudioClip ("Assets/sounds/b14.wav"));
            tunes.Add ("b15", new AudioClip ("Assets/sounds/b15.wav"));
            tunes.Add ("b16", new AudioClip ("Assets/sounds/b16.wav"));

            tunes.Add ("error", new AudioClip ("Assets/sounds/ErrorSound.wav"));
        }

        /// <summary>
        /// Returns null for an unknown name instead of throwing. The names the levels pass,
        /// "MenuTheme" and "WhiteNoise", are both registered above.
        /// </summary>
        public static AudioClip GetAudio (string soundName)
        {
            if (tunes.ContainsKey (soundName)) {
                return tunes [soundName];
            }

            return null;
        }
    }
}
