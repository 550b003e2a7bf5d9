// Stand-in for the Datalogic scanner SDK (datalogic.pdc): the device's reader, which hands on the
// reads of its scan engine (see ScannerEngine for how reads arrive on the desktop).
using datalogic.datacapture;

namespace datalogic.pdc
{
    public class RFID
    {
        public RFID()
        {
            DLScanner = new ScannerEngine();
            DLScanner.GoodRead += delegate (ScannerEngine sender)
            {
                if (ScannerEnabled && GoodReadEvent != null)
                    GoodReadEvent(sender);
            };
        }

        public event ScannerEngine.LaserEventHandler GoodReadEvent;

        public bool ScannerEnabled { get; set; }

        public ScannerEngine DLScanner { get; private set; }
    }
}
