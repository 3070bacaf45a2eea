/*
 * Static, mutable state shared by every page: the API root, the endpoint paths, and the year,
 * semester and subject selections carried between navigations.
 */
namespace SharedClient.Constants
{
    public  static class AppConstants
    {
        public static int SelectedYear = 0;
        public static int SelectedTrimester = 0;
        public static int SelectedSubject = 0;
        public static int SelectedSubjectNote = 0;
        public static string BaseAddress = "http://203.0.113.7:8081/";
        public static string BaseYear = "api/Notes/Years";
        /// <summary>
        /// Each query path ends in '=' so callers append an id straight after it.
        /// </summary>
        public static string BaseTrimester ="api/Notes/Semesters?YearId=";
        public static string BaseSubject ="api/Notes/Subjects?YearId=";
        public static string BaseNotes = "api/Notes/Notes?YearId=";
        
    }
}
