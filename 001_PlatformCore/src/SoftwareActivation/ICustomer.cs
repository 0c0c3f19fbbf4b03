using System;
using System.Collections.Generic;

namespace Platform.Core.SoftwareActivation
{
    // A customer knows its name and a list of programs it has purchased
    public interface ICustomer
    {
        string CustomerName { get; set; }
        string ContactPerson { get; set; }
        string ContactMail { get; set; }
        string ContactPhone { get; set; }
        DateTime DateCreated { get; set; }
        DateTime DateChanged { get; set; }
        bool IsActive { get; set; }
        List<Software> Programs { get; set; }
    }
}
