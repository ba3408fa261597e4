// Stand-in for the Aiv.Audio library (an audio device), not the library itself. There is no
// speaker: a source prints what it plays and what it starts streaming.
using System;
using System.Globalization;
using System.IO;

namespace Aiv.Audio
{
	public class AudioClip
	{
		internal string fileName;

		/// <summary>
		/// Reads the WAV file; a missing file throws.
		/// </summary>
		public AudioClip(string fileName)
		{
			File.ReadAllBytes(fileName);
			this.fileName = fileName;
		}

		/// <summary>
		/// Nothing to rewind: there is no playback position without a speaker.
		/// </summary>
		public void Rewind()
		{
		}
	}

	public class AudioSource : IDisposable
	{
		private AudioClip streaming;
		private bool disposed;

		public AudioSource(int channels)
		{
			Volume = 1;
		}

		public float Volume { get; set; }

		public void Play(AudioClip clip, bool loop)
		{
			if (!disposed)
			{
				Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "play {0} volume {1}", clip.fileName, Volume));
			}
		}

		/// <summary>
		/// Called every frame; prints only when this source starts streaming a clip that it was not
		/// streaming.
		/// </summary>
		public void Stream(AudioClip clip, float deltaTime, bool loop)
		{
			if (disposed)
			{
				return;
			}
			if (clip != streaming)
			{
				Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "stream {0} volume {1}", clip.fileName, Volume));
				streaming = clip;
			}
		}

		public void Dispose()
		{
			disposed = true;
		}
	}
}
