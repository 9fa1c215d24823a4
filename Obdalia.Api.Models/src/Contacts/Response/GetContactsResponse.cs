/*
 * Wraps the list of Contact entries returned by a get.
 */
using System.Collections.Generic;
using Obdalia.Api.Models.Common;

namespace Obdalia.Api.Models.Contacts.Response
{
    public class GetContactsResponse
    {
        public List<Contact> contacts { get; set; }
    }
}
