/*
 * Data shapes for one service request: a header plus lists of footer and pay rows, each row
 * carrying the invoice id that ties it to its header.
 */
using System.Collections.Generic;

namespace maliat.Models
{
    public class OtmsHeaders
    {
        public int InvId { get; set; }
    }

    public class OtmsFooters
    {
        public int InvId { get; set; }
    }

    public class OtmsPays
    {
        public int InvId { get; set; }
    }

    public class ServiceRequest
    {
        public OtmsHeaders Header { get; set; }
        public List<OtmsFooters> Footers { get; set; }
        public List<OtmsPays> Pays { get; set; }
    }
}
