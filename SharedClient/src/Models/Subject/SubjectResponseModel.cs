/*
 * JSON shape of one subject row; subName is the label the Subject page shows, and id goes into its
 * route.
 */
namespace SharedClient.Models.Subject
{
    public class SubjectResponseModel
    {
        public int id { get; set; }
        public string subName { get; set; }
        public int yearsId { get; set; }
        public object years { get; set; }
        public int semesterId { get; set; }
        public object semester { get; set; }

 
    }
}
