/*
 * Handler signature for a getting-file-descriptions event, plain EventArgs.
 */
using System;

namespace XgaCSharp.DataTransfers
{
    public delegate void GettingFileDescriptionsEventHandler(object sender, EventArgs e);
}
