/*
 * Holds one question and answer pair under an optional category id, with a deleted flag.
 */
namespace Elrarel.Web.DAL
{
    using System;
    
public class Faqs
{

    public int FaqId { get; set; }

    public Nullable<int> CatId { get; set; }

    public string Question { get; set; }

    public string Answer { get; set; }

    public Nullable<bool> IsDeleted { get; set; }

    public string CodeMapper { get; set; }

}

}
