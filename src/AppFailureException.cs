/*
 * Application-specific exception whose constructors pass their arguments unchanged to the matching
 * System.Exception constructors.
 */
using System;

public class AppFailureException : System.Exception
{
    // Constructors.
    public AppFailureException() : base()
    {
    }

    public AppFailureException(string message) : base(message)
    {
    }

    /// <summary>
    /// Keeps the causing exception as InnerException.
    /// </summary>
    public AppFailureException(string message, System.Exception innerException) : base(message, innerException)
    {
    }
}
