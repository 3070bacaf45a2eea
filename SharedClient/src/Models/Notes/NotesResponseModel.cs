/*
 * JSON shape of one note: its id, display name, the year, semester and subject ids it belongs to,
 * and the file link the Notes page offers.
 */
namespace SharedClient.Models.Notes
{
    public class NotesResponseModel
    {
        public int id { get; set; }
        public string notesName { get; set; }
        public int yearsId { get; set; }
        public object years { get; set; }
        public int semesterId { get; set; }
        public object semester { get; set; }
        public int subjectId { get; set; }
        public object subject { get; set; }
        public string notesURL { get; set; }    


    }
}
