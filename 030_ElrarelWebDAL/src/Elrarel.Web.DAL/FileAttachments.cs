/*
 * Stores one file as raw bytes with its extension, a type id, an FnId, the requesting user and its
 * creation data.
 */
namespace Elrarel.Web.DAL
{
    using System;
    
public class FileAttachments
{

    public int FileAttachmentId { get; set; }

    public int FnId { get; set; }

    public int FileAttachmentTypeId { get; set; }

    public System.DateTime CreateDateTime { get; set; }

    /// <summary>
    /// The whole file is held in memory as one array, and the type allows both null and an empty
    /// array.
    /// </summary>
    public byte[] FileContent { get; set; }

    public string Extension { get; set; }

    public string RequestByUserName { get; set; }

    public Nullable<int> RegYear { get; set; }

    public Nullable<int> RegMonth { get; set; }

    public Nullable<int> RegDay { get; set; }

    public Nullable<bool> IsDeleted { get; set; }

    public Nullable<int> DevCode { get; set; }

    public string DevDesc { get; set; }

    public string CodeMapper { get; set; }

}

}
