/*
 * Carries whether a connection attempt worked to event handlers, as a read-only flag set once.
 */
using System;

namespace XgaCSharp.DataTransfers
{ 
    public class ConnectionTriedEventArgs : EventArgs
    {
        public readonly bool connectionWorked;

        public ConnectionTriedEventArgs(bool connectionWorked)
        {
            this.connectionWorked = connectionWorked;
        }
    }
}
