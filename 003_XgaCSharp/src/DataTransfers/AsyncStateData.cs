/*
 * Pairs an AsyncOperation for the given state object with volatile cancel and running flags read
 * across threads.
 */
using System.ComponentModel;

namespace XgaCSharp.DataTransfers
{
    class AsyncStateData
    {
        public AsyncOperation asyncOperation;
        public volatile bool canceled;
        public volatile bool running = true;

        public AsyncStateData(object stateData)
        {
            asyncOperation = AsyncOperationManager.CreateOperation(stateData);
        }
    }
}
