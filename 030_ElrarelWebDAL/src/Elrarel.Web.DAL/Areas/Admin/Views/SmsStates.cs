/*
 * An SMS state lookup entry: id, title, nullable deletion flag and code mapper.
 */
namespace Elrarel.Web.DAL
{

    public  class SmsStates
    {
        public int SmsStateId { get; set; }
        public string Title { get; set; }
        public bool? IsDeleted { get; set; }
        public string CodeMapper { get; set; }
    }
}
