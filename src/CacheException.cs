using System;

/// <summary>
/// An error of the conversion whose message is shown to the user as it is.
/// </summary>
public class CacheException : Exception
{
    public CacheException(string message) : base(message)
    {
    }
}
