/*
 * Declares numeric codes for USB pipe types, request recipients and class or vendor request types.
 */
namespace USBIOCOMLib2
{
    public enum _USBIOCOM_PIPE_TYPE
    {
        USBIOCOM_PipeTypeBulk = 2,
        USBIOCOM_PipeTypeControl = 0,
        USBIOCOM_PipeTypeInterrupt = 3,
        USBIOCOM_PipeTypeIsochronous = 1
    }

    /// <summary>
    /// Codes 0 to 3 follow the recipient field of the USB setup packet.
    /// </summary>
    public enum _USBIOCOM_REQUEST_RECIPIENT
    {
        USBIOCOM_RecipientDevice = 0,
        USBIOCOM_RecipientEndpoint = 2,
        USBIOCOM_RecipientInterface = 1,
        USBIOCOM_RecipientOther = 3
    }

    public enum _USBIOCOM_REQUEST_TYPE
    {
        USBIOCOM_RequestTypeClass = 1,
        USBIOCOM_RequestTypeVendor = 2
    }
}
