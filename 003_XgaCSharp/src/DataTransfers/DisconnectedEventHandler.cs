/*
 * Handler signature for a disconnected event with plain EventArgs.
 */
using System;

namespace XgaCSharp.DataTransfers
{
    public delegate void DisconnectedEventHandler(object sender, EventArgs e);
}
