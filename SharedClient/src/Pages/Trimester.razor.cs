/*
 * Blazor page that lists the semesters of one year, reached at /trimester/{Id}, where Id is the
 * year id. It fetches semesters with that route Id and renders one clickable card per semester. On
 * a tap it stores the semester id in AppConstants.SelectedTrimester before moving to
 * /Subject/{id}. The following pages read SelectedYear rather than this route Id, so the two need
 * to name the same year; the back chip returns to the root route.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using MudBlazor;
using SharedClient.Constants;
using SharedClient.Models.Trimester;
using SharedClient.Services;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;

namespace SharedClient.Pages
{
    [Route("/trimester/{Id:int}")]
    public class Trimester:ComponentBase
    {
      
        ApiServices apiServices;
        /// <summary>
        /// Holds no null once initialization starts, which the render loop depends on; it is
        /// replaced wholesale by the fetch result.
        /// </summary>
        List<TrimesterResponseModel> MYTrimesterList;

        /// <summary>
        /// Same card layout as the subject and notes pages; loop items share the sequence numbers
        /// 12 to 42 by source position.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<MudChip<string>>(0);
            builder.AddAttribute(1, "Icon", Icons.Material.Filled.ArrowBack);
            builder.AddAttribute(2, "IconColor", Color.Dark);
            // The EventCallback is created with this as receiver, so the component re-renders
            // after the back handler.
            builder.AddAttribute(3, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, BackTapped));
            builder.AddAttribute(4, "ChildContent", (RenderFragment)(chipBuilder => chipBuilder.AddContent(5, "Back")));
            builder.CloseComponent();
            builder.AddMarkupContent(6, "\r\n\r\n");
            builder.OpenComponent<MudPaper>(7);
            builder.AddAttribute(8, "Width", "300px");
            builder.AddAttribute(9, "ChildContent", (RenderFragment)(paperBuilder =>
            {
                paperBuilder.OpenComponent<MudList<string>>(10);
                paperBuilder.AddAttribute(11, "ChildContent", (RenderFragment)(listBuilder =>
                {
                    // Iterates the empty placeholder on the first render and the fetched semesters
                    // on the next.
                    foreach (var items in MYTrimesterList)
                    {
                        listBuilder.OpenComponent<MudListItem<string>>(12);
                        // The foreach variable is fresh per iteration, so each card's handler
                        // carries that semester's id.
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
                                    // Every card shows the same static image, served from the
                                    // SharedClient library's static asset path.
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
                                    // semName is the visible label of the card.
                                    textBuilder.AddAttribute(41, "ChildContent", (RenderFragment)(nameBuilder => nameBuilder.AddContent(42, items.semName)));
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
        /// Example: route Id 2 requests api/Notes/Semesters?YearId=2, relative to the base address;
        /// only the route Id goes into this query.
        /// </summary>
        protected override async Task OnInitializedAsync()
        {
            apiServices = new ApiServices();

            // Placeholder, so the render Blazor performs during the pending await has a list.
            MYTrimesterList = new List<TrimesterResponseModel>();
           
            // Falls back to an empty list if the service yields null.
            MYTrimesterList = await apiServices.Get<List<TrimesterResponseModel>>(AppConstants.BaseTrimester + Id.ToString()) ?? new List<TrimesterResponseModel>();
           
        }
        [Inject]
        NavigationManager UriHelper { get; set; }

        [Inject]
        NavigationManager MyNavigationManager { get; set; }
        /// <summary>
        /// Stores the semester id globally because the Notes page builds its query and back link
        /// from SelectedTrimester; the same id also becomes the Subject route Id.
        /// </summary>
        private async void ListTapped(int selectedId)
        {
            AppConstants.SelectedTrimester = selectedId;
            // Follows the assignment, so later pages read the new selection.
            this.UriHelper.NavigateTo($"/Subject/" + selectedId.ToString(), false, false);
        }
        private async void BackTapped()
        {
            // Back to the root route; no selection is cleared.
            this.UriHelper.NavigateTo($"/", false, false);
        }
    }
}
