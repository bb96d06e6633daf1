/*
 * An exception that carries only a message, passed unchanged to the base Exception.
 */
using System;

internal class MessageException : Exception
{
    public MessageException(string message) : base(message)
    {
    }
}
