/*
 * Blazor page that lists the downloadable notes for one subject and offers a back chip to the
 * subject list. On initialization it builds a notes query from the shared year and semester
 * selections in AppConstants, with the route Id as the subject, and fetches it through
 * ApiServices. The render tree then draws one card per note with a download link. It changes no
 * shared selection and only reads SelectedYear and SelectedTrimester, so those must match the
 * chosen subject before this page loads.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using MudBlazor;
using SharedClient.Constants;
using SharedClient.Models.Notes;
using SharedClient.Services;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;


namespace SharedClient.Pages
{
    [Route("/Notes/{Id:int}")]
    public class Notes : ComponentBase
    {
        ApiServices apiServices;
        /// <summary>
        /// Never null once initialization starts: it is emptied before the fetch and replaced by an
        /// empty list when the fetch yields null, so the render loop can always iterate it.
        /// </summary>
        List<NotesResponseModel> MYNotesList;

        /// <summary>
        /// Hand-written render tree. Sequence numbers are fixed per source position, so every note
        /// in the loop reuses the numbers 12 to 41 and Blazor's diff matches frames by position.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<MudChip<string>>(0);
            builder.AddAttribute(1, "Icon", Icons.Material.Filled.ArrowBack);
            builder.AddAttribute(2, "IconColor", Color.Dark);
            // Back chip; the handler is created with this component as receiver, so the page
            // re-renders after it runs.
            builder.AddAttribute(3, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, BackTapped));
            builder.AddAttribute(4, "ChildContent", (RenderFragment)(chipBuilder => chipBuilder.AddContent(5, "Back")));
            builder.CloseComponent();
            builder.AddMarkupContent(6, "\r\n");
            builder.OpenComponent<MudPaper>(7);
            builder.AddAttribute(8, "Width", "300px");
            builder.AddAttribute(9, "ChildContent", (RenderFragment)(paperBuilder =>
            {
                paperBuilder.OpenComponent<MudList<string>>(10);
                paperBuilder.AddAttribute(11, "ChildContent", (RenderFragment)(listBuilder =>
                {
                    // Also runs on the first render, while the fetch is still pending, so the list
                    // is empty then; a second render follows when OnInitializedAsync completes.
                    foreach (var myitems in MYNotesList)
                    {
                        listBuilder.OpenComponent<MudListItem<string>>(12);
                        listBuilder.AddAttribute(13, "ChildContent", (RenderFragment)(itemBuilder =>
                        {
                            itemBuilder.OpenComponent<MudPaper>(14);
                            itemBuilder.AddAttribute(15, "Class", "d-flex align-content-center flex-wrap flex-grow-1 gap-4");
                            itemBuilder.AddAttribute(16, "MaxWidth", "300px");
                            itemBuilder.AddAttribute(17, "Width", "300px");
                            itemBuilder.AddAttribute(18, "Height", "200px");
                            itemBuilder.AddAttribute(19, "Elevation", 0);
                            itemBuilder.AddAttribute(20, "ChildContent", (RenderFragment)(cardBuilder =>
                            {
                                cardBuilder.OpenComponent<MudPaper>(21);
                                cardBuilder.AddAttribute(22, "Class", "mud-theme-primary");
                                cardBuilder.AddAttribute(23, "Width", "150px");
                                cardBuilder.AddAttribute(24, "Height", "80px");
                                cardBuilder.AddAttribute(25, "ChildContent", (RenderFragment)(imageBuilder =>
                                {
                                    imageBuilder.OpenComponent<MudImage>(26);
                                    imageBuilder.AddAttribute(27, "Width", 150);
                                    imageBuilder.AddAttribute(28, "Height", 80);
                                    imageBuilder.AddAttribute(29, "Elevation", 25);
                                    imageBuilder.AddAttribute(30, "Class", "rounded-lg ma-20");
                                    imageBuilder.AddAttribute(31, "Fluid", true);
                                    imageBuilder.AddAttribute(32, "Src", "./_content/SharedClient/notebookimg.jpg");
                                    imageBuilder.AddAttribute(33, "Alt", "Swedish Farm House");
                                    imageBuilder.CloseComponent();
                                }));
                                cardBuilder.CloseComponent();
                                cardBuilder.AddMarkupContent(34, "\r\n                    ");
                                cardBuilder.OpenComponent<MudPaper>(35);
                                cardBuilder.AddAttribute(36, "Class", "py-16 d-flex flex-1 mud-theme-primary");
                                cardBuilder.AddAttribute(37, "ChildContent", (RenderFragment)(linkBuilder =>
                                {
                                    linkBuilder.OpenElement(38, "a");
                                    // The link points at the server-supplied notesURL, and the
                                    // valueless download attribute asks the browser to save the
                                    // file rather than navigate to it; notesName is the link text.
                                    linkBuilder.AddAttribute(39, "href", myitems.notesURL);
                                    linkBuilder.AddAttribute(40, "download");
                                    linkBuilder.AddContent(41, myitems.notesName);
                                    linkBuilder.CloseElement();
                                }));
                                cardBuilder.CloseComponent();
                            }));
                            itemBuilder.CloseComponent();
                        }));
                        listBuilder.CloseComponent();
                    }
                }));
                paperBuilder.CloseComponent();
            }));
            builder.CloseComponent();
        }

        [Parameter]
        public int Id { get; set; }
        /// <summary>
        /// Worked example: SelectedYear 2, SelectedTrimester 5 and route Id 9 give
        /// api/Notes/Notes?YearId=2&amp;SemesterId=5&amp;SubjectId=9, which ApiServices prefixes
        /// with the base address.
        /// </summary>
        protected override async Task OnInitializedAsync()
        {
            apiServices = new ApiServices();

            // Assigned before the await, so the render Blazor performs while the fetch is pending
            // has a list to iterate.
            MYNotesList = new List<NotesResponseModel>();
            // The ?? fallback keeps the list non-null if the service yields null.
            MYNotesList = await apiServices.Get<List<NotesResponseModel>>(AppConstants.BaseNotes + AppConstants.SelectedYear.ToString() + "&SemesterId=" + AppConstants.SelectedTrimester.ToString() + "&SubjectId="+Id.ToString()) ?? new List<NotesResponseModel>();

        }
        /// <summary>
        /// Parses the URL, which throws on a relative or malformed string, and only for http or
        /// https schemes asks the operating system shell to open it with its default handler.
        /// </summary>
        private async void ListTapped(string NotesURL)
        {
            System.Uri MyUri = new Uri(NotesURL);
            string FileName = MyUri.Segments.Last();
            if (MyUri.Scheme == Uri.UriSchemeHttp || MyUri.Scheme == Uri.UriSchemeHttps)
            {
                Process.Start(new ProcessStartInfo(NotesURL) { UseShellExecute = true });
            }


        }
        private async Task DownLoadImage(string imgUrl, string fileName)
        {
            try
            {

               
            }
            catch (Exception ex)
            {

            }
        }
        [Inject]
        NavigationManager UriHelper { get; set; }

        [Inject]
        NavigationManager MyNavigationManager { get; set; }
        /// <summary>
        /// Returns to the subject list of the semester held in SelectedTrimester, adding a history
        /// entry without a full page reload.
        /// </summary>
        private async void BackTapped()
        {
            this.UriHelper.NavigateTo($"/Subject/" + AppConstants.SelectedTrimester.ToString(), false, false);
        }
    }
}
