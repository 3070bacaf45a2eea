// Stand-in for the notes web service at AppConstants.BaseAddress, which can't be had here. It
// serves the four GET endpoints the app calls from the data file notes.json, filtered by the query
// values, and a placeholder file behind each note's download link. It listens on 127.0.0.1:8081
// unless --urls says otherwise.
using System.Text.Json;

var data = JsonSerializer.Deserialize<NotesData>(
    File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "notes.json")), JsonSerializerOptions.Web)!;

// A missing or non-numeric query value matches nothing.
static bool Matches(string? value, int id) => int.TryParse(value, out var parsed) && parsed == id;

var app = WebApplication.CreateBuilder(args).Build();

app.MapGet("api/Notes/Years", () => data.years);
app.MapGet("api/Notes/Semesters", (string? YearId) =>
    data.semesters.Where(s => Matches(YearId, s.yearsId)));
app.MapGet("api/Notes/Subjects", (string? YearId, string? SemesterId) =>
    data.subjects.Where(s => Matches(YearId, s.yearsId) && Matches(SemesterId, s.semesterId)));
app.MapGet("api/Notes/Notes", (HttpRequest request, string? YearId, string? SemesterId, string? SubjectId) =>
    data.notes
        .Where(n => Matches(YearId, n.yearsId) && Matches(SemesterId, n.semesterId) && Matches(SubjectId, n.subjectId))
        .Select(n => new { n.id, n.notesName, n.yearsId, n.semesterId, n.subjectId, notesURL = $"{request.Scheme}://{request.Host}/files/{n.id}.txt" }));
app.MapGet("files/{id:int}.txt", (int id) => data.notes.FirstOrDefault(n => n.id == id) is { } note
    ? Results.Text($"Placeholder for the notes \"{note.notesName}\".\n")
    : Results.NotFound());

app.Run(app.Configuration["urls"] ?? "http://127.0.0.1:8081");

record Year(int id, string yearName);
record Semester(int id, string semName, int yearsId);
record Subject(int id, string subName, int yearsId, int semesterId);
record Note(int id, string notesName, int yearsId, int semesterId, int subjectId);
record NotesData(List<Year> years, List<Semester> semesters, List<Subject> subjects, List<Note> notes);
