namespace SynoVex.Welnolia.Refonte.DataLayer
{
	using SynoVex.Welnolia.Refonte.Constants.Global;

	/// <summary>
	/// FNV-1a 32-bit hash over UTF-16 chars; stable across processes, unlike string.GetHashCode.
	/// </summary>
	static class Hash
	{
		/// <summary>
		/// Computes a <see cref="uint"/> checksum from given string.
		/// </summary>
		/// <param name="s">The string to hash.</param>
		/// <returns>A <see cref="uint"/> checksum.</returns>
		public static uint ComputeStringHash(string s)
		{
			// Null hashes to 0; an empty string returns the offset basis instead.
			if (s == null)
				return 0;

			// Multiplication is meant to wrap modulo 2^32, so overflow must not throw under a
			// checked build.
			unchecked
			{
				// FNV offset basis; 16777619 is the FNV prime.
				uint result = 2166136261;
				foreach (char c in s)
				{
					// https://blogs.msdn.microsoft.com/csharpfaq/2009/10/26/a-standard-hash-crash-course-with-c-examples/
					result = (result ^ c) * 16777619;
				}
				// Each char is XORed whole (16 bits), not byte by byte, so results differ from
				// byte-level FNV-1a on the same text.
				return result;
			}
		}
	}
}
