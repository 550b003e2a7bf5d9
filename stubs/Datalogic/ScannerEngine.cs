// Stand-in for the Datalogic scanner SDK (datalogic.datacapture): the scan engine. On the desktop
// each line typed on the program's standard input is one read; a reader thread queues the lines
// and a Windows Forms timer raises the read on the UI thread, so it reaches modal dialogs too.
using System;
using System.Collections.Generic;
using System.Threading;

namespace datalogic.datacapture
{
    public class ScannerEngine
    {
        public delegate void LaserEventHandler(ScannerEngine sender);

        private readonly Queue<string> _reads = new Queue<string>();
        private System.Windows.Forms.Timer _timer;
        private Thread _readerThread;

        internal event LaserEventHandler GoodRead;

        /// <summary>The text of the read being raised.</summary>
        public string BarcodeDataAsText { get; private set; }

        /// <summary>Starts listening: must be called on the UI thread.</summary>
        public void scanEnable()
        {
            if (_timer != null)
                return;
            _timer = new System.Windows.Forms.Timer { Interval = 50 };
            _timer.Tick += new EventHandler(Timer_Tick);
            _timer.Start();
            _readerThread = new Thread(ReadStandardInput) { IsBackground = true, Name = "Scanner stand-in" };
            _readerThread.Start();
        }

        private void ReadStandardInput()
        {
            string line;
            while ((line = Console.In.ReadLine()) != null)
            {
                lock (_reads)
                    _reads.Enqueue(line);
            }
        }

        private void Timer_Tick(object sender, EventArgs e)
        {
            string read;
            lock (_reads)
            {
                if (_reads.Count == 0)
                    return;
                read = _reads.Dequeue();
            }
            BarcodeDataAsText = read;
            if (GoodRead != null)
                GoodRead(this);
        }
    }
}
