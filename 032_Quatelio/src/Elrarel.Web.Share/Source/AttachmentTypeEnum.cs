namespace Elrarel.Web.Share.Source
{
    /// <summary>FileAttachments.FileAttachmentTypeId: 117 the education files a company posts (002 AttachmentsController).</summary>
    public enum AttachmentTypeEnum
    {
        CompanyEdu = 117
    }
}
