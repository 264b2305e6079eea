// Stand-in for DxLib (a renderer, a window and a sound device): it rasterizes nothing and plays
// nothing, but keeps real handles and state, records each frame's draw calls and takes input from
// standard input. This file: graphs, screens, fonts, the draw calls, frames and the PNG writer.
using System.Buffers.Binary;
using System.Globalization;
using System.IO.Compression;
using System.Text;

namespace DxLibDLL
{
    public static partial class DX
    {
        // A graph is a rectangle of a source: a PNG file, or a screen "screen WxH".
        sealed class Graph
        {
            public string Source;
            public bool Whole; // a whole screen, shown without its rectangle
            public int X, Y, W, H;
        }

        static readonly Dictionary<int, Graph> graphs = new Dictionary<int, Graph>();
        // Font handles and their sizes.
        static readonly Dictionary<int, int> fonts = new Dictionary<int, int>();
        static List<string> current = new List<string>();
        static List<string> shown = new List<string>();
        static int drawScreen = DX_SCREEN_BACK;
        static int blendMode = DX_BLENDMODE_NOBLEND, blendParam = 255;

        static readonly string[] BlendNames = { "noblend", "alpha", "add", "sub", "mula", "invsrc" };
        static readonly byte[] PngSignature = { 137, 80, 78, 71, 13, 10, 26, 10 };

        // ---- graphs and screens ----

        static int NewGraph(Graph g)
        {
            int handle = nextHandle++;
            graphs[handle] = g;
            return handle;
        }

        static Graph NewScreen(int w, int h) => new Graph { Source = "screen " + w + "x" + h, Whole = true, W = w, H = h };

        static Graph Part(Graph g, int x, int y, int w, int h) =>
            new Graph { Source = g.Source, X = g.X + x, Y = g.Y + y, W = w, H = h };

        static string Describe(Graph g) => g.Whole ? g.Source : g.Source + " [" + g.X + "," + g.Y + " " + g.W + "x" + g.H + "]";

        // A path relative to the program's folder when it lies under it, with forward slashes.
        static string ShowPath(string path)
        {
            string full = Path.GetFullPath(path);
            string rel = Path.GetRelativePath(AppContext.BaseDirectory, full);
            if (rel != ".." && !rel.StartsWith(".." + Path.DirectorySeparatorChar) && !Path.IsPathRooted(rel))
                full = rel;
            return full.Replace('\\', '/');
        }

        public static int LoadGraph(string fileName)
        {
            if (string.IsNullOrEmpty(fileName) || !File.Exists(fileName))
                return -1;
            var head = new byte[24];
            try
            {
                using FileStream f = File.OpenRead(fileName);
                if (f.ReadAtLeast(head, head.Length, false) < head.Length)
                    return -1;
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
            {
                return -1;
            }
            // Only PNG files load here, and only their size is read from the header; DxLib also
            // loads BMP and JPEG files and decodes their pixels.
            if (!head.AsSpan(0, 8).SequenceEqual(PngSignature) || Encoding.ASCII.GetString(head, 12, 4) != "IHDR")
                return -1;
            int w = BinaryPrimitives.ReadInt32BigEndian(head.AsSpan(16));
            int h = BinaryPrimitives.ReadInt32BigEndian(head.AsSpan(20));
            return NewGraph(new Graph { Source = ShowPath(fileName), W = w, H = h });
        }

        public static int DerivationGraph(int srcX, int srcY, int width, int height, int srcGraphHandle)
        {
            if (!graphs.TryGetValue(srcGraphHandle, out Graph g))
                return -1;
            return NewGraph(Part(g, srcX, srcY, width, height));
        }

        public static int MakeGraph(int sizeX, int sizeY) => NewGraph(NewScreen(sizeX, sizeY));

        /// <summary>
        /// useAlphaChannel is ignored, so every screen is made alike, unlike DxLib, which gives the
        /// screen an alpha channel when it is set.
        /// </summary>
        public static int MakeScreen(int sizeX, int sizeY, int useAlphaChannel) => NewGraph(NewScreen(sizeX, sizeY));

        public static int GetGraphSize(int grHandle, out int sizeX, out int sizeY)
        {
            sizeX = sizeY = 0;
            if (!graphs.TryGetValue(grHandle, out Graph g))
                return -1;
            sizeX = g.W;
            sizeY = g.H;
            return 0;
        }

        public static int DeleteGraph(int grHandle)
        {
            if (!graphs.Remove(grHandle))
                return -1;
            if (drawScreen == grHandle)
                drawScreen = DX_SCREEN_BACK;
            return 0;
        }

        /// <summary>
        /// Nothing is copied into the graph here, only the handle is checked; DxLib copies that
        /// area of the draw screen into the graph.
        /// </summary>
        public static int GetDrawScreenGraph(int x1, int y1, int x2, int y2, int grHandle) => graphs.ContainsKey(grHandle) ? 0 : -1;

        /// <summary>
        /// The filter is not applied and only the handle is checked, while DxLib changes the
        /// graph's pixels.
        /// </summary>
        public static int GraphFilter(int grHandle, int filterType, params int[] args) => graphs.ContainsKey(grHandle) ? 0 : -1;

        public static int SetDrawScreen(int drawScreen)
        {
            if (drawScreen != DX_SCREEN_BACK && !graphs.ContainsKey(drawScreen))
                return -1;
            DX.drawScreen = drawScreen;
            return 0;
        }

        // ---- settings ----

        public static int GetColor(int red, int green, int blue) => (red & 255) << 16 | (green & 255) << 8 | (blue & 255);

        public static int SetDrawBlendMode(int blendMode, int blendParam)
        {
            DX.blendMode = blendMode;
            DX.blendParam = blendParam;
            return 0;
        }

        /// <summary>
        /// SetDrawMode, SetDrawBright, SetDrawArea and SetTransColor each ignore their arguments
        /// and return 0 here, whereas DxLib changes the draw mode, brightness, clip area and
        /// transparent colour for later draws.
        /// </summary>
        public static int SetDrawMode(int drawMode) => 0;

        public static int SetDrawBright(int redBright, int greenBright, int blueBright) => 0;

        public static int SetDrawArea(int x1, int y1, int x2, int y2) => 0;

        public static int SetTransColor(int red, int green, int blue) => 0;

        /// <summary>
        /// The font name, thickness, type and character set are ignored and a handle is always
        /// made; DxLib builds the font from them.
        /// </summary>
        public static int CreateFontToHandle(string fontName, int size, int thick, int fontType, int charSet)
        {
            int handle = nextHandle++;
            fonts[handle] = size;
            return handle;
        }

        // ---- draw calls ----

        static string N(double v) => (Math.Round(v, 3) + 0.0).ToString("0.###", CultureInfo.InvariantCulture);

        static string Hex(int color) => (color & 0xFFFFFF).ToString("X6");

        static string Fill(int fillFlag) => fillFlag != 0 ? "fill" : "outline";

        static int Record(string line)
        {
            if (drawScreen != DX_SCREEN_BACK && graphs.TryGetValue(drawScreen, out Graph target))
                line += " into " + Describe(target);
            // Opaque alpha blending draws as no blending does, so only other modes are shown.
            if (blendMode != DX_BLENDMODE_NOBLEND && !(blendMode == DX_BLENDMODE_ALPHA && blendParam >= 255))
            {
                string name = blendMode >= 0 && blendMode < BlendNames.Length ? BlendNames[blendMode] : "mode" + blendMode;
                line += " blend " + name + " " + blendParam;
            }
            lock (Sync)
                current.Add(line);
            return 0;
        }

        static int RecordGraph(string call, int grHandle, string rest, Func<Graph, Graph> part = null)
        {
            if (!graphs.TryGetValue(grHandle, out Graph g))
                return -1;
            return Record(call + " " + Describe(part == null ? g : part(g)) + " " + rest);
        }

        /// <summary>
        /// Every draw call here ignores transFlag; in DxLib it lets the transparent colour or the
        /// alpha show through.
        /// </summary>
        public static int DrawGraph(int x, int y, int grHandle, int transFlag) =>
            RecordGraph("DrawGraph", grHandle, "at " + x + "," + y);

        public static int DrawGraphF(float xf, float yf, int grHandle, int transFlag) =>
            RecordGraph("DrawGraphF", grHandle, "at " + N(xf) + "," + N(yf));

        public static int DrawTurnGraph(int x, int y, int grHandle, int transFlag) =>
            RecordGraph("DrawTurnGraph", grHandle, "at " + x + "," + y);

        public static int DrawRotaGraph(int x, int y, double exRate, double angle, int grHandle, int transFlag, int reverseXFlag) =>
            RecordGraph("DrawRotaGraph", grHandle, "at " + x + "," + y + " scale " + N(exRate) + " angle " + N(angle) + (reverseXFlag != 0 ? " turn" : ""));

        public static int DrawModiGraph(int x1, int y1, int x2, int y2, int x3, int y3, int x4, int y4, int grHandle, int transFlag) =>
            RecordGraph("DrawModiGraph", grHandle, "at " + x1 + "," + y1 + " " + x2 + "," + y2 + " " + x3 + "," + y3 + " " + x4 + "," + y4);

        public static int DrawRectGraph(int destX, int destY, int srcX, int srcY, int width, int height, int graphHandle, int transFlag, int turnFlag) =>
            RecordGraph("DrawRectGraph", graphHandle, "at " + destX + "," + destY + (turnFlag != 0 ? " turn" : ""),
                g => Part(g, srcX, srcY, width, height));

        public static int DrawBox(int x1, int y1, int x2, int y2, int color, int fillFlag) =>
            Record("DrawBox " + x1 + "," + y1 + " " + x2 + "," + y2 + " color " + Hex(color) + " " + Fill(fillFlag));

        public static int DrawLine(int x1, int y1, int x2, int y2, int color, int thickness = 1) =>
            Record("DrawLine " + x1 + "," + y1 + " " + x2 + "," + y2 + " color " + Hex(color) + (thickness != 1 ? " thickness " + thickness : ""));

        public static int DrawTriangle(int x1, int y1, int x2, int y2, int x3, int y3, int color, int fillFlag) =>
            Record("DrawTriangle " + x1 + "," + y1 + " " + x2 + "," + y2 + " " + x3 + "," + y3 + " color " + Hex(color) + " " + Fill(fillFlag));

        public static int DrawCircle(int x, int y, int r, int color, int fillFlag) =>
            Record("DrawCircle " + x + "," + y + " radius " + r + " color " + Hex(color) + " " + Fill(fillFlag));

        public static int DrawStringToHandle(int x, int y, string str, int color, int fontHandle)
        {
            if (!fonts.TryGetValue(fontHandle, out int size))
                return -1;
            string text = (str ?? "").Replace("\r", "\\r").Replace("\n", "\\n");
            return Record("DrawStringToHandle \"" + text + "\" at " + x + "," + y + " color " + Hex(color) + " font " + fontHandle + " size " + size);
        }

        // The finished frame becomes the shown one, with the sounds playing; a new frame starts.
        public static int ScreenFlip()
        {
            // No image is presented and there is no wait for the display's refresh, which DxLib's
            // flip does by default.
            lock (Sync)
            {
                SnapshotSounds(current);
                shown = current;
                current = new List<string>();
            }
            return 0;
        }

        // ---- screenshot: a blank PNG of the asked size stands for the shot ----

        public static int SaveDrawScreenToPNG(int x1, int y1, int x2, int y2, string fileName, int compressionLevel)
        {
            int w = x2 - x1, h = y2 - y1;
            if (w <= 0 || h <= 0 || string.IsNullOrEmpty(fileName))
                return -1;
            try
            {
                File.WriteAllBytes(fileName, BlankPng(w, h));
                return 0;
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
            {
                return -1;
            }
        }

        static byte[] BlankPng(int w, int h)
        {
            var png = new MemoryStream();
            png.Write(PngSignature);
            var ihdr = new byte[13];
            BinaryPrimitives.WriteInt32BigEndian(ihdr, w);
            BinaryPrimitives.WriteInt32BigEndian(ihdr.AsSpan(4), h);
            ihdr[8] = 8; // bit depth
            ihdr[9] = 2; // RGB
            Chunk(png, "IHDR", ihdr);
            var pixels = new MemoryStream();
            using (var z = new ZLibStream(pixels, CompressionLevel.Optimal, true))
            {
                var row = new byte[1 + 3 * w]; // filter byte, then black pixels
                for (int i = 0; i < h; i++)
                    z.Write(row);
            }
            Chunk(png, "IDAT", pixels.ToArray());
            Chunk(png, "IEND", Array.Empty<byte>());
            return png.ToArray();
        }

        static void Chunk(Stream png, string type, byte[] data)
        {
            var head = new byte[8];
            BinaryPrimitives.WriteInt32BigEndian(head, data.Length);
            Encoding.ASCII.GetBytes(type, 0, 4, head, 4);
            png.Write(head);
            png.Write(data);
            var crc = new byte[4];
            BinaryPrimitives.WriteUInt32BigEndian(crc, ~Crc32(Crc32(~0u, head.AsSpan(4)), data));
            png.Write(crc);
        }

        static uint Crc32(uint c, ReadOnlySpan<byte> bytes)
        {
            foreach (byte b in bytes)
            {
                c ^= b;
                for (int k = 0; k < 8; k++)
                    c = (c & 1) != 0 ? 0xEDB88320 ^ (c >> 1) : c >> 1;
            }
            return c;
        }
    }
}
