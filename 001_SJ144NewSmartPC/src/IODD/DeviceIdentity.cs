/*
 * Holds a device's vendor and device identification text and a list of its product variants. Each
 * variant has its own product id, symbol, icon, name and description. Every string starts empty
 * and the variant list starts as an empty list, so none of them is null right after construction.
 */
using System.Collections.Generic;

namespace IODD;

public class DeviceIdentity
{
    public string VendorId { get; set; }
    public string VendorName { get; set; }
    public string DeviceId { get; set; }
    public string DeviceName { get; set; }
    public string VendorText { get; set; }
    public string VendorUrl { get; set; }
    public string VendorLogo { get; set; }
    public string DeviceFamily { get; set; }
    public List<DeviceVariant> DeviceVariantList { get; set; }

    public DeviceIdentity()
    {
        VendorId = string.Empty;
        VendorName = string.Empty;
        DeviceId = string.Empty;
        DeviceName = string.Empty;
        VendorText = string.Empty;
        VendorUrl = string.Empty;
        VendorLogo = string.Empty;
        DeviceFamily = string.Empty;
        DeviceVariantList = new List<DeviceVariant>();
    }

    /// <summary>
    /// One variant entry; a DeviceIdentity holds any number of these in DeviceVariantList.
    /// </summary>
    public class DeviceVariant
    {
        public string ProductId { get; set; }
        public string DeviceSymbol { get; set; }
        public string DeviceIcon { get; set; }
        public string DeviceVariantName { get; set; }
        public string Description { get; set; }

        public DeviceVariant()
        {
            ProductId = string.Empty;
            DeviceSymbol = string.Empty;
            DeviceIcon = string.Empty;
            DeviceVariantName = string.Empty;
            Description = string.Empty;
        }
    }
}
