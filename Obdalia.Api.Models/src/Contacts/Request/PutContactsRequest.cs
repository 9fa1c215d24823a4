/*
 * Wraps a list of Contact entries for a put request.
 */
using System.Collections.Generic;
using Obdalia.Api.Models.Common;

namespace Obdalia.Api.Models.Contacts.Request
{
    public class PutContactsRequest
    {
        public List<Contact> contacts { get; set; }
    }
}
