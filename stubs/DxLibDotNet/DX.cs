// Stand-in for DxLib (a renderer, a window and a sound device): it rasterizes nothing and plays
// nothing, but keeps real handles and state, records each frame's draw calls and takes input from
// standard input. This file: constants, start and end, input commands, sounds.
using System.Text;

namespace DxLibDLL
{
    public static partial class DX
    {
        public const int TRUE = 1;

        public const int DX_SCREEN_BACK = -2;

        public const int DX_BLENDMODE_NOBLEND = 0;
        public const int DX_BLENDMODE_ALPHA = 1;
        public const int DX_BLENDMODE_ADD = 2;
        public const int DX_BLENDMODE_SUB = 3;
        public const int DX_BLENDMODE_MULA = 4;
        public const int DX_BLENDMODE_INVSRC = 5;

        public const int DX_DRAWMODE_NEAREST = 0;
        public const int DX_DRAWMODE_BILINEAR = 1;

        public const int DX_GRAPH_FILTER_MONO = 0;

        public const int KEY_INPUT_ESCAPE = 1;
        public const int KEY_INPUT_1 = 2;
        public const int KEY_INPUT_2 = 3;
        public const int KEY_INPUT_3 = 4;
        public const int KEY_INPUT_TAB = 15;
        public const int KEY_INPUT_Z = 44;
        public const int KEY_INPUT_X = 45;
        public const int KEY_INPUT_C = 46;
        public const int KEY_INPUT_UP = 200;
        public const int KEY_INPUT_LEFT = 203;
        public const int KEY_INPUT_RIGHT = 205;

        public const int MOUSE_INPUT_LEFT = 1;

        const int PlayTypeLoop = 3;

        sealed class Sound
        {
            public string File;
            public int Volume = 255;
            public bool Playing, Loop;
            public long Start, Paused; // start time while playing; position kept while stopped
        }

        // Guards what the stdin reader and other threads touch: the command queue, the input
        // state and the frames.
        static readonly Lock Sync = new Lock();
        static Thread reader;

        static readonly Queue<(long Due, string Line)> queue = new Queue<(long, string)>();
        static long frame, lastDue, pendingWait;
        static readonly bool[] keys = new bool[256];
        static int mouseX, mouseY;
        static bool mouseLeft, closed;

        static readonly SortedDictionary<int, Sound> sounds = new SortedDictionary<int, Sound>();
        static int soundDataType;
        static int nextHandle = 1;

        static readonly string[] Commands = { "mouse", "press", "release", "key", "keyup", "look", "close" };

        /// <summary>
        /// The flag is ignored here and no window is made, while DxLib switches between a window
        /// and the full screen.
        /// </summary>
        public static int ChangeWindowMode(int flag) => 0;

        /// <summary>
        /// The size and colour depth are ignored in this stub, while DxLib sets the screen mode
        /// from them.
        /// </summary>
        public static int SetGraphMode(int width, int height, int colorBits) => 0;

        /// <summary>
        /// Only starts the thread that reads input lines from standard input, once, however often
        /// it is called; DxLib opens its window and devices here.
        /// </summary>
        public static int DxLib_Init()
        {
            lock (Sync)
            {
                if (reader == null)
                {
                    reader = new Thread(ReadInput) { IsBackground = true, Name = "DxLib stdin" };
                    reader.Start();
                }
            }
            return 0;
        }

        public static int DxLib_End()
        {
            lock (Sync)
            {
                graphs.Clear();
                fonts.Clear();
                sounds.Clear();
                current.Clear();
                shown = new List<string>();
                drawScreen = DX_SCREEN_BACK;
                blendMode = DX_BLENDMODE_NOBLEND;
                blendParam = 255;
                queue.Clear();
                frame = lastDue = pendingWait = 0;
                Array.Clear(keys);
                mouseX = mouseY = 0;
                mouseLeft = closed = false;
                soundDataType = 0;
                nextHandle = 1;
            }
            return 0;
        }

        // ---- input ----

        static void ReadInput()
        {
            try
            {
                string line;
                while ((line = Console.In.ReadLine()) != null)
                    Enqueue(line);
            }
            catch (IOException)
            {
            }
        }

        static void Enqueue(string line)
        {
            string[] w = Words(line);
            if (w.Length == 0)
                return;
            lock (Sync)
            {
                if (w[0] == "wait")
                {
                    if (w.Length > 1 && long.TryParse(w[1], out long n) && n > 0)
                        pendingWait += n;
                }
                else if (Array.IndexOf(Commands, w[0]) >= 0)
                {
                    lastDue = Math.Max(frame - 1, lastDue) + pendingWait;
                    pendingWait = 0;
                    queue.Enqueue((lastDue, line));
                }
            }
        }

        static string[] Words(string line) => line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);

        // Applies one command now ("wait" has no meaning here and is ignored).
        public static void Command(string line)
        {
            string[] w = Words(line ?? "");
            if (w.Length == 0)
                return;
            lock (Sync)
            {
                switch (w[0])
                {
                    case "mouse":
                        if (w.Length > 2 && int.TryParse(w[1], out int x) && int.TryParse(w[2], out int y))
                        {
                            mouseX = x;
                            mouseY = y;
                        }
                        break;
                    case "press": mouseLeft = true; break;
                    case "release": mouseLeft = false; break;
                    case "key":
                    case "keyup":
                        if (w.Length > 1 && int.TryParse(w[1], out int code) && code >= 0 && code < keys.Length)
                            keys[code] = w[0] == "key";
                        break;
                    case "look": Console.Out.Write(Look()); break;
                    case "close": closed = true; break;
                }
            }
        }

        static void ApplyDue(long last)
        {
            lock (Sync)
                while (queue.Count > 0 && queue.Peek().Due <= last)
                    Command(queue.Dequeue().Line);
        }

        // One call is one frame: applies the queued commands that are due.
        public static int ProcessMessage()
        {
            // DxLib handles window messages here; this stub instead applies the commands due by
            // this frame, counts the frame, and returns -1 only after a "close" command.
            lock (Sync)
            {
                ApplyDue(frame);
                frame++;
                return closed ? -1 : 0;
            }
        }

        // Also takes the commands read during the frame in progress, so that a key held in a
        // loop that calls no ProcessMessage (the debug freeze) can come up.
        public static int CheckHitKey(int keyCode)
        {
            lock (Sync)
            {
                ApplyDue(frame - 1);
                return keyCode >= 0 && keyCode < keys.Length && keys[keyCode] ? 1 : 0;
            }
        }

        public static int GetHitKeyStateAll(byte[] keyStateBuf)
        {
            lock (Sync)
                for (int i = 0; i < keys.Length && i < keyStateBuf.Length; i++)
                    keyStateBuf[i] = (byte)(keys[i] ? 1 : 0);
            return 0;
        }

        public static int GetMousePoint(out int x, out int y)
        {
            lock (Sync)
            {
                x = mouseX;
                y = mouseY;
            }
            return 0;
        }

        public static int GetMouseInput()
        {
            lock (Sync)
                return mouseLeft ? MOUSE_INPUT_LEFT : 0;
        }

        // ---- sounds ----

        static long Now => Environment.TickCount64;

        static int NewSound(string file)
        {
            int handle = nextHandle++;
            sounds[handle] = new Sound { File = file };
            return handle;
        }

        public static int SetCreateSoundDataType(int soundDataType)
        {
            DX.soundDataType = soundDataType;
            return 0;
        }

        /// <summary>
        /// Only checks that the file exists and decodes nothing, while DxLib loads the sound data
        /// and fails on a file it cannot read.
        /// </summary>
        public static int LoadSoundMem(string fileName)
        {
            if (!File.Exists(fileName))
                return -1;
            return NewSound(ShowPath(fileName));
        }

        public static int LoadSoundMem2(string introFile, string loopFile)
        {
            if (!File.Exists(introFile) || !File.Exists(loopFile))
                return -1;
            return NewSound(ShowPath(introFile) + "+" + ShowPath(loopFile));
        }

        public static int DeleteSoundMem(int soundHandle) => sounds.Remove(soundHandle) ? 0 : -1;

        /// <summary>
        /// Writes a "play" line to standard output, which DxLib does not do; a sound played once
        /// stops at the next ScreenFlip through SnapshotSounds, not when its data runs out.
        /// </summary>
        public static int PlaySoundMem(int soundHandle, int playType, int topPositionFlag = TRUE)
        {
            if (!sounds.TryGetValue(soundHandle, out Sound s))
                return -1;
            long position = topPositionFlag != 0 ? 0 : s.Playing ? Now - s.Start : s.Paused;
            s.Start = Now - position;
            s.Playing = true;
            s.Loop = playType == PlayTypeLoop;
            Console.Out.WriteLine("play " + s.File + (s.Loop ? " loop" : ""));
            return 0;
        }

        public static int StopSoundMem(int soundHandle)
        {
            if (!sounds.TryGetValue(soundHandle, out Sound s))
                return -1;
            if (s.Playing)
            {
                s.Paused = Now - s.Start;
                s.Playing = false;
                Console.Out.WriteLine("stop " + s.File);
            }
            return 0;
        }

        public static int CheckSoundMem(int soundHandle)
        {
            if (!sounds.TryGetValue(soundHandle, out Sound s))
                return -1;
            return s.Playing ? 1 : 0;
        }

        public static int ChangeVolumeSoundMem(int volumePal, int soundHandle)
        {
            if (!sounds.TryGetValue(soundHandle, out Sound s))
                return -1;
            s.Volume = Math.Clamp(volumePal, 0, 255);
            return 0;
        }

        public static int GetCurrentPositionSoundMem(int soundHandle)
        {
            if (!sounds.TryGetValue(soundHandle, out Sound s))
                return -1;
            return s.Playing ? (int)(Now - s.Start) : 0;
        }

        public static int GetSoundCurrentTime(int soundHandle) => GetCurrentPositionSoundMem(soundHandle);

        public static int SetSoundCurrentTime(int time, int soundHandle)
        {
            if (!sounds.TryGetValue(soundHandle, out Sound s))
                return -1;
            if (s.Playing)
                s.Start = Now - time;
            else
                s.Paused = time;
            return 0;
        }

        // No decoder, so the length of a sound is unknown.
        public static int GetSoundTotalTime(int soundHandle) => -1;

        // Called by ScreenFlip: the sounds playing go into the finished frame, then the one-shots end.
        static void SnapshotSounds(List<string> frameLines)
        {
            foreach (Sound s in sounds.Values)
            {
                if (!s.Playing)
                    continue;
                frameLines.Add("sound " + s.File + " volume " + s.Volume + (s.Loop ? " loop" : ""));
                if (!s.Loop)
                {
                    s.Playing = false;
                    s.Paused = 0;
                }
            }
        }

        // The shown frame as `look` prints it: one line a draw call, then one line per sound playing.
        public static string Look()
        {
            lock (Sync)
            {
                var text = new StringBuilder();
                foreach (string line in shown)
                    text.Append(line).Append('\n');
                return text.ToString();
            }
        }
    }
}
