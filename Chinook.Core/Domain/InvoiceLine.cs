/*
 * A line of an invoice, linked to the track it sells. Setting Track moves the line from the old
 * track's InvoiceLines to the new track's.
 */
using System;

namespace Chinook.Core.Domain
{
    [Serializable]
    public class InvoiceLine
    {
        private Track _track;
        public virtual Track Track
        {
            get { return _track; }
            set
            {
                if (!ReferenceEquals(_track, value))
                {
                    var previousValue = _track;
                    _track = value;
                    if (previousValue != null && previousValue.InvoiceLines.Contains(this))
                    {
                        previousValue.InvoiceLines.Remove(this);
                    }
                    if (_track != null && !_track.InvoiceLines.Contains(this))
                    {
                        _track.InvoiceLines.Add(this);
                    }
                }
            }
        }
    }
}
