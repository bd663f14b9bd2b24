/*
 * Represents one Flash movie, known by a URL or local path, with a display name, a GUID key, a
 * list index and a play frame. The header values (size, rate, frame count, version, length,
 * compression) are read lazily. Each getter calls AnalyFlashInfo, which opens the source, reads
 * the SWF header and inflates a CWS body through ManagedZLib. It then hands the body to
 * ProcessCompressedPart to decode the frame rectangle, rate and count. The doAnaly flag makes
 * later getters reuse the cached fields, even when the first read failed.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Collections;
using ManagedZLib;
using Lorlerix.Common.Unit;
namespace Lorlerix.FlashMagic.Definition
{
	/// <summary>
	/// Summary description for FlashItem.
	/// </summary>
	public class FlashItem 
	{
        private string m_Url;
        private string m_Name;
        /// <summary>
        /// Set to a new GUID in both constructors and copied by Clone, so a clone shares its
        /// source's key. FlashItemCollection finds items by this key.
        /// </summary>
        private string mKey;
        private int mIndex;
        private bool m_IsSelected = false;
        /// <summary>
        /// Set true in the finally block once the source stream has been opened, whether parsing
        /// then succeeded or not. A missing local file throws before that point and leaves the flag
        /// false.
        /// </summary>
        private bool doAnaly = false;
        //Flash信息--减少读取次数
        private int width;
        private int height;
        private int version;
        private int frameCount;
        private int fileLength;
        private float frameRate;
        private bool isCompressed;
        private int mCurrentFrame = 1;

        public FlashItem()
        {
            mKey = Guid.NewGuid().ToString();
        }

        /// <summary>
        /// The name goes through the Name setter, so characters that file names cannot hold are
        /// removed; the URL is stored as given.
        /// </summary>
        public FlashItem(string Url,string Name)
        {
            this.Name = Name;
            m_Url = Url;
            mKey = Guid.NewGuid().ToString();
        }
        /// <summary>
        /// Copies key, name, URL, selection, index and play frame. It does not copy the cached
        /// header fields or doAnaly, so the clone reads the source again on its first header
        /// access.
        /// </summary>
        public FlashItem Clone()
        {
            FlashItem _FlashItem = new FlashItem();
            _FlashItem.m_Url = this.m_Url;
            _FlashItem.m_Name = this.m_Name;
            _FlashItem.m_IsSelected = this.IsSelected;
            _FlashItem.mKey = this.mKey;
            _FlashItem.mIndex = this.mIndex;
            _FlashItem.mCurrentFrame = this.mCurrentFrame;
            return _FlashItem;
        }
        public int PlayFrame
        {
            get {return mCurrentFrame;}
            set {mCurrentFrame = value;}
        }
        public string Key
        {get {return mKey;}}

        public int Index
        {
            get{return mIndex;}
            set{mIndex = value;}
        }

		public string Url
		{
			get{ return m_Url;}
			set{ m_Url = value;}
		}
		public string Name
		{
			get{ return m_Name;}
			// Strips the nine characters Windows forbids in file names, so a:b?c becomes abc. A
			// null value throws at the first Replace.
			set{ m_Name = value ;
                    m_Name = m_Name.Replace(":", "");
                    m_Name = m_Name.Replace("\\", "");
                    m_Name = m_Name.Replace("/", "");
                    m_Name = m_Name.Replace("*", "");
                    m_Name = m_Name.Replace("?", "");
                    m_Name = m_Name.Replace("\"", "");
                    m_Name = m_Name.Replace("<", "");
                    m_Name = m_Name.Replace(">", "");
                    m_Name = m_Name.Replace("|", "");
                }
		}

		public bool IsSelected
		{
			get{ return m_IsSelected;}
			set{ m_IsSelected = value;}
		}
		private void AnalyFlashInfo(string filename)
		{
			if(doAnaly) return;
            Stream st;
			long dataLength = 0;  
            if(filename.ToLower().IndexOf("http://")==-1 && filename.ToLower().IndexOf("https://")==-1)
            {
                if(!File.Exists(filename)) throw new System.IO.FileNotFoundException(filename);
                st=new FileStream(filename,FileMode.Open,FileAccess.Read,FileShare.ReadWrite);
                dataLength = st.Length;
            }
            else
            {
				WebClient wc=new WebClient();
				st = wc.OpenRead(filename);
				// A web stream has no known length here, so 1000 bytes is assumed and the buffers
				// below are sized from it.
				dataLength=1000;
            }
				
			BinaryReader reader = new BinaryReader(st);
			try
			{
				// Fewer than 8 bytes cannot hold the 3-byte signature, 1-byte version and 4-byte
				// length, so the fields keep their defaults.
				if(dataLength<8)return;
				string header = new string(reader.ReadChars(3));
				// FWS marks an uncompressed body and CWS a zlib-compressed one. Any other
				// signature leaves the fields unset.
				if(header!="FWS" && header!="CWS")return;
				isCompressed = (header=="CWS");
				version = reader.ReadByte();   
				// The declared uncompressed file size, read little-endian by BinaryReader.
				fileLength  = reader.ReadInt32(); 
				const int HEADER_DATA=8; 
				// Holds the bytes after the 8-byte header. Read may return fewer bytes than the
				// array holds, which leaves zeros at the end.
				byte[] mainData = new byte[(int)dataLength-HEADER_DATA];
				reader.Read(mainData,0,mainData.Length);
				MemoryStream ms=new MemoryStream(mainData);
			 
				try
				{
					if(isCompressed)
					{
						// Initialize and Terminate are paired through the finally block, even when
						// inflating throws.
						ManagedZLib.ManagedZLib.Initialize();
						CompressionStream stream=new CompressionStream(ms,CompressionOptions.Zlib);
						BinaryReader reader3 = new BinaryReader(stream);     
						MemoryStream ms2 =null;
						try
						{
							byte[] mainData2 = new byte[(int)dataLength-HEADER_DATA];
							reader3.Read(mainData2,0,mainData2.Length);
							ms2 = new MemoryStream(mainData2);   
							ProcessCompressedPart(ms2);
						}
						finally
						{
							if(ms2!=null)ms2.Close();
							reader3.Close();
							stream.Close();
							ManagedZLib.ManagedZLib.Terminate(); 
						}       
					}
					else
						ProcessCompressedPart(ms);
				}
				finally
				{
					ms.Close();
				}
			}
            catch
            {
            }
			finally
			{
                if(reader!=null)reader.Close();
				if(st!=null)st.Close();
                // Set even after an exception, so a failed read is not retried. The getters then
                // return zeros, except FrameRate, which falls back to 12.
                doAnaly=true;
			}
		}
		private void ProcessCompressedPart(MemoryStream stream)
		{
			BinaryReader reader=new BinaryReader(stream);
			try
			{ 
 				byte[] rectdata;      
				// The top 5 bits of the first byte give nbits, the width of each of the four
				// rectangle fields. The rectangle takes 5+4*nbits bits rounded up to whole bytes,
				// so nbits 15 gives 65 bits, which is 9 bytes.
				int nbits=reader.ReadByte()>>3;
				int sum = nbits * 4 + 5;
				int lenRectInByte = sum / 8;   
				if(sum % 8 != 0) lenRectInByte += 1;   
				// Steps back one byte so that rectdata starts with the byte that nbits came from.
				reader.BaseStream.Seek(-1,SeekOrigin.Current);
				rectdata = reader.ReadBytes(lenRectInByte);  
 
                // Frame rate is 8.8 fixed point with the fraction byte first; operands are
                // evaluated left to right, so the first byte is the fraction in 256ths and the
                // second the whole part. For example, bytes 128,24 give 24.5.
                frameRate   = reader.ReadByte()/256f + reader.ReadByte();
				// A 16-bit little-endian count that follows the two rate bytes.
				frameCount  = reader.ReadInt16();   
				BitArray bitArray  = new BitArray(rectdata);
		        bool []nb=new bool[bitArray.Length];
				// BitArray puts each byte's least significant bit first. This loop mirrors the
				// bits within every byte (position 8h+k goes to 8h+7-k), so the string below reads
				// most significant bit first, as the rectangle is packed.
				for(int h = 0; h < lenRectInByte; h++)
				{
                        int nw=7;
						for(int y = 8*h ; y < 8*(h+1); y++)

						{
							nb[y+nw]=bitArray[y];
							nw=nw-2;
				        }
                }
                bitArray=new BitArray(nb);
				//convert bitArray to a binary string
				StringBuilder sBuilder = new StringBuilder(bitArray.Length);
				for(int i = 0; i < bitArray.Length; i++)
					sBuilder.Append((bitArray[i]==true)?"1":"0");
				string tempStr = sBuilder.ToString();
					
				//process the rect data
				string Xmax = tempStr.Substring((nbits+5),nbits);
				string Ymax = tempStr.Substring((3*nbits+5),nbits);
				// Values are in twips, 20 per pixel, so an Xmax of 11000 gives a width of 550.
				width       = Convert.ToInt32(BinaryToInt64(Xmax)/20);
				height      = Convert.ToInt32(BinaryToInt64(Ymax)/20);
			}
			finally
			{
				reader.Close();
			}
		}
        
 
		/// <summary>
		/// Reads the string as unsigned binary, most significant digit first, so 101 gives 5. Any
		/// character other than 1 counts as 0, and a null or empty string throws.
		/// </summary>
		private long BinaryToInt64(string binaryString)
		{  
			if(binaryString==null||binaryString == string.Empty)throw new ArgumentNullException();
			long y=0;
			for(int i = 0;i < binaryString.Length;i++)
			{
				y *=2;
				if(binaryString[i] == '1')y++;
			}
			return y;
		}

		/// <summary>
		/// Each header getter runs the one-time analysis before returning its cached field.
		/// </summary>
		public int Width 
		{
			get
			{
				AnalyFlashInfo(m_Url);
				return width;
			}
        }
		public int Height
		{
			get
			{
				AnalyFlashInfo(m_Url);
				return height;
			}
        }
		public int FileLength
		{
			get
			{
				AnalyFlashInfo(m_Url);
				return fileLength;
			}
        }
		public int Version
		{
			get
			{
				AnalyFlashInfo(m_Url);
				return version;
			}
        }
		public float FrameRate
		{
			get
			{
				AnalyFlashInfo(m_Url);
				// A rate of 0, from a failed or unread header, is reported as 12 and stored.
				if(frameRate==0)frameRate=12;
				return frameRate;
			}
        }
		public int FrameCount
		{
			get
			{
				AnalyFlashInfo(m_Url);
				return frameCount;
			}
        }
		public bool IsCompressed
		{
			get
			{
				AnalyFlashInfo(m_Url);
				return isCompressed;
			}
		}
    }
}
