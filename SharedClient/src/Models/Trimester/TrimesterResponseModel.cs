/*
 * JSON shape of one semester; the Trimester page shows semName and navigates with id.
 */
namespace SharedClient.Models.Trimester
{
    class TrimesterResponseModel
    {

      
            public int id { get; set; }
            public string semName { get; set; }
            public int yearsId { get; set; }
            public object years { get; set; }


        
    }
}
