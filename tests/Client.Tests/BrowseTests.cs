using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Bunit;
using Client;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.DependencyInjection;
using MudBlazor.Services;
using SharedClient;
using SharedClient.Constants;
using SharedClient.Pages;
using Xunit;

// The jobs share AppConstants' static state, so no two tests may run at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Client.Tests
{
    /// <summary>
    /// Each job as the app joins it: Main's router, MainLayout and the pages, against the notes
    /// service stand-in and its data file.
    /// </summary>
    public class BrowseTests : IAsyncLifetime
    {
        /// <summary>
        /// A static initializer, so the service starts once for every test instance in the process;
        /// the first test pays the startup wait.
        /// </summary>
        private static readonly string NotesService = StartNotesService();
        private readonly BunitContext ctx = new();
        private readonly NavigationManager nav;

        public BrowseTests()
        {
            // xUnit builds a new instance per test, so this resets the address that the empty-page
            // theory redirects.
            AppConstants.BaseAddress = NotesService;
            ctx.Services.AddMudServices();
            // Loose mode answers MudBlazor's unplanned JavaScript calls with defaults instead of
            // throwing.
            ctx.JSInterop.Mode = JSRuntimeMode.Loose;
            // A static setting that applies to every WaitForAssertion and WaitForComponent here,
            // leaving room for the HTTP fetches.
            BunitContext.DefaultWaitTimeout = TimeSpan.FromSeconds(10);
            // The same NavigationManager the router reads, so NavigateTo before Render picks the
            // first page and NavigateTo afterwards reroutes the rendered Main.
            nav = ctx.Services.GetRequiredService<NavigationManager>();
        }

        public Task InitializeAsync() => Task.CompletedTask;

        public async Task DisposeAsync() => await ctx.DisposeAsync();

        [Fact]
        public async Task YearList_InTheShell_TapStoresYearAndOpensItsTerms()
        {
            var main = ctx.Render<Main>();

            // The year list fills in after its fetch completes, so the assertion is retried rather
            // than checked once.
            main.WaitForAssertion(() => Assert.Equal(new[] { "First Year", "Second Year" }, Cards(main)));
            Assert.Contains("MBA SOLUTION(PU)", main.Find("main article h1").TextContent);
            var links = main.FindAll(".sidebar a").Select(a => (a.TextContent.Trim(), a.GetAttribute("href")));
            Assert.Equal(new[] { ("Dashboard", "/"), ("About", "http://notes-author.example/notes-owner-mba-solutions/") }, links);

            await Tap(main, "Second Year");

            Assert.Equal("http://localhost/trimester/2", nav.Uri);
            Assert.Equal(2, AppConstants.SelectedYear);
            main.WaitForAssertion(() => Assert.Equal(new[] { "Trimester IV", "Trimester V" }, Cards(main)));
        }

        [Fact]
        public async Task TermPage_TapStoresTermAndOpensItsSubjects_BackGoesHome()
        {
            // The pages read the year from AppConstants rather than from the address, so it is set
            // before rendering.
            AppConstants.SelectedYear = 1;
            nav.NavigateTo("/trimester/1");
            var main = ctx.Render<Main>();
            main.WaitForAssertion(() => Assert.Equal(new[] { "Trimester I", "Trimester II" }, Cards(main)));

            await Tap(main, "Trimester II");

            Assert.Equal("http://localhost/Subject/2", nav.Uri);
            Assert.Equal(2, AppConstants.SelectedTrimester);
            main.WaitForAssertion(() => Assert.Equal(new[] { "Marketing Management", "Financial Management" }, Cards(main)));

            // The term page is reopened by address because the test then checks that its Back chip
            // goes home.
            nav.NavigateTo("/trimester/1");
            main.WaitForAssertion(() => Assert.Equal(new[] { "Trimester I", "Trimester II" }, Cards(main)));
            await Back(main);

            Assert.Equal("http://localhost/", nav.Uri);
            main.WaitForAssertion(() => Assert.Equal(new[] { "First Year", "Second Year" }, Cards(main)));
        }

        [Fact]
        public async Task SubjectPage_ListsTheStoredYearsSubjects_TapOpensNotes_BackGoesToTheStoredYear()
        {
            AppConstants.SelectedYear = 1;
            AppConstants.SelectedTrimester = 2;
            nav.NavigateTo("/Subject/2");
            var main = ctx.Render<Main>();
            main.WaitForAssertion(() => Assert.Equal(new[] { "Marketing Management", "Financial Management" }, Cards(main)));

            await Tap(main, "Financial Management");

            // Financial Management has id 4; the notes page then filters by the stored year 1,
            // term 2 and subject 4.
            Assert.Equal("http://localhost/Notes/4", nav.Uri);
            Assert.Equal(4, AppConstants.SelectedSubject);
            main.WaitForAssertion(() => Assert.Equal(new[] { "Capital Budgeting" }, Cards(main)));

            nav.NavigateTo("/Subject/2");
            main.WaitForAssertion(() => Assert.Equal(new[] { "Marketing Management", "Financial Management" }, Cards(main)));
            await Back(main);

            // Back from the subject page goes to the stored year, 1, not to the term in the
            // address.
            Assert.Equal("http://localhost/trimester/1", nav.Uri);
        }

        [Fact]
        public async Task NotesPage_ListsDownloadLinksOfTheStoredYearAndTerm_BackGoesToTheStoredTerm()
        {
            AppConstants.SelectedYear = 1;
            AppConstants.SelectedTrimester = 1;
            nav.NavigateTo("/Notes/2");
            var main = ctx.Render<Main>();

            main.WaitForAssertion(() => Assert.Equal(new[] { "Demand Analysis", "Cost and Production" }, Cards(main)));
            var links = main.FindAll("main article a");
            Assert.Equal(new[] { NotesService + "files/3.txt", NotesService + "files/8.txt" }, links.Select(a => a.GetAttribute("href")));
            Assert.All(links, a => Assert.True(a.HasAttribute("download")));

            await Back(main);

            // Back from the notes page goes to the stored term, 1.
            Assert.Equal("http://localhost/Subject/1", nav.Uri);
        }

        [Fact]
        public void AboutPage_ShowsItsHeadingInTheLayout()
        {
            nav.NavigateTo("/About");
            var main = ctx.Render<Main>();

            Assert.Equal("AboutApp", main.Find("main article h3").TextContent);
        }

        [Fact]
        public void UnknownAddress_ShowsTheAlertInTheLayout()
        {
            nav.NavigateTo("/no/such/page");
            var main = ctx.Render<Main>();

            Assert.Equal("Sorry, there's nothing at this address.", main.Find("main article [role=alert]").TextContent);
        }

        [Fact]
        public async Task TrimesterComponent_ListsTheStoredYearsTerms_TapOpensThatTermsSubjects()
        {
            AppConstants.SelectedYear = 2;
            // Rendered on its own, outside Main; Main is rendered afterwards at the new address to
            // check where the tap led.
            var terms = ctx.Render<TrimesterComponent>();
            terms.WaitForAssertion(() => Assert.Equal(new[] { "Trimester IV", "Trimester V" }, terms.FindAll(".mud-list-item").Select(e => e.TextContent.Trim())));

            await terms.FindAll(".mud-list-item")[1].ClickAsync(new MouseEventArgs());

            Assert.Equal("http://localhost/Subject/4", nav.Uri);
            Assert.Equal(4, AppConstants.SelectedTrimester);
            var main = ctx.Render<Main>();
            main.WaitForAssertion(() => Assert.Equal(new[] { "Business Law" }, Cards(main)));
        }

        /// <summary>
        /// A service that refuses the connection, and one that answers 404: both give the pages
        /// nothing to list, and none may throw.
        /// </summary>
        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void WithNoServiceAnswering_EachPageRendersEmpty(bool serviceAnswers404)
        {
            // Under missing/ no endpoint is mapped, so every call gets 404; the free port has
            // nothing listening, so the connection is refused.
            AppConstants.BaseAddress = serviceAnswers404 ? NotesService + "missing/" : $"http://127.0.0.1:{FreePort()}/";
            AppConstants.SelectedYear = 1;
            AppConstants.SelectedTrimester = 1;
            var main = ctx.Render<Main>();

            // One Main is rendered and then taken through all four addresses.
            RendersEmptyAt<YearComponent>(main, "/");
            RendersEmptyAt<Trimester>(main, "/trimester/1");
            RendersEmptyAt<Subject>(main, "/Subject/1");
            RendersEmptyAt<Notes>(main, "/Notes/1");
        }

        private void RendersEmptyAt<TPage>(IRenderedComponent<Main> main, string address) where TPage : IComponent
        {
            nav.NavigateTo(address);
            // Waits until the router has swapped in the page for this address.
            var page = main.WaitForComponent<TPage>();
            // A fetch that fails later renders the page a second time; one refused at once has ended
            // before the first render, and no second one comes. On loopback either takes milliseconds.
            SpinWait.SpinUntil(() => page.RenderCount > 1, TimeSpan.FromSeconds(2));
            Assert.Empty(Cards(main));
            // The sidebar's presence shows the layout still rendered around the empty page.
            Assert.NotNull(main.Find(".sidebar"));
        }

        /// <summary>
        /// Limited to main article so that sidebar entries never count as cards.
        /// </summary>
        private static string[] Cards(IRenderedComponent<Main> main) =>
            main.FindAll("main article .mud-list-item").Select(e => e.TextContent.Trim()).ToArray();

        // Each tap waits for its handler, which may be queued behind a page's fetch.
        private static Task Tap(IRenderedComponent<Main> main, string card) =>
            main.FindAll("main article .mud-list-item").Single(e => e.TextContent.Trim() == card).ClickAsync(new MouseEventArgs());

        /// <summary>
        /// Find throws if the page shows no chip, which fails the test.
        /// </summary>
        private static Task Back(IRenderedComponent<Main> main) => main.Find("main article .mud-chip").ClickAsync(new MouseEventArgs());

        private static int FreePort()
        {
            // Port 0 lets the operating system choose an unused port; stopping the listener
            // releases it for the caller.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>
        /// Runs the stand-in's own entry point on a background thread and waits until it answers.
        /// </summary>
        private static string StartNotesService()
        {
            var address = $"http://127.0.0.1:{FreePort()}/";
            // Needs the NotesApi assembly to be loadable by name; its entry point takes the
            // top-level program's args.
            var entryPoint = Assembly.Load("NotesApi").EntryPoint;
            // app.Run blocks, so it runs on its own thread; marking it background lets the test
            // process exit without stopping it.
            new Thread(() => entryPoint.Invoke(null, new object[] { new[] { "--urls", address } })) { IsBackground = true }.Start();
            using var http = new HttpClient();
            for (var tries = 0; ; tries++)
            {
                try
                {
                    // Any successful response means the service is listening; .Result blocks this
                    // static initializer until the answer arrives.
                    http.GetAsync(address + AppConstants.BaseYear).Result.EnsureSuccessStatusCode();
                    return address;
                }
                catch when (tries < 100)
                {
                    Thread.Sleep(100);
                }
            }
        }
    }
}
