/*
 * Declares flag enums for library info, pipe options and pipe-statistics counter resets; each
 * value occupies its own bits so values can be combined.
 */
namespace USBIOCOMLib2
{
    public enum _USBIOCOM_INFO_FLAGS
    {
        USBIOCOM_INFOFLAG_CHECKED_BUILD = 0x10,
        USBIOCOM_INFOFLAG_DEMO_VERSION = 0x20,
        USBIOCOM_INFOFLAG_LIGHT_VERSION = 0x100
    }

    public enum _USBIOCOM_PIPE_OPTION_FLAGS
    {
        USBIOCOM_SHORT_TRANSFER_OK = 0x10000
    }

    public enum _USBIOCOM_QUERY_PIPE_STATISTICS_FLAGS
    {
        /// <summary>
        /// Equals 1 | 2 | 4, so it selects all three reset bits below.
        /// </summary>
        USBIOCOM_QPS_FLAG_RESET_ALL_COUNTERS = 7,
        USBIOCOM_QPS_FLAG_RESET_BYTES_TRANSFERRED = 1,
        USBIOCOM_QPS_FLAG_RESET_REQUESTS_FAILED = 4,
        USBIOCOM_QPS_FLAG_RESET_REQUESTS_SUCCEEDED = 2
    }
}
