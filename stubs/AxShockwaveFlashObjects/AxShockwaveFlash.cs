// Stand-in for the Flash player ActiveX control (a renderer that can't be had here): only the
// members that MagicFlashPlayer and FlashPreviewer call. Setting Movie to a readable local .swf
// or http URL "loads" it: the frame count and rate come from the file's header, PercentLoaded is
// then 100 and OnReadyStateChange is raised with newState 4. Playing moves FrameNum at the movie's
// rate; the control paints the movie's file name and frame number on BGColor, nothing more.
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Windows.Forms;

namespace AxShockwaveFlashObjects
{
    public class _IShockwaveFlashEvents_OnReadyStateChangeEvent
    {
        public int newState;

        public _IShockwaveFlashEvents_OnReadyStateChangeEvent(int newState)
        {
            this.newState = newState;
        }
    }

    public delegate void _IShockwaveFlashEvents_OnReadyStateChangeEventHandler(object sender, _IShockwaveFlashEvents_OnReadyStateChangeEvent e);

    public class AxShockwaveFlash : Control, ISupportInitialize
    {
        private string movie = "";
        private string bgColor = "";
        private bool loaded;
        private int frameNum;
        private int totalFrames;
        private readonly Timer playTimer = new Timer();

        public event _IShockwaveFlashEvents_OnReadyStateChangeEventHandler OnReadyStateChange;

        public AxShockwaveFlash()
        {
            Loop = true;
            Quality2 = "High";
            playTimer.Tick += new EventHandler(playTimer_Tick);
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        public AxHost.State OcxState { get; set; }
        public int ScaleMode { get; set; }
        public bool Loop { get; set; }
        public string Quality2 { get; set; }

        public string BGColor
        {
            get { return bgColor; }
            set
            {
                bgColor = value;
                try
                {
                    BackColor = ColorTranslator.FromHtml("#" + value.TrimStart('#'));
                }
                catch
                {
                    BackColor = Color.Black;
                }
            }
        }

        public string Movie
        {
            get { return movie; }
            set
            {
                Stop();
                movie = value;
                loaded = false;
                frameNum = 0;
                totalFrames = 0;
                try
                {
                    float rate;
                    totalFrames = ReadHeader(value, out rate);
                    playTimer.Interval = Math.Max(1, (int)(1000 / (rate > 0 ? rate : 12)));
                    loaded = true;
                }
                catch
                {
                }
                Invalidate();
                if (loaded)
                {
                    Play();
                    if (OnReadyStateChange != null)
                        OnReadyStateChange(this, new _IShockwaveFlashEvents_OnReadyStateChangeEvent(4));
                }
            }
        }

        public bool Playing
        {
            get { return playTimer.Enabled; }
            set { if (value) Play(); else Stop(); }
        }

        public bool IsPlaying()
        {
            return Playing;
        }

        public int PercentLoaded()
        {
            return loaded ? 100 : 0;
        }

        public int TotalFrames
        {
            get { return totalFrames; }
        }

        public int FrameNum
        {
            get { return frameNum; }
            set { frameNum = value; Invalidate(); }
        }

        public void GotoFrame(int FrameNum)
        {
            this.FrameNum = FrameNum;
        }

        public void Play()
        {
            if (loaded) playTimer.Enabled = true;
        }

        public void Stop()
        {
            playTimer.Enabled = false;
        }

        public void Rewind()
        {
            FrameNum = 0;
        }

        /// <summary>
        /// Nothing is rendered, so there is nothing to zoom.
        /// </summary>
        public void Zoom(int factor)
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) playTimer.Dispose();
            base.Dispose(disposing);
        }

        private void playTimer_Tick(object sender, EventArgs e)
        {
            if (frameNum < totalFrames - 1)
                FrameNum = frameNum + 1;
            else if (Loop)
                FrameNum = 0;
            else
                Stop();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            string text = loaded ? string.Format("{0}\n{1} / {2}", Path.GetFileName(movie), frameNum, totalFrames) : "";
            TextRenderer.DrawText(e.Graphics, text, Font, ClientRectangle, Color.White, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }

        /// <summary>
        /// Reads the frame count and rate from a .swf header (FWS plain, CWS zlib after 8 bytes).
        /// </summary>
        private static int ReadHeader(string url, out float rate)
        {
            Stream st = url.ToLower().StartsWith("http://") ? new WebClient().OpenRead(url) : File.OpenRead(url);
            using (st)
            {
                byte[] head = new byte[8];
                if (st.Read(head, 0, 8) != 8) throw new InvalidDataException(url);
                string sig = System.Text.Encoding.ASCII.GetString(head, 0, 3);
                Stream body = st;
                if (sig == "CWS")
                {
                    st.ReadByte();
                    st.ReadByte();
                    body = new DeflateStream(st, CompressionMode.Decompress);
                }
                else if (sig != "FWS") throw new InvalidDataException(url);
                BinaryReader reader = new BinaryReader(body);
                int nbits = reader.ReadByte() >> 3;
                reader.ReadBytes((5 + 4 * nbits + 7) / 8 - 1);
                rate = reader.ReadByte() / 256f + reader.ReadByte();
                return reader.ReadUInt16();
            }
        }
    }
}
