// Stand-in for Microsoft.PointOfService (POS for .NET), a device library that is not served.
// Only the members OPOSLineDisplay calls. The devices are the line displays registered in
// PosExplorer.Dispositivi; a display keeps the last text it was given in TestoVisualizzato.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Microsoft.PointOfService
{
    public enum DeviceType { LineDisplay }

    public enum DeviceCompatibilities { Opos, CompatibilityLevel1, OposAndCompatibilityLevel1 }

    public enum DisplayTextMode { Normal, Blink, Reverse, Blink_Reverse }

    public class DeviceInfo
    {
        public DeviceInfo(DeviceType type, string description)
        {
            Type = type;
            Description = description;
        }

        public DeviceType Type { get; private set; }

        public string Description { get; private set; }
    }

    public class DeviceCollection : ReadOnlyCollectionBase
    {
        internal DeviceCollection(IEnumerable<DeviceInfo> devices)
        {
            foreach (DeviceInfo device in devices)
                InnerList.Add(device);
        }
    }

    public class PosExplorer
    {
        /// <summary>Line displays known to this machine, by description.</summary>
        public static readonly Dictionary<string, LineDisplay> Dispositivi = new Dictionary<string, LineDisplay>();

        public DeviceCollection GetDevices(DeviceType type, DeviceCompatibilities compatibilities)
        {
            List<DeviceInfo> devices = new List<DeviceInfo>();
            lock (Dispositivi)
                foreach (string nome in Dispositivi.Keys)
                    devices.Add(new DeviceInfo(type, nome));
            return new DeviceCollection(devices);
        }

        public object CreateInstance(DeviceInfo info)
        {
            lock (Dispositivi)
                return Dispositivi[info.Description];
        }
    }

    public class LineDisplay
    {
        private bool mOpen;
        private bool mDeviceEnabled;

        public bool Claimed { get; private set; }

        public string TestoVisualizzato { get; private set; }

        public bool DeviceEnabled
        {
            get { return mDeviceEnabled; }
            set
            {
                if (value && !Claimed)
                    throw new InvalidOperationException("Device not claimed");
                mDeviceEnabled = value;
            }
        }

        public void Open()
        {
            mOpen = true;
        }

        public void Claim(int timeout)
        {
            if (!mOpen)
                throw new InvalidOperationException("Device not open");
            Claimed = true;
        }

        public void DisplayText(string data, DisplayTextMode attribute)
        {
            if (!mDeviceEnabled)
                throw new InvalidOperationException("Device not enabled");
            TestoVisualizzato = data;
        }

        public void Release()
        {
            Claimed = false;
        }

        public void Close()
        {
            mOpen = false;
            Claimed = false;
            mDeviceEnabled = false;
        }
    }
}
