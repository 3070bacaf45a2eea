/*
 * Blazor page that lists the subjects of one semester and lets the user open a subject's notes or
 * go back to the semester list. Initialization queries subjects using the shared SelectedYear,
 * with the route Id as the semester, and each rendered card is then clickable. A tap records the
 * subject id in AppConstants.SelectedSubject before navigating to /Notes/{id}. The back chip
 * rebuilds the semester route from SelectedYear.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using MudBlazor;
using SharedClient.Constants;
using SharedClient.Models.Subject;
using SharedClient.Services;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;

namespace SharedClient.Pages
{
    [Route("/Subject/{Id:int}")]
    public class Subject : ComponentBase
    {
        ApiServices apiServices;
        /// <summary>
        /// Emptied before the fetch and replaced by an empty list on a null result, so rendering
        /// never iterates null.
        /// </summary>
        List<SubjectResponseModel> MYSubjectList;

        /// <summary>
        /// Sequence numbers are constant per source position; every subject in the loop reuses the
        /// same numbers, which is how Blazor diffs loop output.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<MudChip<string>>(0);
            builder.AddAttribute(1, "Icon", Icons.Material.Filled.ArrowBack);
            builder.AddAttribute(2, "IconColor", Color.Dark);
            // Using this as the receiver lets the framework re-render this component after the
            // back handler runs.
            builder.AddAttribute(3, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, BackTapped));
            builder.AddAttribute(4, "ChildContent", (RenderFragment)(chipBuilder => chipBuilder.AddContent(5, "Back")));
            builder.CloseComponent();
            builder.AddMarkupContent(6, "\r\n");
            // Fixed 300px-wide panel that hosts the list of subject cards.
            builder.OpenComponent<MudPaper>(7);
            builder.AddAttribute(8, "Width", "300px");
            builder.AddAttribute(9, "ChildContent", (RenderFragment)(paperBuilder =>
            {
                paperBuilder.OpenComponent<MudList<string>>(10);
                paperBuilder.AddAttribute(11, "ChildContent", (RenderFragment)(listBuilder =>
                {
                    // Empty on the first render while the fetch is pending; the fetched items
                    // appear on the render after OnInitializedAsync returns.
                    foreach (var items in MYSubjectList)
                    {
                        listBuilder.OpenComponent<MudListItem<string>>(12);
                        // Each lambda captures its own foreach variable, so a tap passes that
                        // card's subject id and not the last one in the list.
                        listBuilder.AddAttribute(13, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => ListTapped(items.id)));
                        listBuilder.AddAttribute(14, "ChildContent", (RenderFragment)(itemBuilder =>
                        {
                            itemBuilder.OpenComponent<MudPaper>(15);
                            itemBuilder.AddAttribute(16, "Class", "d-flex align-content-center flex-wrap flex-grow-1 gap-4");
                            itemBuilder.AddAttribute(17, "MaxWidth", "300px");
                            itemBuilder.AddAttribute(18, "Width", "300px");
                            itemBuilder.AddAttribute(19, "Height", "200px");
                            itemBuilder.AddAttribute(20, "Elevation", 0);
                            itemBuilder.AddAttribute(21, "ChildContent", (RenderFragment)(cardBuilder =>
                            {
                                cardBuilder.OpenComponent<MudPaper>(22);
                                cardBuilder.AddAttribute(23, "Class", "mud-theme-primary");
                                cardBuilder.AddAttribute(24, "Width", "150px");
                                cardBuilder.AddAttribute(25, "Height", "80px");
                                cardBuilder.AddAttribute(26, "ChildContent", (RenderFragment)(imageBuilder =>
                                {
                                    imageBuilder.OpenComponent<MudImage>(27);
                                    imageBuilder.AddAttribute(28, "Width", 150);
                                    imageBuilder.AddAttribute(29, "Height", 80);
                                    imageBuilder.AddAttribute(30, "Elevation", 25);
                                    imageBuilder.AddAttribute(31, "Class", "rounded-lg ma-20");
                                    imageBuilder.AddAttribute(32, "Fluid", true);
                                    imageBuilder.AddAttribute(33, "Src", "./_content/SharedClient/notebookimg.jpg");
                                    imageBuilder.AddAttribute(34, "Alt", "Swedish Farm House");
                                    imageBuilder.CloseComponent();
                                }));
                                cardBuilder.CloseComponent();
                                cardBuilder.AddMarkupContent(35, "\r\n                    ");
                                cardBuilder.OpenComponent<MudPaper>(36);
                                cardBuilder.AddAttribute(37, "Class", "py-16 d-flex flex-1 mud-theme-primary");
                                cardBuilder.AddAttribute(38, "ChildContent", (RenderFragment)(textBuilder =>
                                {
                                    textBuilder.OpenComponent<MudText>(39);
                                    textBuilder.AddAttribute(40, "Align", Align.Center);
                                    // Subject label, shown centred on the card.
                                    textBuilder.AddAttribute(41, "ChildContent", (RenderFragment)(nameBuilder => nameBuilder.AddContent(42, items.subName)));
                                    textBuilder.CloseComponent();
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
        /// Example: SelectedYear 2 and route Id 5 request
        /// api/Notes/Subjects?YearId=2&amp;SemesterId=5, relative to the base address.
        /// </summary>
        protected override async Task OnInitializedAsync()
        {
            apiServices = new ApiServices();

            // Set before the await because Blazor renders once while the fetch is pending.
            MYSubjectList = new List<SubjectResponseModel>( );
            MYSubjectList = await apiServices.Get<List<SubjectResponseModel>>(AppConstants.BaseSubject + AppConstants.SelectedYear.ToString() +"&SemesterId="+Id.ToString()) ?? new List<SubjectResponseModel>();
          
        }
        [Inject]
        NavigationManager UriHelper { get; set; }

        [Inject]
        NavigationManager MyNavigationManager { get; set; }
        /// <summary>
        /// SelectedSubject is written before navigating, and the id also travels in the route; the
        /// Notes page queries with that route Id, while SelectedTrimester keeps identifying the
        /// semester.
        /// </summary>
        private async void ListTapped(int selectedId)
        {
            AppConstants.SelectedSubject = selectedId;
            // The two false arguments mean client-side navigation without a forced reload, pushing
            // a new history entry rather than replacing the current one.
            this.UriHelper.NavigateTo($"/Notes/" + selectedId.ToString(), false, false);
        }
        /// <summary>
        /// Goes back to the semester list for the year in SelectedYear.
        /// </summary>
        private async void BackTapped()
        {
            this.UriHelper.NavigateTo($"/trimester/" + AppConstants.SelectedYear.ToString(), false, false);
        }
    }
}
