/*
 * Runs the RenneVo server on a thread of its own, so the caller of Run gets control back at once.
 * Run creates a Worker and starts it on a new thread. The worker attaches the two caller-supplied
 * handlers to RenneVo.Instance's events and then calls Start. StopListening reaches the same
 * singleton from whichever thread calls it.
 */
using System;
using System.Threading;

namespace ValnoLio
{
    public class RenneVoWorker
    {
        public void Run(TerminalHandlingEvent terminalAcceptedEventHandler, TerminalIdReceivedEventHandler terminalIdReceivedEventHandler)
        {
            var workerObject = new Worker();
            // Runs on its own thread because RenneVo.Start never returns.
            var thread = new Thread(delegate() { workerObject.DoWork(terminalAcceptedEventHandler, terminalIdReceivedEventHandler); });

            thread.Start();
            // As a background thread it does not keep the process alive once the foreground
            // threads have ended.
            thread.IsBackground = true;

            if (Environment.UserInteractive)
            {
                Console.WriteLine("RenneVo main thread: Starting worker thread...");
            }
        }

        public void StopListening()
        {
            // Waits one second inside RenneVo, then stops accepting and disconnects every listed
            // terminal.
            RenneVo.Instance.StopListening();
        }

        private class Worker
        {
            // This method will be called when the thread is started...
            public void DoWork(TerminalHandlingEvent terminalHandleEvent, TerminalIdReceivedEventHandler terminalIdReceivedEventHandler)
            {
                while (!_shouldStop)
                {
                    if (Environment.UserInteractive)
                    {
                        Console.WriteLine("RenneVo worker thread: started...");
                    }

                    // Handlers are attached before Start because Start never hands control back.
                    // It either blocks forever or exits the process, so this loop body runs once.
                    RenneVo.Instance.OnHandleTerminal += terminalHandleEvent;
                    RenneVo.Instance.OnTerminalIdReceived += terminalIdReceivedEventHandler;

                    RenneVo.Instance.Start();
                }
                
                if (Environment.UserInteractive)
                {
                    Console.WriteLine("RenneVo worker thread: terminating gracefully.");
                }
            }

            private void client_DataReceived(object sender, object data)
            {
                this.RequestStop();
            }

            public void RequestStop()
            {
                _shouldStop = true;
            }

            // Volatile is used as hint to the compiler that this data
            // member will be accessed by multiple threads.
            private volatile bool _shouldStop;
        }
    }
}
