/*
 * Holds one board's type, connection flag and IO status. The status arrives as a hex string, which
 * the setter converts to bytes so that the indexer can read single bits.
 */
using Rensato.Jaltetia.Common.Lib.Utilities.Extensions;

namespace Rensato.Jaltetia.Api.Model.Status
{
    public class BoardIOStatus
    {
        private string _statusHexBytes;

        private byte[] _status;

        public int boardId { get; set; }
        public string boardType { get; set; }
        public bool connected { get; set; }

        public string StatusHexBytes
        {
            get
            {
                return _statusHexBytes;
            }
            set
            {
                _statusHexBytes = value;
                // A null value leaves the earlier byte array in place, so the indexer keeps
                // reporting the old bits while StatusHexBytes returns null.
                if (value != null)
                {
                    _status = value.ToByteArray();
                }
            }
        }

        public bool this[int bitIndex]
        {
            get
            {
                // Indexes outside 0 to 63, or a status that was never set, read as false instead
                // of throwing.
                if (bitIndex > 63 || bitIndex < 0 || _status == null)
                {
                    return false;
                }

                return _status.GetBit(bitIndex);
            }
        }
    }
}
