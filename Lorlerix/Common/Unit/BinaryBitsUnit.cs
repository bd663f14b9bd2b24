namespace Lorlerix.Common.Unit
{
	/// <summary>
	/// BinaryUnit 的摘要说明。
	/// </summary>
	public class BinaryBitsUnit
	{
		public BinaryBitsUnit()
		{}
		 
		/// <summary>
		/// 获得二进制位
		/// </summary>
		/// <param name="i"></param>
		/// <returns></returns>
		private int GetOneBit(int b,int i)  
		{
			int B1;
			B1 = (b>>i)&1;
			return B1;
		}
		/// <summary>
		/// 二进制位进制转换
		/// </summary>
		/// <param name="i"></param>
		/// <param name="j"></param>
		/// <returns></returns>
		private int OToD(int i , int j)
		{
			int k = i;
			while(j>1)
			{   
				k=2*k;
				j--;
			}
			return k;
		}
		/// <summary>
		/// 取得二进制1位的十进制值
		/// </summary>
		/// <param name="b"></param>
		/// <param name="i"></param>
		/// <param name="j"></param>
		/// <returns></returns>
		public int GetNBit(byte[] b,int i,int j)
		{
			int byteIndex = this.GetArray(i);
			int bitIndex = this.GetBit(i);
			//各BYTE的总BIT数
			int bitsLeft=j-i+1;
			int m =0;
			//由前一BYTE的不足位开始
			while(bitsLeft!=0)
			{
				//取得一BIT的二进制值
				int B1=this.GetOneBit(b[byteIndex],bitIndex);
				// Weights the bit by 2^(bitsLeft-1); the first bit read gets the highest weight.
				int j1=this.OToD(B1,bitsLeft);
				//和前面的BIT相加
				m=m+j1;
				bitIndex--;
				if(bitIndex<0)
				{
					//在一个BYTE中完成一个的字段
					byteIndex++;
					//得到下一个BYTE的BIT
					bitIndex=7;
				}
				bitsLeft--;
			}
			return m;
		}
		/// <summary>
		/// 获取数组
		/// </summary>
		/// <param name="i"></param>
		/// <returns></returns>
		private int GetArray(int i)
		{
			// Positions 1 to 8 map to byte 0, and 9 to 16 to byte 1.
			int a = (i-1)/8;
			return a;
		}
		/// <summary>
		/// 获得二进制位
		/// </summary>
		/// <param name="i"></param>
		/// <returns></returns>
		private int GetBit(int i)
		{
			int a = 7-((i-1)%8);
			return a;
		}
		/// <summary>
		/// 颠倒数组
		/// </summary>
		/// <param name="b"></param>
		/// <param name="i"></param>
		/// <param name="j"></param>
		/// <returns></returns>
		public byte[] GetRSubArray(byte[] b, int i , int j)
		{
			byte[] RSubArr = (byte[])b.Clone();

			//二进制字节数组
			int m=this.GetArray(i);

			//二进制字节数组
			int n=this.GetArray(j);

			int o = 0;
			for(int k = n ; k >= m ; k-- )
			{
				RSubArr[o]=b[k];
				o++;
			}
			return RSubArr;
		}

	}
}
