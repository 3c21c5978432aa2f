/*
 * Decodes a binary status block into event and error codes for 16 channels plus one master error
 * code, and reports a combined status for each port. Set clears all state, then parses the buffer
 * and raises the summary flags. SetDeviceStatus stores a per-port override that GetPortStatus
 * checks first. Set also clears these overrides, so device statuses must be applied after each
 * Set. HasSameStatus compares the codes of two decoded snapshots.
 */
namespace IOL
{
    public class IOLEventInfo
    {
        /// <summary>
        /// Sets the length of all three per-channel arrays and the valid port range of 0 to 15 that
        /// checkPortNum enforces.
        /// </summary>
        public static readonly int MAX_CHANNEL = 16;
        public static readonly uint CODE_NOERROR = 0x0000;

        /// <summary>
        /// _hasError is raised by any channel error or a nonzero master error, while _hasPortError
        /// is raised only by channel errors.
        /// </summary>
        private bool _hasError;
        private bool _hasPortError;
        private bool _hasEvent;
        private uint _masterError = CODE_NOERROR;
        private uint[] _channelError;
        private uint[] _channelEvent;
        /// <summary>
        /// A port's status as given through SetDeviceStatus; NoError here means no override, so the
        /// decoded codes decide that port's status.
        /// </summary>
        private EnumIOLEventStatus[] _deviceStatus;

        public IOLEventInfo()
        {
            _channelError = new uint[MAX_CHANNEL];
            _channelEvent = new uint[MAX_CHANNEL];
            _deviceStatus = new EnumIOLEventStatus[MAX_CHANNEL];
            init();
        }

        // Public methods
        public bool HasError()
        {
            return _hasError;
        }

        public bool HasPortError()
        {
            return _hasPortError;
        }

        public bool HasEvent()
        {
            return _hasEvent;
        }

        public uint GetMasterError()
        {
            return _masterError;
        }

        public EnumIOLEventStatus GetPortStatus(int port)
        {
            // Out-of-range ports and ports with no codes report NoError.
            EnumIOLEventStatus portStatus = EnumIOLEventStatus.NoError;
            if (checkPortNum(port))
            {
                // Precedence is: a device status override first, then a channel error (code 0x1001
                // gives StopCom and any other nonzero code gives Error), then a nonzero channel
                // event, which gives Warning.
                if (_deviceStatus[port] == EnumIOLEventStatus.NoError)
                {
                    if (_channelError[port] != CODE_NOERROR)
                    {
                        portStatus = _channelError[port] == 0x1001 ? EnumIOLEventStatus.StopCom : EnumIOLEventStatus.Error;
                    }
                    else if (_channelEvent[port] != CODE_NOERROR)
                    {
                        portStatus = EnumIOLEventStatus.Warning;
                    }
                }
                else
                {
                    portStatus = _deviceStatus[port];
                }
            }
            return portStatus;
        }

        public uint GetPortError(int port)
        {
            // For a port outside 0 to 15 this returns CODE_NOERROR, so callers cannot tell it
            // apart from a valid port with no error.
            if (checkPortNum(port))
            {
                return _channelError[port];
            }
            return CODE_NOERROR;
        }

        public uint GetPortEvent(int port)
        {
            if (checkPortNum(port))
            {
                return _channelEvent[port];
            }
            return CODE_NOERROR;
        }

        public void Set(byte[] data)
        {
            try
            {
                // Clearing first means a short buffer leaves every code at CODE_NOERROR and every
                // flag false, and it also drops any device status overrides set earlier.
                init();
                // The last channel error occupies bytes 44 + 15*2 = 74 and 75, so 76 bytes is the
                // minimum; shorter data is ignored.
                if (data.Length >= 76)
                {
                    const int CHANNEL_EVENT_POS = 6;
                    const int CHANNEL_ERROR_POS = 44;
                    const int MASTER_ERROR_POS = 42;

                    uint errorCode;
                    int pos;

                    for (int ch = 0; ch < MAX_CHANNEL; ch++)
                    {
                        pos = CHANNEL_EVENT_POS + ch * 2;
                        // Each code is two bytes, low byte first: the bytes 0x01 then 0x10 give
                        // 0x1001. For example, channel 3's event is read from bytes 12 and 13.
                        errorCode = (uint)(data[pos] + (data[pos + 1] << 8));
                        _channelEvent[ch] = errorCode;
                        if (errorCode != CODE_NOERROR)
                        {
                            _hasEvent = true;
                        }

                        pos = CHANNEL_ERROR_POS + ch * 2;
                        errorCode = (uint)(data[pos] + (data[pos + 1] << 8));
                        _channelError[ch] = errorCode;
                        if (errorCode != CODE_NOERROR)
                        {
                            _hasError = true;
                            _hasPortError = true;
                        }
                    }

                    pos = MASTER_ERROR_POS;
                    _masterError = (uint)(data[pos] + (data[pos + 1] << 8));
                    if (_masterError != CODE_NOERROR)
                    {
                        _hasError = true;
                    }
                }
            }
            catch
            {
                // Any exception, such as one from a null buffer, leaves the object fully cleared
                // rather than partly filled.
                init();
            }
        }

        public void SetDeviceStatus(int port, EnumIOLEventStatus status)
        {
            // Ports outside the valid range are ignored without any error.
            if (checkPortNum(port))
            {
                _deviceStatus[port] = status;
            }
        }

        public bool HasSameStatus(IOLEventInfo other)
        {
            // Compares the master error and all 16 channel error and event codes. Device status
            // overrides are not compared. The flags are not compared either, but Set derives them
            // from the compared codes.
            bool check = true;
            if (_masterError != other._masterError)
            {
                check = false;
            }
            else
            {
                for (int ch = 0; ch < MAX_CHANNEL; ch++)
                {
                    if (_channelError[ch] != other._channelError[ch])
                    {
                        check = false;
                        break;
                    }
                    if (_channelEvent[ch] != other._channelEvent[ch])
                    {
                        check = false;
                        break;
                    }
                }
            }
            return check;
        }

        // Private methods
        private void init()
        {
            // Resets the flags, codes and device overrides in place, so the arrays are reused
            // rather than allocated again.
            _hasError = false;
            _hasEvent = false;
            _hasPortError = false;
            _masterError = CODE_NOERROR;

            for (int ch = 0; ch < MAX_CHANNEL; ch++)
            {
                _channelError[ch] = CODE_NOERROR;
                _channelEvent[ch] = CODE_NOERROR;
                _deviceStatus[ch] = EnumIOLEventStatus.NoError;
            }
        }

        private static bool checkPortNum(int port)
        {
            if (port < 0 || port >= MAX_CHANNEL)
            {
                return false;
            }
            return true;
        }
    }
}
