// Stand-in for the Aiv.Fast2D library (a renderer with its input devices), not the library itself.
// There is no screen: the window reads its input from a script on standard input and prints the
// texture draws of each frame instead of showing them.
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using OpenTK;

namespace Aiv.Fast2D
{
	public enum KeyCode { Space, F, Left, Right, Return }

	/// <summary>
	/// Input script, one line at a time: the names held down, then optionally a number of frames
	/// (1 when left out). "-" holds nothing; "Mouse X Y" holds the left button at that point.
	/// </summary>
	public class Window
	{
		/// <summary>
		/// What the current frame drew, a line for each DrawTexture call.
		/// </summary>
		internal static List<string> drawn = new List<string>();

		private static readonly HashSet<string> names = new HashSet<string>(Enum.GetNames(typeof(KeyCode)))
		{
			"-", "Mouse", "JoystickA", "JoystickX", "JoystickY", "JoystickBack", "JoystickStart", "TriggerLeft", "TriggerRight"
		};

		public bool opened = true;

		private HashSet<string> held = new HashSet<string>();
		private int framesLeft;
		private int frame;

		public Window(int width, int height, string title, bool fullScreen)
		{
			Width = width;
			Height = height;
		}

		public int Width { get; private set; }
		public int Height { get; private set; }
		public bool IsOpened { get { return opened; } }
		public float deltaTime { get { return 1f / 60f; } }
		public bool mouseLeft { get { return Held("Mouse"); } }
		public Vector2 mousePosition { get; private set; }

		public void SetIcon(string path)
		{
			File.ReadAllBytes(path);
		}

		public bool GetKey(KeyCode key) { return Held(key.ToString()); }
		public bool JoystickA(int index) { return Held("JoystickA"); }
		public bool JoystickX(int index) { return Held("JoystickX"); }
		public bool JoystickY(int index) { return Held("JoystickY"); }
		public bool JoystickBack(int index) { return Held("JoystickBack"); }
		public bool JoystickStart(int index) { return Held("JoystickStart"); }
		public int JoystickTriggerLeftRaw(int index) { return Held("TriggerLeft") ? 255 : 0; }
		public int JoystickTriggerRightRaw(int index) { return Held("TriggerRight") ? 255 : 0; }

		/// <summary>
		/// Ends the frame: once the script line has run its frames, prints what this frame drew and
		/// reads the next line. At the end of the input the window closes.
		/// </summary>
		public void Update()
		{
			if (Load())
			{
				frame++;
				framesLeft--;
				if (!opened)
				{
					framesLeft = 0;
				}
				if (framesLeft <= 0)
				{
					Console.WriteLine("frame " + frame);
					foreach (string line in drawn)
					{
						Console.WriteLine("  " + line);
					}
					Load();
				}
			}
			drawn.Clear();
		}

		private bool Held(string name)
		{
			Load();
			return held.Contains(name);
		}

		private bool Load()
		{
			if (framesLeft > 0 || !opened)
			{
				return framesLeft > 0;
			}

			string line = Console.In.ReadLine();
			held.Clear();
			if (line == null)
			{
				opened = false;
				return false;
			}

			framesLeft = 1;
			string[] words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
			for (int i = 0; i < words.Length; i++)
			{
				int frames;
				if (words[i] == "Mouse" && i + 2 < words.Length)
				{
					mousePosition = new Vector2(float.Parse(words[i + 1], CultureInfo.InvariantCulture), float.Parse(words[i + 2], CultureInfo.InvariantCulture));
					i += 2;
					held.Add("Mouse");
				}
				else if (i == words.Length - 1 && int.TryParse(words[i], out frames))
				{
					framesLeft = frames;
				}
				else if (names.Contains(words[i]))
				{
					held.Add(words[i]);
				}
				else
				{
					Console.Error.WriteLine("unknown input name: " + words[i]);
				}
			}
			return true;
		}
	}

	public class Camera
	{
		public Vector2 position;
	}

	public class Texture
	{
		internal string fileName;

		/// <summary>
		/// Reads the size from the PNG header (the IHDR chunk's big-endian width and height); a
		/// missing file throws.
		/// </summary>
		public Texture(string fileName)
		{
			byte[] png = File.ReadAllBytes(fileName);
			this.fileName = fileName;
			Width = BinaryPrimitives.ReadInt32BigEndian(png.AsSpan(16));
			Height = BinaryPrimitives.ReadInt32BigEndian(png.AsSpan(20));
		}

		public int Width { get; private set; }
		public int Height { get; private set; }
	}

	public class Sprite
	{
		public Vector2 position;
		public Vector2 pivot;
		public Vector2 scale = Vector2.One;
		public bool FlipX;
		public float EulerRotation;

		public Sprite(float width, float height)
		{
			Width = width;
			Height = height;
		}

		public float Width { get; private set; }
		public float Height { get; private set; }

		public void DrawTexture(Texture texture)
		{
			Window.drawn.Add(string.Format(CultureInfo.InvariantCulture, "{0} at ({1:0.##}, {2:0.##})", texture.fileName, position.X, position.Y));
		}

		public void DrawTexture(Texture texture, int x, int y, int width, int height)
		{
			Window.drawn.Add(string.Format(CultureInfo.InvariantCulture, "{0} at ({1:0.##}, {2:0.##}) rect ({3}, {4}, {5}, {6})", texture.fileName, position.X, position.Y, x, y, width, height));
		}
	}
}
