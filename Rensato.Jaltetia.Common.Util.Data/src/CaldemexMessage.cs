/*
 * Holds a message text with a severity type and an optional set of key/value pieces that are
 * substituted into that text when Message is read. The raw text is fixed at construction; pieces
 * can be added, replaced, removed or looked up by key at any time.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Rensato.Jaltetia.Common.Util.Data
{
    public class CaldemexMessage
    {
        public enum MessageType
        {
            Information,
            Warning,
            Error,
            Question
        }

        protected readonly MessageType _messageType;
        protected readonly string _rawMessage;

        protected readonly Dictionary<string, string> _messagePieces = new Dictionary<string, string>();

        protected CaldemexMessage()
        {
        }

        public CaldemexMessage(string message)
            : this(MessageType.Information, message)
        {
        }

        public CaldemexMessage(MessageType messageType, string message)
        {
            _messageType = messageType;
            // A null message becomes an empty string and trailing whitespace is dropped, so
            // "Saved.  " is stored as "Saved.".
            _rawMessage = message?.TrimEnd() ?? string.Empty;
        }

        public override string ToString()
        {
            return Message;
        }

        public bool AddMessagePiece(string key, string value)
        {
            try
            {
                // The indexer overwrites an existing key instead of throwing; a null key throws,
                // which is caught and reported as false.
                _messagePieces[key] = value;
                return true;
            }
            catch
            {
                return false;
            }
        }

        public bool RemoveMessagePiece(string key)
        {
            return _messagePieces.Remove(key);
        }

        public string GetMessagePiece(string key)
        {
            // An unknown key leaves value at its default, so null is returned.
            _messagePieces.TryGetValue(key, out var value);
            return value;
        }

        public MessageType Type => _messageType;

        public virtual string Message
        {
            get
            {
                if (_messagePieces.Count <= 0) return _rawMessage;
                
                var result = new StringBuilder(_rawMessage);
                // Each key is replaced in turn over the already-substituted text, so a value that
                // contains another key can be replaced again by a later pass.
                foreach (var key in _messagePieces.Keys)
                {
                    result = result.Replace(key, _messagePieces[key]);
                }

                return result.ToString();
            }
        }

        public string RawMessage => _rawMessage;

        public string[] MessagePieceKeys
        {
            get
            {
                // Returns a copy of the keys, so changing the array does not touch the pieces.
                var keys = new string[_messagePieces.Keys.Count];
                _messagePieces.Keys.CopyTo(keys, 0);
                return keys;
            }
        }
    }
}
