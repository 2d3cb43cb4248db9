/*
 * Handler signature for a device-not-found event with plain EventArgs.
 */
using System;

namespace XgaCSharp.DataTransfers
{

    public delegate void DeviceNotFoundEventHandler(object sender, EventArgs e);
}
