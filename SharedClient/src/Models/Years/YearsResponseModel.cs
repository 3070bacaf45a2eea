/*
 * JSON shape of one year entry: numeric id and display name.
 */
namespace SharedClient.Models.Years
{
    public class YearsResponseModel
    {
        public int id { get; set; }

        public string yearName { get; set; }
    }
}
