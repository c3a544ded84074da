using System;
using System.IO;

namespace ICSharpCode.SharpZipLib.BZip2
{
  /// <summary>
  /// BZip2 is a singleton class which provides access to Compress and Decompress functions through the use of streams.
  /// </summary>
	public static class BZip2
	{
		
    /// <summary>
    /// Decompress a BZip2 coded buffer into a stream.
    /// </summary>
		public static void Decompress(Stream inStream, Stream outStream, bool isStreamOwner)
		{
			// Both streams are required; a null one throws before anything is opened.
			if (inStream == null || outStream == null)
				throw new Exception("Null Stream");
			try
			{
				using ( var bzipInput = new BZip2InputStream( inStream ) )
				{
					// When true, disposing the BZip2 stream also closes inStream, and the finally
					// block closes outStream, even after an exception.
					bzipInput.IsStreamOwner = isStreamOwner;
					ICSharpCode.SharpZipLib.Core.StreamUtils.Copy( bzipInput, outStream, new byte[ 4096 ] );
				}
			}
			finally
			{
				if (isStreamOwner) {
					// attempt to close the outputstream
					outStream.Close ();
				}
			}
		}

    /// <summary>
    /// Compress a stream into BZip2 coded buffer.
    /// </summary>
		public static void Compress(Stream inStream, Stream outStream, bool isStreamOwner, int level)
		{
			if (inStream == null || outStream == null)
				throw new Exception("Null Stream");
			try
			{
				using ( var bzipOutput = new BZip2OutputStream( outStream, level ) )
				{
					// When true, disposing the BZip2 stream also closes outStream, and the finally
					// block closes inStream.
					bzipOutput.IsStreamOwner = isStreamOwner;
					ICSharpCode.SharpZipLib.Core.StreamUtils.Copy( inStream, bzipOutput, new byte[ 4096 ] );
				}
			}
			finally
			{
				if (isStreamOwner) {
					// attempt to close the inputstream
					inStream.Close ();
				}
			}
		}
	}
}
