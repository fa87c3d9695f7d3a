/*
 * Holds a device session string keyed by serial number and device id, with its creation and update
 * times.
 */
using System;

namespace PrintControl.Entity
{
    public interface IDeviceSessionEntity
    {
        string SerialNumber { get; set; }

        string DeviceId { get; set; }

        string DeviceSession { get; set; }

        DateTime CreateDate { get; set; }

        DateTime UpdateDate { get; set; }
    }
}
