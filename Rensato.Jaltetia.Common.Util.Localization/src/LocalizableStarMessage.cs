/*
 * A message built from a raw text whose placeholder keys are replaced by stored pieces; pieces
 * marked at add time are treated as C_LANG_FORM codes and translated through the owning localizer
 * each time they are read. Marks are kept in a list beside the base piece store, so every read and
 * remove checks both.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Rensato.Jaltetia.Common.Util.Data;

namespace Rensato.Jaltetia.Common.Util.Localization
{
	public sealed class LocalizableStarMessage : CaldemexMessage
	{
		private readonly ILocalizer _localizer;
		private readonly string _messageCode;
		private string _reasonCode;
		private readonly List<string> _needLocalizePieces = new List<string>();

		internal LocalizableStarMessage(ILocalizer localizer, string messageCode, MessageType messageType, string message, string reasonCode) : base(messageType, message)
		{
			_localizer = localizer;
			_messageCode = messageCode;
			_reasonCode = reasonCode;
		}

    /// <summary>
    /// Adding the same key twice with needLocalize true records two marks; RemoveMessagePiece drops
    /// all of them.
    /// </summary>
    public bool AddMessagePiece(string key, string value, bool needLocalize)
		{
			if (needLocalize)
			{
				_needLocalizePieces.Add(key);
			}
			return base.AddMessagePiece(key, value);
		}

		public bool RemoveMessagePiece(string key)
		{
			bool rst = true;
			// If the key is not marked, rst stays true and only the piece itself is removed. Every
			// mark of the key goes, however often it was added.
			if (_needLocalizePieces.Contains(key)) rst = _needLocalizePieces.RemoveAll(piece => piece == key) > 0;
			if (rst) rst = _messagePieces.Remove(key);
			return rst;
		}

		/// <summary>
		/// A marked piece is looked up on every call with the localizer's current default language,
		/// so its text follows a later language change.
		/// </summary>
		public string GetMessagePiece(string key)
		{
			if (_needLocalizePieces.Contains(key))
			{
				return _localizer.GetLocalizedForm(base.GetMessagePiece(key));
			}
			else
			{
				return base.GetMessagePiece(key);
			}
		}

		public string GetRawMessagePiece(string key)
		{
			return base.GetMessagePiece(key);
		}

		public bool GetPieceNeedsLocalize(string key)
		{
			return _needLocalizePieces.Contains(key);
		}

		public override string Message
		{
			get
			{
				if (_messagePieces.Count > 0)
				{
					StringBuilder message = new StringBuilder(_rawMessage);
					foreach (string key in _messagePieces.Keys)
					{
              // Keys are replaced as literal substrings, one after another on the same builder, so
              // a substituted value that contains a later key is replaced as well; for example raw
              // "Lot {0} failed" with piece "{0}"="A1" gives "Lot A1 failed".
              message = message.Replace(key, 
                _needLocalizePieces.Contains(key) ? _localizer.GetLocalizedForm(_messagePieces[key]) : _messagePieces[key]);
					}
					return message.ToString();
				}
				else
				{
					return _rawMessage;
				}
			}
		}

		public string MessageCode
		{
			get { return _messageCode; }
		}

		public string ReasonCode
		{
			get { return _reasonCode; }
			set { _reasonCode = value; }
		}
	}
}
