/*
 * Enumerations for zlib compression: direction, strategy and flush modes, plus internal block and
 * deflate states.
 */
namespace Ionic.Zlib
{
	internal enum BlockState
	{
		NeedMore,
		BlockDone,
		FinishStarted,
		FinishDone
	}

	public enum CompressionMode
	{
		Compress,
		Decompress
	}

	public enum CompressionStrategy
	{
		Default,
		Filtered,
		HuffmanOnly
	}

	internal enum DeflateFlavor
	{
		Store,
		Fast,
		Slow
	}

	public enum FlushType
	{
		None,
		Partial,
		Sync,
		Full,
		Finish
	}

	internal enum ZlibStreamFlavor
	{
		/// <summary>
		/// Numbering starts at 1950, so the default value 0 names no flavor.
		/// </summary>
		ZLIB = 1950,
		DEFLATE = 1951,
		GZIP = 1952
	}
}
