namespace Elrarel.Web.DAL
{
    /// <summary>
    /// FileAttachmentTypeId values of the FileAttachmentTypes table (its EnumDesc column names the member) that the
    /// trolley registration pages hand to their upload forms.
    /// NationalCard, BirthCertificate and PoliceClearanceCertificate are the ids CompanyLicenseRequest gives those
    /// documents; PersonalImage is the trolley person's photo that PersonService.GetTrolleyPrint reads.
    /// No source gives the other four: they take the first ids after the highest one the code uses (167).
    /// </summary>
    public enum DocTypeEnum
    {
        PoliceClearanceCertificate = 102,
        NationalCard = 104,
        BirthCertificate = 105,
        PersonalImage = 107,
        IllnesCertificate = 168,
        WorkPermit = 169,
        ReagentGuarantee = 170,
        FirstPageOfPassport = 171
    }
}
