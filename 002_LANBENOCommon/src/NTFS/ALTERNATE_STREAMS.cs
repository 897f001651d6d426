/*
 * Two stream descriptions. FileStreamType holds plain sequential codes for one kind of stream, so
 * its values are compared and not combined. FileStreamAttributes is marked [Flags], so its bits
 * can be OR-ed together, with None meaning no bit is set.
 */
using System;
using System.IO;
using System.Security.AccessControl;
using System.Security.Principal;

namespace LANBENO.Common.NTFS
{
    #region Enumerations

    /// <summary>
    /// Determines Alternate Stream Types.
    /// </summary>
    public enum FileStreamType
    {
        /// <summary>
        /// Unknown is 0, the default of an unset field.
        /// </summary>
        Unknown = 0x00,
        Data = 0x01,
        ExtendedAttributes = 0x02,
        SecurityData = 0x03,
        AlternateDataStream = 0x04,
        Link = 0x05,
        PropertyData = 0x06,
        ObjectId = 0x07,
        ReparseData = 0x08,
        SparseBlock = 0x09,
        TransactionData = 0x0A
    }

    /// <summary>
    /// Determines Alternate Stream Attributes.
    /// </summary>
    [Flags]
    public enum FileStreamAttributes
    {
        None = 0x00,
        ModifiedWhenRead = 0x01,
        ContainsSecurity = 0x02,
        ContainsProperties = 0x04,
        Sparse = 0x08
    }

    #endregion
}
