/*
 * Represents a titled record that carries an optional deletion flag and a mapper code.
 */
namespace Elrarel.Web.DAL
{

    public  class States
    {
        public int StateId { get; set; }
        public string Title { get; set; }
        /// <summary>
        /// Nullable bool, so null is a third state apart from false.
        /// </summary>
        public bool? IsDeleted { get; set; }
        public string CodeMapper { get; set; }
    }
}
