/*
 * Holds a string code, a done flag and an int error value.
 */
namespace Elrarel.Utcms.Models
{
    public class ImportResultModel
    {
        public string TC { get; set; }
        public bool IsDone { get; set; }
        public int Err { get; set; }
    }
}
