/*
 * Converts primitive values, strings and nested messages to and from a big-endian binary layout
 * over BinaryWriter and BinaryReader. Each type has three matching groups. A Get...Length method
 * reports the byte count that the Save method writes, Save writes the value, and Load reads it
 * back. The array overloads loop over the single-value form and write no element count, so the
 * reader must size the array beforehand. Integers are reordered with the IPAddress host/network
 * order helpers and floats by reversing the BitConverter bytes. Strings carry a 4-byte big-endian
 * length prefix before their encoded bytes.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.IO;
using System.Text;

namespace RENVIVIA.Translator
{
	/// <summary>
	/// Holds only static methods; every Save call has to be matched by the same Load call, in the
	/// same order, on the reading side, because nothing in the output marks type or field
	/// boundaries.
	/// </summary>
	public sealed class Serializer
	{

		// Bool表示
		static public int GetBooleanLength( bool b )
		{
			//ならず+1byte
			return 1;
		}
		/// <summary>
		/// One byte per element, matching SaveBoolean's loop; an empty array measures 0.
		/// </summary>
		static public int GetBooleanLength( bool[] b )
		{
			//ならず+1byte x 数
			//1byteなので、配列数
			return b.Length;
		}


		static public void SaveBoolean( BinaryWriter stream, bool b )
		{
			// BinaryWriter writes a bool as a single byte, 1 for true and 0 for false, so there is
			// no byte order to handle.
			stream.Write(b);
		}
		static public void SaveBoolean( BinaryWriter stream, bool[] b )
		{
			for(int i=0; i<b.Length; i++) {
				SaveBoolean( stream, b[i] );
			}
		}


		static public bool LoadBoolean( BinaryReader stream )
		{
			return stream.ReadBoolean();
		}
		static public void LoadBoolean( BinaryReader stream, bool[] b )
		{
			// Fills the caller's array in place; its existing length decides how many bytes are
			// read, since no count is stored.
			for(int i=0; i<b.Length; i++) {
				b[i] = LoadBoolean( stream );
			}
		}


		// char表示  2バイト整数表示
		static public int GetCharLength( char c )
		{
			return 2;
		}
		static public int GetCharLength( char[] c )
		{
			return 2 * c.Length;
		}


		static public void SaveChar( BinaryWriter stream, char c )
		{
			// The char is taken as a 16-bit code unit and written most significant byte first,
			// e.g. 'A' (0x0041) becomes 00 41.
			stream.Write( IPAddress.HostToNetworkOrder((short)c) );
		}
		static public void SaveChar( BinaryWriter stream, char[] c )
		{
			for(int i=0; i<c.Length; i++) {
				SaveChar( stream, c[i] );
			}
		}

		static public char LoadChar( BinaryReader stream )
		{
			// Reads two bytes, swaps them back to host order and reinterprets the 16 bits as a
			// char.
			return (char)IPAddress.NetworkToHostOrder( stream.ReadInt16() );
		}
		static public void LoadChar( BinaryReader stream, char[] c )
		{
			for(int i=0; i<c.Length; i++) {
				c[i] = LoadChar( stream );
			}
		}


		// byte表示  8ビット整数表示
		static public int GetByteLength( byte b )
		{
			return 1;
		}
		static public int GetByteLength( byte[] b )
		{
			return b.Length;
		}


		static public void SaveByte( BinaryWriter stream, byte b )
		{
			// A single byte has no byte order, so it is written unchanged.
			stream.Write( b );
		}
		static public void SaveByte( BinaryWriter stream, byte[] b )
		{
			for(int i=0; i<b.Length; i++) {
				SaveByte( stream, b[i] );
			}
		}

		static public byte LoadByte( BinaryReader stream )
		{
			return stream.ReadByte();
		}
		static public void LoadByte( BinaryReader stream, byte[] b )
		{
			for(int i=0; i<b.Length; i++) {
				b[i] = LoadByte( stream );
			}
		}


		// sbyte表示  8ビット整数表示
		static public int GetSByteLength( sbyte b )
		{
			return 1;
		}
		static public int GetSByteLength( sbyte[] b )
		{
			return b.Length;
		}


		static public void SaveSByte( BinaryWriter stream, sbyte b )
		{
			// BinaryWriter writes the sbyte's bit pattern, so -1 goes out as FF.
			stream.Write( b );
		}
		static public void SaveSByte( BinaryWriter stream, sbyte[] b )
		{
			for(int i=0; i<b.Length; i++) {
				SaveSByte( stream, b[i] );
			}
		}

		static public sbyte LoadSByte( BinaryReader stream )
		{
			return stream.ReadSByte();
		}
		static public void LoadSByte( BinaryReader stream, sbyte[] b )
		{
			for(int i=0; i<b.Length; i++) {
				b[i] = LoadSByte( stream );
			}
		}




		// ushort表示  2バイト整数表示
		static public int GetUShortLength( ushort s )
		{
			return 2;
		}
		static public int GetUShortLength( ushort[] s )
		{
			return 2 * s.Length;
		}


		static public void SaveUShort( BinaryWriter stream, ushort s )
		{
			// The cast to short keeps the bit pattern: 65535 becomes -1 and is written as FF FF,
			// and LoadUShort's cast back to ushort recovers 65535.
			stream.Write( IPAddress.HostToNetworkOrder((short)s) );
		}
		static public void SaveUShort( BinaryWriter stream, ushort[] s )
		{
			for(int i=0; i<s.Length; i++) {
				SaveUShort( stream, s[i] );
			}
		}

		static public ushort LoadUShort( BinaryReader stream )
		{
			return (ushort)IPAddress.NetworkToHostOrder( stream.ReadInt16() );
		}
		static public void LoadUShort( BinaryReader stream, ushort[] s )
		{
			for(int i=0; i<s.Length; i++) {
				s[i] = LoadUShort( stream );
			}
		}



		// short表示  2バイト整数表示
		static public int GetShortLength( short s )
		{
			return 2;
		}
		static public int GetShortLength( short[] s )
		{
			return 2 * s.Length;
		}


		static public void SaveShort( BinaryWriter stream, short s )
		{
			// 0x1234 is written as 12 34 whatever the host's byte order.
			stream.Write( IPAddress.HostToNetworkOrder(s) );
		}
		static public void SaveShort( BinaryWriter stream, short[] s )
		{
			for(int i=0; i<s.Length; i++) {
				SaveShort( stream, s[i] );
			}
		}

		static public short LoadShort( BinaryReader stream )
		{
			return IPAddress.NetworkToHostOrder( stream.ReadInt16() );
		}
		static public void LoadShort( BinaryReader stream, short[] s )
		{
			for(int i=0; i<s.Length; i++) {
				s[i] = LoadShort( stream );
			}
		}




		// UInt表示  4バイト整数表示
		static public int GetUIntLength( uint n )
		{
			return 4;
		}
		static public int GetUIntLength( uint[] n )
		{
			return 4 * n.Length;
		}


		static public void SaveUInt( BinaryWriter stream, uint n )
		{
			// The cast to int keeps the bits: 4000000000 becomes a negative int but is still
			// written as EE 6B 28 00, and LoadUInt casts it back.
			stream.Write( IPAddress.HostToNetworkOrder( (int)n ) );
		}
		static public void SaveUInt( BinaryWriter stream, uint[] n )
		{
			for(int i=0; i<n.Length; i++) {
				SaveUInt( stream, n[i] );
			}
		}

		static public uint LoadUInt( BinaryReader stream )
		{
			return (uint)IPAddress.NetworkToHostOrder( stream.ReadInt32() );
		}
		static public void LoadUInt( BinaryReader stream, uint[] n )
		{
			for(int i=0; i<n.Length; i++) {
				n[i] = LoadUInt( stream );
			}
		}



		// Int表示  4バイト整数表示
		static public int GetIntLength( int n )
		{
			return 4;
		}
		static public int GetIntLength( int[] n )
		{
			return 4 * n.Length;
		}


		static public void SaveInt( BinaryWriter stream, int n )
		{
			// 1 is written as 00 00 00 01.
			stream.Write( IPAddress.HostToNetworkOrder( n ) );
		}
		static public void SaveInt( BinaryWriter stream, int[] n )
		{
			for(int i=0; i<n.Length; i++) {
				SaveInt( stream, n[i] );
			}
		}

		static public int LoadInt( BinaryReader stream )
		{
			return IPAddress.NetworkToHostOrder( stream.ReadInt32() );
		}
		static public void LoadInt( BinaryReader stream, int[] n )
		{
			for(int i=0; i<n.Length; i++) {
				n[i] = LoadInt( stream );
			}
		}



		// UInt64表示  8バイト整数表示
		static public int GetULongLength( ulong l )
		{
			return 8;
		}
		static public int GetULongLength( ulong[] l )
		{
			return 8 * l.Length;
		}


		static public void SaveULong( BinaryWriter stream, ulong l )
		{
			// As with uint, the cast to long only reinterprets the 64 bits so values above
			// long.MaxValue survive the round trip.
			stream.Write( IPAddress.HostToNetworkOrder( (long)l ) );
		}
		static public void SaveULong( BinaryWriter stream, ulong[] l )
		{
			for(int i=0; i<l.Length; i++) {
				SaveULong( stream, l[i] );
			}
		}

		static public ulong LoadULong( BinaryReader stream )
		{
			return (ulong)IPAddress.NetworkToHostOrder( stream.ReadInt64() );
		}
		static public void LoadULong( BinaryReader stream, ulong[] l )
		{
			for(int i=0; i<l.Length; i++) {
				l[i] = LoadULong( stream );
			}
		}



		// Int64表示  8バイト整数表示
		static public int GetLongLength( long l )
		{
			return 8;
		}
		static public int GetLongLength( long[] l )
		{
			return 8 * l.Length;
		}


		static public void SaveLong( BinaryWriter stream, long l )
		{
			stream.Write( IPAddress.HostToNetworkOrder( l ) );
		}
		static public void SaveLong( BinaryWriter stream, long[] l )
		{
			for(int i=0; i<l.Length; i++) {
				SaveLong( stream, l[i] );
			}
		}

		static public long LoadLong( BinaryReader stream )
		{
			return IPAddress.NetworkToHostOrder( stream.ReadInt64() );
		}
		static public void LoadLong( BinaryReader stream, long[] l )
		{
			for(int i=0; i<l.Length; i++) {
				l[i] = LoadLong( stream );
			}
		}



		// float表示
		// 4バイトの浮動小数点
		static public int GetFloatLength( float f )
		{
			return 4;
		}
		static public int GetFloatLength( float[] f )
		{
			return 4 * f.Length;
		}

		static public void SaveFloat( BinaryWriter stream, float f )
		{
			byte[] fn = BitConverter.GetBytes(f);
			// BitConverter returns the bytes in host order; reversing them gives big-endian output
			// on a little-endian host, e.g. 1.0f goes out as 3F 80 00 00.
			Array.Reverse(fn);
			stream.Write(fn);
		}
		static public void SaveFloat( BinaryWriter stream, float[] f )
		{
			for(int i=0; i<f.Length; i++) {
				SaveFloat( stream, f[i] );
			}
		}
		static public float LoadFloat( BinaryReader stream )
		{
			// If the stream ends early ReadBytes returns fewer than 4 bytes, and
			// BitConverter.ToSingle then throws.
			byte[] fn = stream.ReadBytes(4);
			Array.Reverse(fn);
			return BitConverter.ToSingle(fn,0);
		}
		static public void LoadFloat( BinaryReader stream, float[] f )
		{
			for(int i=0; i<f.Length; i++) {
				f[i] = LoadFloat( stream );
			}
		}


		// double表示
		// 8バイトの浮動小数点
		static public int GetDoubleLength( double d )
		{
			return 8;
		}
		static public int GetDoubleLength( double[] d )
		{
			return 8 * d.Length;
		}

		static public void SaveDouble( BinaryWriter stream, double d )
		{
			byte[] fn = BitConverter.GetBytes(d);
			// Same reversal as SaveFloat, over 8 bytes.
			Array.Reverse(fn);
			stream.Write(fn);
		}
		static public void SaveDouble( BinaryWriter stream, double[] d )
		{
			for(int i=0; i<d.Length; i++) {
				SaveDouble( stream, d[i] );
			}
		}
		static public double LoadDouble( BinaryReader stream )
		{
			byte[] fn = stream.ReadBytes(8);
			Array.Reverse(fn);
			return BitConverter.ToDouble(fn,0);
		}
		static public void LoadDouble( BinaryReader stream, double[] d )
		{
			for(int i=0; i<d.Length; i++) {
				d[i] = LoadDouble( stream );
			}
		}






		static public int GetStringLength( string strValue )
		{
			//旧規格Windows日本語envCode=sjis のままでサーバーと互換
			return GetStringLength(strValue,string.Empty);
		}
		static public int GetStringLength( string strValue, string encodingType )
		{
			// Null and empty both measure as just the 4-byte prefix, matching SaveString writing
			// only a zero length for them.
			if (strValue == null || strValue.Length == 0) {
				return 4; // int + no string
			}
			if (encodingType.Length == 0) {
				// Must use the same encoding as the matching SaveString call, e.g. "abc" under
				// "utf-8" gives 4 + 3 = 7; here the count depends on the platform's
				// Encoding.Default.
				return 4 + System.Text.Encoding.Default.GetBytes(strValue).Length; // int + string
			} else {
				// Encoding.GetEncoding throws for a name it does not recognise.
				return 4 + System.Text.Encoding.GetEncoding(encodingType).GetBytes(strValue).Length; 	// int + string
			}
		}
		static public int GetStringLength( string[] strValue )
		{
			//旧規格Windows日本語envCode=sjis のままでサーバーと互換
			return GetStringLength(strValue,string.Empty);
		}
		static public int GetStringLength( string[] strValue, string encodingType )
		{
			int len = 0;
			// Each element costs the 4-byte prefix plus its encoded bytes; null or empty elements
			// cost only the prefix.
			int temp_int = 4; // int  32bit of sizeof
			for (int i=0; i<strValue.Length; i++) {
				if (strValue[i] == null || strValue[i].Length == 0) {
					len += temp_int; // int + no string
				} else if (encodingType.Length == 0) {
					len += System.Text.Encoding.Default.GetBytes(strValue[i]).Length + temp_int; // int + string
				} else {
					len += System.Text.Encoding.GetEncoding(encodingType).GetBytes(strValue[i]).Length + temp_int; // int + string
				}
			}
			return len;
		}


		static public void SaveString( BinaryWriter stream, string strValue )
		{
			SaveString( stream, strValue, string.Empty );
		}
		static public void SaveStringUTF8( BinaryWriter stream, string strValue )
		{
			// Readers must use LoadStringUTF8 or pass the same "utf-8" name, or the bytes decode
			// under a different encoding.
			SaveString( stream, strValue, "utf-8" );
		}

		static public void SaveString( BinaryWriter stream, string strValue, string encodingType )
		{
			if (strValue == null || strValue.Length == 0) {
				// This is the int overload, a 4-byte zero, which reads the same in either byte
				// order so no swap is needed.
				stream.Write(0); // int 32bit no string
			}
			else if (encodingType.Length == 0) {
				// sjis、地域差の問題。  (UDPのサーバーサイドに合わせ修正済み 2014/09/25)
				stream.Write( IPAddress.HostToNetworkOrder(System.Text.Encoding.Default.GetBytes(strValue).Length) );
				// The string is encoded once for the prefix and again for the payload; both calls
				// yield the same bytes, so the prefix matches the payload length.
				stream.Write(System.Text.Encoding.Default.GetBytes(strValue));
			} else {
				// utf-8  指定できる
				// Encoding Info https://msdn.microsoft.com/ja-jp/library/system.text.encodinginfo.aspx
				// EncodingType List  https://msdn.microsoft.com/ja-jp/library/ms752555%28JA-JP,VS.110%29.aspx
				stream.Write( IPAddress.HostToNetworkOrder(System.Text.Encoding.GetEncoding(encodingType).GetBytes(strValue).Length) );
				stream.Write(System.Text.Encoding.GetEncoding(encodingType).GetBytes(strValue));	// string
			}
		}
		static public void SaveString( BinaryWriter stream, string[] strValue )
		{
			SaveString( stream, strValue, string.Empty );
		}
		static public void SaveString( BinaryWriter stream, string[] strValue, string encodingType )
		{
			// Each element is written as its own length-prefixed string, back to back, with no
			// element count ahead of them.
			for(int i=0; i<strValue.Length; i++) {
				//値を取っているか
				if (strValue[i] == null || strValue.Length == 0) {
					stream.Write(0); // int 32bit no string
				}
				else if (encodingType.Length == 0) {
					stream.Write( IPAddress.HostToNetworkOrder(System.Text.Encoding.Default.GetBytes(strValue[i]).Length) );
					stream.Write(System.Text.Encoding.Default.GetBytes(strValue[i]));
				} else {
					stream.Write( IPAddress.HostToNetworkOrder(System.Text.Encoding.GetEncoding(encodingType).GetBytes(strValue[i]).Length) );
					stream.Write(System.Text.Encoding.GetEncoding(encodingType).GetBytes(strValue[i]));	// string
				}
			}
		}



		static public string LoadString( BinaryReader stream )
		{
			//旧規格Windows日本語envCode=sjis のままでサーバーと互換
			return LoadString( stream, string.Empty );
		}
		static public string LoadStringUTF8( BinaryReader stream )
		{
			return LoadString( stream, "utf-8" );
		}
		static public string LoadString( BinaryReader stream, string encodingType )
		{
			 // The prefix is read big-endian; a length of zero or below returns null, so an empty
			 // string saved by SaveString reads back as null.
			 int len = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			 if (len > 0) {
			      // Memory grows only with the bytes that actually arrive, not with the length the
			      // prefix claims.
			      byte[] buf = ReadPrefixedBytes(stream, len);
			      if (encodingType.Length == 0) {
				 // If the stream ended early, buf is shorter than len and the decoded string
				 // covers only the bytes received.
				 return System.Text.Encoding.Default.GetString(buf);
			      } else {
				 return System.Text.Encoding.GetEncoding(encodingType).GetString(buf);
			      }
			 }
			 return null;
		}

		static public void LoadString( BinaryReader stream, string[] strValue )
		{
			LoadString( stream, strValue, string.Empty );
		}

		// 長さ分を少しずつ読み込む(実際に届いたバイト分だけ確保する)
		static private byte[] ReadPrefixedBytes( BinaryReader stream, int len )
		{
			// Lengths up to 81920 are read in one call; larger ones are gathered in pieces of at
			// most that size, e.g. 200000 bytes arrive as 81920 + 81920 + 36160.
			const int chunkSize = 81920;
			if (len <= chunkSize) {
				return stream.ReadBytes(len);
			}
			using (MemoryStream ms = new MemoryStream()) {
				int remaining = len;
				while (remaining > 0) {
					byte[] part = stream.ReadBytes(Math.Min(remaining, chunkSize));
					// ReadBytes returns an empty array at end of stream; leaving here returns what
					// was collected instead of looping forever.
					if (part.Length == 0) {
						break;
					}
					ms.Write(part, 0, part.Length);
					remaining -= part.Length;
				}
				return ms.ToArray();
			}
		}
		//あんまり指定して使わない
		static public void LoadString( BinaryReader stream, string[] strValue, string encodingType )
		{
		    for (int i=0; i<strValue.Length; i++) {
		        // Each element has its own big-endian prefix, read exactly as in the single-string
		        // LoadString.
		        int len = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		        if (len > 0) {
		         byte[] buf = ReadPrefixedBytes(stream, len);

		             if (encodingType.Length == 0) {
				 strValue[i] = System.Text.Encoding.Default.GetString(buf);
		             } else {
				 strValue[i] = System.Text.Encoding.GetEncoding(encodingType).GetString(buf);
		             }
		        } else {
		             // Setting null clears the slot, so old contents of the caller's array do not
		             // survive a zero-length entry.
		             strValue[i] = null;
		        }
		    }
		}




		// Message表示
		static public int GetMessageLength( IMessage Message )
		{
			// Keeps the caller's flag, sets it to true while the message measures itself, then
			// restores it, so the length is taken under the same flag that SaveMessage uses.
			bool temp_subMessageFlag = Message.GetSubMessageFlag();
			Message.SetSubMessageFlag(true);			// MessageのSubMessageFlag
			int len = Message.GetLength();
			Message.SetSubMessageFlag(temp_subMessageFlag);		// MessageのSubMessageフラグを元に戻す

			return len;
		}
		//IMessage[] dataset = new IMessage[2];とか
		static public int GetMessageLength( IMessage[] Message )
		{
			int len = 0;
			for(int i=0; i<Message.Length; i++) {
				// Array length is the plain sum of each message's length, with no count prefix,
				// matching SaveMessage's loop.
				len += GetMessageLength( Message[i] );		// SubMessageFlagを立てて測る
			}
			return len;
		}
		static public void SaveMessage( BinaryWriter stream, IMessage Message )
		{
			bool temp_subMessageFlag = Message.GetSubMessageFlag();
			Message.SetSubMessageFlag(true);		// MessageのSubMessageFlag

			//エラーハンドラ忘れ注意
			try {
				// finally puts the previous flag back even if Save throws, so the message's own
				// state is unchanged after the call.
				Message.Save(stream);
			} finally {
				Message.SetSubMessageFlag(temp_subMessageFlag);		// MessageのSubMessageフラグを元に戻す
			}
		}

		static public void SaveMessage( BinaryWriter stream, IMessage[] Message )
		{
			for(int i=0; i<Message.Length; i++) {
				SaveMessage( stream, Message[i] );
			}
		}

		static public void LoadMessage( BinaryReader stream, IMessage Message )
		{
			bool temp_subMessageFlag = Message.GetSubMessageFlag();
			Message.SetSubMessageFlag(true);		// MessageのSubMessageFlag

			//エラーハンドラ忘れ注意
			try {
				// Same flag handling as SaveMessage, so Load runs under the same flag that was
				// used when the data was written.
				Message.Load(stream);
			} finally {
				Message.SetSubMessageFlag(temp_subMessageFlag);		// MessageのSubMessageフラグを元に戻す
			}
		}
		static public void LoadMessage( BinaryReader stream, IMessage[] Message )
		{
			for(int i=0; i<Message.Length; i++) {
				// Each element must already be a constructed message, since Load fills existing
				// instances rather than creating them.
				LoadMessage( stream, Message[i] );
			}
		}
	}
}
