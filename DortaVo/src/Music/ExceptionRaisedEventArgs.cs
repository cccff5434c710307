/*
 * Carries an exception to event handlers and exposes it read-only once constructed.
 */
using System;

namespace DortaVo.Music
{
    public class ExceptionRaisedEventArgs
    {
        public Exception Exception { get; }

        public ExceptionRaisedEventArgs(Exception exception)
        {
            Exception = exception;
        }
    }
}
