/*
 * Describes one versioned set of custom data as key–value string pairs, with creator and creation
 * date. Because DataCollection is a list, the same key can appear more than once.
 */
using System;
using System.Collections.Generic;

namespace Platform.Core.Objects
{
    public interface ICustomData 
    {
        int ID { get; }
        int CustomDataID { get; }
        int Version { get; }
        DateTime DateCreated { get; }
        string Username { get; }
        List<KeyValuePair<string, string>> DataCollection { get; set; }
    }
}
