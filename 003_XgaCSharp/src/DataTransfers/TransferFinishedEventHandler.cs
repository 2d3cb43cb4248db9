/*
 * Handler signature for a transfer-finished event with plain EventArgs.
 */
using System;

namespace XgaCSharp.DataTransfers
{
    public delegate void TransferFinishedEventHandler(object sender, EventArgs e);
}
