/*
 * Throws InvalidOperationException on a null stream, otherwise returns
 * XorStreamDecoder.DecodeStream's result.
 */
using System;
using System.IO;

internal sealed class StreamWrapper
{
	internal static Stream WrapStream(Stream s)
	{
		if (s == null)
    	throw new InvalidOperationException(StringResolver2.Lookup("WCT3Pcfa\u001FPM#*6!T" +
    "^2-nbl:jnGxs\u0003Hd=hp", 63488));
    return XorStreamDecoder.DecodeStream(s);
	}
}
