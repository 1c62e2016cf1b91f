/*
 * These tests pin down how callers are meant to use the enum types. A raw status code is cast to
 * the error enum, and its sign tells success from failure. A pipe type is the low two bits of an
 * endpoint's attributes. A request type and a recipient pack into one setup byte, and the flag
 * enums combine with OR and are tested with AND. The Values helper gives the reflection-based
 * checks one entry per member, so duplicate values stay visible. The tests share no state and need
 * no order.
 */
using System;
using System.Linq;
using System.Reflection;
using Xunit;

namespace USBIOCOMLib2.Tests
{
    public class EnumTests
    {
        [Fact]
        public void RawStatusCodeCastsToItsNameAndItsSignTellsSuccess()
        {
            var success = (_USBIOCOM_ERR_CODES)0;
            // A code that is a listed member prints as its name. An unlisted code prints as its
            // number, as the -5 case shows.
            var timeout = (_USBIOCOM_ERR_CODES)(-536866804);
            var unlisted = (_USBIOCOM_ERR_CODES)(-5);

            Assert.Equal(_USBIOCOM_ERR_CODES.USBIO_ERR_SUCCESS, success);
            Assert.Equal("USBIO_ERR_TIMEOUT", timeout.ToString());
            Assert.True((int)timeout < 0);
            Assert.Equal("-5", unlisted.ToString());
            Assert.False(Enum.IsDefined(typeof(_USBIOCOM_ERR_CODES), unlisted));
        }

        [Fact]
        public void PipeTypeComesFromTheLowTwoBitsOfTheEndpointAttributes()
        {
            // Only the low two bits choose the type. For example, 0x25 & 0x03 gives 1, so the
            // higher bits of 0x25 are ignored and the result is isochronous.
            byte[] bmAttributes = { 0x00, 0x25, 0x02, 0x03 };

            var types = bmAttributes.Select(a => (_USBIOCOM_PIPE_TYPE)(a & 0x03)).ToArray();

            Assert.Equal(
                new[]
                {
                    _USBIOCOM_PIPE_TYPE.USBIOCOM_PipeTypeControl,
                    _USBIOCOM_PIPE_TYPE.USBIOCOM_PipeTypeIsochronous,
                    _USBIOCOM_PIPE_TYPE.USBIOCOM_PipeTypeBulk,
                    _USBIOCOM_PIPE_TYPE.USBIOCOM_PipeTypeInterrupt
                },
                types);
        }

        [Fact]
        public void RequestTypeAndRecipientAreTheSetupPacketCodes()
        {
            // Traced through SetupRequestType: class (1) shifted left 5 gives 0x20, and OR with
            // other (3) gives 0x23. Vendor (2) shifted gives 0x40, and endpoint (2) then makes
            // 0x42.
            Assert.Equal(0x23, SetupRequestType(
                _USBIOCOM_REQUEST_TYPE.USBIOCOM_RequestTypeClass, _USBIOCOM_REQUEST_RECIPIENT.USBIOCOM_RecipientOther));
            Assert.Equal(0x21, SetupRequestType(
                _USBIOCOM_REQUEST_TYPE.USBIOCOM_RequestTypeClass, _USBIOCOM_REQUEST_RECIPIENT.USBIOCOM_RecipientInterface));
            Assert.Equal(0x40, SetupRequestType(
                _USBIOCOM_REQUEST_TYPE.USBIOCOM_RequestTypeVendor, _USBIOCOM_REQUEST_RECIPIENT.USBIOCOM_RecipientDevice));
            Assert.Equal(0x42, SetupRequestType(
                _USBIOCOM_REQUEST_TYPE.USBIOCOM_RequestTypeVendor, _USBIOCOM_REQUEST_RECIPIENT.USBIOCOM_RecipientEndpoint));
            // No request type member has the value 0, so a type built from this enum never leaves
            // bits 5 and 6 clear.
            Assert.False(Enum.IsDefined(typeof(_USBIOCOM_REQUEST_TYPE), 0));
        }

        [Fact]
        public void InfoWordCarriesSeveralFlagsTestedByAnd()
        {
            int info = 0x0110;

            // A flag counts as set when its AND with the word is non-zero. Several flags can be
            // set in one word at once.
            Assert.NotEqual(0, info & (int)_USBIOCOM_INFO_FLAGS.USBIOCOM_INFOFLAG_CHECKED_BUILD);
            Assert.NotEqual(0, info & (int)_USBIOCOM_INFO_FLAGS.USBIOCOM_INFOFLAG_LIGHT_VERSION);
            Assert.Equal(0, info & (int)_USBIOCOM_INFO_FLAGS.USBIOCOM_INFOFLAG_DEMO_VERSION);
        }

        [Fact]
        public void ShortTransferOkIsOredAmongOtherPipeOptions()
        {
            int options = 0x0003;

            // OR adds the option and keeps the bits already in 0x0003. The expected 0x10003 shows
            // that the flag is bit 16.
            options |= (int)_USBIOCOM_PIPE_OPTION_FLAGS.USBIOCOM_SHORT_TRANSFER_OK;

            Assert.Equal(0x10003, options);
        }

        [Fact]
        public void ResetFlagsOrTogetherAndAllCountersIsTheOrOfTheThree()
        {
            var some = _USBIOCOM_QUERY_PIPE_STATISTICS_FLAGS.USBIOCOM_QPS_FLAG_RESET_BYTES_TRANSFERRED
                | _USBIOCOM_QUERY_PIPE_STATISTICS_FLAGS.USBIOCOM_QPS_FLAG_RESET_REQUESTS_FAILED;
            var all = some | _USBIOCOM_QUERY_PIPE_STATISTICS_FLAGS.USBIOCOM_QPS_FLAG_RESET_REQUESTS_SUCCEEDED;

            // Two single-bit flags OR to 5. Adding the third must equal the combined member.
            Assert.Equal(5, (int)some);
            Assert.Equal(_USBIOCOM_QUERY_PIPE_STATISTICS_FLAGS.USBIOCOM_QPS_FLAG_RESET_ALL_COUNTERS, all);
        }

        [Fact]
        public void ErrorCodesKeepDistinctValues()
        {
            int[] values = Values(typeof(_USBIOCOM_ERR_CODES));

            Assert.Equal(values.Length, values.Distinct().Count());
            Assert.NotEqual(
                _USBIOCOM_ERR_CODES.USBIO_ERR_INVALID_PARAM, _USBIOCOM_ERR_CODES.USBIO_ERR_INVALID_PARAMETER);
            Assert.NotEqual(
                _USBIOCOM_ERR_CODES.USBIO_ERR_SET_CONFIG_FAILED, _USBIOCOM_ERR_CODES.USBIO_ERR_SET_CONFIGURATION_FAILED);
        }

        [Fact]
        public void ZeroIsTheOnlyErrorCodeThatIsNotNegative()
        {
            Assert.Equal(new[] { 0 }, Values(typeof(_USBIOCOM_ERR_CODES)).Where(v => v >= 0).ToArray());
        }

        [Fact]
        public void FlagMembersAreSingleBits()
        {
            var single = Values(typeof(_USBIOCOM_INFO_FLAGS))
                .Concat(Values(typeof(_USBIOCOM_PIPE_OPTION_FLAGS)))
                .Concat(Values(typeof(_USBIOCOM_QUERY_PIPE_STATISTICS_FLAGS))
                    .Where(v => v != (int)_USBIOCOM_QUERY_PIPE_STATISTICS_FLAGS.USBIOCOM_QPS_FLAG_RESET_ALL_COUNTERS));

            // v & (v - 1) clears the lowest set bit. For example, 4 & 3 is 0, so 4 is one bit,
            // while 5 & 4 is 4.
            Assert.All(single, v => Assert.True(v != 0 && (v & (v - 1)) == 0, v + " is not one bit"));
        }

        /// <summary>
        /// Puts the type in bits 5 and 6 and the recipient in the low bits, as in a setup packet's
        /// request-type byte.
        /// </summary>
        private static int SetupRequestType(_USBIOCOM_REQUEST_TYPE type, _USBIOCOM_REQUEST_RECIPIENT recipient)
        {
            return ((int)type << 5) | (int)recipient;
        }

        /// <summary>
        /// One value per member, read from the fields so that two members with one value both count.
        /// </summary>
        private static int[] Values(Type enumType)
        {
            // Public static fields are the members only. This leaves out the enum's instance value
            // field.
            return enumType.GetFields(BindingFlags.Public | BindingFlags.Static)
                .Select(f => (int)f.GetValue(null))
                .ToArray();
        }
    }
}
